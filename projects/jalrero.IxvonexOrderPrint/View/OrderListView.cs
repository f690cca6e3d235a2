/*
 * Batch printing for the order grid, with three entry points: delivery and logistics sheets
 * together, logistics sheets only, and delivery sheets only. Each one rejects selections that
 * contain abandoned orders and reads a pair of lists from GetSelectedOrderWithSort: all selected
 * orders, and the orders still to print. GetUniteOrders then adds other orders for the same
 * receiver, and the logistics path can also filter orders that can't be sent or have after-sale
 * records. The choice between printing everything or only the unprinted orders comes next, then
 * the presenter prints, then the orders are reloaded by code to refresh cells in dgvOrderList.
 * Shared state is _dicUnite, _isUnite, _isPringCantSend, _isCheckRefund and _allColumns, the set
 * of column names the grid currently has.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using Renrafen.ToolBox.Controls;
using jalrero.IxvonexOrderPrint.IPresenter;
using jalrero.IxvonexOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using jalrero.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.OrderCommon.Common.DialogBox;
using jalrero.OrderCommon.Common;
using jalrero.Tool.DialogBox;

namespace jalrero.IxvonexOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// Prints delivery and logistics sheets in one pass. If the user agrees to reprint, both
        /// printed flags are reset first. Afterwards the grid's logistics, print-state and
        /// print-count cells and the row colouring are refreshed for each printed order.
        /// </summary>
        private void BatchEditTogher()
        {
            // Checked before anything is read, so a selection with any abandoned order prints
            // nothing.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> sendList = new List<Bill_order>();
            IList<Bill_order> selectedOrders = new List<Bill_order>();
            // The three flags select the combined mode. The result maps the selected-order list to
            // the to-print list; a null result ends the method silently.
            Dictionary<IList<Bill_order>, IList<Bill_order>> dicSelectedOrder = GetSelectedOrderWithSort(false,false,true);
            if (dicSelectedOrder != null)
            {
                // Only one pair is expected, but if there were several, the last one enumerated
                // would win, because each pass overwrites both locals.
                foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> kv in dicSelectedOrder)
                {
                    selectedOrders = kv.Key;
                    sendList = kv.Value;
                }

                if (selectedOrders.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // This must run before the count comparison below. It can append merge partners to
                // both lists, so the comparison and the printed set include them.
                GetUniteOrders(ref selectedOrders, ref sendList);

                // The counts differ when some selected orders are not in the to-print list, i.e.
                // they were printed before; only then is the reprint question asked.
                if (sendList.Count != selectedOrders.Count)
                {
                    if (DialogResult.Yes == XtraMessageBox.Show("已套打过的订单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                    {
                        foreach (Bill_order order in selectedOrders)
                        {
                            // Zeroing both flags on the in-memory orders makes the presenter treat
                            // every selected order as unprinted for this run.
                            order.Isdeliveryprinted = 0;
                            order.Islogisticsprinted = 0;
                        }
                        OrderListPresenter.PrintDeliveryAndLogistics(selectedOrders);
                    }
                    else
                    {
                        // On "No", only the not-yet-printed orders go out, and nothing is printed
                        // when that list is empty.
                        if (sendList.Count > 0)
                        {
                            OrderListPresenter.PrintDeliveryAndLogistics(sendList);
                        }
                    }
                }
                else
                {
                    OrderListPresenter.PrintDeliveryAndLogistics(selectedOrders);
                }
                // Codes are taken from selectedOrders, merged orders included, so every order that
                // could have been printed gets its grid row refreshed.
                IList<string> orderCodes = new List<string>();
                foreach (Bill_order order in selectedOrders)
                {
                    orderCodes.Add(order.Ordercode);
                }

                // Reloading by code picks up values the print step may have changed, such as the
                // logistics number, print time and flags, instead of using the in-memory copies.
                IList<Bill_order> selectedOrderList = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);

                // Rows are matched to reloaded orders by the hidden colOrderId cell. Each write is
                // guarded by _allColumns because the grid may not contain that column.
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order order in selectedOrderList)
                    {
                        if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == order.Id)
                        {
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = order.Logisticscompany;
                            }
                            if (_allColumns.Contains("logisticsNo"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsNo"].Value = order.Logisticsno;
                            }
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                // A DateTime that was never set formats with year 0001. Any
                                // formatted value containing "0001" is shown as an empty cell
                                // instead of that placeholder date.
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = (order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 0 ? "未打印" : "已打印");
                            }
                            if (_allColumns.Contains("isBillOfLoadingPrinted"))
                            {
                                dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value = (order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印");
                            }
                            if (_allColumns.Contains("isDeliveryPrinted"))
                            {
                                dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = (order.Isdeliveryprinted == 0 ? "未打印" : "已打印");
                            }
                            if (_allColumns.Contains("printCount"))
                            {
                                dgvOrderList.Rows[i].Cells["printCount"].Value = order.PrintCount;
                            }
                            // Colouring only happens when the state filter's selected value
                            // converts to 0. With any other filter the row's colour is left
                            // untouched.
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                            {
                                string DGVBackColor = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                // In this method an empty DGVBackColor setting counts as "ALL", so
                                // the whole row is tinted: reddish for logistics not printed,
                                // greenish for printed.
                                if (DGVBackColor == "ALL" || string.IsNullOrEmpty(DGVBackColor))
                                {
                                    if (order.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (DGVBackColor == "SingleFirst")
                                {
                                    if (order.Islogisticsprinted == 0)
                                    {

                                        // "SingleFirst" tints only the first cell of the row,
                                        // using the same two colours.
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (DGVBackColor == "SinglePrint")
                                {
                                    // "SinglePrint" tints only the isLogisticsPrinted cell, and
                                    // only when that column exists; any other setting value leaves
                                    // colours unchanged.
                                    if (_allColumns.Contains("isLogisticsPrinted"))
                                    {
                                        if (order.Islogisticsprinted == 0)
                                        {
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                    }
                                }
                            }

                            // Once a row has matched its order, the remaining orders are skipped
                            // for that row.
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Prints logistics sheets only. Before the reprint decision it runs the buyer-message
        /// notice, the unpaid-order confirmation, merging, the can't-send filter and the after-sale
        /// filter.
        /// </summary>
        private void BatchPrintLogistics()
        {
            // The bottom-sheet setting is written as "false" before the abandoned-order check, so
            // it is stored even when the method returns early.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> sendList = new List<Bill_order>();
            IList<Bill_order> selectedOrders = new List<Bill_order>();
            // The flag combination here asks for the logistics view of the selection.
            Dictionary<IList<Bill_order>, IList<Bill_order>> dicSelectedOrder = GetSelectedOrderWithSort(false, true, false);
            if (dicSelectedOrder != null)
            {
                foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> kv in dicSelectedOrder)
                {
                    selectedOrders = kv.Key;
                    sendList = kv.Value;
                }
                if (selectedOrders.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                //判断订单是否是未付款订单，调整颜色之后系统不能直接标分辨未付款订单
                foreach (Bill_order order in selectedOrders)
                {
                    // The SetBuyerMessage setting defaults to "true" when absent. It is read on
                    // each pass until the first order with a buyer message or remark is found.
                    bool setBuyer = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
                    // The non-short-circuit & evaluates both sides. The presenter's notice is
                    // shown at most once, because of the break.
                    if ((!string.IsNullOrEmpty(order.Buyermessage) || !string.IsNullOrEmpty(order.Orderremark)) & setBuyer)
                    {
                        OrderListPresenter.showBuyerMessage();
                        break;
                    }
                }
                // Only the first unpaid order (State 0) triggers the question. "Yes" stops
                // checking and goes on to print; any other answer cancels the whole print.
                foreach (Bill_order order in selectedOrders)
                {
                    if (order.State == 0)
                    {
                        if (DialogResult.Yes == XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                        {
                            break;
                        }
                        return;
                    }
                }

                // Merging runs before the can't-send and after-sale filters, so merged partners
                // pass through those filters too.
                GetUniteOrders(ref selectedOrders, ref sendList);

                if (!_isPringCantSend)
                {
                    // Orders that can't be sent are removed unless _isPringCantSend allows
                    // printing them.
                    RemoveCantSendOrder(ref selectedOrders, ref sendList);
                }
                if (_isCheckRefund)
                {
                    IList<Bill_order> afterSaleOrders = new List<Bill_order>();
                    // The "Print" scene is passed to the after-sale filter, which can replace both
                    // lists. The fifth argument is a local list that is not read after the call.
                    GetAfterSaleOrders(ref selectedOrders, ref sendList, _isCheckRefund, "Print",ref afterSaleOrders);
                }

                if (sendList.Count != selectedOrders.Count)
                {
                    // Unlike the delivery paths, a "Yes" here prints all selected orders without
                    // resetting any printed flag first.
                    if (DialogResult.Yes == XtraMessageBox.Show("已打印的快递单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                    {
                        OrderListPresenter.PrintLogistics(selectedOrders);
                    }
                    else
                    {
                        if (sendList.Count > 0)
                        {
                            OrderListPresenter.PrintLogistics(sendList);
                        }
                    }
                }
                else
                {
                    OrderListPresenter.PrintLogistics(selectedOrders);
                }
                IList<string> orderCodes = new List<string>();
                foreach (Bill_order order in selectedOrders)
                {
                    orderCodes.Add(order.Ordercode);
                }

                // When the filters leave no codes, the reload and grid refresh are skipped.
                if (orderCodes != null && orderCodes.Count > 0)
                {
                    IList<Bill_order> selectedOrderList = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);

                    for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                    {
                        foreach (Bill_order order in selectedOrderList)
                        {
                            if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == order.Id)
                            {
                                if (_allColumns.Contains("logisticsCompany"))
                                {
                                    dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = order.Logisticscompany;
                                }
                                if (_allColumns.Contains("logisticsNo"))
                                {
                                    dgvOrderList.Rows[i].Cells["logisticsNo"].Value = order.Logisticsno;
                                }
                                if (_allColumns.Contains("isLogisticsPrinted"))
                                {
                                    dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 0 ? "未打印" : "已打印");
                                }
                                if (_allColumns.Contains("logisticsPrintTime"))
                                {
                                    dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = (order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                if (_allColumns.Contains("printCount"))
                                {
                                    dgvOrderList.Rows[i].Cells["printCount"].Value = order.PrintCount;
                                }
                                if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                                {
                                    string DGVBackColor = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                    // Here an empty setting does not mean "ALL"; it falls through
                                    // to the single-cell branch below.
                                    if (DGVBackColor == "ALL")
                                    {
                                        if (order.Islogisticsprinted == 0)
                                        {
                                            dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                    }
                                    else if (DGVBackColor == "SingleFirst")
                                    {
                                        if (order.Islogisticsprinted == 0)
                                        {
                                            dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                    }
                                    else if ((DGVBackColor == "SinglePrint" || string.IsNullOrEmpty(DGVBackColor)) && _allColumns.Contains("isLogisticsPrinted"))
                                    {
                                        if (order.Islogisticsprinted == 0)
                                        {
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                    }
                                }
                                // Stops scanning reloaded orders once this row has matched.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prints delivery sheets only. On reprint it resets just the delivery flag, and afterwards
        /// refreshes only the isDeliveryPrinted cell.
        /// </summary>
        private void BatchPrintDelivery()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> sendList = new List<Bill_order>();
            IList<Bill_order> selectedOrders = new List<Bill_order>();
            // The flag combination here asks for the delivery view of the selection.
            Dictionary<IList<Bill_order>, IList<Bill_order>> dicSelectedOrder = GetSelectedOrderWithSort(true, false, false);

            if (dicSelectedOrder != null)
            {
                foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> kv in dicSelectedOrder)
                {
                    selectedOrders = kv.Key;
                    sendList = kv.Value;
                }
                if (selectedOrders.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                GetUniteOrders(ref selectedOrders, ref sendList);

                if (sendList.Count != selectedOrders.Count)
                {
                    if (DialogResult.Yes == XtraMessageBox.Show("已打印的发货单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                    {
                        foreach (Bill_order order in selectedOrders)
                        {
                            // Only the delivery flag is cleared; the logistics state of the orders
                            // is left as it was.
                            order.Isdeliveryprinted = 0;
                        }
                        OrderListPresenter.PrintDelivery(selectedOrders);
                    }
                    else
                    {
                        if (sendList.Count > 0)
                        {
                            OrderListPresenter.PrintDelivery(sendList);
                        }
                    }
                }
                else
                {
                    OrderListPresenter.PrintDelivery(selectedOrders);
                }
                IList<string> orderCodes = new List<string>();
                foreach (Bill_order order in selectedOrders)
                {
                    orderCodes.Add(order.Ordercode);
                }

                IList<Bill_order> selectedOrderList = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);

                // There is no break after a match, so every reloaded order is compared with every
                // row.
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order order in selectedOrderList)
                    {
                        if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == order.Id)
                        {
                            if (_allColumns.Contains("isDeliveryPrinted"))
                            {
                                dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = (order.Isdeliveryprinted == 0 ? "未打印" : "已打印");
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 获取合并的订单
        /// </summary>
        /// <param name="selectedOrders">选择的订单</param>
        /// <param name="selectedOrdersNotPrented">需打印的订单</param>
        private void GetUniteOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            // Set only in the non-merged branch, when the user answers No to merging.
            bool isCancelUnite = false; //取消此次的合并
            // When _isUnite is set, groups are compared as a whole; otherwise each order's
            // partners are looked up one order at a time.
            if (_isUnite)//打印已合并的订单
            {
                IList<Bill_order> allSendList = new List<Bill_order>();
                Dictionary<string, int> dicOrder = new Dictionary<string, int>();
                Dictionary<string, string> dicSendOrder = new Dictionary<string, string>();
                foreach (Bill_order order in selectedOrdersNotPrented)
                {
                    // Orders are grouped by receiver name, mobile and buyer address joined with
                    // ';', the same key format _dicUnite is looked up with.
                    string keyvalue = order.Receivername + ";" + order.Receivermobile + ";" + order.Buyeraddress;
                    if (dicOrder.ContainsKey(keyvalue))
                    {
                        dicOrder[keyvalue] += 1;
                    }
                    else
                    {
                        dicOrder.Add(keyvalue, 1);
                    }
                    // The codes already on the to-print list, used below so partner orders are not
                    // added twice.
                    if (!dicSendOrder.ContainsKey(order.Ordercode))
                    {
                        dicSendOrder.Add(order.Ordercode, order.Ordercode);
                    }
                }
                if (dicOrder != null && dicOrder.Count > 0)
                {
                    foreach (string key in dicOrder.Keys)
                    {
                        if (_dicUnite.ContainsKey(key))
                        {
                            string[] ordercodes = _dicUnite[key].Split(';');
                            // Partners are fetched only when the group is partly selected. For
                            // example, if _dicUnite holds "A;B;C" for a key and two orders with
                            // that key are on the to-print list, 2 differs from 3 and the group is
                            // loaded. With all three on the list, nothing is fetched.
                            if (dicOrder[key] != ordercodes.Length)
                            {
                                // The empty second argument excludes no code, so every unprinted
                                // order of the group comes back.
                                IList<Bill_order> billOrderList = GetUniteBillOrderList(this._dicUnite[key], "");
                                if (billOrderList != null && billOrderList.Count > 0)
                                {
                                    foreach (Bill_order order in billOrderList)
                                    {
                                        if (!dicSendOrder.ContainsKey(order.Ordercode))
                                        {
                                            allSendList.Add(order);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (allSendList != null && allSendList.Count > 0)
                {
                    // In this branch, merging happens only on an OK result; any other dialog
                    // result leaves both lists unchanged.
                    if (DialogResult.OK == OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false))
                    {
                        foreach (Bill_order order in allSendList)
                        {
                            // Both lists must be List<Bill_order> instances, because Find is
                            // reached through an as cast. Each partner is added to each list at
                            // most once, matched by Id.
                            if ((selectedOrdersNotPrented as List<Bill_order>).Find(p => p.Id == order.Id) == null)
                            {
                                selectedOrdersNotPrented.Add(order);
                            }
                            if ((selectedOrders as List<Bill_order>).Find(p => p.Id == order.Id) == null)
                            {
                                selectedOrders.Add(order);
                            }
                        }
                    }
                }
            }
            else
            {
                // Per-order lookup. The same partner can be collected more than once here when
                // several selected orders share a key; the Id checks further down add it to each
                // list only once.
                IList<Bill_order> sendList = new List<Bill_order>();
                foreach (Bill_order order in selectedOrdersNotPrented)
                {
                    string key = order.Receivername + ";" + order.Receivermobile + ";" + order.Buyeraddress;
                    //可以合并订单
                    if (_dicUnite.ContainsKey(key))
                    {
                        // Passing this order's own code keeps it out of its partner list.
                        IList<Bill_order> billOrderList = GetUniteBillOrderList(this._dicUnite[key], order.Ordercode);
                        if (billOrderList != null && billOrderList.Count > 0)
                        {
                            foreach (Bill_order billorder in billOrderList)
                            {
                                // Partners already on the to-print list are skipped.
                                if (billorder != null && (selectedOrdersNotPrented as List<Bill_order>).Find(p => p.Id == billorder.Id) == null)
                                {
                                    sendList.Add(billorder);
                                }
                            }
                        }
                    }
                }
                if (sendList != null && sendList.Count > 0)
                {
                    // In this branch only an explicit No cancels merging; any other result merges.
                    if (DialogResult.No == OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false))
                    {
                        isCancelUnite = true;
                    }
                    if (!isCancelUnite)
                    {
                        foreach (Bill_order order in sendList)
                        {
                            if ((selectedOrdersNotPrented as List<Bill_order>).Find(p => p.Id == order.Id) == null)
                            {
                                selectedOrdersNotPrented.Add(order);
                            }
                            if ((selectedOrders as List<Bill_order>).Find(p => p.Id == order.Id) == null)
                            {
                                selectedOrders.Add(order);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Loads the orders named in a ';'-separated code string, skipping ordercode and keeping
        /// only orders with no Deliveryprintno.
        /// </summary>
        private IList<Bill_order> GetUniteBillOrderList(string OrderCodes, string ordercode)
        {
            IList<Bill_order> billOrderList = new List<Bill_order>();
            // A string without any ';' returns an empty list, so a single code on its own yields
            // no orders.
            if (!string.IsNullOrEmpty(OrderCodes) && OrderCodes.Contains(";"))
            {
                // Outer separators are trimmed before splitting. For example, ";A;B;C;" with
                // ordercode "B" gives A, B and C, and only A and C are fetched.
                string[] orderList = OrderCodes.Trim(';').Split(';');
                if (orderList.Length > 0)
                {
                    foreach (string aa in orderList)
                    {
                        if (ordercode != aa)
                        {
                            Bill_order order = OrderListPresenter.GetBillOrder(aa);
                            // Orders the presenter can't find are dropped, as are orders that
                            // already have a delivery print number.
                            if (order != null && string.IsNullOrEmpty(order.Deliveryprintno))
                            {
                                billOrderList.Add(order);
                            }
                        }
                    }
                }
            }
            return billOrderList;
        }
        /// <summary>
        /// Runs the after-sale filter for the given scene behind a progress bar, then writes the
        /// filtered lists back through the ref parameters.
        /// </summary>
        private void GetAfterSaleOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented, bool isCheckRefund, string Scenes ,ref IList<Bill_order> sendList)
        {
            IList<AfterSaleFilter> filterList = new List<AfterSaleFilter>();
            AfterSaleFilter filter = new AfterSaleFilter();
            filter.isCheckRefund = isCheckRefund;
            filter.Scenes = Scenes;
            filterList.Add(filter);
            // The loader receives both order lists, a single filter carrying the refund flag and
            // the scene, and sendList, all in one object array.
            List<object> parameters = ExcuteUseProgessBar.Excute("过滤售后订单", new ExcuteDelegate(GetAfterSaleOrdersLoading), new object[] { selectedOrders, selectedOrdersNotPrented, filterList, sendList }) as List<object>;
            // The result is read as a List<object> with four entries in a fixed order: selected
            // orders, to-print orders, a message string and a send list. Any other shape makes
            // these reads fail.
            selectedOrders = parameters[0] as IList<Bill_order>;
            selectedOrdersNotPrented = parameters[1] as IList<Bill_order>;
            // A non-empty message is shown to the user; null or empty shows nothing.
            string msgStr = parameters[2] as string;
            if (!string.IsNullOrEmpty(msgStr))
            {
                XtraMessageBox.Show(msgStr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // The fourth entry replaces the caller's sendList, which may differ from the list
            // passed in.
            sendList = parameters[3] as IList<Bill_order>;
        }
    }
}
