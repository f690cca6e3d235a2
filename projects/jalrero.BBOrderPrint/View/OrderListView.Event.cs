/*
 * Handles the order list's toolbar and context-menu actions: it copies order codes or logistics
 * numbers to the clipboard, exports, re-downloads and deletes orders, abandons and restores them,
 * runs the three batch print modes and starts batch shipping. Most actions follow the same path:
 * refuse a selection that holds abandoned orders, collect the selected orders, pass them to
 * OrderListPresenter, then update the grid. The print routines reload the printed orders by order
 * code and write the fresh values back into matching rows of dgvOrderList. A matching row is one
 * whose colOrderId equals the order's Id. Each row's Tag holds its Bill_order, and the abandon,
 * restore and ship handlers read or change that object directly. Named cells are written only when
 * _allColumns lists the column, because indexing a cell by an unknown column name throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Controls;

namespace jalrero.BBOrderPrint.View
{
    partial class OrderListView
    {
        #region 输单状态
        /// <summary>
        /// Holds the result of the last UpdateLogistiscNoOrDeliveryState call for whoever invoked
        /// it. It is reset to false at the start of each call and stays false when the selection
        /// holds abandoned orders or yields no ids.
        /// </summary>
        private bool _printStateSaved;

        /// <summary>
        /// Marks the selected orders as printed or not printed for either the logistics slip or the
        /// delivery note, depending on isLogistisc. Both branches make the same presenter call.
        /// Only when cmbPrintState's value is "-1" does the user see a success or failure box; for
        /// any other value the outcome is left silently in _printStateSaved.
        /// </summary>
        private void UpdateLogistiscNoOrDeliveryState(bool isPrinted, bool isLogistisc)
        {
            _printStateSaved = false;
            //判断一下选择的是否作废订单
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改快递单打印状态。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // A null list from GetSelectCode ends the method with _printStateSaved still false.
            IList<int> orderIds = GetSelectCode();
            if (orderIds == null)
            {
                return;
            }
            if (cmbPrintState.SelectedValue.ToString() == "-1")
            {
                _printStateSaved = OrderListPresenter.SetLogistiscOrDeliveryPrintState(orderIds, isPrinted, isLogistisc);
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
                _printStateSaved = OrderListPresenter.SetLogistiscOrDeliveryPrintState(orderIds, isPrinted, isLogistisc);
            }
        }
        #endregion

        #region 菜单或工具条按钮事件
        /// <summary>
        /// The toolbar handlers below only forward to the shared batch routines, so the toolbar and
        /// the dropdown menu run identical logic.
        /// </summary>
        private void tsBatchEovalute_Click(object sender, EventArgs e)
        {
            BatchEovalute();
        }

        private void tsPrintLogistics_Click(object sender, EventArgs e)
        {
            BatchPrintLogistics();
        }

        private void tsPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }

        private void tsPrintTogher_Click(object sender, EventArgs e)
        {
            BatchEditTogher();
        }

        /// <summary>
        /// Export needs at least one selected row. It sends the colOrderId value of every selected
        /// row, in SelectedRows enumeration order, to the presenter's export view.
        /// </summary>
        private void tsbExport_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            IList<int> selOrderId = new List<int>();

            foreach (DataGridViewRow item in dgvOrderList.SelectedRows)
            {
                selOrderId.Add(DataConvert.ToInt(item.Cells["colOrderId"].Value));
            }
            OrderListPresenter.ShowExportView(selOrderId);
        }
        /// <summary>
        /// Joins the non-blank orderCode cells of the selected rows with semicolons. For example,
        /// cells "A1", empty and "B2" build "A1;B2;", which trims to "A1;B2".
        /// </summary>
        private void txMenuCopyOrderCode_Click(object sender, EventArgs e)
        {
            string orderCode = string.Empty;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow item in dgvOrderList.SelectedRows)
                {
                    if ( !string.IsNullOrEmpty(DataConvert.ToString(item.Cells["orderCode"].Value)))
                    {
                        orderCode += item.Cells["orderCode"].Value + ";";
                    }
                }
            }
            // Clipboard.SetText throws on an empty string, so the clipboard is set only when at
            // least one code was collected.
            if (!string.IsNullOrEmpty(orderCode.TrimEnd(';')))
                Clipboard.SetText(orderCode.TrimEnd(';'));
        }
        /// <summary>
        /// Works the same way as the order-code copy, but reads the collogisticsNo column.
        /// </summary>
        private void tsCopylogisticsNo_Click(object sender, EventArgs e)
        {
            string logisticsNo = string.Empty;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow item in dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(item.Cells["collogisticsNo"].Value)))
                    {
                        logisticsNo += item.Cells["collogisticsNo"].Value + ";";
                    }
                }
            }
            if (!string.IsNullOrEmpty(logisticsNo.TrimEnd(';')))
                Clipboard.SetText(logisticsNo.TrimEnd(';'));
        }
        private void tsTracklogisticsNo_Click(object sender, EventArgs e)
        {
            OrderListPresenter.FollowLogistisc();
        }
        /// <summary>
        /// Re-downloads the selected orders, which must all belong to one shop. The first nonzero
        /// colOrderShopId becomes the reference, and any later row with a different id aborts the
        /// whole action. For example, shop ids 5, 5, 7 stop at the third row and nothing is
        /// downloaded.
        /// </summary>
        private void tsReDownloadOrder_Click(object sender, EventArgs e)
        {
            string orderCode = string.Empty;
            int shopId = 0;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow item in dgvOrderList.SelectedRows)
                {
                    // Unlike the copy handlers, every selected row contributes here, blank or not.
                    // The later TrimEnd strips only the trailing separators.
                    orderCode += item.Cells["orderCode"].Value + ";";
                    if (shopId == 0)
                        shopId = DataConvert.ToInt(item.Cells["colOrderShopId"].Value);
                    else if (shopId != 0 && shopId != DataConvert.ToInt(item.Cells["colOrderShopId"].Value))
                    {
                        XtraMessageBox.Show("选择的订单包含多个网店，请选择同一网店下的订单下载!", "操作提示");
                        return;
                    }
                }
            }
            orderCode = orderCode.TrimEnd(';');
            // The true flag separates this targeted re-download from the plain download button,
            // which passes null, 0 and false.
            if (orderCode.Length > 0)
            {
                OrderListPresenter.DownloadOrder(orderCode, shopId, true);
            }
        }

        /// <summary>
        /// Deletes the selected orders. It asks for confirmation only when at least one of them has
        /// State 1 and a printed logistics slip, because deleting those loses the tracking number.
        /// Without such orders, deletion goes ahead with no prompt.
        /// </summary>
        private void tsDeleteOrder_Click(object sender, EventArgs e)
        {
            IList<int> orderIds = GetSelectCode();
            StringBuilder sbMsg = new StringBuilder();
            if (orderIds == null)
            {
                return;
            }
            IList<Bill_order> orderList = OrderListPresenter.GetOrderListByIds(orderIds);
            foreach (Bill_order bo in orderList)
            {
                if (bo.State == 1 && bo.Islogisticsprinted == 1)
                {
                    sbMsg.Append(bo.Ordercode + ",");
                }
            }
            // The codes were appended as "A,B,", so the Trim turns this into "A,B" for the warning
            // check and the log line.
            string msg = sbMsg.ToString().Trim(',');
            if (!string.IsNullOrEmpty(msg))
            {
                DialogResult dr = XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                // Any answer other than Yes leaves every selected order undeleted, including those
                // that triggered no warning.
                if (dr == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(orderIds);
                    Log.WriteLog("楚楚街平台：手动删除订单，操作时间：" + System.DateTime.Now + ",删除的订单编号:" + msg);
                }
            }
            else
            {
                OrderListPresenter.OnBatchDeleteOrder(orderIds);
                Log.WriteLog("楚楚街平台：手动删除订单，操作时间：" + System.DateTime.Now);
            }
        }
        /// <summary>
        /// 作废订单
        /// </summary>
        private void tsAbandonOrder_Click(object sender, EventArgs e)
        {
            // Abandons the selected orders once at least one of them is not yet abandoned and the
            // user confirms with OK. The presenter persists the change. The grid is then updated
            // in place rather than reloaded.
            if (!DecideOrderContainsNormalOrder())
            {
                XtraMessageBox.Show("已选中的订单都是已作废的订单，不需要再次作废！", "操作提示", MessageBoxButtons.OK);
                return;
            }
            IList<int> orderIds = GetSelectCode();
            if (orderIds == null)
            {
                return;
            }
            DialogResult dr = XtraMessageBox.Show("订单作废后不可以在进行批量修改、快递单打印、发货单打印，发货、评价等操作。" + Environment.NewLine + "确定要作废已选中的订单？", "操作提示", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.Cancel)
            {
                return;
            }
            OrderListPresenter.AbandonOrder(orderIds);

            // Every selected row is updated, including rows that were already abandoned. The Tag
            // object, the isDelete cell and the row color are kept in step so that later checks
            // read the new state.
            Bill_order bo = null;
            foreach (DataGridViewRow dgvr in dgvOrderList.SelectedRows)
            {
                bo = dgvr.Tag as Bill_order;
                bo.Isdelete = 1;
                //表格里当前行的isdelete=1
                dgvr.Cells["isDelete"].Value = bo.Isdelete;
                dgvr.Tag = bo;
                //表格里当前行的背景色变为灰色。
                dgvr.DefaultCellStyle.BackColor = Color.LightGray;
            }
        }
        /// <summary>
        /// 恢复订单
        /// </summary>
        private void tsRecoveryOrder_Click(object sender, EventArgs e)
        {
            // Restores abandoned orders. It mirrors the abandon handler: check that the selection
            // holds abandoned orders, confirm, persist through the presenter, then patch the grid
            // rows.
            if (!DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("已选中的订单都是未作废的订单，不需要恢复！", "操作提示", MessageBoxButtons.OK);
                return;
            }
            IList<int> orderIds = GetSelectCode();
            if (orderIds == null)
            {
                return;
            }
            DialogResult dr = XtraMessageBox.Show("已作废订单恢复后可进行批量修改、快递单打印、发货单打印、发货、评价等操作。" + Environment.NewLine + "确定要恢复已作废的订单？", "操作提示", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.Cancel)
            {
                return;
            }
            OrderListPresenter.RecoveryOrder(orderIds);
            Bill_order bo = null;
            foreach (DataGridViewRow dgvr in dgvOrderList.SelectedRows)
            {
                bo = dgvr.Tag as Bill_order;
                bo.Isdelete = 0;
                //表格里当前行的isdelete=0
                dgvr.Cells["isDelete"].Value = bo.Isdelete;
                dgvr.Tag = bo;
                //表格里当前行的背景色恢复为默认颜色。
                if (dgvOrderList.Rows.IndexOf(dgvr) % 2 == 0)
                {
                    dgvr.DefaultCellStyle.BackColor = defaultColorForFirst;
                }
                else
                {
                    dgvr.DefaultCellStyle.BackColor = defaultColorForSecond;
                }
            }
        }
        /// <summary>
        /// 下载订单
        /// </summary>
        private void tsbDownload_Click(object sender, EventArgs e)
        {
            // Null, 0 and false ask the presenter for a general download, not the per-order
            // re-download.
            OrderListPresenter.DownloadOrder(null, 0, false);
        }
      
        #endregion

        #region 打印
        #region 快递单
        private void tsdPrintLogistics_Click(object sender, EventArgs e)
        {
            BatchPrintLogistics();
        }

        /// <summary>
        /// Prints logistics slips for the selection. Abandoned orders block the job. Orders come
        /// from GetSelectedOrderWithSort with the logistics flag set; a null result ends silently
        /// and an empty one shows a message. The user then sees the buyer-message window and is
        /// asked about unpaid orders. After GetUniteOrders reshapes the lists, printing runs, and
        /// finally the printed orders are reloaded to refresh their grid rows.
        /// </summary>
        private void BatchPrintLogistics()
        {
            //判断一下选择的是否作废订单
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Filled by GetSelectedOrderWithSort through ref. When the user declines reprinting,
            // this list is what gets printed.
            IList<Bill_order> haveUniteOrderList = new List<Bill_order>();
            IList<Bill_order> uniteOrderList = GetSelectedOrderWithSort(false, true, false, ref haveUniteOrderList);
            if (uniteOrderList == null)
            {
                return;
            }
            if (uniteOrderList.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //需要打印的订单中，包含买家留言或者备注的订单不为空并且买家留言显示设置为显示时
            bool isShowValue;
            // The setting is read on every pass, with "true" as its default. The first order that
            // has a buyer message or an order remark opens the message window once and ends the
            // loop. When the setting is false, the window never opens.
            foreach (Bill_order bo in uniteOrderList)
            {
                isShowValue = DataConvert.ToBoolean(ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
                if ((!string.IsNullOrEmpty(bo.Buyermessage) || !string.IsNullOrEmpty(bo.Orderremark)) && isShowValue)
                {
                    OrderListPresenter.showBuyerMessage();
                    break;
                }
            }
            // Only the first order with State 0 triggers the question. No cancels the whole print,
            // and Yes skips checking the remaining orders.
            foreach (Bill_order bo in uniteOrderList)
            {
                if (bo.State == 0)
                {
                    DialogResult dr = XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (dr == DialogResult.No)
                    {
                        return;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // GetUniteOrders may replace both lists through ref, so the count comparison below
            // uses the lists it returns.
            GetUniteOrders(ref uniteOrderList, ref haveUniteOrderList);
            // Differing counts trigger the reprint question. Yes prints the full list, and No
            // prints only haveUniteOrderList, or nothing if that list is empty.
            if (haveUniteOrderList.Count != uniteOrderList.Count)
            {
                DialogResult dr = XtraMessageBox.Show("已打印的快递单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dr == DialogResult.Yes)
                {
                    OrderListPresenter.PrintLogistics(uniteOrderList);
                }
                else
                {
                    if (haveUniteOrderList.Count > 0)
                    {
                        OrderListPresenter.PrintLogistics(haveUniteOrderList);
                    }
                }
            }
            else
            {
                OrderListPresenter.PrintLogistics(uniteOrderList);
            }

            // The codes come from the full uniteOrderList whichever subset was printed. The
            // presenter reloads those orders so the grid shows their stored state after printing.
            IList<string> orderCodes = new List<string>();
            foreach(Bill_order bo in uniteOrderList)
            {
              orderCodes.Add(bo.Ordercode);
            }
            if (orderCodes != null && orderCodes.Count > 0)
            {
                IList<Bill_order> boList = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
                // For each grid row, scans the reloaded orders for the one whose Id matches
                // colOrderId. This costs rows times orders comparisons.
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order bo in boList)
                    {
                        int curOrderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                        if (curOrderId == bo.Id)
                        {
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = bo.Logisticscompany;
                            }
                            if (_allColumns.Contains("logisticsNo"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsNo"].Value = bo.Logisticsno;
                            }
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = bo.Islogisticsprinted == 0 ? "未打印" : "已打印";
                            }
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                // A default DateTime formats as "0001-01-01 00:00:00", so an order
                                // without a print time shows an empty cell instead of that value.
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = (bo.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : bo.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            #region 打印设置的处理
                            // When cmbOrderState's value is nonzero, coloring is skipped and the
                            // loop moves on to the next grid row.
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) != 0)
                            {
                                break;
                            }
                            // Reads the DGVBackColor setting. "ALL" or an empty value colors the
                            // whole row, "SingleFirst" colors only the first cell, and
                            // "SinglePrint" colors only the isLogisticsPrinted cell when that
                            // column exists. Any other value leaves colors unchanged. The color
                            // depends only on Islogisticsprinted: one color when it is 0 and
                            // another otherwise.
                            string dgvSelectedCheck = ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                            if (dgvSelectedCheck == "ALL" || string.IsNullOrEmpty(dgvSelectedCheck))
                            {
                                if (bo.Islogisticsprinted == 0)
                                {
                                    dgvOrderList.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    dgvOrderList.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(0xBB, 0xE3, 0x74);
                                }
                            }
                            else if (dgvSelectedCheck == "SingleFirst")
                            {
                                if (bo.Islogisticsprinted == 0)
                                {
                                    dgvOrderList.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    dgvOrderList.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.FromArgb(0xBB, 0xE3, 0x74);
                                }
                            }
                            else if (dgvSelectedCheck == "SinglePrint")
                            {
                                if (_allColumns.Contains("isLogisticsPrinted"))
                                {
                                    if (bo.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = System.Drawing.Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = System.Drawing.Color.FromArgb(0xBB, 0xE3, 0x74);
                                    }
                                }
                            }
                            #endregion
                            // Each grid row matches at most one order, so the search stops here
                            // and the next row is checked.
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region 发货单
        /// <summary>
        /// Prints delivery notes following the same sequence as the logistics print, with the
        /// delivery flag passed to GetSelectedOrderWithSort. It has no buyer-message or
        /// unpaid-order prompts. Afterwards only the isDeliveryPrinted cell is refreshed, and rows
        /// are not recolored.
        /// </summary>
        private void BatchPrintDelivery()
        {
            //判断一下选择的是否作废订单
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> haveUniteOrderList = new List<Bill_order>();
            IList<Bill_order> uniteOrderList = GetSelectedOrderWithSort(true, false, false, ref haveUniteOrderList);
            if (uniteOrderList == null)
            {
                return;
            }
            if (uniteOrderList.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            GetUniteOrders(ref uniteOrderList,ref haveUniteOrderList);
            if (haveUniteOrderList.Count != uniteOrderList.Count)
            {
                DialogResult dr = XtraMessageBox.Show("已打印的发货单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dr == DialogResult.Yes)
                {
                    // On Yes, Isdeliveryprinted is cleared on every order before the list goes to
                    // PrintDelivery, so already printed notes go out as unprinted ones.
                    foreach (Bill_order tempOrder in uniteOrderList)
                    {
                        tempOrder.Isdeliveryprinted = 0;
                    }
                    OrderListPresenter.PrintDelivery(uniteOrderList);
                }
                else
                {
                    if (haveUniteOrderList.Count > 0)
                    {
                        OrderListPresenter.PrintDelivery(haveUniteOrderList);
                    }
                }
            }
            else
            {
                OrderListPresenter.PrintDelivery(uniteOrderList);
            }
          
            IList<string> orderCodes=new List<string>();
            foreach (Bill_order bo in uniteOrderList)
            {
                orderCodes.Add(bo.Ordercode);
            }
            // Unlike the logistics routine, this has no empty-list check or break. Every grid row
            // is compared against every reloaded order.
            IList<Bill_order> boList = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                foreach (Bill_order bo in boList)
                {
                    int curOrderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    if (curOrderId == bo.Id)
                    {
                        if (_allColumns.Contains("isDeliveryPrinted"))
                        {
                            dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = bo.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                        }
                    }
                }
            }
        }
        #endregion

        #region 合单
        private void tsdPrintTogher_Click(object sender, EventArgs e)
        {
            BatchEditTogher();
        }
        /// <summary>
        /// Prints the delivery note and logistics slip together, with the third flag set in
        /// GetSelectedOrderWithSort. It checks and prompts like the delivery print. It then
        /// refreshes the logistics, delivery and bill-of-loading columns and recolors rows like the
        /// logistics print.
        /// </summary>
        private void BatchEditTogher()
        {
            //判断一下选择的是否作废订单
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> haveUniteOrderList = new List<Bill_order>();
            IList<Bill_order> uniteOrderList = GetSelectedOrderWithSort(false, false, true, ref haveUniteOrderList);
            if (uniteOrderList == null)
            {
                return;
            }
            if (uniteOrderList.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            GetUniteOrders(ref uniteOrderList, ref haveUniteOrderList);
            if (haveUniteOrderList.Count != uniteOrderList.Count)
            {
                DialogResult dr = XtraMessageBox.Show("已套打过的订单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dr == DialogResult.Yes)
                {
                    // Both print flags are cleared on Yes, so every order in the list is sent to
                    // the combined print as unprinted.
                    foreach (Bill_order tempOrder in uniteOrderList)
                    {
                        tempOrder.Isdeliveryprinted = 0;
                        tempOrder.Islogisticsprinted = 0;
                    }
                    OrderListPresenter.PrintDeliveryAndLogistics(uniteOrderList);
                }
                else
                {
                    if (haveUniteOrderList.Count > 0)
                    {
                        OrderListPresenter.PrintDeliveryAndLogistics(haveUniteOrderList);
                    }
                }
            }
            else
            {
                OrderListPresenter.PrintDeliveryAndLogistics(uniteOrderList);
            }

            IList<string> orderCodes = new List<string>();
            foreach (Bill_order bo in uniteOrderList)
            {
                orderCodes.Add(bo.Ordercode);
            }
            IList<Bill_order> boList = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                foreach (Bill_order bo in boList)
                {
                    int curOrderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    if (curOrderId == bo.Id)
                    {
                        if (_allColumns.Contains("logisticsCompany"))
                        {
                            dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = bo.Logisticscompany;
                        }
                        if (_allColumns.Contains("logisticsNo"))
                        {
                            dgvOrderList.Rows[i].Cells["logisticsNo"].Value = bo.Logisticsno;
                        }
                        if (_allColumns.Contains("isLogisticsPrinted"))
                        {
                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = bo.Islogisticsprinted == 0 ? "未打印" : "已打印";
                        }
                        if (_allColumns.Contains("isBillOfLoadingPrinted"))
                        {
                            dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value = bo.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                        }
                        if (_allColumns.Contains("isDeliveryPrinted"))
                        {
                            dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = bo.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                        }
                        if (_allColumns.Contains("logisticsPrintTime"))
                        {
                            dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = (bo.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : bo.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if (_allColumns.Contains("deliveryPrintTime"))
                        {
                            dgvOrderList.Rows[i].Cells["deliveryPrintTime"].Value = (bo.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : bo.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        #region 打印设置的处理
                        if (DataConvert.ToInt(cmbOrderState.SelectedValue) != 0)
                        {
                            break;
                        }
                        // The coloring follows the same DGVBackColor rules as the logistics print
                        // and is still keyed only on Islogisticsprinted, even though two documents
                        // were printed.
                        string dgvSelectedCheck = ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                        if (dgvSelectedCheck == "ALL" || string.IsNullOrEmpty(dgvSelectedCheck))
                        {
                            if (bo.Islogisticsprinted == 0)
                            {
                                dgvOrderList.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(241, 186, 186);
                            }
                            else
                            {
                                dgvOrderList.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(0xBB, 0xE3, 0x74);
                            }
                        }
                        else if (dgvSelectedCheck == "SingleFirst")
                        {
                            if (bo.Islogisticsprinted == 0)
                            {
                                dgvOrderList.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.FromArgb(241, 186, 186);
                            }
                            else
                            {
                                dgvOrderList.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.FromArgb(0xBB, 0xE3, 0x74);
                            }
                        }
                        else if (dgvSelectedCheck == "SinglePrint")
                        {
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                if (bo.Islogisticsprinted == 0)
                                {
                                    dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = System.Drawing.Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = System.Drawing.Color.FromArgb(0xBB, 0xE3, 0x74);
                                }
                            }
                        }
                        #endregion
                        break;
                    }
                }
            }
        }
        #endregion 
        #endregion

        private void tsbBatchSendGoods_Click(object sender, EventArgs e)
        {
            BatchSendGoods();
        }
        /// <summary>
        /// Ships the selected orders, refusing any selection that holds abandoned orders.
        /// GetSendGoods runs under a progress bar and returns one key/value pair: the key is the
        /// number of selected orders that cannot be shipped, and the value is the list that can.
        /// That pair is unpacked and passed to the presenter. A null result stops the action.
        /// </summary>
        private void BatchSendGoods()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            int abandonCount = 0;
            IList<Bill_order> orderSendList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> tempDic = ExcuteUseProgessBar.Excute("加载数据", new ExcuteDelegate(GetSendGoods), new object[0]) as Dictionary<int, IList<Bill_order>>;
            if (tempDic == null)
            {
                return;
            }
            // The dictionary holds a single entry, so this loop copies that entry's key and value.
            // If the dictionary were empty, 0 and an empty list would be passed on.
            foreach (KeyValuePair<int, IList<Bill_order>> temp in tempDic)
            {
                abandonCount = temp.Key;
                orderSendList = temp.Value;
            }
            OrderListPresenter.OnBatchSendItem(abandonCount, orderSendList);
        }
        /// <summary>
        /// Walks every grid row and keeps the selected rows that have a Bill_order in their Tag;
        /// rows without one are neither counted nor shipped. The grid's colSate value overwrites
        /// the Tag's State. State 1 goes to the send list and any other state is counted. For
        /// example, selected states 1, 0 and 1 give the entry {1: two orders}.
        /// </summary>
        private object GetSendGoods(params object[] parms)
        {
            int abandonCount = 0;
            IList<Bill_order> orderSendList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> tempDic = new Dictionary<int, IList<Bill_order>>();
            Bill_order tempOrder = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int curOrderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    tempOrder = dgvOrderList.Rows[i].Tag as Bill_order;
                    if (tempOrder != null)
                    {
                        tempOrder.State = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colSate"].Value);
                        if (tempOrder.State != 1) //商家已付款，等待发货
                        {
                            abandonCount++;
                        }
                        else
                        {
                            orderSendList.Add(tempOrder);
                        }
                       
                    }

                }
            }
            if(orderSendList != null)
            {
                // A dictionary is used because the progress-bar delegate returns a single object,
                // so the count and the list travel together as one pair.
                tempDic.Add(abandonCount, orderSendList);
            }
            return tempDic;

        }

        private void tsbBatchEovalute_Click(object sender, EventArgs e)
        { 
            BatchEovalute();
        }
    }
}
