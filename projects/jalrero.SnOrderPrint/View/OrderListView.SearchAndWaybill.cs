/*
 * Prompts to merge orders, checks the grid selection, handles grid clicks and sorting, runs the
 * waybill-number actions and starts the domestic batch send, mostly by checking the current
 * dgvOrderList selection and then passing orders to OrderListPresenter. Orders count as mergeable
 * when their receiver name, mobile and address, joined with ';', form a key that also appears in
 * _dicUnite. GetUniteOrders grows the caller's two lists in place once the user agrees. The
 * _isUnite flag decides how merge candidates are found and also turns off sorting by shop. The
 * waybill cancel and re-fetch handlers check every selected order before asking for confirmation,
 * then pick the presenter call from the CaiNiaoPrintType user setting, which defaults to "ByShop".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.Common.SystemEnum;
using jalrero.Controls;
using jalrero.Common;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.Tool;
using DevExpress.XtraEditors;
using jalrero.SnOrderPrint.Common;
using jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Common.ExportExcel;
using System.ComponentModel;
namespace jalrero.SnOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        #region  额外的函数
        /// <summary>
        /// 获取合并订单信息
        /// </summary>
        /// <param name="selectedOrders"></param>
        /// <param name="selectedOrdersNotPrented"></param>
        private void GetUniteOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            // Set only when the user answers No in the per-order branch; it then skips adding the
            // found candidates.
            bool isGoBack = false;
            // When _isUnite is false, each unprinted order is checked against _dicUnite on its
            // own. When it is true, orders are grouped by key and compared with the number of
            // entries stored for that key.
            if (!_isUnite)
            {
                IList<Bill_order> orderListtemp = new List<Bill_order>();
                foreach (Bill_order billOrder in selectedOrdersNotPrented)

                {
                    // The merge key has the form "name;mobile;address". Two orders whose three
                    // fields match exactly, for example "A;M;X", share a _dicUnite entry.
                    string key = billOrder.Receivername + ";" + billOrder.Receivermobile + ";" + billOrder.Buyeraddress;
                    if (_dicUnite.ContainsKey(key))
                    {
                        //查询 跟当前订单可合并 
                        IList<Bill_order> billorderlist = GetUniteBillOrderList(_dicUnite[key], billOrder.Ordercode);

                        // GetUniteBillOrderList receives the stored entry and the current order
                        // code. Null and empty results both mean there is nothing to offer.
                        if (billorderlist != null && billorderlist.Count > 0)
                        {
                            foreach (Bill_order billorder in billorderlist)
                            {
                                if (billorder != null)
                                {
                                    // An order that is already in the unprinted selection is not a
                                    // candidate. The Id lookup goes through List<T>.Find.
                                    List<Bill_order> l = selectedOrdersNotPrented as List<Bill_order>;
                                    if (l.Find(p => p.Id == billorder.Id) == null)
                                    {
                                        orderListtemp.Add(billorder);
                                    }
                                }
                            }
                        }
                    }
                }
                // The prompt appears only if at least one merge candidate lies outside the current
                // selection. Otherwise both ref lists come back unchanged.
                if (orderListtemp != null && orderListtemp.Count > 0)
                {
                    DialogResult uniteMess = OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false);
                    // In this branch, any answer other than No adds the candidates. The grouped
                    // branch below adds them only on OK.
                    if (uniteMess == DialogResult.No)
                    {
                        isGoBack = true;
                    }
                    if (!isGoBack)
                    {
                        foreach (Bill_order order in orderListtemp)
                        {
                            // Each candidate is checked against both lists separately before it is
                            // added. An order already present in one list is therefore never
                            // duplicated there.
                            List<Bill_order> l1 = selectedOrdersNotPrented as List<Bill_order>;
                            if (l1.Find(p => p.Id == order.Id) == null)
                            {
                                selectedOrdersNotPrented.Add(order);
                            }
                            List<Bill_order> l2 = selectedOrders as List<Bill_order>;
                            if (l2.Find(p => p.Id == order.Id) == null)
                            {
                                selectedOrders.Add(order);
                            }
                        }
                    }
                }
            }
            else//仅从合并订单中进行操作
            {
                // orderList collects candidates. dicContainsKey counts selected orders per merge
                // key. dicContainsOrder records the selected order codes so those orders are not
                // offered again.
                IList<Bill_order> orderList = new List<Bill_order>();
                Dictionary<string, int> dicContainsKey = new Dictionary<string, int>();
                Dictionary<string, string> dicContainsOrder = new Dictionary<string, string>();
                foreach (Bill_order billOrder in selectedOrdersNotPrented)
                {
                    // The key format is the same as in the per-order branch, so it can be looked
                    // up directly in _dicUnite.
                    string key = billOrder.Receivername + ";" + billOrder.Receivermobile + ";" + billOrder.Buyeraddress;
                    //加入到订单KEY
                    if (dicContainsKey.ContainsKey(key))
                    {
                        // The counter lets a key shared by several selected orders be compared
                        // with the size of its stored group.
                        dicContainsKey[key]++;
                    }
                    else
                    {
                        dicContainsKey.Add(key, 1);
                    }
                    //加入到订单

                    if (!dicContainsOrder.ContainsKey(billOrder.Ordercode))
                    {
                        // Duplicate order codes in the selection are recorded once only.
                        dicContainsOrder.Add(billOrder.Ordercode, billOrder.Ordercode);
                    }
                }
                //循环判断是否有可合并订单并且不在所选当中
                if (dicContainsKey != null && dicContainsKey.Count > 0)
                {
                    foreach (string key in dicContainsKey.Keys)
                    {
                        //检测有可合并的订单
                        if (_dicUnite.ContainsKey(key))
                        {
                            // The stored value is split on ';', and the number of pieces is taken
                            // as the group size for this key.
                            string[] orderArray = _dicUnite[key].Split(';');
                            // If _dicUnite holds "c1;c2;c3" (3 pieces) and 2 selected orders share
                            // the key, then 2 != 3 and the group is fetched. If all 3 were
                            // selected, the key is skipped.
                            if (dicContainsKey[key] != orderArray.Length)
                            {
                                // An empty second argument is passed here, unlike the per-order
                                // branch, and the filtering is done below by order code.
                                IList<Bill_order> billorderlist = GetUniteBillOrderList(_dicUnite[key], "");

                                if (billorderlist != null && billorderlist.Count > 0)
                                {
                                    foreach (Bill_order billorder in billorderlist)
                                    {
                                        // Only group members whose order code is not already
                                        // selected are offered.
                                        if (!dicContainsOrder.ContainsKey(billorder.Ordercode))
                                        {
                                            orderList.Add(billorder);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


                if (orderList != null && orderList.Count > 0)
                {
                    DialogResult uniteMess = OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false);
                    // Only an OK answer merges. Any other result leaves both lists as they were.
                    if (uniteMess == DialogResult.OK)
                    {
                        foreach (Bill_order order in orderList)
                        {
                            List<Bill_order> l1 = selectedOrdersNotPrented as List<Bill_order>;
                            if (l1.Find(p => p.Id == order.Id) == null)
                            {
                                selectedOrdersNotPrented.Add(order);
                            }
                            List<Bill_order> l2 = selectedOrders as List<Bill_order>;
                            if (l2.Find(p => p.Id == order.Id) == null)
                            {
                                selectedOrders.Add(order);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 启用或禁用订单明细控件
        /// </summary>
        private void DisableOrEnableDetailControls(bool enbale)
        {
            // Text fields are toggled through ReadOnly, while combo boxes and the region button
            // are toggled through Enabled, so one flag locks or unlocks the whole detail panel.
            txtSellerRemark.Properties.ReadOnly = !enbale;
            cmbEvolateImage.Enabled = enbale;                   // 发货评价
            cmbExpressCompany.Enabled = enbale;                // 快递公司
            txtlogisticsNo.Properties.ReadOnly = !enbale;           // 快递单号 

            txtReceiver.Properties.ReadOnly = !enbale;              // 收件人->姓名            
            txtCellPhone.Properties.ReadOnly = !enbale;             // 收件人->手机
            btnSettingCity.Enabled = enbale;                        // 区全
            txtStreetAddress.Properties.ReadOnly = !enbale;         // 详细地址
            txtPhone.Properties.ReadOnly = !enbale;                 // 电话

            txtZipCode.Properties.ReadOnly = !enbale;               // 邮编
            txtInvoiceHead.Properties.ReadOnly = !enbale;           // 发票抬头
            txtCustomer_1.Properties.ReadOnly = !enbale;            // 客服备注1
            txtCustomer_2.Properties.ReadOnly = !enbale;            // 客服备注2
            txtCustomer_3.Properties.ReadOnly = !enbale;            // 客服备注3
            txtSplitCode.Properties.ReadOnly = !enbale;             // 拆单号

        }
        #endregion

        public void RefreshUserfulOrderList(IList<int> codeList)
        {
            // The refresh after batch delete runs for every state filter except the combo value
            // "-1".
            if (cmbOrderState.SelectedValue.ToString() != "-1")
            {
                BatchDeleteRefresh(codeList);
            }
        }
        public void RefreshAbandonOrderList(IList<int> codeList)
        {
            // This refresh runs only while the state filter's value is "40".
            if (cmbOrderState.SelectedValue.ToString() == "40")
            {
                BatchDeleteRefresh(codeList);
            }
        }

        #region 加载快递单包裹信息
        private void btnSearchOutlets_Click(object sender, EventArgs e)
        {
            string address = "";
            // When the address button carries an order in its Tag, that order's stored street
            // address is used. Otherwise the street address is read from the edit box. In both
            // cases it is appended to the city text.
            if (btnShowAdress.Tag != null && btnShowAdress.Tag is Bill_order)
            {
                Bill_order order = btnShowAdress.Tag as Bill_order;
                address = txtCity.Text.Trim() + order.Receiverstreetaddress.Trim();
            }
            else
            {
                address = txtCity.Text.Trim() + txtStreetAddress.Text.Trim();
            }
            // The express company value is converted with DataConvert.ToInt before the outlet
            // search page is opened for that company.
            OrderListPresenter.ShowOutletsSearchPage(address, DataConvert.ToInt(cmbExpressCompany.SelectedValue));
        }
        /// <summary>
        /// 刷新快递状态
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count == 0)
            {
                return;
            }
            // Only the first selected row is used, even when several rows are selected.
            string logisticsNo = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
            // The send time is formatted as "yyyy-MM-dd HH:mm:ss" before it is passed to the
            // package query.
            string sendTime = DataConvert.ToDateTime(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
            if (!string.IsNullOrEmpty(logisticsNo))
            {
                // An empty or null waybill number clears the package panel instead of starting a
                // query.
                LoadPackageOpreationInfo(logisticsNo, sendTime);
            }
            else
            {
                ClearPackageOperationInfo();
            }
        }
        /// <summary>
        /// 发货订单查询
        /// </summary>
        private void TabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // The package information loads only when the express query tab becomes active and a
            // row is selected. Switching to any other tab does nothing.
            if (TabControl.SelectedTabPage == tabExpressQuery)
            {
                if (dgvOrderList.SelectedRows.Count > 0)
                {
                    string logisticsNo = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
                    string sendTime = DataConvert.ToDateTime(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
                    if (!string.IsNullOrEmpty(logisticsNo))
                    {
                        LoadPackageOpreationInfo(logisticsNo, sendTime);
                    }
                    else
                    {
                        ClearPackageOperationInfo();
                    }
                }
            }
        }

        private void btnGotoPageSearch_Click(object sender, EventArgs e)
        {
            // The target address is whatever was stored in the button's Tag. This handler only
            // opens it in the default browser.
            string url = btnGotoPageSearch.Tag.ToString();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        #endregion 加载快递单包裹信息
        /// <summary>
        /// 订单是否包含已作废订单
        /// </summary>
        /// <returns></returns>
        public bool DecideOrderContainsAbandonOrder()
        {
            bool isContainsAbandonOrder = false;
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                // A row counts as voided when its isDelete cell converts to 1. The scan stops at
                // the first such row.
                int isDelete = DataConvert.ToInt(row.Cells["isDelete"].Value);
                if (isDelete == 1)
                {
                    isContainsAbandonOrder = true;
                    break;
                }
            }
            return isContainsAbandonOrder;
        }
        /// <summary>
        /// 订单是否包含正常订单
        /// </summary>
        /// <returns></returns>
        public bool DecideOrderContainsNormalOrder()
        {
            bool isContainsNormalOrder = false;
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                // A row counts as normal when isDelete converts to 0, so a selection can contain
                // both voided and normal orders. With no rows selected, both checks return false.
                int isDelete = DataConvert.ToInt(row.Cells["isDelete"].Value);
                if (isDelete == 0)
                {
                    isContainsNormalOrder = true;
                    break;
                }
            }
            return isContainsNormalOrder;
        }

        #region 右键菜单事件
        private void pbIM_Click(object sender, EventArgs e)
        {
            PictureBox pbIM = sender as PictureBox;
            // Clicks on a picture box with no IMContext in its Tag are ignored.
            IMContext ctx = pbIM.Tag as IMContext;
            if (ctx == null)
            {
                return;
            }
            ctx.StartIM();
        }

        private void dgvOrderList_CellMouseDown_1(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    if (dgvOrderList.Columns[e.ColumnIndex].Name == "colZxcl")
                    {
                        // Only left clicks on the colZxcl cell of a data row open the platform's
                        // order detail page for that order code. Header cells have index -1 and
                        // are excluded.
                        string orderCode = dgvOrderList.Rows[e.RowIndex].Cells["orderCode"].Value.ToString();
                        int sysId = DataConvert.ToInt(dgvOrderList.Rows[e.RowIndex].Cells["colSysId"].Value);
                        UrlUtil.OpenUrlUseDefaultBrowser("http://moms.suning.com/moms/delivery/orderdetails.action?b2corderno=" + orderCode + "&tabtype=");
                    }
                }
            }
        }
        #endregion
        #region 单击商品名称打开商品页面

        private void dgvOrderProduct_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    if (dgvOrderProduct.Columns[e.ColumnIndex].Name == "colProductName")
                    {
                        // A left click on a product name opens the product page built from the
                        // row's product code.
                        string productId = dgvOrderProduct.Rows[e.RowIndex].Cells["colProductCode"].Value.ToString();
                        UrlUtil.OpenUrlUseDefaultBrowser("http://product.suning.com/" + productId + ".html");
                    }
                }
            }
        }

        #endregion

        /// <summary>
        ///  按平台切换订单来源
        /// </summary>
        public void cmbSearchCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the platform filter reloads the list right away through SearchData.
            SearchData();
        }
        //按平台切换订单类型-1
        private void cmbUnite_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SearchData();
        }
        /// <summary>
        /// 按不同排序方式进行显示
        /// </summary>
        private void cmbSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected text picks the grid column to sort by, always in ascending order. Text
            // that matches no option leaves the current order as it is.
            string sortName = cmbSorting.SelectedValue.ToString();
            if (sortName == "按交易类型排序")
            {
                // Each option first checks that its column exists in the grid and returns quietly
                // when it is missing.
                if (dgvOrderList.Columns["payAcountType"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["payAcountType"], ListSortDirection.Ascending);
            }
            else if (sortName == "按配送方式排序")
            {
                if (dgvOrderList.Columns["shippingType"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["shippingType"], ListSortDirection.Ascending);
            }
            else if (sortName == "按快递单打印状态排序")
            {
                if (dgvOrderList.Columns["isLogisticsPrinted"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["isLogisticsPrinted"], ListSortDirection.Ascending);
            }
            else if (sortName == "按发货单打印状态排序")
            {
                if (dgvOrderList.Columns["isDeliveryPrinted"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["isDeliveryPrinted"], ListSortDirection.Ascending);
            }
            else if (sortName == "按收货人所在地区排序")
            {
                if (dgvOrderList.Columns["receiverDistrict"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["receiverDistrict"], ListSortDirection.Ascending);
            }
            else if (sortName == "按付款时间排序")
            {
                if (dgvOrderList.Columns["payTime"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["payTime"], ListSortDirection.Ascending);
            }
            else if (sortName == "按下单时间排序")
            {
                if (dgvOrderList.Columns["TradeTime"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["TradeTime"], ListSortDirection.Ascending);
            }
            else if (sortName == "按是否开票")
            {
                if (dgvOrderList.Columns["isNeedReceipt"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["isNeedReceipt"], ListSortDirection.Ascending); 
            }
        }
        /// <summary>
        /// 按店铺进行排序，配合非合并订单使用
        /// </summary>
        public void sortingByShop()
        {
            // Sorting by shop happens only when the shop column exists and the list is not in
            // merged mode.
            if (dgvOrderList.Columns["colShop"] == null)
            {
                return;
            }
            if (!_isUnite)
            {
                dgvOrderList.Sort(dgvOrderList.Columns["colShop"], ListSortDirection.Ascending);
            }
        }
        private void dgvOrderList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            int columnWidth = e.Column.Width;
            // The width is saved under the column's header text, not its Name. Each resize event
            // sends an update to the presenter.
            string columnName = e.Column.HeaderText;
            Bill_column _bill_column=new Bill_column();
            _bill_column.Columnname = columnName;
            _bill_column.Width = columnWidth;

            OrderListPresenter.UpdateBillColumn(_bill_column);
        }
        #region 打印功能
        /// <summary>
        /// 电子面单管理
        /// </summary>
        private void tsCanDzmdManage_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CanDzmdManage();
        }
        /// <summary>
        /// 发货单打印
        /// </summary>
        private void billToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Printing is refused if even one selected order is voided.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            else
            {
                IList<Bill_order> notOpenSelectedOrders = new List<Bill_order>();
                // A null result means nothing is printed and no message is shown. Only an empty
                // result produces the "select an order" prompt.
                IList<Bill_order> selectedOrders = GetSelectedOrderWithSort(true, false, false,ref notOpenSelectedOrders);
                if (selectedOrders != null)
                {
                    if (selectedOrders.Count == 0)
                    {
                        XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {

                        OrderListPresenter.BillOfLoading(selectedOrders);
                    }
                }
            }
        }
        /// <summary>
        /// 快递单打印
        /// </summary>
        private void tsdPrintLogistics_ButtonClick(object sender, EventArgs e)
        {
            BatchPrintLogistics();
        }
        /// <summary>
        /// Keeps only the orders whose IsBillOfLoadingPrinted is 0, in their original order. An
        /// empty input gives an empty list.
        /// </summary>
        private IList<Bill_order> BillOfLoadingNotPrented(IList<Bill_order> selectList)
        {
            IList<Bill_order> billOfLoadingNotPrented = new List<Bill_order>();
            for (int i = 0; i < selectList.Count; i++)
            {
                if (selectList[i].IsBillOfLoadingPrinted == 0)
                {
                    billOfLoadingNotPrented.Add(selectList[i]);
                }
            }
            return billOfLoadingNotPrented;
        }
        #endregion 打印功能
        private void tsCancelWaybillCode_Click(object sender, EventArgs e)
        {

            bool isRightExpress = true;
            bool isWrongPrint = false;
            IList<Bill_order> notOpenSelectedOrders = new List<Bill_order>();
            // As with printing, a null selection result ends the handler without any message.
            IList<Bill_order> selectedOrders = GetSelectedOrderWithSort(false, true, false, ref notOpenSelectedOrders);
            if (selectedOrders != null)
            {
                foreach (Bill_order order in selectedOrders)
                {
                    // Every selected order must have a waybill number. The first order without one
                    // stops the check, and the user is told that cancelling is not possible.
                    if (string.IsNullOrEmpty(order.Logisticsno))
                    {
                        isRightExpress = false;
                        break;
                    }
                    else
                    {
                        isRightExpress = true;
                    }
                }
                if (!isRightExpress)
                {
                    XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                    return;
                }
                foreach (Bill_order order in selectedOrders)
                {
                    // A second pass over the selection checks the printed shop id the same way,
                    // using its string form.
                    if (string.IsNullOrEmpty(order.PrintedShopId.ToString()))
                    {
                        isWrongPrint = true;
                        break;
                    }
                    else
                    {
                        isWrongPrint = false;
                    }
                }
                if (isWrongPrint)
                {
                    XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                    return;
                }

                // The user must confirm with OK. Cancel ends the handler before the presenter is
                // called.
                DialogResult sureCancel = XtraMessageBox.Show("取消的电子面单号次数达到限制时将不再能进行取消" + Environment.NewLine + "确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel);
                if (sureCancel == DialogResult.Cancel)
                {
                    return;
                }
                // The setting is read on every click. When it is absent, "ByShop" is used, which
                // routes to Cancel. Any other value goes to TMSDisCard.
                string CaiNiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                if (CaiNiaoPrintType == "ByShop")
                {
                    OrderListPresenter.Cancel(selectedOrders);
                }
                else
                {
                    OrderListPresenter.TMSDisCard(selectedOrders);
                }
            }
        }
        public void ShowErrorMsg(string msg)
        {
            XtraMessageBox.Show(msg);
        }
        private void tsDefaultProvince_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowDefaultProvince();
        }
        /// <summary>
        /// 重新获取新的菜鸟面单号
        /// </summary>
        private void tsGetNewWaybillCode_Click(object sender, EventArgs e)
        {
            bool isRightExpress = true;
            bool isWrongPrint = false;
            // Set when any selected order's print template name contains the network-account
            // marker. It then forces the GetNewDzmdCode route whatever the setting says.
            bool isShopCode = false;
            IList<Bill_order> notOpenSelectedOrders = new List<Bill_order>();
            IList<Bill_order> selectedOrders = GetSelectedOrderWithSort(false, true, false, ref notOpenSelectedOrders);
            if (selectedOrders != null)
            {
                foreach (Bill_order order in selectedOrders)
                {
                    // Logisticsprinttmpname is read for every selected order while looking for the
                    // marker text.
                    if (order.Logisticsprinttmpname.Contains("网点账号"))
                    {
                        isShopCode = true;
                        break;
                    }
                }
                foreach (Bill_order order in selectedOrders)
                {
                    if (string.IsNullOrEmpty(order.Logisticsno))
                    {
                        isRightExpress = false;
                        break;
                    }
                    else
                    {
                        isRightExpress = true;
                    }
                }
                if (!isRightExpress)
                {
                    XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单重新获取单号操作！");
                    return;
                }
                foreach (Bill_order order in selectedOrders)
                {
                    if (string.IsNullOrEmpty(order.PrintedShopId.ToString()))
                    {
                        isWrongPrint = true;
                        break;
                    }
                    else
                    {
                        isWrongPrint = false;
                    }
                }
                if (isWrongPrint)
                {
                    XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单重新获取单号操作！");
                    return;
                }
                // Confirmation happens only after both validation passes have succeeded.
                DialogResult sureGet = XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel);
                if (sureGet == DialogResult.Cancel)
                {
                    return;
                }
                string CaiNiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                // "ByShop", "ByKdn" and the template-marker case share one presenter call. "ByPDD"
                // and "ByAccount" have their own calls. Any other setting value makes the click do
                // nothing.
                if (CaiNiaoPrintType == "ByShop" || CaiNiaoPrintType == "ByKdn" || isShopCode)
                {
                    OrderListPresenter.GetNewDzmdCode(selectedOrders);
                }
                else if (CaiNiaoPrintType == "ByPDD")
                {
                    // The second argument is passed as false for this re-fetch.
                    OrderListPresenter.PddWaybillNewGet(selectedOrders,false);
                }
                else if (CaiNiaoPrintType == "ByAccount")
                {
                    OrderListPresenter.TMSNewWaybillGet(selectedOrders);
                }
            }

        }

        /// <summary>
        /// 设置电子面单账户
        /// </summary>
        private void tsSetDzmdAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ModifyKdInfo();
        }

        private void toolStripGN_Click(object sender, EventArgs e)
        {
            BatchSendGoodsGN();
        }

        private void GNSend_Click(object sender, EventArgs e)
        {
            BatchSendGoodsGN();
        }

        private void toolStripSNBSQ_Click(object sender, EventArgs e)
        {
            BatchSendGoodsSNBSQ();
        }
        private void SNBSQSend_Click(object sender, EventArgs e)
        {
            BatchSendGoodsSNBSQ();
        }


        private void toolStripHWSJBSQ_Click(object sender, EventArgs e)
        {
            BatchSendGoodsSJBSQ();
        }
        private void HWSJSend_Click(object sender, EventArgs e)
        {
            BatchSendGoodsSJBSQ();
        }
        /// <summary>
        /// 批量发货国内
        /// </summary>
        private void BatchSendGoodsGN()
        {
            // A selection that contains a voided order stops the domestic send before any data is
            // loaded.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                int batchType = 0;
                IList<Bill_order> tempOrders = new List<Bill_order>();
                // Loading runs under a progress bar. The result is expected to map a batch type to
                // its orders, and the next step gets it back to check order status.
                Dictionary<int, IList<Bill_order>> dicInfo = ExcuteUseProgessBar.Excute("加载数据", GetSendGoodsGN) as Dictionary<int, IList<Bill_order>>;
                // The after-sale status check receives the loaded dictionary. Its returned
                // dictionary replaces it, and a null result ends the send silently.
                dicInfo = ExcuteUseProgessBar.Excute("检测订单状态", GetAfterSaleOrders, dicInfo) as Dictionary<int, IList<Bill_order>>;
                if (dicInfo!=null)
                {
                    // Each pass overwrites batchType and tempOrders, so only the last entry
                    // reaches the presenter. An empty dictionary sends type 0 with an empty list.
                    foreach (var d in dicInfo)
                    {
                        batchType = d.Key;
                        tempOrders = d.Value;
                    }
                    OrderListPresenter.OnBatchSendItem(batchType, tempOrders);
                }
            }
        }

    }
}
