/*
 * Batch printing for the order list grid, covering both logistics slips and delivery slips. Each
 * entry point stops with a warning when DecideOrderContainsAbandonOrder reports a voided order.
 * Otherwise it fetches the selection together with a second list, adds orders that share a
 * receiver key in _dicUnite, drops the orders the presenter reports as after-sale, and asks
 * whether already printed slips should be printed again. It then hands the chosen list to the
 * presenter, reloads the orders by code and writes the refreshed values back into matching
 * dgvOrderList rows. The helpers take both lists by ref and edit them together, so a merged order
 * lands in both lists and a removed one leaves both.
 */
namespace jalrero.MTOrderPrint.View
{
    using DevExpress.XtraEditors;
    using jalrero.MTOrderPrint.DbEntity;
    using jalrero.MTOrderPrint.IPresenter;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    //订单列表视图
    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// Prints logistics slips for the selected orders. It runs these steps in order: merge,
        /// after-sale filtering, a quantity prompt, a buyer-message notice, an unpaid check, the
        /// reprint choice, printing, and then a grid refresh. Returning early at any step before
        /// printing prints nothing and leaves the grid unchanged.
        /// </summary>
        private void BatchPrintLogistics()
        {
            // The PrintBottomSheet setting is written to "false" before any check runs, so it
            // stays stored even when the method stops early.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");
            if (this.DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                IList<Bill_order> tipAfterSaleOrders = new List<Bill_order>();
                // GetSelectedOrderWithSort fills tipAfterSaleOrders through the ref argument. When
                // it returns null, the method ends without any message.
                IList<Bill_order> selectedOrders = this.GetSelectedOrderWithSort(false, true, false, ref tipAfterSaleOrders);
                if (selectedOrders != null)
                {
                    // Merging happens before after-sale filtering, so a merged order that is also
                    // after-sale is removed again by the next step.
                    this.GetUniteOrders(ref selectedOrders, ref tipAfterSaleOrders);
                    // After-sale orders are stripped only when _isPringRefund is false. Otherwise
                    // they stay in both lists and are printed.
                    if (!this._isPringRefund)
                    {
                        this.GetAfterSaleOrders(ref selectedOrders, ref tipAfterSaleOrders);
                    }
                    // The prompt is active only when the stored value is exactly "true". A missing
                    // setting defaults to "true".
                    string ShowTipNums = ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDShowNumsCountTip",
                        "PDDShowNumsCountTipValue", "true");
                    if (ShowTipNums == "true")
                    {
                        // This only detects whether any order has Nums above 1, stopping at the
                        // first one, so the prompt appears at most once.
                        bool exitNums = false;
                        foreach (Bill_order item in selectedOrders)
                        {
                            if (item.Nums > 1)
                            {
                                exitNums = true;
                                break;
                            }
                        }
                        if (exitNums)
                        {
                            IList<Bill_order> tempFilterOrders = new List<Bill_order>();
                            IList<Bill_order> tempFilterOrdersNew = new List<Bill_order>();
                            DialogResult dialogRes = this.OrderListPresenter.ShowNumsCountTips();
                            // Only a No answer filters anything. Any other dialog result keeps
                            // every order, multi-quantity ones included.
                            if (dialogRes == DialogResult.No)
                            {
                                foreach (Bill_order item in selectedOrders)
                                {
                                    if (item.Nums <= 1)
                                    {
                                        tempFilterOrders.Add(item);
                                    }
                                }
                                // Both lists are replaced with new lists holding only orders with
                                // Nums <= 1. For example, orders with Nums 1, 3 and 1 leave two
                                // orders in each list.
                                selectedOrders = tempFilterOrders;
                                foreach (Bill_order item in tipAfterSaleOrders)
                                {
                                    if (item.Nums <= 1)
                                    {
                                        tempFilterOrdersNew.Add(item);
                                    }
                                }
                                tipAfterSaleOrders = tempFilterOrdersNew;
                            }
                        }
                    }

                    // This check runs after merging and filtering, so a selection emptied by those
                    // steps also ends here.
                    if (selectedOrders.Count == 0)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    {
                        // The setting defaults to "true" and is converted with
                        // DataConvert.ToBoolean.
                        bool showBuyer = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig(
                             "OrderPrint", "SetBuyerMessage", "Show", "true"));
                        // showBuyerMessage is called at most once, for the first order that has a
                        // buyer message or an order remark, and only when showBuyer is true.
                        foreach (Bill_order order in selectedOrders)
                        {
                            if (!string.IsNullOrEmpty(order.Buyermessage) || !string.IsNullOrEmpty(order.Orderremark))
                            {
                                if (showBuyer)
                                {
                                    this.OrderListPresenter.showBuyerMessage();
                                    break;
                                }
                            }
                            

                        }

                        // The first order with State 0 triggers one Yes/No question. Yes skips the
                        // check for every remaining order, and No leaves the method before
                        // anything is printed.
                        foreach (Bill_order order in selectedOrders)
                        {
                            if (order.State == 0)
                            {
                                if (DialogResult.Yes == DevExpress.XtraEditors.XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                                {
                                    break;
                                }
                                else
                                {
                                    return;
                                }
                            }
                        }
                        // Differing counts mean some selected orders are not in the second list.
                        // For example, with 5 selected and 3 in tipAfterSaleOrders, Yes prints all
                        // 5 and No prints only the 3. With equal counts, everything prints without
                        // asking.
                        if (tipAfterSaleOrders.Count != selectedOrders.Count)
                        {
                            if (DialogResult.Yes == DevExpress.XtraEditors.XtraMessageBox.Show("已打印的快递单是否重新打印", "提示",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                            {
                                this.OrderListPresenter.PrintLogistics(selectedOrders);

                            }
                            else
                            {
                                // When the user declines and the second list is empty, nothing is
                                // printed, but the grid refresh below still runs.
                                if (tipAfterSaleOrders.Count > 0)
                                {
                                    this.OrderListPresenter.PrintLogistics(tipAfterSaleOrders);
                                }
                            }
                        }
                        else
                        {
                            this.OrderListPresenter.PrintLogistics(selectedOrders);
                        }
                        // The codes come from every selected order, not only the printed ones, so
                        // all selected rows are reloaded.
                        IList<string> codes = new List<string>();
                        foreach (Bill_order order in selectedOrders)
                        {
                            codes.Add(order.Ordercode);
                        }

                        if (codes != null && codes.Count > 0)
                        {
                            // The orders are fetched again from the presenter so the rows show the
                            // values stored after printing, such as the logistics number and print
                            // state.
                            IList<Bill_order> orders = this.OrderListPresenter.GetOrderListByOrderCodes(codes);


                            // For every grid row, the loop scans the fetched orders and matches on
                            // the colOrderId cell. Finding a match updates the row and breaks, so
                            // each row is written at most once.
                            for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
                            {
                                foreach (Bill_order order in orders)
                                {
                                    int orderId = DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                                    if (orderId == order.Id)
                                    {
                                        // Most cells are written only when _allColumns names the
                                        // column, so a column missing from that list is skipped
                                        // instead of being indexed.
                                        if (this._allColumns.Contains("logisticsCompany"))
                                        {
                                            this.dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = order.Logisticscompany;
                                        }
                                        if (this._allColumns.Contains("logisticsNo"))
                                        {
                                            this.dgvOrderList.Rows[i].Cells["logisticsNo"].Value = order.Logisticsno;
                                        }
                                        // collogisticsNo is checked against the grid's own Columns
                                        // rather than _allColumns.
                                        if (dgvOrderList.Columns.Contains("collogisticsNo"))
                                        {
                                            this.dgvOrderList.Rows[i].Cells["collogisticsNo"].Value = order.Logisticsno;
                                        }
                                        if (this._allColumns.Contains("isLogisticsPrinted"))
                                        {
                                            this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value =
                                                (order.Islogisticsprinted == 0) ? "未打印" : "已打印";
                                        }
                                        if (this._allColumns.Contains("logisticsPrintTime"))
                                        {
                                            // A time that formats with year 0001, the DateTime
                                            // default value, is shown as an empty cell rather than
                                            // as a date.
                                            if (order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                                            {
                                                this.dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = "";
                                            }
                                            else
                                            {
                                                this.dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value =
                                                    order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                                            }
                                        }
                                        if (this._allColumns.Contains("printNo"))
                                        {
                                            this.dgvOrderList.Rows[i].Cells["printNo"].Value = order.Deliveryprintno;
                                        }
                                        if (this._allColumns.Contains("downloadTime"))
                                        {
                                            this.dgvOrderList.Rows[i].Cells["downloadTime"].Value = order.Downloadtime;
                                        }
                                        if (this._allColumns.Contains("printCount"))
                                        {
                                            this.dgvOrderList.Rows[i].Cells["printCount"].Value = order.PrintCount;
                                        }

                                        // Rows are recoloured only while the state combo's
                                        // selected value is 0. Under other filters, the existing
                                        // colours stay.
                                        if (DataConvert.ToInt(this.cmbOrderState.SelectedValue) == 0)//待处理
                                        {
                                            // 根据配置变更行背景色
                                            string dgvBackColor = ToolServer.ConfigData.GetUserConfig("AppConfig",
                                                 "DGVBackColor", "DGVBackColor", "");
                                            // "ALL" or an empty setting colours the whole row.
                                            // "SingleFirst" colours only the first cell, and
                                            // "SinglePrint" colours only the isLogisticsPrinted
                                            // cell. Any other value changes no colour. Light red
                                            // marks Islogisticsprinted 0, and green marks any
                                            // other value.
                                            if (dgvBackColor == "ALL" || string.IsNullOrEmpty(dgvBackColor))
                                            {
                                                if (order.Islogisticsprinted == 0)
                                                {
                                                    this.dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                                }
                                                else
                                                {
                                                    this.dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                                }
                                            }
                                            else if (dgvBackColor == "SingleFirst")
                                            {
                                                if (order.Islogisticsprinted == 0)
                                                {
                                                    this.dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                                }
                                                else
                                                {
                                                    this.dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                                }
                                            }
                                            else if (dgvBackColor == "SinglePrint")
                                            {
                                                // In SinglePrint mode, nothing is coloured when
                                                // isLogisticsPrinted is not in _allColumns.
                                                if (this._allColumns.Contains("isLogisticsPrinted"))
                                                {
                                                    if (order.Islogisticsprinted == 0)
                                                    {
                                                        this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                                    }
                                                    else
                                                    {
                                                        this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                                    }
                                                }
                                            }

                                        }
                                        // The row's Tag is replaced with the reloaded order, so
                                        // later reads of the Tag see the refreshed fields.
                                        this.dgvOrderList.Rows[i].Tag = order;
                                        break;
                                    }
                                }
                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// 合并同一收货人的待打印订单
        /// </summary>
        private void GetUniteOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            // cancelUnite is set only in the branch where _isUnite is false. The other branch
            // decides directly from its dialog result.
            bool cancelUnite = false;
            // When _isUnite is false, candidates come from GetUniteBillOrderList, which is called
            // per order in the second list with that order's code.
            if (!this._isUnite)
            {
                IList<Bill_order> tipUniteOrderList = new List<Bill_order>();
                foreach (Bill_order order in selectedOrdersNotPrented)
                {
                    // Orders are grouped by receiver name, mobile and buyer address joined with
                    // ';'. That is the same key format _dicUnite is looked up with.
                    string key = order.Receivername + ";" + order.Receivermobile + ";" + order.Buyeraddress;
                    if (this._dicUnite.ContainsKey(key))
                    {
                        IList<Bill_order> list = this.GetUniteBillOrderList(this._dicUnite[key], order.Ordercode);
                        if ((list != null) && (list.Count > 0))
                        {
                            foreach (Bill_order billorder in list)
                            {
                                // Candidates already in the second list are skipped by Id. The as
                                // cast requires both lists to be List<Bill_order> instances for
                                // Find to be reachable.
                                if ((billorder != null) && ((selectedOrdersNotPrented as List<Bill_order>).Find(p => p.Id == billorder.Id) == null))
                                {
                                    tipUniteOrderList.Add(billorder);
                                }
                            }
                        }

                    }
                }
                if ((tipUniteOrderList != null) && tipUniteOrderList.Count > 0)
                {
                    // The user is asked once, whatever the number of candidates found.
                    DialogResult dialogRes = this.OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false);
                    // Only No cancels here. Any other result merges the candidates.
                    if (dialogRes == DialogResult.No)
                    {
                        cancelUnite = true;
                    }

                    if (!cancelUnite)
                    {
                        foreach (Bill_order order in tipUniteOrderList)
                        {

                            // Merged orders are added to both lists, with Id checks, so duplicates
                            // among the candidates are added only once. Being in both lists means
                            // merged orders print whichever reprint answer is given.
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
                IList<Bill_order> tipUniteOrderList = new List<Bill_order>();
                // dicSendCount counts the orders in the second list for each receiver key.
                Dictionary<string, int> dicSendCount = new Dictionary<string, int>();//发货单都是同一收货人同一收货地址
                // dicAddessCount is used only as a set of order codes that are already in the
                // second list.
                Dictionary<string, string> dicAddessCount = new Dictionary<string, string>();//相同地址的订单单编号
                foreach (Bill_order order in selectedOrdersNotPrented)
                {

                    string key = order.Receivername + ";" + order.Receivermobile + ";" + order.Buyeraddress;

                    if (dicSendCount.ContainsKey(key))
                    {
                        dicSendCount[key]++;
                    }
                    else
                    {
                        dicSendCount.Add(key, 1);
                    }
                    // A repeated order code is stored once, which keeps Add from throwing on a
                    // duplicate key.
                    if (!dicAddessCount.ContainsKey(order.Ordercode))//如果已有则不处理
                    {
                        dicAddessCount.Add(order.Ordercode, order.Ordercode);
                    }

                }
                if (dicSendCount != null && dicSendCount.Count > 0)
                {
                    foreach (string key in dicSendCount.Keys)
                    {
                        if (this._dicUnite.ContainsKey(key))
                        {
                            // The _dicUnite value is split on ';', and the entry count is compared
                            // with how many orders under that key are in the second list.
                            string[] arr = this._dicUnite[key].Split(';');
                            // Orders are looked up only when the counts differ. For example, an
                            // entry of "A;B;C" with A and B present gives 2 against 3, so the full
                            // list is fetched. If all three are present, the key is skipped.
                            if (dicSendCount[key] != arr.Length)
                            {
                                // An empty order code is passed here, unlike the other branch,
                                // which passes each order's own code.
                                IList<Bill_order> list = this.GetUniteBillOrderList(this._dicUnite[key], "");
                                if (list != null && list.Count > 0)
                                {
                                    foreach (Bill_order order in list)
                                    {
                                        // Candidates are excluded by order code in this branch,
                                        // not by Id.
                                        if (!dicAddessCount.ContainsKey(order.Ordercode))//如果已有则不处理
                                        {
                                            tipUniteOrderList.Add(order);
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                if (tipUniteOrderList != null && tipUniteOrderList.Count > 0)
                {
                    DialogResult dr = this.OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false);
                    // In this branch, only an OK result merges. Yes, No and any other result leave
                    // both lists unchanged.
                    if (dr == DialogResult.OK)
                    {
                        foreach (Bill_order order in tipUniteOrderList)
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
        /// 获取售后订单去除售后订单
        /// </summary>
        private void GetAfterSaleOrdersNew(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            // This variant asks before removing anything. Declining keeps the after-sale orders in
            // both lists.
            IList<Bill_order> tipAfterSaleOrders = this.OrderListPresenter.GetAfterSaleOrders(selectedOrders);
            if ((tipAfterSaleOrders != null) && (tipAfterSaleOrders.Count > 0))
            {
                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有售后订单,是否过滤", "提示", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    foreach (Bill_order order in tipAfterSaleOrders)
                    {
                        // Contains and Remove use the list's equality for Bill_order, so only
                        // orders matching by that equality are removed, not orders matching by Id.
                        if (selectedOrders.Contains(order))
                        {
                            selectedOrders.Remove(order);
                        }

                        if (selectedOrdersNotPrented.Contains(order))
                        {
                            selectedOrdersNotPrented.Remove(order);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取售后订单去除售后订单
        /// </summary>
        private void GetAfterSaleOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            // After-sale orders are removed from both lists without asking. The notice afterwards
            // only informs the user.
            IList<Bill_order> tipAfterSaleOrders = this.OrderListPresenter.GetAfterSaleOrders(selectedOrders);
            if ((tipAfterSaleOrders != null) && (tipAfterSaleOrders.Count > 0))
            {
                foreach (Bill_order order in tipAfterSaleOrders)
                {
                    if (selectedOrders.Contains(order))
                    {
                        selectedOrders.Remove(order);
                    }

                    if (selectedOrdersNotPrented.Contains(order))
                    {
                        selectedOrdersNotPrented.Remove(order);
                    }
                }
                // The notice appears whenever the presenter returned any orders, even when none of
                // them were in either list.
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有售后订单，将会被自动过滤。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 获取售后订单 去除售后订单
        /// </summary>
        /// <param name="selectedOrder"></param>
        private void SendGoodsGetAfterScaleOrders(ref IList<Bill_order> selectedOrder, ref int cannotSendCount)
        {
            // This variant works on a single list and reports how many orders it removed through
            // the ref counter.
            IList<Bill_order> tipAfterSaleOrders = this.OrderListPresenter.GetAfterSaleOrders(selectedOrder);
            if ((tipAfterSaleOrders != null) && (tipAfterSaleOrders.Count > 0))
            {
                foreach (Bill_order order in tipAfterSaleOrders)
                {
                    if (selectedOrder.Contains(order))
                    {
                        selectedOrder.Remove(order);
                        // The counter rises only for orders actually removed, and it adds to
                        // whatever value the caller passed in.
                        cannotSendCount++;
                    }
                }
                // The notice is shown whenever the presenter found any after-sale orders, even
                // when none were removed.
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有售后订单，将会被自动过滤。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Prints delivery slips. Compared with the logistics path, it skips the bottom-sheet
        /// setting, the quantity prompt, the buyer-message notice and the unpaid check, and it
        /// always strips after-sale orders.
        /// </summary>
        private void BatchPrintDelivery()
        {
            if (this.DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                IList<Bill_order> tipAfterSaleOrders = new List<Bill_order>();
                IList<Bill_order> selectedOrders = this.GetSelectedOrderWithSort(true, false, false, ref tipAfterSaleOrders);
                if (selectedOrders != null)
                {
                    // The empty check comes before merging and filtering, so a selection that
                    // those steps empty still goes on to printing and refresh.
                    if (selectedOrders.Count == 0)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                        
                    }
                    this.GetUniteOrders(ref selectedOrders, ref tipAfterSaleOrders);
                    // Unlike the logistics path, this is not gated by _isPringRefund.
                    this.GetAfterSaleOrders(ref selectedOrders, ref tipAfterSaleOrders);
                    // As in the logistics path, differing counts lead to a reprint question. No
                    // prints only the second list, or nothing when that list is empty.
                    if (tipAfterSaleOrders.Count != selectedOrders.Count)
                    {
                        if (DevExpress.XtraEditors.XtraMessageBox.Show("已打印的发货单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            foreach (Bill_order order in selectedOrders)
                            {
                                // Isdeliveryprinted is reset to 0 in memory on every selected
                                // order before it is handed to PrintDelivery.
                                order.Isdeliveryprinted = 0;
                            }
                            this.OrderListPresenter.PrintDelivery(selectedOrders);
                        }
                        else
                        {
                            if (tipAfterSaleOrders.Count > 0)
                            {
                                this.OrderListPresenter.PrintDelivery(tipAfterSaleOrders);
                            }
                        }

                    }
                    else
                    {
                        this.OrderListPresenter.PrintDelivery(selectedOrders);
                    }
                    // The codes are taken from all selected orders and passed on without the empty
                    // check used in the logistics path.
                    IList<string> codes = new List<string>();
                    foreach (Bill_order order in selectedOrders)
                    {
                        codes.Add(order.Ordercode);
                    }
                    {
                        // The refresh matches rows by colOrderId and breaks after the first match,
                        // but it writes only the delivery print state, the delivery print time and
                        // the row's Tag.
                        IList<Bill_order> orders = this.OrderListPresenter.GetOrderListByOrderCodes(codes);

                        for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
                        {
                            foreach (Bill_order order in orders)
                            {
                                int orderId = DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                                if (orderId == order.Id)
                                {
                                    if (this._allColumns.Contains("isDeliveryPrinted"))
                                    {
                                        this.dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value =
                                            (order.Isdeliveryprinted == 0) ? "未打印" : "已打印";
                                    }
                                    if (this._allColumns.Contains("deliveryPrintTime"))
                                    {
                                        // A delivery print time with year 0001, the DateTime
                                        // default, is shown blank.
                                        if (order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                                        {
                                            this.dgvOrderList.Rows[i].Cells["deliveryPrintTime"].Value = "";
                                        }
                                        else
                                        {
                                            this.dgvOrderList.Rows[i].Cells["deliveryPrintTime"].Value =
                                                order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                                        }
                                    }
                                    
                                    // The Tag is replaced with the reloaded order so the row holds
                                    // the refreshed delivery fields.
                                    this.dgvOrderList.Rows[i].Tag = order;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only forwards the click to BatchEditTogher.
        /// </summary>
        private void tsdPrintTogher_Click(object sender, EventArgs e)
        {
            BatchEditTogher();
        }
    }
}
