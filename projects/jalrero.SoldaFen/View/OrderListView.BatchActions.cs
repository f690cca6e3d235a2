/*
 * Handles the order list's context-menu and toolbar commands: editing print info, printing
 * waybills, delivery notes or both together, re-downloading, deleting, batch shipping and batch
 * rating orders, plus a few small grid and search-box handlers. Most batch commands first stop if
 * the selection holds a voided order (DecideOrderContainsAbandonOrder), then gather the selected
 * orders and pass them to OrderListPresenter. Afterwards they reload the affected orders and write
 * the fresh values back into the matching dgvOrderList rows. Each column write is guarded by
 * _allColumns, so only columns present in that collection are touched. The print commands build a
 * full list and a not-yet-printed list, then ask whether already printed orders should be printed
 * again.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using jalrero.SoldaFen.IPresenter;
using jalrero.SoldaFen.DbEntity;
using DevExpress.XtraEditors;
using jalrero.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.SoldaFen.View
{
    public partial class OrderListView : XtraUserControl
    {
        #region 快捷菜单

        /// <summary>
        /// 编辑快递单打印信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintInfo_Click(object sender, EventArgs e)
        {
            BatchEditPrintInfo();
        }

        /// <summary>
        /// 批量编辑打印信息并刷新列表中对应的订单
        /// </summary>
        private void BatchEditPrintInfo()
        {
            // ids stays null when the selection contains a voided order, so the grid refresh below
            // is skipped and only the warning is shown.
            IList<int> ids = null;
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // A null result from GetSelectCode ends the method before the presenter edit or
                // any grid refresh.
                ids = GetSelectCode();
                if (ids == null)
                {
                    return;
                }
                OrderListPresenter.OnBatchEditPrintInfo(ids);
            }
            if (ids != null && ids.Count > 0)
            {
                // Reloads the edited orders and matches them to grid rows by the colOrderId cell;
                // each row scans the reloaded list, so the cost is rows times orders.
                IList<Bill_order> newOrders = OrderListPresenter.GetOrderListByIds(ids);
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    DataGridViewRow row = dgvOrderList.Rows[i];
                    foreach (Bill_order newOrder in newOrders)
                    {
                        int orderId = DataConvert.ToInt(row.Cells["colOrderId"].Value);
                        if (orderId == newOrder.Id)
                        {
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                row.Cells["logisticsCompany"].Value = newOrder.Logisticscompany;
                            }
                            if (_allColumns.Contains("logisticsNo"))
                            {
                                row.Cells["logisticsNo"].Value = newOrder.Logisticsno;
                            }
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                // A flag of 0 shows as unprinted; any other value shows as
                                // printed.
                                row.Cells["isLogisticsPrinted"].Value = newOrder.Islogisticsprinted == 0 ? "未打印" : "已打印";
                            }
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                // An unset DateTime is DateTime.MinValue, which formats as
                                // "0001-01-01 00:00:00"; because that text contains "0001", the
                                // cell is left blank instead of showing that placeholder date.
                                string printTime = newOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                                row.Cells["logisticsPrintTime"].Value = printTime.Contains("0001") ? "" : printTime;
                            }
                            // Rows are recoloured only while the order-state filter combo has
                            // value 0; BatchPrintLogistics does the same only for value 1.
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                            {
                                // Colour mode comes from user config: empty or "ALL" colours the
                                // whole row, "SingleFirst" only the first cell, and "SinglePrint"
                                // only the print-status cell when that column exists; any other
                                // value leaves colours unchanged.
                                string backColorMode = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                // Light red marks an order whose waybill is unprinted; light green
                                // marks a printed one.
                                Color backColor = newOrder.Islogisticsprinted == 0 ? Color.FromArgb(241, 186, 186) : Color.FromArgb(187, 227, 116);
                                if (backColorMode == "ALL" || string.IsNullOrEmpty(backColorMode))
                                {
                                    row.DefaultCellStyle.BackColor = backColor;
                                }
                                else if (backColorMode == "SingleFirst")
                                {
                                    row.Cells[0].Style.BackColor = backColor;
                                }
                                else if (backColorMode == "SinglePrint" && _allColumns.Contains("isLogisticsPrinted"))
                                {
                                    row.Cells["isLogisticsPrinted"].Style.BackColor = backColor;
                                }
                            }
                            // Replacing the Tag with the reloaded order keeps later readers of
                            // row.Tag, such as GetSendGoods, working on current data.
                            row.Tag = newOrder;
                            // A row matches at most one reloaded order, so the scan for this row
                            // stops here.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 编辑备忘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSellerRemark_Click(object sender, EventArgs e)
        {
            BatchEditSellerRemark();
        }

        /// <summary>
        /// 重新下载当前选中的订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsReDownloadOrder_Click(object sender, EventArgs e)
        {
             // tids collects the selected order codes separated by semicolons; shopId is taken
             // from the first row whose shop id is non-zero.
             string tids = string.Empty;
                int shopId=0;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
               
                foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
                {
                    tids += dr.Cells["orderCode"].Value + ";";
                    // shopId 0 means no shop chosen yet, so a row whose shop id converts to 0 does
                    // not fix the shop and the next row's shop is taken instead.
                    if (shopId == 0)
                    {
                        shopId = dr.Cells["colOrderShopId"].Value.ToInt();
                    }
                    else if(shopId!=0&&shopId!=dr.Cells["colOrderShopId"].Value.ToInt())
                    {
                        // Mixing shops aborts the whole re-download; nothing is sent to the
                        // presenter.
                        XtraMessageBox.Show("选择的订单包含多个网店，请选择同一网店下的订单下载!", "操作提示");
                        return ;
                    }

                }
            }
            // For selected codes A1 and B2 the string is "A1;B2;" and becomes "A1;B2" here.
            tids = tids.TrimEnd(';');
            // With no selected rows tids is empty and no download starts.
            if (tids.Length > 0)
            {
                // Passes the codes, the shop and true; tsbDownload_Click calls the same method
                // with null, 0 and false.
                OrderListPresenter.DownloadOrder(tids, shopId,true);
            }
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsDeleteOrder_Click(object sender, EventArgs e)
        {
            IList<int> selectIds = GetSelectCode();
            if (selectIds == null)
            {
                return;
            }
            StringBuilder message = new StringBuilder();
            // Orders are reloaded by id so the state and print flag come from the presenter rather
            // than from the grid cells.
            IList<Bill_order> orders = OrderListPresenter.GetOrderListByIds(selectIds);
            foreach (Bill_order order in orders)
            {
                // State 1 is the state the warning text calls unshipped and the only state
                // GetSendGoods ships; with a printed waybill, deleting it loses the waybill
                // number.
                if (order.State == 1 && order.Islogisticsprinted == 1)
                {
                    message.Append(order.Ordercode+",");
                }
            }
            // Drops the trailing comma, e.g. "X1,X2," becomes "X1,X2"; an empty result means no
            // printed-but-unshipped order was selected.
            string m = message.ToString().Trim(',');
            if (!string.IsNullOrEmpty(m))
            {
                // Answering No deletes nothing; only Yes deletes the whole selection, not just the
                // warned orders.
                if (XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(selectIds);
                    // The logged codes are only the printed-but-unshipped ones, not every deleted
                    // order.
                    Log.WriteLog("FCC平台：手动删除订单，操作时间：" + DateTime.Now + ",删除的订单编号:" + m);
                }
            }
            else
            {

                    OrderListPresenter.OnBatchDeleteOrder(selectIds);
                    // Without any printed-but-unshipped order, deletion happens with no
                    // confirmation and the log carries no order codes.
                    Log.WriteLog("FCC平台：手动删除订单，操作时间：" + DateTime.Now);
            }
        }

        /// <summary>
        /// 下载订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDownload_Click(object sender, EventArgs e)
        {
            // Starts a general download with no order codes and no shop, unlike the re-download of
            // selected orders.
            OrderListPresenter.DownloadOrder(null, 0, false);
        }

        /// <summary>
        /// 打印已选择的快递单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsdPrintLogistics_Click(object sender, EventArgs e)
        {
            BatchPrintLogistics();
        }

        /// <summary>
        /// 批量打印快递单并刷新列表中对应的订单
        /// </summary>
        private void BatchPrintLogistics()
        {
            // A voided order in the selection stops the whole print with only a warning.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // unPrintedOrders is filled through the ref argument; the three flags here are (false,
            // true, false), while delivery printing uses (true, false, false) and combined
            // printing (false, false, true).
            IList<Bill_order> unPrintedOrders = new List<Bill_order>();
            IList<Bill_order> orders = GetSelectedOrderWithSort(false, true, false, ref unPrintedOrders);
            // A null list ends the method silently; an empty list means nothing printable was
            // selected and prompts the user.
            if (orders == null)
            {
                return;
            }
            if (orders.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            foreach (Bill_order order in orders)
            {
                // The setting defaults to "true" and is read again on each pass; the buyer-message
                // display is triggered at most once, for the first order that has a buyer message
                // or a remark.
                bool showBuyerMessage = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
                if ((!string.IsNullOrEmpty(order.Buyermessage) || !string.IsNullOrEmpty(order.Orderremark)) && showBuyerMessage)
                {
                    OrderListPresenter.showBuyerMessage();
                    break;
                }
            }
            // Both lists may be changed by GetUniteOrders, so the comparison below uses its
            // output, not the raw selection.
            GetUniteOrders(ref orders, ref unPrintedOrders);
            // Unequal counts mean some orders were already printed; e.g. 5 orders with 3 unprinted
            // asks first, Yes prints all 5 and No prints the 3; equal counts print all without
            // asking.
            if (unPrintedOrders.Count != orders.Count)
            {
                if (DialogResult.Yes == XtraMessageBox.Show("已打印的快递单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    foreach (Bill_order order in orders)
                    {
                        // Clearing the flag in memory hands every order to the presenter as
                        // unprinted so all of them are printed again.
                        order.Islogisticsprinted = 0;
                    }
                    OrderListPresenter.PrintLogistics(orders);
                }
                else if (unPrintedOrders.Count > 0)
                {
                    // Answering No when every order was already printed leaves unPrintedOrders
                    // empty and prints nothing.
                    OrderListPresenter.PrintLogistics(unPrintedOrders);
                }
            }
            else
            {
                OrderListPresenter.PrintLogistics(orders);
            }

            // Codes come from the full list, so every selected order is refreshed even if it was
            // skipped after answering No.
            IList<string> orderCodes = new List<string>();
            foreach (Bill_order order in orders)
            {
                orderCodes.Add(order.Ordercode);
            }
            if (orderCodes != null && orderCodes.Count > 0)
            {
                IList<Bill_order> newOrders = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    DataGridViewRow row = dgvOrderList.Rows[i];
                    foreach (Bill_order newOrder in newOrders)
                    {
                        int orderId = DataConvert.ToInt(row.Cells["colOrderId"].Value);
                        if (orderId == newOrder.Id)
                        {
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                row.Cells["logisticsCompany"].Value = newOrder.Logisticscompany;
                            }
                            if (_allColumns.Contains("logisticsNo"))
                            {
                                row.Cells["logisticsNo"].Value = newOrder.Logisticsno;
                            }
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                row.Cells["isLogisticsPrinted"].Value = newOrder.Islogisticsprinted == 0 ? "未打印" : "已打印";
                            }
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                string printTime = newOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                                row.Cells["logisticsPrintTime"].Value = printTime.Contains("0001") ? "" : printTime;
                            }
                            // Here recolouring runs only for filter value 1, and an empty colour
                            // mode colours just the print-status cell instead of the whole row.
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 1)
                            {
                                string backColorMode = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                Color backColor = newOrder.Islogisticsprinted == 0 ? Color.FromArgb(241, 186, 186) : Color.FromArgb(187, 227, 116);
                                if (backColorMode == "ALL")
                                {
                                    row.DefaultCellStyle.BackColor = backColor;
                                }
                                else if (backColorMode == "SingleFirst")
                                {
                                    row.Cells[0].Style.BackColor = backColor;
                                }
                                else if ((backColorMode == "SinglePrint" || string.IsNullOrEmpty(backColorMode)) && _allColumns.Contains("isLogisticsPrinted"))
                                {
                                    row.Cells["isLogisticsPrinted"].Style.BackColor = backColor;
                                }
                            }
                            row.Tag = newOrder;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 批量打印送货单并刷新列表中对应的订单
        /// </summary>
        private void BatchPrintDelivery()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> unPrintedOrders = new List<Bill_order>();
            // The flags (true, false, false) pick the delivery-note selection; the rest follows
            // the same reprint decision as waybill printing, using Isdeliveryprinted.
            IList<Bill_order> orders = GetSelectedOrderWithSort(true, false, false, ref unPrintedOrders);
            if (orders == null)
            {
                return;
            }
            if (orders.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            GetUniteOrders(ref orders, ref unPrintedOrders);
            if (unPrintedOrders.Count != orders.Count)
            {
                if (DialogResult.Yes == XtraMessageBox.Show("已打印的发货单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    foreach (Bill_order order in orders)
                    {
                        // Only the delivery flag is cleared, so the presenter treats every order
                        // as an unprinted delivery note.
                        order.Isdeliveryprinted = 0;
                    }
                    OrderListPresenter.PrintDelivery(orders);
                }
                else if (unPrintedOrders.Count > 0)
                {
                    OrderListPresenter.PrintDelivery(unPrintedOrders);
                }
            }
            else
            {
                OrderListPresenter.PrintDelivery(orders);
            }

            IList<string> orderCodes = new List<string>();
            foreach (Bill_order order in orders)
            {
                orderCodes.Add(order.Ordercode);
            }
            // This refresh updates only the delivery and bill-of-loading status columns; it
            // neither recolours rows nor replaces row.Tag, and it keeps comparing each row with
            // every reloaded order.
            IList<Bill_order> newOrders = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                DataGridViewRow row = dgvOrderList.Rows[i];
                foreach (Bill_order newOrder in newOrders)
                {
                    int orderId = DataConvert.ToInt(row.Cells["colOrderId"].Value);
                    if (orderId == newOrder.Id)
                    {
                        if (_allColumns.Contains("isDeliveryPrinted"))
                        {
                            row.Cells["isDeliveryPrinted"].Value = newOrder.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                        }
                        if (_allColumns.Contains("isBillOfLoadingPrinted"))
                        {
                            row.Cells["isBillOfLoadingPrinted"].Value = newOrder.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 套打快递单和送货单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsdPrintTogher_Click(object sender, EventArgs e)
        {
            BatchEditTogher();
        }

        /// <summary>
        /// 批量套打快递单和送货单并刷新列表中对应的订单
        /// </summary>
        private void BatchEditTogher()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> unPrintedOrders = new List<Bill_order>();
            // The flags (false, false, true) pick the selection for printing waybill and delivery
            // note together.
            IList<Bill_order> orders = GetSelectedOrderWithSort(false, false, true, ref unPrintedOrders);
            if (orders == null)
            {
                return;
            }
            if (orders.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            GetUniteOrders(ref orders, ref unPrintedOrders);
            if (unPrintedOrders.Count != orders.Count)
            {
                // Yes clears both print flags so both documents are printed again for every order;
                // No prints both only for the unprinted list.
                if (DialogResult.Yes == XtraMessageBox.Show("已套打过的订单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    foreach (Bill_order order in orders)
                    {
                        order.Isdeliveryprinted = 0;
                        order.Islogisticsprinted = 0;
                    }
                    OrderListPresenter.PrintDeliveryAndLogistics(orders);
                }
                else if (unPrintedOrders.Count > 0)
                {
                    OrderListPresenter.PrintDeliveryAndLogistics(unPrintedOrders);
                }
            }
            else
            {
                OrderListPresenter.PrintDeliveryAndLogistics(orders);
            }

            IList<string> orderCodes = new List<string>();
            foreach (Bill_order order in orders)
            {
                orderCodes.Add(order.Ordercode);
            }
            IList<Bill_order> newOrders = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                DataGridViewRow row = dgvOrderList.Rows[i];
                foreach (Bill_order newOrder in newOrders)
                {
                    int orderId = DataConvert.ToInt(row.Cells["colOrderId"].Value);
                    if (orderId == newOrder.Id)
                    {
                        // The print time is formatted once here and reused for the print-time
                        // cell, blanked when it is the unset "0001" date.
                        string printTime = newOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                        if (_allColumns.Contains("logisticsCompany"))
                        {
                            row.Cells["logisticsCompany"].Value = newOrder.Logisticscompany;
                        }
                        if (_allColumns.Contains("logisticsNo"))
                        {
                            row.Cells["logisticsNo"].Value = newOrder.Logisticsno;
                        }
                        if (_allColumns.Contains("logisticsPrintTime"))
                        {
                            row.Cells["logisticsPrintTime"].Value = printTime.Contains("0001") ? "" : printTime;
                        }
                        if (_allColumns.Contains("isLogisticsPrinted"))
                        {
                            row.Cells["isLogisticsPrinted"].Value = newOrder.Islogisticsprinted == 0 ? "未打印" : "已打印";
                        }
                        if (_allColumns.Contains("isBillOfLoadingPrinted"))
                        {
                            row.Cells["isBillOfLoadingPrinted"].Value = newOrder.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                        }
                        if (_allColumns.Contains("isDeliveryPrinted"))
                        {
                            row.Cells["isDeliveryPrinted"].Value = newOrder.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                        }
                        if (_allColumns.Contains("logisticsPrintTime"))
                        {
                            row.Cells["logisticsPrintTime"].Value = printTime.Contains("0001") ? "" : printTime;
                        }
                        // Recolouring follows the same filter-0 rule and colour modes as
                        // BatchEditPrintInfo, based on the waybill print flag.
                        if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                        {
                            string backColorMode = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                            Color backColor = newOrder.Islogisticsprinted == 0 ? Color.FromArgb(241, 186, 186) : Color.FromArgb(187, 227, 116);
                            if (backColorMode == "ALL" || string.IsNullOrEmpty(backColorMode))
                            {
                                row.DefaultCellStyle.BackColor = backColor;
                            }
                            else if (backColorMode == "SingleFirst")
                            {
                                row.Cells[0].Style.BackColor = backColor;
                            }
                            else if (backColorMode == "SinglePrint" && _allColumns.Contains("isLogisticsPrinted"))
                            {
                                row.Cells["isLogisticsPrinted"].Style.BackColor = backColor;
                            }
                        }
                        row.Tag = newOrder;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 批量发货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbBatchSendGoods_Click(object sender, EventArgs e)
        {
            BatchSendGoods();
        }

        /// <summary>
        /// 对已选择的待发货订单进行批量发货
        /// </summary>
        private void BatchSendGoods()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            int skipCount = 0;
            IList<Bill_order> orders = new List<Bill_order>();
            // GetSendGoods runs under a progress display titled for loading data; a null result,
            // or one that is not the expected dictionary, ends the method.
            Dictionary<int, IList<Bill_order>> result = ExcuteUseProgessBar.Excute("加载数据", new ExcuteDelegate(GetSendGoods), new object[0]) as Dictionary<int, IList<Bill_order>>;
            if (result == null)
            {
                return;
            }
            // The dictionary holds one entry, so this loop just unpacks its key as the skipped
            // count and its value as the orders to ship.
            foreach (KeyValuePair<int, IList<Bill_order>> pair in result)
            {
                skipCount = pair.Key;
                orders = pair.Value;
            }
            // The presenter is called even when no order qualified, receiving the skipped count
            // with an empty list.
            OrderListPresenter.OnBatchSendItem(skipCount, orders);
        }

        /// <summary>
        /// 取得已选择的待发货订单，键为不能发货的订单数量
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object GetSendGoods(params object[] parms)
        {
            int skipCount = 0;
            IList<Bill_order> orders = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> result = new Dictionary<int, IList<Bill_order>>();
            Bill_order order = null;
            // Walks all rows and checks Selected rather than using SelectedRows, so orders keep
            // the grid's row order.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    // The state is read fresh from storage for each selected row, one lookup per
                    // row, because the cached Tag may be stale.
                    Bill_order dbOrder = OrderListPresenter.GetBillOrderById(orderId);
                    order = dgvOrderList.Rows[i].Tag as Bill_order;
                    // Rows whose Tag is not a Bill_order are neither shipped nor counted as
                    // skipped.
                    if (order != null)
                    {
                        // Copies the stored state onto the cached order object, so the grid row's
                        // Tag is updated as a side effect.
                        order.State = dbOrder.State;
                        // Only state 1 orders are shipped; every other state adds one to the
                        // skipped count reported to the presenter.
                        if (order.State != 1)
                        {
                            skipCount++;
                        }
                        else
                        {
                            orders.Add(order);
                        }
                    }
                }
            }
            // orders is created above and never reassigned, so the dictionary always gets exactly
            // one entry: skipped count to shippable orders.
            if (orders != null)
            {
                result.Add(skipCount, orders);
            }
            return result;
        }

        /// <summary>
        /// 批量评价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbBatchEovalute_Click(object sender, EventArgs e)
        {
            BatchEovalute();
        }

        /// <summary>
        /// 对已选择的交易完成且卖家未评价的订单进行批量评价
        /// </summary>
        private void BatchEovalute()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单评价。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            int appraiseState = 0;
            int orderState = 0;
            int orderId = 0;
            IList<int> orderIds = new List<int>();
            int skipCount = 0;
            // An empty selection prompts the user before any rows are checked.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择待评价的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                // Eligibility is read from the grid cells, not reloaded: state 3 with rating state
                // 0 or 1 qualifies; e.g. 4 selected rows with 1 eligible give one id and a skip
                // count of 3.
                orderState = DataConvert.ToInt(row.Cells["colSate"].Value);
                appraiseState = DataConvert.ToInt(row.Cells["colAppraiseState"].Value);
                if (orderState == 3 && (appraiseState == 0 || appraiseState == 1))
                {
                    orderId = DataConvert.ToInt(row.Cells["colOrderId"].Value);
                    orderIds.Add(orderId);
                }
                else
                {
                    skipCount++;
                }
            }
            // When no row qualifies the user is told the rule and nothing is sent; otherwise the
            // presenter also receives the skipped count.
            if (orderIds.Count == 0)
            {
                XtraMessageBox.Show("只有交易完成且卖家未评价的订单才能进行“批量评价”操作", "操作提示");
                return;
            }
            OrderListPresenter.OnBatchTradeRateItem(skipCount, orderIds);
        }

        /// <summary>
        /// 设置打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintSetting_Click(object sender, EventArgs e)
        {
            // Each of the following menu handlers only opens a presenter dialog and changes
            // nothing in the grid itself.
            OrderListPresenter.OnPrintSet();
        }

        /// <summary>
        /// 管理快递
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsManageLogistics_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnShipTemplateManage();
        }

        /// <summary>
        /// 管理送货单模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsManagerDelivery_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnInvoiceTmpManage();
        }

        /// <summary>
        /// 管理发货人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsManagerSender_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageDelevery();
        }

        /// <summary>
        /// 管理商品简称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsProductShortName_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageShortTitle();
        }

        /// <summary>
        /// 隐藏显示订单列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsColumnVisableSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnColumnShowSetting();
        }

        #endregion

        private void splitContainerForAll_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every paint, so the splitter is always placed 250 pixels above the bottom,
            // whatever the user drags it to, whenever the container is tall enough for that.
            if (splitContainerForAll.Height - 250 >= splitContainerForAll.Panel1MinSize)
            {
                splitContainerForAll.SplitterDistance = splitContainerForAll.Height - 250;
            }
        }

        private void txtSearchCondition_MouseEnter(object sender, EventArgs e)
        {
            // The box is cleared only while it still holds the placeholder prompt, so text the
            // user typed survives the mouse entering it.
            if (txtSearchCondition.Text == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号")
            {
                txtSearchCondition.Text = string.Empty;
            }
        }

        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            // With no current product row there is nothing to copy.
            if (dgvOrderProduct.CurrentRow == null)
            {
                return;
            }
            // Convert.ToString turns a null cell value into an empty string, which the next check
            // then catches.
            string productName = Convert.ToString(dgvOrderProduct.CurrentRow.Cells["colProductName"].Value);
            // Clipboard.SetText throws on null or empty text, so an empty product name is skipped
            // instead of copied.
            if (string.IsNullOrEmpty(productName))
            {
                return;
            }
            Clipboard.SetText(productName);
        }
    }
}
