/*
 * Handles the order-list toolbar and context-menu actions that work on the selected grid rows.
 * These actions cover setting print states by hand, printing shipping labels, delivery notes or
 * both together, export, copying codes to the clipboard, re-downloading orders, and deleting,
 * voiding or restoring orders. Most actions follow the same path: collect the selected orders,
 * refuse if any are voided, let OrderListPresenter save or print, then re-read the orders and
 * patch grid cells and colours in place. _printStateSaved links UpdateLogistiscNoOrDeliveryState
 * to the four print-state handlers, and _allColumns guards every cell write. The cmbPrintState and
 * cmbOrderState filters decide whether rows are refreshed and whether they are recoloured.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.Common;
using jalrero.AmazonOrderPrint.Common;
using jalrero.Tool;
using jalrero.AmazonOrderPrint.DbEntity;
namespace jalrero.AmazonOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region 操作订单
        /// <summary>
        /// 批量编辑卖家备注
        /// </summary>
        private void tsBatchEditSellerRemark_Click(object sender, EventArgs e)
        {
            BatchEditSellerRemark();
        }

        /// <summary>
        /// 批量修改发货人信息
        /// </summary>
        private void tsBatchSenderInfo_Click(object sender, EventArgs e)
        {
            BatchEditSenderInfo();
        }

        /// <summary>
        /// 设置订单为已打印快递单
        /// </summary>
        private void tsSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            // The order matters: the save runs first and sets _printStateSaved, and the grid cells
            // are changed to the printed text only when that save succeeded. An early return in
            // the save method leaves the flag false, so the grid keeps its old text.
            UpdateLogistiscNoOrDeliveryState(true, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("已打印");
        }

        /// <summary>
        /// 设置订单为未打印快递单
        /// </summary>
        private void tsSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            // Same save-then-update pattern as the printed handler, but with isPrinted false, so
            // the logistics print column gets the unprinted text only after a successful save.
            UpdateLogistiscNoOrDeliveryState(false, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("未打印");
        }

        /// <summary>
        /// 设置订单为已打印发货单
        /// </summary>
        private void tsSetDeliveryPrinted_Click(object sender, EventArgs e)
        {
            // The second argument false selects the delivery-note state instead of the logistics
            // state, so the delivery print column is the one updated.
            UpdateLogistiscNoOrDeliveryState(true, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("已打印");
        }

        /// <summary>
        /// 设置订单为未打印发货单 
        /// </summary>
        private void tsDeliveryNotPrint_Click(object sender, EventArgs e)
        {
            // Clears the delivery-note printed state and, only if the save succeeded, sets the
            // delivery print column to the unprinted text.
            UpdateLogistiscNoOrDeliveryState(false, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("未打印");
        }


        /// <summary>
        /// 刷新打印状态
        /// </summary>
        public void RefreshPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {

            // Hands the ids to BatchDeleteRefresh only when the current print-state filter code is
            // in the set the code lists for that bill type and direction. Otherwise nothing
            // happens. For labels the sets are printed with "0"/"2" and unprinted with "3"/"1".
            // For delivery notes they are printed with "0"/"1" and unprinted with "3"/"2".
            // Example: marking labels printed while the filter is "2" refreshes, but while it is
            // "1" it does not.
            if (isLogistisc)//快递单
            {
                //已打印
                if ((cmbPrintState.SelectedValue.ToString() == "0" || cmbPrintState.SelectedValue.ToString() == "2")
                    && isPrinted)
                {
                    // The return stops after the first matching branch. The two branches for a
                    // bill type cannot both match, because isPrinted is checked with opposite
                    // values.
                    BatchDeleteRefresh(orderIdList);
                    return;
                }
                //未打印
                if ((cmbPrintState.SelectedValue.ToString() == "3" || cmbPrintState.SelectedValue.ToString() == "1")
                    && !isPrinted)
                {
                    BatchDeleteRefresh(orderIdList);
                    return;
                }
            }
            else//发货单
            {
                //已打印
                if ((cmbPrintState.SelectedValue.ToString() == "0" || cmbPrintState.SelectedValue.ToString() == "1")
                    && isPrinted)
                {
                    BatchDeleteRefresh(orderIdList);
                    return;
                }
                //未打印
                if ((cmbPrintState.SelectedValue.ToString() == "3" || cmbPrintState.SelectedValue.ToString() == "2")
                    && !isPrinted)
                {
                    BatchDeleteRefresh(orderIdList);
                    return;
                }
            }
        }

        /// <summary>
        /// Written by UpdateLogistiscNoOrDeliveryState and read right after it by the four
        /// print-state handlers. It holds only the result of the latest call, so it must be read
        /// before another save runs.
        /// </summary>
        private bool _printStateSaved;

        /// <summary>
        /// 手动修改订单状态为已打印(设置快递单已打印和未打印、发货单设置已打印和未打印)
        /// </summary>
        /// <param name="isPrinted">是否已打印</param>
        /// <param name="isLogistisc">是快递单(true)还是发货单(false)</param>
        private void UpdateLogistiscNoOrDeliveryState(bool isPrinted, bool isLogistisc)
        {
            // The flag is reset first so that every early return below leaves it false, and the
            // caller then skips its grid update.
            _printStateSaved = false;
            // Voided orders block the whole batch: if even one selected order is voided, nothing
            // is saved.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改快递单打印状态。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // A null list from GetSelectCode means there is nothing usable to save, so the method
            // stops with the flag still false.
            IList<int> orderIdList = GetSelectCode();
            if (orderIdList == null)
            {
                return;
            }
            //是否需要根据不同的打印状态来刷新订单列表如果订单列表中打印状态选择全部则不需要刷新重新加载订单
            if (cmbPrintState.SelectedValue.ToString() == "-1")
            {
                // With the filter on "-1" the user gets a success or failure message. Under other
                // filters the same save runs silently at 151.
                _printStateSaved = OrderListPresenter.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
                if (_printStateSaved)
                {
                    XtraMessageBox.Show("设置订单打印状态成功！");
                }
                else
                {
                    XtraMessageBox.Show("设置订单打印状态失败！");
                }
            }
            else
            {
                // No message here. The caller only uses the returned flag to decide whether to
                // patch the grid cells.
                _printStateSaved = OrderListPresenter.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
            }
        }


        /// <summary>
        /// 批量评价
        /// </summary>
        private void tsBatchEovalute_Click(object sender, EventArgs e)
        {
            BatchEovalute();
        }

        /// <summary>
        /// 批量打印快递单
        /// </summary>
        private void tsPrintLogistics_Click(object sender, EventArgs e)
        {
            // The toolbar entry and tsdPrintLogistics_Click both lead to the same
            // BatchPrintLogistics routine.
            BatchPrintLogistics();
        }

        /// <summary>
        /// 批量打印发货单
        /// </summary>
        private void tsPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }

        /// <summary>
        /// 批量套打
        /// </summary>
        private void tsPrintTogher_Click(object sender, EventArgs e)
        {
            // Shares BatchEditTogher with tsdPrintTogher_Click, so both entries print the combined
            // document the same way.
            BatchEditTogher();
        }

        private void tsbExport_Click(object sender, EventArgs e)
        {
            // Export works from SelectedRows directly rather than GetSelectCode, so it does not
            // check for voided orders.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            IList<int> orderIds = new List<int>();
            foreach (DataGridViewRow dataRow in dgvOrderList.SelectedRows)
            {
                // Each selected row gives its id from the colOrderId cell through
                // DataConvert.ToInt. The ids are added in the order SelectedRows lists them.
                orderIds.Add(Renrafen.CommonUtil.DataConvert.ToInt(dataRow.Cells["colOrderId"].Value));
            }
            OrderListPresenter.ShowExportView(orderIds);
        }

        private void txMenuCopyOrderCode_Click(object sender, EventArgs e)
        {
            // Codes are joined with ';' and the trailing separator is trimmed. Example: selected
            // codes "A", empty and "B" give "A;B", because the empty cell is skipped.
            string orderIdList = string.Empty;

            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dataRow in dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(
                            Renrafen.CommonUtil.DataConvert.ToString(dataRow.Cells["orderCode"].Value)))
                    {
                        orderIdList += dataRow.Cells["orderCode"].Value + ";";
                    }
                }
            }
            // Clipboard.SetText rejects an empty string, so nothing is copied when no selected row
            // had a code.
            if (!string.IsNullOrEmpty(orderIdList.TrimEnd(';')))
            {
                Clipboard.SetText(orderIdList.TrimEnd(';'));
            }

        }

        private void tsCopylogisticsNo_Click(object sender, EventArgs e)
        {
            // Builds the same ';'-joined text as the order-code copy, but from the collogisticsNo
            // cell. Rows with no tracking number are skipped.
            string logisticsNoList = string.Empty;

            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dataRow in dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(
                            Renrafen.CommonUtil.DataConvert.ToString(dataRow.Cells["collogisticsNo"].Value)))
                    {
                        logisticsNoList += dataRow.Cells["collogisticsNo"].Value + ";";
                    }
                }
            }
            // An empty result is not copied at all, so whatever is already on the clipboard stays
            // there.
            if (!string.IsNullOrEmpty(logisticsNoList.TrimEnd(';')))
            {
                Clipboard.SetText(logisticsNoList.TrimEnd(';'));
            }

        }

        private void tsTracklogisticsNo_Click(object sender, EventArgs e)
        {
            // Takes no argument from this view, so what gets tracked is decided inside the
            // presenter.
            OrderListPresenter.FollowLogistisc();
        }

        /// <summary>
        /// 重新下载订单
        /// </summary>
        private void tsReDownloadOrder_Click(object sender, EventArgs e)
        {
            // Codes are gathered as a ';'-joined string and all must share one shop id, because
            // DownloadOrder takes a single shop id.
            string orderCode = string.Empty;
            int orderShopid = 0;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
                {
                    orderCode = orderCode + row.Cells["orderCode"].Value + ";";
                    // The first row sets orderShopid. A later row whose shop id differs aborts the
                    // whole action. Example: shops 5, 5, 7 stop at the third row, and 5 followed
                    // by 0 also stops, since 0 differs from 5.
                    if (orderShopid == 0)
                    {
                        orderShopid = Renrafen.CommonUtil.DataConvert.ToInt(row.Cells["colOrderShopId"].Value);
                    }
                    else if (orderShopid != 0 && orderShopid != Renrafen.CommonUtil.DataConvert.ToInt(row.Cells["colOrderShopId"].Value))
                    {
                        XtraMessageBox.Show("选择的订单包含多个网店，请选择同一网店下的订单下载!", "操作提示");
                        return;
                    }
                }
            }

            // A row whose code cell is empty still adds a ';', so trimming is what makes a
            // selection with no codes end up with length 0 and skip the download.
            orderCode = orderCode.TrimEnd(';');
            if (orderCode.Length > 0)
            {
                // The third argument is true here, while the plain download button at 409 passes
                // null, 0 and false.
                OrderListPresenter.DownloadOrder(orderCode, orderShopid, true);
            }

        }

        /// <summary>
        /// 批量删除订单
        /// </summary>
        private void tsDeleteOrder_Click(object sender, EventArgs e)
        {
            //如果选中的订单中包含有已打印，但未发货的订单，需要提示，删除后将会丢失运单号。

            var IsprintedOrder = new StringBuilder();
            // A null list means no usable selection, so nothing is deleted or logged.
            var list = GetSelectCode();
            if (list == null)
            {
                return;
            }
            // The orders are re-read from the presenter rather than taken from row tags, so the
            // state and print flags checked below are the stored values.
            var orderList = OrderListPresenter.GetOrderListByIds(list);
            foreach (var order in orderList)
            {
                // An order counts for the warning only when State is 1 and Islogisticsprinted is
                // 1. Its code is collected so the log can list exactly those orders.
                if ((order.State == 1) && order.Islogisticsprinted == 1)
                    IsprintedOrder.Append(order.Ordercode + ",");
            }
            var orderIsPrint = IsprintedOrder.ToString().Trim(',');
            // If any such order exists, deleting needs a Yes. Answering No deletes nothing,
            // including the other selected orders.
            if (!String.IsNullOrEmpty(orderIsPrint))
            {
                if (XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示",
                             MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(list);
                    //记录删除的订单号到日志中
                    Renrafen.CommonUtil.Log.WriteLog("亚马逊平台：手动删除订单，操作时间：" + DateTime.Now + ",删除的订单编号:" + orderIsPrint);
                }

            }
            else
            {
                // With no flagged orders the delete runs without asking, and the log line carries
                // no order codes.
                OrderListPresenter.OnBatchDeleteOrder(list);
                Renrafen.CommonUtil.Log.WriteLog("亚马孙平台：手动删除订单，操作时间：" + DateTime.Now);
            }
        }

        /// <summary>
        /// 作废订单
        /// </summary>
        private void tsAbandonOrder_Click(object sender, EventArgs e)
        {
            // Stops only when every selected order is already voided. A mixed selection goes on,
            // and the whole selection is passed to AbandonOrder.
            if (!DecideOrderContainsNormalOrder())
            {
                XtraMessageBox.Show("已选中的订单都是已作废的订单，不需要再次作废！", "操作提示", MessageBoxButtons.OK);
                return;
            }

            IList<int> orderIdList = GetSelectCode();
            if (orderIdList == null)
            {
                return;
            }

            // Cancel returns before anything is changed, either in storage or in the grid.
            DialogResult result = XtraMessageBox.Show("订单作废后不可以在进行批量修改、快递单打印、发货单打印，发货、评价等操作。" + Environment.NewLine +
                                                      "确定要作废已选中的订单？",
                                                      "操作提示", MessageBoxButtons.OKCancel);
            if (result == DialogResult.Cancel)
            {
                return;
            }

            // The grid is patched by hand after this call instead of being reloaded, so the rows
            // stay where they are.
            OrderListPresenter.AbandonOrder(orderIdList);

            Bill_order orderEntity = null;
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                // Each row's Tag holds its Bill_order. The entity, the isDelete cell and the Tag
                // are kept in step so that later voided-order checks see the new value.
                orderEntity = row.Tag as jalrero.AmazonOrderPrint.DbEntity.Bill_order;
                orderEntity.Isdelete = 1;
                row.Cells["isDelete"].Value = orderEntity.Isdelete;
                row.Tag = orderEntity;

                // The grey background marks the voided rows. Recovery at 396 undoes it by
                // restoring the alternating colours.
                row.DefaultCellStyle.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// 从作废订单中恢复订单
        /// </summary>
        private void tsRecoveryOrder_Click(object sender, EventArgs e)
        {
            // Stops only when no selected order is voided. A selection that also has normal orders
            // goes on, and all of its ids are passed to RecoveryOrder.
            if (!DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("已选中的订单都是未作废的订单，不需要恢复！", "操作提示", MessageBoxButtons.OK);
                return;
            }

            IList<int> orderIdList = GetSelectCode();
            if (orderIdList == null)
            {
                return;
            }

            DialogResult result = XtraMessageBox.Show("已作废订单恢复后可进行批量修改、快递单打印、发货单打印、发货、评价等操作。" + Environment.NewLine +
                                                      "确定要恢复已作废的订单？",
                                                      "操作提示", MessageBoxButtons.OKCancel);
            if (result == DialogResult.Cancel)
            {
                return;
            }

            // As with voiding, the grid is patched row by row after the presenter call, and the
            // rows are not reloaded.
            OrderListPresenter.RecoveryOrder(orderIdList);

            Bill_order orderEntity = null;
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                orderEntity = row.Tag as jalrero.AmazonOrderPrint.DbEntity.Bill_order;
                orderEntity.Isdelete = 0;
                row.Cells["isDelete"].Value = orderEntity.Isdelete;
                row.Tag = orderEntity;
                // The alternating background comes back from the row's index in the whole grid.
                // Example: the row at index 4 gets defaultColorForFirst and the row at index 5
                // gets defaultColorForSecond.
                if (dgvOrderList.Rows.IndexOf(row) % 2 == 0)
                {
                    row.DefaultCellStyle.BackColor = defaultColorForFirst;
                }
                else
                {
                    row.DefaultCellStyle.BackColor = defaultColorForSecond;
                }
            }
        }

        private void tsbDownload_Click(object sender, EventArgs e)
        {
            // A download with no codes, shop id 0 and false, unlike the targeted re-download at
            // 280.
            OrderListPresenter.DownloadOrder(null, 0, false);
        }

        private void tsdPrintLogistics_Click(object sender, EventArgs e)
        {
            BatchPrintLogistics();
        }

        /// <summary>
        /// Label printing: refuse voided orders, split the selection into the full list and the
        /// list of orders not yet printed, warn about buyer messages and unpaid orders, print, then
        /// re-read the orders to refresh cells and colours.
        /// </summary>
        private void BatchPrintLogistics()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            IList<Bill_order> orderListNewPrint = new List<Bill_order>();
            IList<Bill_order> orderListOldPrint = new List<Bill_order>();
            // The three flags are the only difference between the three print routines. This one
            // passes (false, true, false), delivery passes (true, false, false) and combined
            // printing passes (false, false, true).
            var hash = GetSelectedOrderWithSort(false, true, false);

            if (hash != null)
            {
                // Only the last pair is kept. Key becomes the full selection list and Value the
                // list that the later count comparison treats as not yet printed.
                foreach (var item in hash)
                {
                    orderListOldPrint = item.Key;
                    orderListNewPrint = item.Value;
                }

                // When hash is null the routine skips everything below without a message, but an
                // empty full list shows the select-orders prompt.
                if (orderListOldPrint.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                bool showBuyerMessage;
                foreach (var orderListItem in orderListOldPrint)
                {
                    // The user setting is read again for each order, and it defaults to "true"
                    // when missing. When it is false, no order triggers the dialog.
                    showBuyerMessage = Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
                    // Opens the buyer-message dialog at most once: the first order with a buyer
                    // message or an order remark shows it, and the loop then breaks.
                    if (!string.IsNullOrEmpty(orderListItem.Buyermessage) || !string.IsNullOrEmpty(orderListItem.Orderremark))
                    {
                        if (showBuyerMessage)
                        {
                            //弹出买家留言对话框
                            OrderListPresenter.showBuyerMessage();
                            break;
                        }
                    }
                }

                foreach (var orderListItem in orderListOldPrint)
                {
                    // Only the first unpaid order raises the question. Yes leaves the loop and
                    // printing goes on for all orders, while No returns before anything is
                    // printed.
                    if (orderListItem.State == 0) //存在未付款，则给用户提醒，是否继续打印单据
                    {
                        if (
                            XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            break;
                        }
                        return;
                    }
                }

                // Both lists are passed by reference, so GetUniteOrders may replace them. The
                // counts compared next come from the lists it leaves behind.
                GetUniteOrders(ref orderListOldPrint, ref orderListNewPrint);
                // Different counts mean some selected orders are not in the not-yet-printed list.
                // The user then chooses between reprinting everything (Yes) and printing only the
                // remaining ones (No). No with an empty remaining list prints nothing.
                if (orderListNewPrint.Count != orderListOldPrint.Count)
                {
                    // Unlike the delivery and combined routines, Yes here does not clear any
                    // printed flags before printing the full list.
                    if (DialogResult.Yes == XtraMessageBox.Show("已打印的快递单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                    {
                        OrderListPresenter.PrintLogistics(orderListOldPrint);
                    }
                    else if (orderListNewPrint.Count > 0)
                    {
                        OrderListPresenter.PrintLogistics(orderListNewPrint);
                    }
                }
                else
                {
                    OrderListPresenter.PrintLogistics(orderListOldPrint);
                }


                //更新界面状态和颜色状态
                IList<string> ordercodeList = new List<string>();
                // The refresh covers the full selection even when only the not-yet-printed subset
                // went to the printer, so every selected row is re-read.
                foreach (var item in orderListOldPrint)
                {
                    ordercodeList.Add(item.Ordercode);
                }
                if (ordercodeList != null && ordercodeList.Count > 0)
                {

                    // The orders are fetched again by code so the grid shows the tracking number,
                    // company and print time that printing stored.
                    IList<Bill_order> orderEntityList = OrderListPresenter.GetOrderListByOrderCodes(ordercodeList);
                    int countRow;
                    int ordreIdTemp;
                    // Each grid row is compared with every fetched order by id, and there is no
                    // break after a match. The work grows with the number of rows times the number
                    // of orders.
                    for (countRow = 0; countRow < dgvOrderList.Rows.Count; countRow++)
                    {
                        foreach (Bill_order item in orderEntityList)
                        {
                            ordreIdTemp = Renrafen.CommonUtil.DataConvert.ToInt(dgvOrderList.Rows[countRow].Cells["colOrderId"].Value);

                            if (ordreIdTemp == item.Id)
                            {
                                // Each cell write is guarded by _allColumns.Contains, so columns
                                // absent from the grid are skipped rather than indexed.
                                if (_allColumns.Contains("logisticsCompany"))
                                {
                                    dgvOrderList.Rows[countRow].Cells["logisticsCompany"].Value = item.Logisticscompany;
                                }
                                if (_allColumns.Contains("logisticsNo"))
                                {
                                    dgvOrderList.Rows[countRow].Cells["logisticsNo"].Value = item.Logisticsno;
                                }
                                if (_allColumns.Contains("isLogisticsPrinted"))
                                {
                                    dgvOrderList.Rows[countRow].Cells["isLogisticsPrinted"].Value =
                                        item.Islogisticsprinted == 0 ? "未打印" : "已打印";
                                }
                                if (_allColumns.Contains("logisticsPrintTime"))
                                {
                                    // A default DateTime formats with year 0001, so an order that
                                    // has no print time shows an empty cell instead of that
                                    // placeholder date.
                                    dgvOrderList.Rows[countRow].Cells["logisticsPrintTime"].Value =
                                  item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ?
                                     "" :
                                    item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                                }


                                // Rows are recoloured only when the order-state filter value is 0.
                                // Under other filters only the text cells change.
                                if (Renrafen.CommonUtil.DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                                {
                                    var tempColor = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                    // The DGVBackColor setting picks what gets coloured: "ALL"
                                    // colours the whole row, "SingleFirst" only the first cell,
                                    // and "SinglePrint" or an empty value only the
                                    // isLogisticsPrinted cell. Any other value leaves colours as
                                    // they are.
                                    if (tempColor == "ALL")
                                    {
                                        if (item.Islogisticsprinted == 0)
                                        {
                                            dgvOrderList.Rows[countRow].DefaultCellStyle.BackColor =
                                                System.Drawing.Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            dgvOrderList.Rows[countRow].DefaultCellStyle.BackColor =
                                                System.Drawing.Color.FromArgb(187, 227, 116);
                                        }
                                    }
                                    else if (tempColor == "SingleFirst")
                                    {
                                        // The same two colour values as the whole-row case, with
                                        // one for unprinted and one for printed, applied only to
                                        // cell 0.
                                        if (item.Islogisticsprinted == 0)
                                        {
                                            dgvOrderList.Rows[countRow].Cells[0].Style.BackColor =
                                                System.Drawing.Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            dgvOrderList.Rows[countRow].Cells[0].Style.BackColor =
                                                System.Drawing.Color.FromArgb(187, 227, 116);
                                        }

                                    }
                                    else if (tempColor == "SinglePrint" || string.IsNullOrEmpty(tempColor))
                                    {
                                        // The print-status cell can be coloured only if that
                                        // column exists. Otherwise this setting changes no colour
                                        // at all.
                                        if (_allColumns.Contains("isLogisticsPrinted"))
                                        {
                                            if (item.Islogisticsprinted == 0)
                                            {
                                                dgvOrderList.Rows[countRow].Cells["isLogisticsPrinted"].Style.BackColor =
                                                    System.Drawing.Color.FromArgb(241, 186, 186);
                                            }
                                            else
                                            {
                                                dgvOrderList.Rows[countRow].Cells["isLogisticsPrinted"].Style.BackColor =
                                                    System.Drawing.Color.FromArgb(187, 227, 116);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Delivery-note printing follows the label routine, without the buyer-message and unpaid
        /// checks, and afterwards it refreshes only the delivery print column, with no recolouring.
        /// </summary>
        private void BatchPrintDelivery()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> orderListNewPrint = new List<Bill_order>();
            IList<Bill_order> orderListOldPrint = new List<Bill_order>();
            // The flags (true, false, false) select the delivery sort. As in the label routine,
            // only the last key/value pair from the loop below is used.
            var hash = GetSelectedOrderWithSort(true, false, false);
            if (hash != null)
            {
                foreach (var item in hash)
                {
                    orderListOldPrint = item.Key;
                    orderListNewPrint = item.Value;
                }
                if (orderListOldPrint.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // GetUniteOrders may replace either list, so the count check below compares
                // whatever lists it hands back.
                GetUniteOrders(ref orderListOldPrint, ref orderListNewPrint);
                if (orderListNewPrint.Count != orderListOldPrint.Count)
                {
                    // On Yes every order in the full list has Isdeliveryprinted cleared before
                    // printing, so the presenter receives them all as unprinted.
                    if (DialogResult.Yes == XtraMessageBox.Show("已打印的发货单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                    {
                        foreach (Bill_order item3 in orderListOldPrint)
                        {
                            //强制全部重新打印
                            item3.Isdeliveryprinted = 0;
                        }
                        OrderListPresenter.PrintDelivery(orderListOldPrint);
                    }
                    else if (orderListNewPrint.Count > 0)
                    {
                        OrderListPresenter.PrintDelivery(orderListNewPrint);
                    }
                }
                else
                {
                    // Equal counts mean the comparison found no already-printed orders, so the
                    // full list is printed without asking.
                    OrderListPresenter.PrintDelivery(orderListOldPrint);
                }
                //更新界面状态
                IList<string> ordercodeList = new List<string>();
                foreach (var item in orderListOldPrint)
                {
                    ordercodeList.Add(item.Ordercode);
                }
                // Unlike the label routine, there is no empty-list guard before this fetch, but
                // the list cannot be empty here because an empty full list returned earlier.
                IList<Bill_order> orderEntityList = OrderListPresenter.GetOrderListByOrderCodes(ordercodeList);

                //更新界面状态
                int countRow;
                int ordreIdTemp;
                // Row-by-order id matching as in the label routine. Only the isDeliveryPrinted
                // text is refreshed, and background colours are left unchanged.
                for (countRow = 0; countRow < dgvOrderList.Rows.Count; countRow++)
                {
                    foreach (Bill_order item in orderEntityList)
                    {
                        ordreIdTemp = Renrafen.CommonUtil.DataConvert.ToInt(dgvOrderList.Rows[countRow].Cells["colOrderId"].Value);
                        if (ordreIdTemp == item.Id)
                        {
                            // A printed flag of 0 shows the unprinted text, and any other value
                            // shows the printed text.
                            if (_allColumns.Contains("isDeliveryPrinted"))
                            {
                                dgvOrderList.Rows[countRow].Cells["isDeliveryPrinted"].Value =
                                    item.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                            }
                        }

                    }
                }
            }
        }

        private void tsdPrintTogher_Click(object sender, EventArgs e)
        {
            BatchEditTogher();
        }

        /// <summary>
        /// 批量套打
        /// </summary>
        private void BatchEditTogher()
        {
            // Combined printing refuses voided orders like the other print routines and uses the
            // same split, ask and refresh flow.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> orderListNewPrint = new List<Bill_order>();
            IList<Bill_order> orderListOldPrint = new List<Bill_order>();
            // The flags (false, false, true) select the combined sort. The Key/Value lists are
            // taken from the last pair exactly as in the other routines.
            var hash = GetSelectedOrderWithSort(false, false, true);
            if (hash != null)
            {
                foreach (var item in hash)
                {
                    orderListOldPrint = item.Key;
                    orderListNewPrint = item.Value;
                }
                if (orderListOldPrint.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // Both lists are passed by reference, so GetUniteOrders may replace them before
                // the count check.
                GetUniteOrders(ref orderListOldPrint, ref orderListNewPrint);
                if (orderListNewPrint.Count != orderListOldPrint.Count)
                {
                    if (DialogResult.Yes == XtraMessageBox.Show("已套打过的订单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                    {
                        foreach (Bill_order item3 in orderListOldPrint)
                        {
                            //强制全部重新打印
                            item3.Isdeliveryprinted = 0;
                            // Both printed flags are cleared here, because this print covers the
                            // delivery note and the label together.
                            item3.Islogisticsprinted = 0;
                        }
                        // The same call is made in all three branches, with either the full list
                        // or only the remaining orders.
                        OrderListPresenter.PrintDeliveryAndLogistics(orderListOldPrint);
                    }
                    else if (orderListNewPrint.Count > 0)
                    {
                        OrderListPresenter.PrintDeliveryAndLogistics(orderListNewPrint);
                    }
                }
                else
                {
                    OrderListPresenter.PrintDeliveryAndLogistics(orderListOldPrint);
                }

                //更新界面状态
                IList<string> ordercodeList = new List<string>();
                // The full selection is re-read even when only some orders were printed, so every
                // selected row gets fresh values.
                foreach (var item in orderListOldPrint)
                {
                    ordercodeList.Add(item.Ordercode);
                }
                IList<Bill_order> orderEntityList = OrderListPresenter.GetOrderListByOrderCodes(ordercodeList);

                //更新界面状态和颜色状态
                int countRow;
                int ordreIdTemp;
                // Unlike the label routine, every path in the matched branch ends with a break.
                // Each row is updated from at most one fetched order, and the inner loop then
                // moves to the next row.
                for (countRow = 0; countRow < dgvOrderList.Rows.Count; countRow++)
                {
                    foreach (Bill_order item in orderEntityList)
                    {
                        ordreIdTemp = Renrafen.CommonUtil.DataConvert.ToInt(dgvOrderList.Rows[countRow].Cells["colOrderId"].Value);

                        if (ordreIdTemp == item.Id)
                        {
                            //物流公司
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                dgvOrderList.Rows[countRow].Cells["logisticsCompany"].Value = item.Logisticscompany;
                            }
                            //物流单号
                            if (_allColumns.Contains("logisticsNo"))
                            {
                                dgvOrderList.Rows[countRow].Cells["logisticsNo"].Value = item.Logisticsno;
                            }
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                // A print time whose formatted text holds the default year 0001 is
                                // shown as an empty cell.
                                dgvOrderList.Rows[countRow].Cells["logisticsPrintTime"].Value =
                              item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ?
                                 "" :
                                item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            //快递单打印状态
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                dgvOrderList.Rows[countRow].Cells["isLogisticsPrinted"].Value =
                                    item.Islogisticsprinted == 0 ? "未打印" : "已打印";
                            }
                            //配货单打印状态
                            if (_allColumns.Contains("isBillOfLoadingPrinted"))
                            {
                                // The loading-bill status column is also refreshed here, because
                                // the combined print can change more flags than the label print.
                                dgvOrderList.Rows[countRow].Cells["isBillOfLoadingPrinted"].Value =
                                    item.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                            }
                            //发货单的打印状态
                            if (_allColumns.Contains("isDeliveryPrinted"))
                            {
                                dgvOrderList.Rows[countRow].Cells["isDeliveryPrinted"].Value =
                                    item.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                            }

                            // When the order-state filter is not 0 the text has been updated but
                            // the row is not recoloured. The break ends the search for this row.
                            if (Renrafen.CommonUtil.DataConvert.ToInt(cmbOrderState.SelectedValue) != 0)
                            {
                                break;
                            }

                            var tempColor = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                            // Here an empty setting colours the whole row, while the label routine
                            // uses the print-status cell for an empty setting.
                            if (tempColor == "ALL" || string.IsNullOrEmpty(tempColor))
                            {
                                if (item.Islogisticsprinted == 0)
                                {
                                    dgvOrderList.Rows[countRow].DefaultCellStyle.BackColor =
                                        System.Drawing.Color.FromArgb(241, 186, 186);
                                    break;
                                }
                                else
                                {
                                    dgvOrderList.Rows[countRow].DefaultCellStyle.BackColor =
                                        System.Drawing.Color.FromArgb(187, 227, 116);
                                    break;
                                }
                            }
                            else if (tempColor == "SingleFirst")
                            {
                                if (item.Islogisticsprinted == 0)
                                {
                                    dgvOrderList.Rows[countRow].Cells[0].Style.BackColor =
                                        System.Drawing.Color.FromArgb(241, 186, 186);
                                    break;
                                }
                                else
                                {
                                    dgvOrderList.Rows[countRow].Cells[0].Style.BackColor =
                                        System.Drawing.Color.FromArgb(187, 227, 116);
                                    break;
                                }

                            }
                            else if (tempColor == "SinglePrint")
                            {
                                if (_allColumns.Contains("isLogisticsPrinted"))
                                {
                                    if (item.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[countRow].Cells["isLogisticsPrinted"].Style.BackColor =
                                            System.Drawing.Color.FromArgb(241, 186, 186);
                                        break;
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[countRow].Cells["isLogisticsPrinted"].Style.BackColor =
                                            System.Drawing.Color.FromArgb(187, 227, 116);
                                        break;
                                    }
                                }
                            }
                            // Reached when the setting is "SinglePrint" but the status column is
                            // missing, or when the setting matches none of the cases. Colours are
                            // left unchanged and the search for this row ends.
                            break;
                        }
                    }

                }
            }
        }

        private void tsbBatchSendGoods_Click(object sender, EventArgs e)
        {
            BatchSendGoods();
        }
        #endregion
    }
}
