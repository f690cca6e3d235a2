/*
 * Prepares and checks the order-grid selection before print and waybill actions, and handles grid
 * clicks, sorting and column widths. GetUniteOrders adds more orders to a selection when they
 * share a receiver key with _dicUnite. RemoveCantSendOrder drops orders that cannot be shipped.
 * The menu handlers take the selected and not-yet-printed lists from GetSelectedOrderWithSort, run
 * their checks and a confirmation in a fixed order, then pass the orders to OrderListPresenter.
 * Shared state is the _isUnite mode, the _dicUnite map, the grid's selected rows and the
 * order-state combo value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.DbEntity;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Renrafen.CommonUtil;

namespace jalrero.AliC2MOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 获取合并订单
        /// </summary>
        /// <param name="selectedOrders"></param>
        /// <param name="selectedOrdersNotPrented"></param>
        private void GetUniteOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            // This flag becomes true only when the user answers No in the non-merged branch. While
            // it stays false, the extra orders are added.
            bool isUniteNotContainsPrented = false; ;
            // In the normal list view each not-printed order is looked up on its own. In the
            // merged view the code counts the selected orders per receiver and compares that count
            // with the group stored in _dicUnite.
            if (!_isUnite)
            {
                IList<Bill_order> prented = new List<Bill_order>();
                foreach (Bill_order billOrder in selectedOrdersNotPrented)
                {
                    // The receiver key joins name, mobile and address with ';'. For example, name
                    // "Li", mobile "100" and address "Road 1" give "Li;100;Road 1". It must match
                    // a _dicUnite key exactly, so a stray space means no merge.
                    string temp = billOrder.Receivername + ";" + billOrder.Receivermobile + ";" + billOrder.Buyeraddress;
                    if (_dicUnite.ContainsKey(temp))
                    {
                        // The stored group for this receiver and the order's own code are passed
                        // in. Every order it returns is a candidate for merging.
                        IList<Bill_order> selectNotPrentedList = GetUniteBillOrderList(_dicUnite[temp], billOrder.Ordercode);
                        if (selectNotPrentedList != null && selectNotPrentedList.Count > 0)
                        {
                            foreach (Bill_order newBillOrder in selectNotPrentedList)
                            {
                                // Orders already in the not-printed selection are skipped.
                                // ToList() builds a fresh copy for each check, so the cost grows
                                // with selection size times candidate count.
                                if (newBillOrder != null && selectedOrdersNotPrented.ToList().Find(p => p.Id == newBillOrder.Id) == null)
                                { prented.Add(newBillOrder); }
                            }
                        }
                    }
                }
                // The prompt appears only when at least one candidate was found. An empty result
                // leaves both lists untouched.
                if (prented != null && prented.Count > 0)
                {
                    //存在当前页面中未显示的合并订单
                    if (OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false) == DialogResult.No)
                    {
                        // In this branch any answer except No leads to merging.
                        isUniteNotContainsPrented = true;//选择不将已经打印的订单合并（主要是面单打印，因为合并之后会成为多面单打印，不方便） 
                    }
                    if (!isUniteNotContainsPrented)
                    {
                        foreach (var order in prented)
                        {
                            // The same order can enter prented more than once when several
                            // selected orders share one receiver key. Checking by Id keeps each
                            // list free of duplicates.
                            if (selectedOrdersNotPrented.ToList().Find(p => p.Id == order.Id) == null)
                            {
                                // Both caller lists are changed in place. The ref parameters are
                                // never reassigned here.
                                selectedOrdersNotPrented.Add(order);
                            }
                            if (selectedOrders.ToList().Find(p => p.Id == order.Id) == null)
                            {
                                selectedOrders.Add(order);
                            }
                        }
                    }
                }
            }
            else
            {
                //查找列表中未标发货且符合合并条件的订单
                IList<Bill_order> prented = new List<Bill_order>();
                // This counts the selected orders per receiver key. Three selected orders for the
                // same receiver give a count of 3 under that key.
                Dictionary<string, int> dicCurPageColFs = new Dictionary<string, int>();    //合并收货人信息字符串与订单号字符串
                // This dictionary is used as a set of the selected order codes, so candidates can
                // be excluded by code below.
                Dictionary<string, string> dicSelectedOrdersOrderCode = new Dictionary<string, string>();
                foreach (Bill_order billOrder in selectedOrdersNotPrented)
                {
                    string temp = billOrder.Receivername + ";" + billOrder.Receivermobile + ";" + billOrder.Buyeraddress;    //同收货人+手机号+收货地址
                    if (dicCurPageColFs.ContainsKey(temp))
                    {
                        dicCurPageColFs[temp] += 1;
                    }
                    else
                    {
                        dicCurPageColFs.Add(temp, 1);
                    }
                    if (!dicSelectedOrdersOrderCode.ContainsKey(billOrder.Ordercode))
                    {
                        dicSelectedOrdersOrderCode.Add(billOrder.Ordercode, billOrder.Ordercode);
                    }
                }
                if (dicCurPageColFs != null && dicCurPageColFs.Count > 0)
                {
                    // Each distinct receiver key is checked once here, not once per order as in
                    // the other branch.
                    foreach (string key in dicCurPageColFs.Keys)
                    {
                        if (_dicUnite.ContainsKey(key))
                        {
                            // The stored value is split on ';', and the number of pieces is
                            // compared with how many selected orders share the key.
                            string[] tempSellerMemo = _dicUnite[key].Split(';');
                            // The group is fetched only when the counts differ. Say the stored
                            // value splits into 3 pieces but 2 orders are selected: 2 != 3, so the
                            // group is looked up. If all 3 are selected, the key is skipped.
                            if (dicCurPageColFs[key] != tempSellerMemo.Length)
                            {
                                // An empty string is passed here instead of one order's code,
                                // because the whole group is wanted.
                                IList<Bill_order> selectNotPrentedList = GetUniteBillOrderList(_dicUnite[key], "");
                                if (selectNotPrentedList != null && selectNotPrentedList.Count > 0)
                                {
                                    foreach (Bill_order newBillOrder in selectNotPrentedList)
                                    {
                                        // Candidates are excluded by order code here, while the
                                        // non-merged branch excludes them by Id.
                                        if (!dicSelectedOrdersOrderCode.ContainsKey(newBillOrder.Ordercode))
                                        {
                                            prented.Add(newBillOrder);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (prented != null && prented.Count > 0)
                {
                    //存在当前页面中未显示的合并订单
                    if (OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false) == DialogResult.OK)
                    {
                        foreach (var order in prented)
                        {
                            if (selectedOrdersNotPrented.ToList().Find(p => p.Id == order.Id) == null)
                            {
                                selectedOrdersNotPrented.Add(order);
                            }
                            if (selectedOrders.ToList().Find(p => p.Id == order.Id) == null)
                            {
                                selectedOrders.Add(order);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根据是否有线下发货权限控制其他控件
        /// </summary>
        private void DisableOrEnableDetailControls(bool enbale)
        {
            // The enbale flag drives every control listed here. Text boxes switch to read-only
            // rather than disabled, so their contents stay readable. Combos and buttons are
            // disabled outright.
            this.txtSellerRemark.Properties.ReadOnly = !enbale;
            this.cmbEvolateImage.Enabled = enbale;
            this.cmbExpressCompany.Enabled = enbale;
            this.txtlogisticsNo.Properties.ReadOnly = !enbale;
            this.btnSettingCity.Enabled = enbale;
            this.txtZipCode.Properties.ReadOnly = !enbale;
            this.txtInvoiceHead.Properties.ReadOnly = !enbale;
            this.txtCustomer_1.Properties.ReadOnly = !enbale;
            this.txtCustomer_2.Properties.ReadOnly = !enbale;
            this.txtCustomer_3.Properties.ReadOnly = !enbale;
            this.txtSplitCode.Properties.ReadOnly = !enbale;
        }

        /// <summary>
        /// 刷新可用订单列表
        /// </summary>
        /// <param name="codeList"></param>
        public void RefreshUserfulOrderList(IList<int> codeList)
        {
            // The list is refreshed for any order-state filter value except "-1".
            if (cmbOrderState.SelectedValue.ToString() != "-1")
            {
                BatchDeleteRefresh(codeList);
            }
        }
        /// <summary>
        /// 刷新作废订单列表
        /// </summary>
        /// <param name="codeList"></param>
        public void RefreshAbandonOrderList(IList<int> codeList)
        {
            // The refresh happens only while the order-state filter value is "5".
            if (cmbOrderState.SelectedValue.ToString() == "5")
            {
                BatchDeleteRefresh(codeList);
            }
        }

        private void btnSearchOutlets_Click(object sender, EventArgs e)
        {
            // City and street are joined with no separator before the outlet search.
            string address = txtCity.Text.Trim() + txtStreetAddress.Text.Trim();
            // The selected express company is converted to an int for the presenter.
            OrderListPresenter.ShowOutletsSearchPage(address, DataConvert.ToInt(cmbExpressCompany.SelectedValue));
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // This reads the first selected row and does nothing if no row is selected. An empty
            // logistics number clears the tracking panel instead of loading it.
            if (dgvOrderList.SelectedRows.Count == 0)
            {
                return;
            }
            // Only the first selected row is used, even when several rows are selected.
            string logisticsNo = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
            // The send time is converted to a date and formatted as "yyyy-MM-dd HH:mm:ss" before
            // being passed to the loader.
            string datetime = DataConvert.ToDateTime(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
            if (!string.IsNullOrEmpty(logisticsNo))
            {
                LoadPackageOpreationInfo(logisticsNo, datetime);
            }
            else
            {
                ClearPackageOperationInfo();
            }
        }

        private void TabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {

        }

        /// <summary>
        /// 判断选中的订单中是否包含已作废的订单
        /// </summary>
        /// <returns></returns>
        public bool DecideOrderContainsAbandonOrder()
        {
            // The method returns true at the first selected row whose isDelete cell converts to 1.
            // With no selected rows it returns false.
            bool result = false;
            foreach (DataGridViewRow dr in this.dgvOrderList.SelectedRows)
            {
                if (DataConvert.ToInt(dr.Cells["isDelete"].Value) == 1)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// 移除不可发地区订单
        /// </summary>
        /// <param name="selectedOrders"></param>
        /// <param name="selectedOrdersNotPrented"></param>
        public void RemoveCantSendOrder(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            // Orders to remove are collected first and removed after the loop, because removing
            // from selectedOrders during its own foreach would throw.
            IList<Bill_order> temString = new List<Bill_order>();
            foreach (var selectedOrder in selectedOrders)        //判断选中的订单中是否存在不可发的订单，如果存在，则将其移除
            {
                // State 0 always removes the order. State 1 depends on its products. Any other
                // state keeps it.
                if (selectedOrder.State == 0)
                {
                    temString.Add(selectedOrder);
                }
                else if (selectedOrder.State == 1)
                {
                    // The product list is fetched through the presenter once for each order in
                    // state 1.
                    IList<Bill_orderProduct> productList = OrderListPresenter.GetOrderProductListByOrderCode(selectedOrder.Ordercode);
                    bool isContain = true;
                    foreach (var product in productList)
                    {
                        // One product whose CanSendGoods text is "false", in any letter case,
                        // rejects the whole order. An order with an empty product list is kept.
                        if (product.CanSendGoods.ToLower() == "false")
                        {
                            isContain = false;
                            break;
                        }
                    }
                    if (!isContain)
                    {
                        temString.Add(selectedOrder);
                    }
                }
            }
            // Each rejected order is taken out of both lists, so the not-printed list never holds
            // an order that was dropped from the full selection.
            foreach (var order in temString)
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
            // The notice is shown once after filtering, not once per removed order.
            if (temString.Count > 0)
            {
                XtraMessageBox.Show(@"选择的订单中包含有不可发货订单，将会被自动过滤。","提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
            }
        }


        //判断选中的订单中是否包含可用订单
        public bool DecideOrderContainsNormalOrder()
        {
            // This mirrors DecideOrderContainsAbandonOrder. It returns true at the first selected
            // row whose isDelete converts to 0, and false when nothing is selected.
            bool result = false;
            foreach (DataGridViewRow dr in this.dgvOrderList.SelectedRows)
            {
                if (DataConvert.ToInt(dr.Cells["isDelete"].Value) == 0)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        //旺旺交谈
        private void pbIM_Click(object sender, EventArgs e)
        {
            // The picture box's Tag is expected to carry the chat context. A null or non-IMContext
            // tag makes the click do nothing.
            IMContext imtl = (sender as System.Windows.Forms.PictureBox).Tag as IMContext;
            if (imtl == null)
            {
                return;
            }
            imtl.StartIM();
        }

        private void dgvOrderList_CellMouseDown_1(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left clicks on data cells react. Header clicks report a row or column index of
            // -1 and are filtered out here.
            if (e.Button == MouseButtons.Left && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (this.dgvOrderList.Columns[e.ColumnIndex].Name == "colZxcl")
                {
                    // The order code comes from the clicked row, so it works whatever rows are
                    // selected.
                    string orderCode = this.dgvOrderList.Rows[e.RowIndex].Cells["orderCode"].Value.ToString();
                    // The order code taken just above is appended to the order-detail URL as the
                    // orderId value and opened in the default browser.
                    int sysId = DataConvert.ToInt(this.dgvOrderList.Rows[e.RowIndex].Cells["colSysId"].Value);
                    string urlString = "http://trade.1688.com/order/unify_seller_detail.htm?orderId=" + orderCode;
                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(urlString);
                }
            }
        }

        private void dgvOrderProduct_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (this.dgvOrderProduct.Columns[e.ColumnIndex].Name == "colProductName")
                {
                    // The child order code of the clicked product row is used as the
                    // order_entry_id value of the snapshot URL.
                    string orderEntryId = this.dgvOrderProduct.Rows[e.RowIndex].Cells["childOrderCode"].Value.ToString();
                    string urlString = "http://trade.1688.com/order/offer_snapshot.htm?order_entry_id=" + orderEntryId;
                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(urlString);
                }
            }
        }

        public void cmbSearchCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any change to the search condition runs the search again at once.
            SearchData();
        }

        private void cmbUnite_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching the merge combo also runs the search again, so the grid is rebuilt for the
            // new mode.
            SearchData();
        }

        private void cmbSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected value is matched either by its index text "0" to "6" or by its Chinese
            // display text, so both binding styles sort the same way. Every sort is ascending. If
            // the target column is missing, nothing is sorted.
            string tempStr = cmbSorting.SelectedValue.ToString();
            if (tempStr == "0" || tempStr == "按下单时间排序")
            {
                if (this.dgvOrderList.Columns["TradeTime"] == null)
                {
                    return;
                }
                this.dgvOrderList.Sort(this.dgvOrderList.Columns["TradeTime"], ListSortDirection.Ascending);
            }
            else if (tempStr == "1" || tempStr == "按付款时间排序")
            {
                if (this.dgvOrderList.Columns["payTime"] == null)
                {
                    return;
                }
                this.dgvOrderList.Sort(this.dgvOrderList.Columns["payTime"], ListSortDirection.Ascending);
            }
            else if (tempStr == "2" || tempStr == "按交易类型排序")
            {
                if (this.dgvOrderList.Columns["payAcountType"] == null)
                {
                    return;
                }
                this.dgvOrderList.Sort(this.dgvOrderList.Columns["payAcountType"], ListSortDirection.Ascending);
            }
            else if (tempStr == "3" || tempStr == "按收货人所在地区排序")
            {
                if (this.dgvOrderList.Columns["receiverDistrict"] == null)
                {
                    return;
                }
                this.dgvOrderList.Sort(this.dgvOrderList.Columns["receiverDistrict"], ListSortDirection.Ascending);
            }
            else if (tempStr == "4" || tempStr == "按配送方式排序")
            {
                if (this.dgvOrderList.Columns["shippingType"] == null)
                {
                    return;
                }
                this.dgvOrderList.Sort(this.dgvOrderList.Columns["shippingType"], ListSortDirection.Ascending);
            }
            else if (tempStr == "5" || tempStr == "按快递单打印状态排序")
            {
                if (this.dgvOrderList.Columns["isLogisticsPrinted"] == null)
                {
                    return;
                }
                this.dgvOrderList.Sort(this.dgvOrderList.Columns["isLogisticsPrinted"], ListSortDirection.Ascending);
            }
            else if (tempStr == "6" || tempStr == "按发货单打印状态排序")
            {
                if (this.dgvOrderList.Columns["isDeliveryPrinted"] == null)
                {
                    return;
                }
                this.dgvOrderList.Sort(this.dgvOrderList.Columns["isDeliveryPrinted"], ListSortDirection.Ascending);
            }
        }

        /// <summary>
        /// 按店铺排序
        /// </summary>
        public void sortingByShop()
        {
            // The grid is sorted by shop only when the colShop column exists and the view is not
            // in merged mode.
            if (this.dgvOrderList.Columns["colShop"] == null)
            {
                return;
            }
            if (!_isUnite)
            {
                this.dgvOrderList.Sort(this.dgvOrderList.Columns["colShop"], ListSortDirection.Ascending);
            }
        }

        private void dgvOrderList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            //单元格 宽度改变，保存到数据库用于下次登录显示
            int width = e.Column.Width;
            // The width is saved under the column's header text, not its Name. Two columns with
            // the same header would therefore share one stored width.
            string columnName = e.Column.HeaderText;
            Bill_column column = new Bill_column();
            column.Columnname = columnName;
            column.Width = width;
            // Each width change sends one update through the presenter.
            OrderListPresenter.UpdateBillColumn(column);
        }

        private void tsCanDzmdManage_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CanDzmdManage();
        }

        private void billToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Abandoned rows are checked in the grid before any order lists are built. One
            // abandoned row blocks the whole print.
            bool result = DecideOrderContainsAbandonOrder();
            if (result)
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> selectedOrders = new List<Bill_order>();
            IList<Bill_order> selectedOrdersNotPrented = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> keyValues = this.GetSelectedOrderWithSort(true, false, false);
            if (keyValues != null)
            {
                // Only the last key/value pair in the dictionary survives this loop. The key is
                // the full selection and the value is the not-printed subset.
                foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> kv in keyValues)
                {
                    selectedOrders = kv.Key;
                    selectedOrdersNotPrented = kv.Value;
                }

                if (selectedOrders.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // All selected orders are passed on, including ones already printed. The
                // not-printed list is not used here.
                OrderListPresenter.BillOfLoading(selectedOrders);
            }
        }

        private void tsdPrintLogistics_ButtonClick(object sender, EventArgs e)
        {
            // The split button's main click runs the batch logistics print directly.
            this.BatchPrintLogistics();
        }

        /// <summary>
        /// 过滤掉已标记配货单的数据
        /// </summary>
        /// <param name="selectList"></param>
        /// <returns></returns>
        private IList<Bill_order> BillOfLoadingNotPrented(IList<Bill_order> selectList)
        {
            // A new list is returned and selectList is not changed. Only orders whose
            // IsBillOfLoadingPrinted is exactly 0 are kept, so any other value counts as printed.
            IList<Bill_order> list = new List<Bill_order>();
            for (int i = 0; i < selectList.Count; i++)
            {
                if (selectList[i].IsBillOfLoadingPrinted == 0)
                {
                    list.Add(selectList[i]);
                }
            }
            return list;
        }

        private void tsCancelWaybillCode_Click(object sender, EventArgs e)
        {
            // Cancelling runs these checks in order: every order has a logistics number, every
            // order has a printed shop id, and no template name contains "网点账号". The user must
            // then confirm. The saved print type picks the presenter call.
            bool result = true;
            bool IsNotNetWorkPrinted = false;       //默认都是网点打印
            bool IsContainsVIPTMS = false;      //是否包含了网点账号电子面单
            IList<Bill_order> selectedOrders = new List<Bill_order>();
            IList<Bill_order> selectedOrdersNotPrented = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> keyValues = this.GetSelectedOrderWithSort(false, true, false);
            if (keyValues != null)
            {
                foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> kv in keyValues)
                {
                    selectedOrders = kv.Key;
                    selectedOrdersNotPrented = kv.Value;
                }
                if (selectedOrders == null)
                {
                    return;
                }
                // result starts as true, so an empty selection passes this check and the next
                // ones, and reaches the confirmation.
                foreach (Bill_order billorder in selectedOrders)   //先判断是否全部打印过电子面单
                {
                    if (string.IsNullOrEmpty(billorder.Logisticsno))
                    {
                        result = false;
                        break;
                    }
                    else
                    {
                        result = true;
                    }
                }
                if (!result)
                {
                    XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                    return;
                }
                else
                {
                    foreach (Bill_order billorder in selectedOrders)   //判断选中的订单中是否全部为网点打印
                    {
                        // An order whose PrintedShopId text is empty marks the selection as
                        // normally printed, and the cancel stops.
                        if (string.IsNullOrEmpty(billorder.PrintedShopId.ToString()))
                        {
                            IsNotNetWorkPrinted = true;
                            break;
                        }
                        else
                        {
                            IsNotNetWorkPrinted = false;
                        }
                    }
                    if (IsNotNetWorkPrinted)
                    {
                        XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                        return;
                    }
                    else
                    {
                        foreach (Bill_order billorder in selectedOrders)   //是否包含了网点账号电子面单打印
                        {
                            // These orders are sent to a separate cancel action instead of being
                            // handled here.
                            if (billorder.Logisticsprinttmpname.Contains("网点账号"))
                            {
                                IsContainsVIPTMS = true;
                                break;
                            }
                        }
                        if (IsContainsVIPTMS)
                        {
                            XtraMessageBox.Show("已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！");
                            return;
                        }
                        else
                        {
                            // Only an explicit Cancel result stops the operation. Any other dialog
                            // result goes ahead.
                            if (XtraMessageBox.Show("取消的电子面单号次数达到限制时将不再能进行取消" + Environment.NewLine + "确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                            {
                                return;
                            }
                            else
                            {
                                //判断是按商家账号打印还是按网点打印
                                string types = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                                // The print type is read from user config, with "ByShop" as the
                                // default. "ByShop" calls Cancel, and every other value calls
                                // TMSDisCard.
                                if (types == "ByShop")
                                {
                                    OrderListPresenter.Cancel(selectedOrders);      //商家账号面单取消操作
                                }
                                else
                                {
                                    OrderListPresenter.TMSDisCard(selectedOrders);  //菜鸟电子面单取消操作
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The message is shown in a plain message box with the default caption and an OK button.
        /// </summary>
        public void ShowErrorMsg(string msg)
        {
            XtraMessageBox.Show(msg);
        }

        private void tsDefaultProvince_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowDefaultProvince();
        }

        private void tsGetNewWaybillCode_Click(object sender, EventArgs e)
        {
            // Getting new codes uses the same checks as cancelling, but network-account orders are
            // not rejected. They only change which presenter call is used.
            bool result = true;
            bool IsNotNetWorkPrinted = false;       //默认都是网点打印
            bool IsContainsVIPTMS = false;      //是否包含了网点账号电子面单
            IList<Bill_order> selectedOrders = new List<Bill_order>();
            IList<Bill_order> selectedOrdersNotPrented = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> keyValues = this.GetSelectedOrderWithSort(false, true, false);
            if (keyValues != null)
            {
                foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> kv in keyValues)
                {
                    selectedOrders = kv.Key;
                    selectedOrdersNotPrented = kv.Value;
                }
                if (selectedOrders == null)
                {
                    return;
                }
                // This flag is computed before the other checks because it is needed only in the
                // final routing step.
                foreach (Bill_order billorder in selectedOrders)   //是否包含了网点账号电子面单打印
                {
                    if (billorder.Logisticsprinttmpname.Contains("网点账号"))
                    {
                        IsContainsVIPTMS = true;
                        break;
                    }
                    else
                    {
                        IsContainsVIPTMS = false;
                    }
                }
                // As in the cancel handler, an empty selection leaves result true and passes.
                foreach (Bill_order billorder in selectedOrders)   //先判断是否全部打印过电子面单
                {
                    if (string.IsNullOrEmpty(billorder.Logisticsno))
                    {
                        result = false;
                        break;
                    }
                    else
                    {
                        result = true;
                    }
                }
                if (!result)
                {
                    XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单重新获取单号操作！");
                    return;
                }
                else
                {

                    foreach (Bill_order billorder in selectedOrders)   //判断选中的订单中是否全部为网点打印
                    {
                        if (string.IsNullOrEmpty(billorder.PrintedShopId.ToString()))
                        {
                            IsNotNetWorkPrinted = true;
                            break;
                        }
                        else
                        {
                            IsNotNetWorkPrinted = false;
                        }
                    }
                    if (IsNotNetWorkPrinted)
                    {
                        XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单重新获取单号操作！");
                        return;
                    }
                    else
                    {
                        // Only an explicit Cancel result stops the request for new codes.
                        if (XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                        {
                            return;
                        }
                        else
                        {
                            //判断是按商家账号打印还是按网点打印
                            string types = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                            // "ByShop", "ByKdn", or any network-account order in the selection
                            // routes to GetNewDzmdCode. Any other setting, with no network-account
                            // order, goes to TMSNewWaybillGet.
                            if (types == "ByShop" || types == "ByKdn" || IsContainsVIPTMS)
                            {
                                OrderListPresenter.GetNewDzmdCode(selectedOrders);      //商家账号重新获取面单号
                            }
                            else
                            {
                                OrderListPresenter.TMSNewWaybillGet(selectedOrders);  //菜鸟电子面单重新获取单号
                            }
                        }
                    }
                }
            }
        }

        private void tsSetDzmdAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ModifyKdInfo();
        }

        private void tsCancelMailNo_Click(object sender, EventArgs e)
        {
            bool result = true;
            bool IsNotNetWorkPrinted = false;       //默认都是网点打印
            // This flag stays true unless a template name containing 中通 or 顺丰 is found, and then
            // it becomes false.
            bool IsContainsZT_SF = true;      //为false时表示包含了中通或顺丰面单
            IList<Bill_order> selectedOrders = new List<Bill_order>();
            IList<Bill_order> selectedOrdersNotPrented = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> keyValues = this.GetSelectedOrderWithSort(false, true, false);
            if (keyValues != null)
            {
                foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> kv in keyValues)
                {
                    selectedOrders = kv.Key;
                    selectedOrdersNotPrented = kv.Value;
                }
                if (selectedOrders == null)
                {
                    return;
                }
                // The same rule applies: every selected order needs a logistics number before
                // anything is cancelled.
                foreach (Bill_order billorder in selectedOrders)   //先判断是否全部打印过电子面单
                {
                    if (string.IsNullOrEmpty(billorder.Logisticsno))
                    {
                        result = false;
                        break;
                    }
                    else
                    {
                        result = true;
                    }
                }
                if (!result)
                {
                    XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                    return;
                }
                else
                {
                    foreach (Bill_order billorder in selectedOrders)   //判断选中的订单中是否全部为网点打印
                    {
                        if (string.IsNullOrEmpty(billorder.PrintedShopId.ToString()))
                        {
                            IsNotNetWorkPrinted = true;
                            break;
                        }
                        else
                        {
                            IsNotNetWorkPrinted = false;
                        }
                    }
                    if (IsNotNetWorkPrinted)
                    {
                        XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                        return;
                    }
                    else
                    {
                        foreach (Bill_order billorder in selectedOrders)   //是否包含中通或顺丰面单打印
                        {
                            // One matching template name is enough to stop the whole cancel.
                            if (billorder.Logisticsprinttmpname.Contains("中通") || billorder.Logisticsprinttmpname.Contains("顺丰"))
                            {
                                IsContainsZT_SF = false;
                                break;
                            }
                        }
                        if (!IsContainsZT_SF)
                        {
                            XtraMessageBox.Show("已选订单中包含有中通或顺丰网点打印的订单（中通和顺丰网点暂不支持回收单号操作），请重新选择！");
                            return;
                        }
                        else
                        {
                            if (XtraMessageBox.Show("确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                            {
                                return;
                            }
                            else
                            {
                                // Unlike tsCancelWaybillCode_Click, this path reads no print-type
                                // config and always calls CancelMailNo.
                                OrderListPresenter.CancelMailNo(selectedOrders);
                            }
                        }
                    }
                }
            }
        }


    }
}
