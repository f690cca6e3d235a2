/*
 * Handles the order list's toolbar actions: combined printing, batch and per-product shipping,
 * deleting orders, paging and a few display helpers. Most handlers read the selected grid rows,
 * where each row's Tag carries a Bill_order, pass the resulting lists to OrderListPresenter, and
 * then refresh the affected cells. The shipping handlers set _IsSendGoods to true around their
 * call and reset it afterwards, and _isPringRefund decides whether BatchSendGoods filters out
 * after-sale and cancelled orders. The loaders run through ExcuteUseProgessBar and return a
 * dictionary with one entry, keyed by how many orders were left out, holding the list to send. The
 * paging handlers keep _pageNum between 1 and _pageCount, set _isTurnPage, call SearchData and
 * rewrite the page label.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JALDATRO.Request;
using jalrero.Controls;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.OrderCommon.Common;
using jalrero.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using AntispamOrderQueryRequest = JALDATRO.Request.AntispamOrderQueryRequest;

#endregion

namespace jalrero.DOUYINOrderPrint.View
{
    /// <summary>
    ///     平台订单视图
    /// </summary>
    public partial class OrderListView : XtraUserControl
    {
        #region local function

        /// <summary>
        /// Prints delivery and logistics slips for the selected orders together. It then sends
        /// sensitive-word feedback if the print batch time changed, and writes the refreshed print
        /// state back into the matching grid rows.
        /// </summary>
        private void BatchEditTogher()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> orderedLists = new List<Bill_order>();
            // Besides returning the batch, this call fills orderedLists by ref. BatchEditTogher
            // later compares the two lists to decide whether to ask about reprinting.
            IList<Bill_order> batchOrderList = GetSelectedOrderWithSort(false, false, true, ref orderedLists);

            // This runs before the null check below, so it receives the batch exactly as
            // GetSelectedOrderWithSort returned it.
            OrderListPresenter.CheckMismatchEncryptOrder(batchOrderList); //提示解密错位订单
            if (batchOrderList == null)
            {
                return;
            }
            if (batchOrderList.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Both lists are passed by ref and may be replaced. The first order code is read only
            // after this call, so it comes from the merged batch.
            GetUniteOrders(ref batchOrderList, ref orderedLists);

            //打印之前的打印批次时间
            string orderCode = batchOrderList[0].Ordercode;
            // DateTime.MinValue marks that the first order had no earlier batch time. The value is
            // compared with the time read again after printing.
            DateTime printBatchTime = DateTime.MinValue;
            Bill_order billOrder = OrderListPresenter.GetBillOrder(orderCode);
            if (billOrder != null && (!string.IsNullOrEmpty(billOrder.PrintBatchTime)))
            {
                printBatchTime = DataConvert.ToDateTime(billOrder.PrintBatchTime);
            }
            // When the two lists differ in size, the user is asked whether already printed orders
            // should be printed again. Yes clears both printed flags on every batch order and
            // prints the whole batch. No prints only orderedLists, and prints nothing if that list
            // is empty.
            if (orderedLists.Count != batchOrderList.Count)
            {
                if (DialogResult.Yes ==
                    XtraMessageBox.Show("已套打过的订单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    foreach (Bill_order order in batchOrderList)
                    {
                        // The flags are cleared on the in-memory orders before the whole batch is
                        // handed to PrintDeliveryAndLogistics.
                        order.Isdeliveryprinted = 0;
                        order.Islogisticsprinted = 0;
                    }
                    OrderListPresenter.PrintDeliveryAndLogistics(batchOrderList);
                }
                else
                {
                    if (orderedLists.Count > 0)
                    {
                        OrderListPresenter.PrintDeliveryAndLogistics(orderedLists);
                    }
                }
            }
            else
            {
                OrderListPresenter.PrintDeliveryAndLogistics(batchOrderList);
            }

            //------面单敏感词反馈-start-------
            DateTime changePrintBatchTime = DateTime.MinValue;

            // The first order is read again after printing so its batch time can be compared with
            // the value captured before printing.
            Bill_order aftPrintBillOrder = OrderListPresenter.GetBillOrder(orderCode);
            if (aftPrintBillOrder != null && (!string.IsNullOrEmpty(aftPrintBillOrder.PrintBatchTime)))
            {
                changePrintBatchTime = DataConvert.ToDateTime(aftPrintBillOrder.PrintBatchTime);
            }

            // Feedback is sent only when a batch time now exists and differs from the earlier one.
            // Example: MinValue before and a real time after means the feedback thread starts. If
            // No was answered and orderedLists was empty, nothing was printed, both times stay
            // MinValue, and no feedback is sent.
            if (changePrintBatchTime != DateTime.MinValue && changePrintBatchTime.CompareTo(printBatchTime) != 0)
            {
                LogOrderQuery logOrderQuery = new LogOrderQuery();
                logOrderQuery.antispamStartThread(batchOrderList, AntispamOrderQueryRequest.OperationType.PRINTORDER);
            }
            //------面单敏感词反馈-end-------

            IList<string> selectedOrderCodes = new List<string>();

            foreach (Bill_order order in batchOrderList)
            {
                selectedOrderCodes.Add(order.Ordercode);
            }

            // The orders are reloaded by code so the grid shows values as stored after printing,
            // not the in-memory copies.
            IList<Bill_order> printedBillOrders = OrderListPresenter.GetOrderListByOrderCodes(selectedOrderCodes);
            // Each row's colOrderId is matched against the reloaded order Ids, one row at a time.
            // Each cell write is guarded by _allColumns.Contains for that column name.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                foreach (Bill_order order in printedBillOrders)
                {
                    if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == order.Id) //找到匹配的数据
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
                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0
                                ? "未打印"
                                : "已打印";
                        }
                        if (_allColumns.Contains("isBillOfLoadingPrinted"))
                        {
                            dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value =
                                order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                        }
                        if (_allColumns.Contains("isDeliveryPrinted"))
                        {
                            dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0
                                ? "未打印"
                                : "已打印";
                        }
                        if (_allColumns.Contains("logisticsPrintTime"))
                        {
                            // The check is on the formatted text. A default DateTime formats as
                            // "0001-01-01 00:00:00", contains "0001", and is shown as an empty
                            // cell.
                            dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                ? ""
                                : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                        }

                        if (_allColumns.Contains("deliveryPrintTime"))
                        {
                            dgvOrderList.Rows[i].Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                ? ""
                                : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                        }

                        if (_allColumns.Contains("printCount"))
                        {
                            dgvOrderList.Rows[i].Cells["printCount"].Value = order.PrintCount;
                        }
                        // When cmbOrderState has a nonzero value, the row is left uncoloured. The
                        // break leaves the inner loop because this row's order has already been
                        // found.
                        if (DataConvert.ToInt(cmbOrderState.SelectedValue) != 0) //打印订单合并 根据历史单还是在途单来判断背景
                        {
                            break;
                        }
                        // The DGVBackColor setting picks what gets coloured. "ALL" or an empty
                        // value colours the whole row, "SingleFirst" only the first cell, and
                        // "SinglePrint" only the isLogisticsPrinted cell. In every mode, one
                        // colour marks unprinted logistics and another marks printed.
                        string background = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor",
                            "DGVBackColor", "");
                        if ((background == "ALL") || string.IsNullOrEmpty(background))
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
                        else if (background == "SingleFirst")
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
                        else if (background == "SinglePrint")
                        {
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                if (order.Islogisticsprinted == 0)
                                {
                                    dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor =
                                        Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor =
                                        Color.FromArgb(187, 227, 116);
                                }
                            }
                        }
                        // Each row matches at most one order, so the search for that row stops
                        // here.
                        break;
                    }
                }
            }
        }

        /// <summary>
        ///     批量发货操作
        /// </summary>
        private void tsBatchSendGoods_Click(object sender, EventArgs e)
        {
            // _IsSendGoods is true only while BatchSendGoods runs. Setting _isPringRefund to false
            // turns on the after-sale and cancellation filtering.
            _IsSendGoods = true;
            _isPringRefund = false;
            BatchSendGoods();
            _IsSendGoods = false;
        }

        /// <summary>
        /// 批量对未发货的售后单进行发货
        /// </summary>
        private void tsBatchAfterSendGoods_Click(object sender, EventArgs e)
        {
            _IsSendGoods = true;
            // With _isPringRefund true, BatchSendGoods skips GetAfterSaleOrders, so after-sale
            // orders stay in the list that is sent.
            _isPringRefund = true;
            BatchSendGoods();
            _IsSendGoods = false;
        }
        /// <summary>
        /// Uses the same flags and flow as tsBatchSendGoods_Click.
        /// </summary>
        private void tsPageBatchSendGoods_Click(object sender, EventArgs e)
        {
            _IsSendGoods = true;
            _isPringRefund = false;
            BatchSendGoods();
            _IsSendGoods = false;
        }

        /// <summary>
        ///     选中订单批量发货
        /// </summary>
        private void BatchSendGoods()
        {
            // Rejects any selection containing abandoned orders before any data is loaded.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }
            int count = 0;
            IList<Bill_order> lists = new List<Bill_order>();
            // GetSendGoods returns a single entry that maps the count of non-pending rows to the
            // orders in state 1.
            Dictionary<int, IList<Bill_order>> sendList =
                ExcuteUseProgessBar.Excute("加载数据", GetSendGoods) as Dictionary<int, IList<Bill_order>>;

            if (!_isPringRefund)
            {
                // The result is a three-item list in fixed order: index 0 is the filtered
                // dictionary, 1 is the refund notice and 2 is the cancellation notice, matching
                // how GetAfterSaleOrders builds it.
                List<object> result = ExcuteUseProgessBar.Excute("检测订单状态", GetAfterSaleOrders, sendList) as List<object>;
                sendList = result[0] as Dictionary<int, IList<Bill_order>>;
                string isRefundMsg = result[1] as string;
                string isCancellationMsg = result[2] as string;
                if (!string.IsNullOrEmpty(isRefundMsg))
                {
                    XtraMessageBox.Show(isRefundMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                if (!string.IsNullOrEmpty(isCancellationMsg))
                {
                    XtraMessageBox.Show(isCancellationMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            if (sendList == null)
            {
                return;
            }
            // The dictionary holds one entry, so this loop only unpacks the count of excluded
            // orders and the list to ship.
            foreach (KeyValuePair<int, IList<Bill_order>> p in sendList)
            {
                count = p.Key;
                lists = p.Value;
            }

            // The presenter may replace lists by ref before the batch send receives the count and
            // the list.
            OrderListPresenter.ShowSendGoodsTradeeAddress(ref lists);
            OrderListPresenter.OnBatchSendItem(count, lists);
        }

        /// <summary>
        /// Collects the orders on the selected rows that are pending shipment. Rows whose Tag is
        /// not a Bill_order are skipped and not counted.
        /// </summary>
        private object GetSendGoods(params object[] parms)
        {
            int noCount = 0;
            IList<Bill_order> lists = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> sendList = new Dictionary<int, IList<Bill_order>>();
            Bill_order dy_order = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    dy_order = dgvOrderList.Rows[i].Tag as Bill_order;
                    if (dy_order == null)
                    {
                        continue;
                    }
                    // The State on the tagged order is overwritten with the grid's colSate value,
                    // so the check below uses what the grid shows.
                    dy_order.State = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colSate"].Value);
                    if ((dy_order.State != 1))
                    {
                        noCount++; //非待发货状态的订单不发货
                    }
                    else
                    {
                        lists.Add(dy_order);
                    }
                }
            }

            if (lists != null)
            {
                // The result always holds exactly one entry. Example: five selected rows, three in
                // state 1 and two in other states, give {2: [three orders]}.
                sendList.Add(noCount, lists);
            }
            return sendList;
        }

        /// <summary>
        /// 列出售后订单。再在发货订单列表中去除售后订单
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private object GetAfterSaleOrders(params object[] obj)
        {
            List<object> result = new List<object>();
            string isRefundMsg = string.Empty; // 提示是否有退款中订单
            string isCancellationMsg = string.Empty;//提示是否有取消订单
            Dictionary<int, IList<Bill_order>> sendList = new Dictionary<int, IList<Bill_order>>();
            Dictionary<int, IList<Bill_order>> sendOrders = obj[0] as Dictionary<int, IList<Bill_order>>;
            int count = 0;
            IList<Bill_order> lists = new List<Bill_order>();
            IList<Bill_order> lists_Cancellation = new List<Bill_order>();//取消订单

            // Only the first entry is read, which matches the one-entry dictionary built by
            // GetSendGoods.
            foreach (KeyValuePair<int, IList<Bill_order>> p in sendOrders)
            {
                count = p.Key;
                lists = p.Value;
                break;
            }

            if (lists.Count > 0)
            {
                // The presenter returns the after-sale orders and also fills lists_Cancellation
                // through the out parameter.
                IList<Bill_order> afterSaleOrders = OrderListPresenter.GetAfterSaleOrders(lists, out lists_Cancellation);//获取售后的订单列表
                //移出售后订单
                foreach (Bill_order order in afterSaleOrders)
                {
                    // An order is counted only if the list actually contains it. Example: count 2
                    // with ten orders, one after-sale and two cancelled, all distinct, ends as
                    // count 5 with seven orders.
                    if (lists.Contains(order))
                    {
                        count++;
                        lists.Remove(order);
                    }
                }
                if (afterSaleOrders.Count > 0)
                {
                    // The notice depends on the presenter's list being non-empty, even if none of
                    // its orders were in the selection.
                    isRefundMsg = "选择的订单中包含有售后订单，将会被自动过滤。";
                }
                //移除取消的订单
                foreach (Bill_order order in lists_Cancellation)
                {
                    if (lists.Contains(order))
                    {
                        count++;
                        lists.Remove(order);
                    }
                }
                if (lists_Cancellation.Count > 0)
                {
                    isCancellationMsg = "选择的订单中包含有取消订单，将会被自动过滤。";
                }
            }


            // The three items are added in the order BatchSendGoods reads them by index.
            sendList.Add(count, lists);
            result.Add(sendList);
            result.Add(isRefundMsg);
            result.Add(isCancellationMsg);
            return result;
        }

        /// <summary>
        /// 批量按宝贝发货操作
        /// </summary>
        private void tsBatchProductSendGoods_Click(object sender, EventArgs e)
        {
            // Unlike the order-level handlers, this one does not set _isPringRefund.
            _IsSendGoods = true;
            BatchProductSendGoods();
            _IsSendGoods = false;
        }

        /// <summary>
        ///     选中订单按商品发货操作
        /// </summary>
        private void BatchProductSendGoods()
        {
            // Ships individual products instead of whole orders. The product rows come from
            // GetSendProduct and the excluded count travels with them to OnBatchProductSendItem.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }
            int count = 0;
            IList<Bill_orderProduct> lists = new List<Bill_orderProduct>();
            Dictionary<int, IList<Bill_orderProduct>> sendList =
                ExcuteUseProgessBar.Excute("加载数据", GetSendProduct) as Dictionary<int, IList<Bill_orderProduct>>;
            // A missing or empty dictionary ends the action with a notice before the presenter is
            // called.
            if ((sendList == null) || (sendList.Count <= 0))
            {
                XtraMessageBox.Show("选择的订单没有可发货的数据!", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            foreach (KeyValuePair<int, IList<Bill_orderProduct>> p in sendList)
            {
                count = p.Key;
                lists = p.Value;
            }

            OrderListPresenter.OnBatchProductSendItem(count, lists);
        }


        /// <summary>
        /// Collects products of the selected orders that can still be shipped. A product qualifies
        /// when its pack_id is empty and its order is in state 1 or 101. Every other product adds
        /// one to no_count.
        /// </summary>
        private object GetSendProduct(params object[] parms)
        {
            int no_count = 0;
            Dictionary<int, IList<Bill_orderProduct>> sendGoods = new Dictionary<int, IList<Bill_orderProduct>>();
            IList<Bill_orderProduct> sendProduct = new List<Bill_orderProduct>();
            Bill_order dy_order;
            for (int j = 0; j < dgvOrderList.Rows.Count; j++)
            {
                if (dgvOrderList.Rows[j].Selected)
                {
                    dy_order = dgvOrderList.Rows[j].Tag as Bill_order;
                    if (dy_order == null)
                    {
                        continue;
                    }
                    IList<Bill_orderProduct> lists = new List<Bill_orderProduct>();
                    // Products are loaded by order code for each selected row, one presenter call
                    // per order.
                    lists = OrderListPresenter.GetOrderProduct(dy_order.Ordercode);
                    for (int i = 0; i < lists.Count; i++)
                    {
                        if (string.IsNullOrEmpty(lists[i].pack_id))
                        {
                            // The State used here is the Tag's stored value; this method does not
                            // reread colSate. Example: an order in state 1 with three products,
                            // one of which has a pack_id, adds two products and counts one.
                            if (dy_order.State == 1 || dy_order.State == 101)
                            {
                                // Each product gets the order's Shopid before it is queued, so the
                                // shipment knows which shop it belongs to.
                                lists[i].Shopid = dy_order.Shopid;
                                sendProduct.Add(lists[i]);
                            }
                            else
                            {
                                no_count++;
                            }
                        }
                        else
                        {
                            no_count++;
                        }
                    }
                }
            }

            if (sendProduct != null)
            {
                // As in GetSendGoods, the result has one entry keyed by the excluded count.
                sendGoods.Add(no_count, sendProduct);
            }
            return sendGoods;
        }

        /// <summary>
        ///     扫描条码按订单发货
        /// </summary>
        private void tsPageScanCodeSendGoods_Click(object sender, EventArgs e)
        {
            // The presenter drives the scan flow while _IsSendGoods stays true.
            _IsSendGoods = true;
            OrderListPresenter.OnScanCodeSendItem();
            _IsSendGoods = false;
        }

        /// <summary>
        ///     批量删除订单
        /// </summary>
        private void tsBatchDelete_Click(object sender, EventArgs e)
        {
            // Deletes the selected orders by id. If any of them is in state 1 with logistics
            // printed, the user must confirm first, and the log line then lists those order codes.
            IList<int> lists = GetSelectCode();
            StringBuilder orderCodes = new StringBuilder();
            //是否有已经打印过运单但未发货的
            if (lists == null)
            {
                return;
            }
            IList<Bill_order> printedLists = OrderListPresenter.GetOrderListByIds(lists);
            foreach (Bill_order order in printedLists)
            {
                if (order.State == 1 && order.Islogisticsprinted == 1)
                {
                    orderCodes.Append(order.Ordercode + ",");
                }
            }
            // Trim removes the trailing separator, so "A,B," becomes "A,B". An empty result means
            // no printed pending orders and no prompt.
            string orderCode = orderCodes.ToString().Trim(',');

            if (!string.IsNullOrEmpty(orderCode))
            {
                if (XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    // Deletion and the log line happen only when the user answers Yes. Answering
                    // No leaves every selected order in place.
                    OrderListPresenter.OnBatchDeleteOrder(lists);
                    Log.WriteLog("抖音平台：手动删除订单，操作时间：" + DateTime.Now + ",删除的订单编号:" +
                                 orderCode);//添加手动删除订单的日志
                }
            }
            else
            {
                OrderListPresenter.OnBatchDeleteOrder(lists);
                Log.WriteLog("抖音平台：手动删除订单，操作时间：" + DateTime.Now);//添加手动删除订单的日志
            }
        }

        #endregion

        private void toolStripSplitBtDelete_Click(object sender, EventArgs e)
        {
            // Only closes the tooltip view; deletion is handled by the ButtonClick handler.
            OrderListPresenter.CloseTooltipView();
        }

        /// <summary>
        ///     单按钮菜单删除订单
        /// </summary>
        private void toolStripSplitBtDelete_ButtonClick(object sender, EventArgs e)
        {
            // Uses the same delete and confirmation flow as tsBatchDelete_Click. Afterwards it
            // starts the DELETEORDER feedback thread with the orders looked up before deletion.
            IList<int> lists = GetSelectCode();
            StringBuilder orderCode = new StringBuilder();
            if (lists == null)
            {
                return;
            }
            //是否有已经打印过运单但未发货的
            IList<Bill_order> orderList = OrderListPresenter.GetOrderListByIds(lists);
            foreach (Bill_order order in orderList)
            {
                if (order.State == 1 && order.Islogisticsprinted == 1)
                {
                    orderCode.Append(order.Ordercode + ",");
                }
            }
            string orderCodes = orderCode.ToString().Trim(',');

            if (!string.IsNullOrEmpty(orderCodes))
            {
                if (XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(lists);
                    Log.WriteLog("抖音平台：手动删除订单，操作时间：" + DateTime.Now + ",删除的订单编号:" +
                                 orderCodes);//添加手动删除订单的日志
                }
            }
            else
            {
                OrderListPresenter.OnBatchDeleteOrder(lists);
                Log.WriteLog("抖音平台：手动删除订单，操作时间：" + DateTime.Now);//添加手动删除订单的日志
            }
            // The feedback runs after both delete branches and receives orderList, which was
            // fetched before OnBatchDeleteOrder ran.
            LogOrderQuery logOrderQuery = new LogOrderQuery();
            logOrderQuery.antispamStartThread(orderList, AntispamOrderQueryRequest.OperationType.DELETEORDER);
        }

        /// <summary>
        ///     删除当前店铺下订单
        /// </summary>
        private void ToolStripMenuItemDeleteOrders_Click(object sender, EventArgs e)
        {
            // The shop comes from cmbShop's current value. DataConvert.ToInt turns it into the id
            // passed to the presenter.
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            OrderListPresenter.OnBatchDeleteOrderList(shopId);
        }

        private void btnShipSorting_Click(object sender, EventArgs e)
        {
            // The sorting view is opened for the current system id held by SysHelper.
            OrderListPresenter.ShowShipSorting(SysHelper.CurrSysId);
        }


        /// <summary>
        ///     上一页
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            // Paging applies only when there is at least one page and the current page is above 1.
            // Next is re-enabled first because moving back always leaves a later page.
            if (_pageCount > 0) //页面总页数大于0
            {
                if (_pageNum > 1) //判断当前页是否大是1
                {
                    btnNext.Enabled = true; //可以点下一页
                    _pageNum--;
                    // _isTurnPage is set before SearchData so the refresh knows it comes from a
                    // page turn.
                    _isTurnPage = true;
                    SearchData(); //刷新订单列表
                    lblPageMessage.Text = "共" + _pageCount + "页," + "当前第" + _pageNum + "页" + ",每页显示" + _pageSize +
                                          "条订单" + ",总共" +
                                          _orderCount + "条订单";
                    // Prev is disabled after landing on page 1.
                    if (_pageNum <= 1)
                    {
                        btnPrev.Enabled = false; //判断当前页是否等于1，禁用上一点击
                    }
                }
            }
        }

        /// <summary>
        ///     下一页
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Mirrors btnPrev_Click: moving forward is allowed only while _pageNum is below
            // _pageCount, and Next is disabled on the last page.
            if (_pageCount > 0) //页面总页数大于0
            {
                if (_pageNum < _pageCount) //判断当前页是否小于总页数
                {
                    btnPrev.Enabled = true; //可以点击上一页
                    _pageNum++;
                    _isTurnPage = true;
                    SearchData(); //刷新订单列表
                    lblPageMessage.Text = "共" + _pageCount + "页," + "当前第" + _pageNum + "页" + ",每页显示" + _pageSize +
                                          "条订单" + ",总共" +
                                          _orderCount + "条订单";
                    if (_pageNum >= _pageCount)
                    {
                        btnNext.Enabled = false; //判断当前页是否等于总页数，禁用下一页点击
                    }
                }
            }
        }

        private void txtPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only numeric characters and backspace (char code 8) reach the box. Every other key
            // press is marked handled and dropped.
            if (!(char.IsNumber(e.KeyChar) || e.KeyChar == 8))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Jumps to the page typed in txtPage. Despite its name, pageSize holds the target page
        /// number.
        /// </summary>
        private void btnturn_Click(object sender, EventArgs e)
        {
            string pageSize = txtPage.Text.Trim();
            if (string.IsNullOrEmpty(pageSize))
            {
                return;
            }
            if (!Regex.IsMatch(pageSize, @"^[+-]?\d*$"))
            {
                return;
            }
            // Asking for the current page does nothing and leaves the typed text in the box.
            if (DataConvert.ToInt(pageSize) == _pageNum)
            {
                return;
            }
            // The target is clamped. With _pageCount 5, an input of 0 goes to page 1, 9 goes to
            // page 5 and 3 goes to page 3. The buttons are enabled to match each case.
            if (DataConvert.ToInt(pageSize) <= 1)
            {
                _pageNum = 1;
                btnPrev.Enabled = false; //判断当前页是否等于1，禁用上一点击
                btnNext.Enabled = true; //可以点下一页
            }
            else if (DataConvert.ToInt(pageSize) >= _pageCount)
            {
                _pageNum = _pageCount;
                btnNext.Enabled = false; //当前页为最后一页，禁用下一页点击
                btnPrev.Enabled = true; //可以点击上一页
            }
            else
            {
                _pageNum = DataConvert.ToInt(pageSize);
                btnNext.Enabled = true; //可以点下一页
                btnPrev.Enabled = true; //可以点击上一页
            }
            _isTurnPage = true;
            SearchData();
            lblPageMessage.Text = "共" + _pageCount + "页," + "当前第" + _pageNum + "页" + ",每页显示" + _pageSize + "条订单" + ",总共" +
                                  _orderCount + "条订单";
            // The box is cleared only after a successful jump.
            txtPage.Text = "";
        }

        /// <summary>
        ///     设置每页显示的数量
        /// </summary>
        private void btnResetPageSize_Click(object sender, EventArgs e)
        {
            // The list is refreshed only when the page-size dialog returns OK.
            if (OrderListPresenter.OnStartPageSizeView() == DialogResult.OK)
            {
                SearchData(); //刷新订单列表
            }
        }

        /// <summary>
        ///     显示tooltip信息
        /// </summary>
        public void ShowTooltip()
        {
            int sucessNum = 0;
            int failNum = 0;
            // Both counts are filled by ref before the tooltip is shown.
            OrderListPresenter.GetBillOrderHistoryCount(ref sucessNum, ref failNum);
            Point pltip = PointToScreen(tsMain.Location);
            int top = pltip.Y + tsMain.Height;
            // The tooltip is placed just below the tool strip, shifted left from its right edge by
            // the settings and delete button widths. Example: strip at screen (100,50), 800 wide
            // and 30 high, with buttons 60 and 70 wide, gives (770,80).
            int left = pltip.X + tsMain.Width - tsdSysSetting.Width - toolStripSplitBtDelete.Width;
            Point ptop = new Point(left, top);
            OrderListPresenter.TooltipViewShow(ptop, sucessNum, failNum);
        }

        /// <summary>
        ///     显示提示信息
        /// </summary>
        public void ShowErrorMsg(string msg)
        {
            // Shows the message with XtraMessageBox defaults, with no caption or icon.
            XtraMessageBox.Show(msg);
        }

        /// <summary>
        /// 专门为店铺列排序的方法，点击该按钮时调用
        /// </summary>
        public void sortingByShop()
        {
            // Returns quietly when the grid has no colShop column. Otherwise it sorts the rows
            // ascending by that column.
            if (dgvOrderList.Columns["colShop"] == null)
            {
                return;
            }
            dgvOrderList.Sort(dgvOrderList.Columns["colShop"], ListSortDirection.Ascending);
        }
    }
}
