/*
 * Runs the order list's waybill and print actions and keeps the grid's sorting, detail fields and
 * tracking panel in line with the selection. Before printing, GetUniteOrders can add more orders
 * that share a receiver's name, mobile and address. It asks the user before adding them. Those
 * lookups share _dicUnite, which is keyed by "name;mobile;address" and holds a semicolon-separated
 * group. The _isUnite flag picks which of two merge checks runs. Toolbar handlers read the
 * selection through GetSelectedOrderWithSort or GetSelectCode, stop when these return null, check
 * the orders, and pass them to OrderListPresenter to print, cancel, re-fetch waybill numbers or
 * delete.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using Microsoft.Win32;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using ToolBox.Tool.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.CommonUI;
using Renrafen.CommonUtil.NPOI;
using jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.CommonUI.LogisticsMail;
using Renrafen.CommonUtil.TClient2;
using jalrero.YZOrderPrint.DbEntity;
using Renrafen.ToolBox.CommonUI.Printer.PrintEntity;
using Renrafen.ToolBox.CommonUI.Printer;
using Renrafen.ToolBox.CommonUI.Logistics;
using jalrero.YZOrderPrint.Common;


namespace jalrero.YZOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region private 方法

        /// <summary>
        /// 处理合并订单
        /// </summary>
        private void GetUniteOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {

            // Set only when the user answers No in the first branch; the second branch tests the
            // dialog result directly instead.
            bool isNotUnite = false;

            //非全部订单检索在当前条件基础上再去检查
            if (_isUnite == false)
            {
                // Collects, for each unprinted selected order, the bills that _dicUnite groups
                // under the same receiver key. The group string and the current order code go to
                // GetUniteBillOrderList, and bills already in the unprinted selection are skipped.
                IList<Bill_order> order = new List<Bill_order>();
                foreach (Bill_order item in selectedOrdersNotPrented)
                {
                    // Example: receiver "A", mobile "M" and address "S" give the key "A;M;S". A
                    // null field adds an empty part, because string concatenation treats null as
                    // empty.
                    string key = item.Receivername + ";" + item.Receivermobile + ";" + item.Buyeraddress;
                    if (_dicUnite.ContainsKey(key))
                    {
                        IList<Bill_order> ls = GetUniteBillOrderList(_dicUnite[key], item.Ordercode);
                        if (ls != null && ls.Count > 0)
                        {
                            foreach (Bill_order billorder in ls)
                            {
                                if (billorder != null)
                                {
                                    // The cast needs the caller to pass a List<Bill_order>; any
                                    // other IList implementation throws InvalidCastException at
                                    // this point.
                                    if (((List<Bill_order>)selectedOrdersNotPrented).Find(p => p.Id == billorder.Id) == null)
                                    {
                                        order.Add(billorder);
                                    }

                                }
                            }
                        }
                    }
                }
                if (order != null && order.Count > 0)
                {
                    // In this branch every answer except No merges the offered orders into the
                    // selection.
                    DialogResult dr = OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false);
                    if (dr == DialogResult.No)
                    {
                        isNotUnite = true;
                    }
                    if (!isNotUnite)
                    {
                        // order can hold the same bill more than once when several selected orders
                        // share a key. The Find checks before each Add keep both lists free of
                        // duplicates.
                        foreach (Bill_order item in order)
                        {
                            if (((List<Bill_order>)selectedOrdersNotPrented).Find(p => p.Id == item.Id) == null)
                            {
                                // The bill goes into both lists, so the unprinted list stays a
                                // subset of the full selection after merging.
                                selectedOrdersNotPrented.Add(item);
                            }
                            if (((List<Bill_order>)selectedOrders).Find(p => p.Id == item.Id) == null)
                            {
                                selectedOrders.Add(item);
                            }
                        }
                    }

                }
            }
            else//全部订单和已打印订单在当前条件的订单中处理
            {
                // When _isUnite is set, the code counts the selected unprinted orders per receiver
                // key and records their order codes. It then offers only members of groups whose
                // selected count differs from the group size.
                IList<Bill_order> order = new List<Bill_order>();
                Dictionary<string, int> dic = new Dictionary<string, int>();
                Dictionary<string, string> dicOrder = new Dictionary<string, string>();
                foreach (Bill_order billorder in selectedOrdersNotPrented)
                {
                    string key = billorder.Receivername + ";" + billorder.Receivermobile + ";" + billorder.Buyeraddress;
                    if (dic.ContainsKey(key))
                    {
                        dic[key] += 1;
                    }
                    else
                    {
                        dic.Add(key, 1);
                    }
                    // dicOrder is used only as a set of order codes, so a repeated code is stored
                    // once.
                    if (!dicOrder.ContainsKey(billorder.Ordercode))
                    {
                        dicOrder.Add(billorder.Ordercode, billorder.Ordercode);
                    }
                }
                if (dic != null && dic.Count > 0)
                {
                    foreach (string item in dic.Keys)
                    {
                        if (_dicUnite.ContainsKey(item))
                        {
                            string[] stritems = _dicUnite[item].Split(new char[] { ';' });
                            // Example: a group "A1;A2;A3" with two of its orders selected gives
                            // dic[item] = 2 against 3 parts. The group is loaded and A3, which is
                            // missing from dicOrder, goes into order. With all three selected the
                            // counts match and nothing is offered.
                            if (dic[item] != stritems.Length)
                            {
                                // Here the whole group is requested with an empty order code, and
                                // the dicOrder check removes the bills already selected.
                                IList<Bill_order> ls = GetUniteBillOrderList(_dicUnite[item], "");
                                if (ls != null && ls.Count > 0)
                                {
                                    foreach (Bill_order p in ls)
                                    {
                                        if (!dicOrder.ContainsKey(p.Ordercode))
                                        {
                                            order.Add(p);
                                        }
                                    }
                                }
                            }


                        }
                    }
                }
                if (order != null && order.Count > 0)
                {
                    DialogResult dr = OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false);
                    // In this branch the orders are merged only when the dialog returns
                    // DialogResult.OK.
                    if (dr == DialogResult.OK)
                    {
                        foreach (Bill_order item in order)
                        {
                            if (((List<Bill_order>)selectedOrdersNotPrented).Find(p => p.Id == item.Id) == null)
                            {
                                selectedOrdersNotPrented.Add(item);
                            }
                            if (((List<Bill_order>)selectedOrders).Find(p => p.Id == item.Id) == null)
                            {
                                selectedOrders.Add(item);
                            }
                        }
                    }

                }
            }

        }

        /// <summary>
        /// 设置订单详情区的Disable或者Enable
        /// </summary>
        /// <param name="enbale"></param>
        private void DisableOrEnableDetailControls(bool enbale)
        {
            // Text fields become read-only, so their text can still be selected and copied. The
            // express-company combo and the city button are disabled outright. Passing true makes
            // all of them editable again.
            txtSellerRemark.Properties.ReadOnly = !enbale;
            cmbExpressCompany.Enabled = enbale;
            txtlogisticsNo.Properties.ReadOnly = !enbale;
            txtReceiver.Properties.ReadOnly = !enbale;
            txtCellPhone.Properties.ReadOnly = !enbale;
            btnSettingCity.Enabled = enbale;
            txtStreetAddress.Properties.ReadOnly = !enbale;
            txtPhone.Properties.ReadOnly = !enbale;
            txtZipCode.Properties.ReadOnly = !enbale;
            txtCustomer_1.Properties.ReadOnly = !enbale;
            txtCustomer_2.Properties.ReadOnly = !enbale;
            txtCustomer_3.Properties.ReadOnly = !enbale;
            txtSplitCode.Properties.ReadOnly = !enbale;
        }

        /// <summary>
        /// 刷新有效订单
        /// </summary>
        public void RefreshUserfulOrderList(IList<int> codeList)
        {
            // Removes the given orders from the grid for every order-state value except "-1".
            if (cmbOrderState.SelectedValue.ToString() != "-1")
            {
                BatchDeleteRefresh(codeList);
            }
        }

        /// <summary>
        /// 刷新作废订单
        /// </summary>
        public void RefreshAbandonOrderList(IList<int> codeList)
        {
            // Removes the given orders only when the order-state combo's value equals "5".
            if (cmbOrderState.SelectedValue.ToString() == 5.ToString())
            {
                BatchDeleteRefresh(codeList);
            }
        }
        #endregion

        #region 控件事件
        private void btnSearchOutlets_Click(object sender, EventArgs e)
        {
            // City and street are joined with no separator, for example "CityX" + "Road 1" gives
            // "CityXRoad 1".
            string address = txtCity.Text.Trim() + txtStreetAddress.Text.Trim();
            OrderListPresenter.ShowOutletsSearchPage(address, Renrafen.CommonUtil.DataConvert.ToInt(cmbExpressCompany.SelectedValue));//传过来与表bill_keyvalue的关系为 key=Name Value=FId
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // With no selected row nothing is queried. Only the first selected row is queried.
            if (dgvOrderList.SelectedRows.Count == 0)
            {
                return;
            }
            // The send time is formatted as "yyyy-MM-dd HH:mm:ss" before it is passed to
            // LoadPackageOpreationInfo.
            string logisticsNo = Renrafen.CommonUtil.DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
            string sendTime = Renrafen.CommonUtil.DataConvert.ToDateTime(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
            // A row with no logistics number clears the tracking panel instead of querying it.
            if (!string.IsNullOrEmpty(logisticsNo))
            {
                LoadPackageOpreationInfo(logisticsNo, sendTime);
            }
            else
            {
                ClearPackageOperationInfo();
            }
        }


        private void TabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Tracking is reloaded only when the user switches to the express-query tab with a row
            // selected, using the same rules as btnRefresh_Click.
            if (TabControl.SelectedTabPage == tabExpressQuery)
            {
                if (dgvOrderList.SelectedRows.Count > 0)
                {
                    string logisticsNo = Renrafen.CommonUtil.DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
                    string sendTime = Renrafen.CommonUtil.DataConvert.ToDateTime(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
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
            // The target address is stored in the button's Tag, so Tag must be set before the
            // button is clicked.
            string url = btnGotoPageSearch.Tag.ToString();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 判断订单中是否包含有已作废订单
        /// </summary>
        /// <returns>false:不包含 true:包含</returns>
        public bool DecideOrderContainsAbandonOrder()
        {
            // The loop stops at the first selected row with isDelete == 1. With no selection the
            // result is false.
            bool hasAbandonOrder = false;
            foreach (DataGridViewRow dgvr in dgvOrderList.SelectedRows)
            {
                int isDelete = Renrafen.CommonUtil.DataConvert.ToInt(dgvr.Cells["isDelete"].Value);
                if (isDelete == 1)
                {
                    hasAbandonOrder = true;
                    break;
                }
            }
            return hasAbandonOrder;
        }

        /// <summary>
        /// 判断订单中是否包含有正常订单
        /// </summary>
        /// <returns>false:不包含 true:包含</returns>
        public bool DecideOrderContainsNormalOrder()
        {
            // The loop looks for isDelete == 0. A mixed selection makes this method and
            // DecideOrderContainsAbandonOrder both return true, and rows with other values count
            // for neither.
            bool hasNormalOrder = false;
            foreach (DataGridViewRow dgvr in dgvOrderList.SelectedRows)
            {
                int isDelete = Renrafen.CommonUtil.DataConvert.ToInt(dgvr.Cells["isDelete"].Value);
                if (isDelete == 0)
                {
                    hasNormalOrder = true;
                    break;
                }
            }
            return hasNormalOrder;
        }

        /// <summary>
        /// IM图片点击
        /// </summary>
        private void pbIM_Click(object sender, EventArgs e)
        {
            // Each picture box carries its IMContext in Tag. A box without one ignores the click.
            PictureBox pb = sender as PictureBox;
            IMContext ic = pb.Tag as IMContext;
            if (ic == null)
                return; 
            ic.StartIM();
        }

        private void dgvOrderList_CellMouseDown_1(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            else if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            else
            {
                // Only a left click on the colZxcl column opens the browser, with the clicked
                // row's order code as the query value. Header cells have index -1 and are filtered
                // out above.
                if (dgvOrderList.Columns[e.ColumnIndex].Name == "colZxcl")
                {
                    // The order code comes from the clicked row (e.RowIndex).
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[e.RowIndex].Cells["orderCode"].Value);
                    UrlUtil.OpenUrlUseDefaultBrowser("https://koudaitong.com/v2/trade/order/detail.html?order_no=" + orderCode);
                }
            }
        }

        private void dgvOrderProduct_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            else if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            else
            {
                if (dgvOrderProduct.Columns[e.ColumnIndex].Name == "colProductName")
                {
                    // The colOnlineKey cell must hold a value; ToString on an empty cell would
                    // throw before the page opens.
                    string alias = dgvOrderProduct.Rows[e.RowIndex].Cells["colOnlineKey"].Value.ToString();
                    UrlUtil.OpenUrlUseDefaultBrowser("http://detail.koudaitong.com/show/goods?alias=" + alias + "&activity=");
                }
            }
        }
        #endregion

        #region 业务菜单事件

        public void cmbSearchCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any change of search condition reloads the grid through SearchData.
            SearchData();
        }

        private void cmbUnite_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching the merge option also reloads through SearchData.
            SearchData();
        }

        private void cmbSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each branch accepts either the numeric value or the display text, so it matches
            // whether SelectedValue carries the index or the caption. Every sort is ascending, a
            // missing column leaves the grid unsorted, and an unmatched value does nothing.
            if (cmbSorting.SelectedValue.ToString() == "0" || cmbSorting.SelectedValue.ToString() == "按下单时间排序")//按下单时间排序
            {
                if (dgvOrderList.Columns["TradeTime"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["TradeTime"], System.ComponentModel.ListSortDirection.Ascending);
                return;
            }
            if (cmbSorting.SelectedValue.ToString() == "1" || cmbSorting.SelectedValue.ToString() == "按付款时间排序")
            {
                if (dgvOrderList.Columns["payTime"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["payTime"], System.ComponentModel.ListSortDirection.Ascending);
                return;
            }
            if (cmbSorting.SelectedValue.ToString() == "2" || cmbSorting.SelectedValue.ToString() == "按付款方式排序")
            {
                if (dgvOrderList.Columns["payAcountType"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["payAcountType"], System.ComponentModel.ListSortDirection.Ascending);
                return;
            }
            if (cmbSorting.SelectedValue.ToString() == "3" || cmbSorting.SelectedValue.ToString() == "按收货人所在地区排序")
            {
                if (dgvOrderList.Columns["receiverDistrict"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["receiverDistrict"], System.ComponentModel.ListSortDirection.Ascending);
                return;
            }
            if (cmbSorting.SelectedValue.ToString() == "4" || cmbSorting.SelectedValue.ToString() == "按配送方式排序")
            {
                if (dgvOrderList.Columns["shippingType"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["shippingType"], System.ComponentModel.ListSortDirection.Ascending);
                return;
            }
            if (cmbSorting.SelectedValue.ToString() == "5" || cmbSorting.SelectedValue.ToString() == "按快递单打印状态排序")
            {
                if (dgvOrderList.Columns["isLogisticsPrinted"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["isLogisticsPrinted"], System.ComponentModel.ListSortDirection.Ascending);
                return;
            }
            if (cmbSorting.SelectedValue.ToString() == "6" || cmbSorting.SelectedValue.ToString() == "按发货单打印状态排序")
            {
                if (dgvOrderList.Columns["isDeliveryPrinted"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["isDeliveryPrinted"], System.ComponentModel.ListSortDirection.Ascending);
                return;
            }
        }

        /// <summary>
        /// 工具栏按店铺排序
        /// </summary>
        public void sortingByShop()
        {
            // Sorting by shop does nothing when the colShop column is absent. It applies only when
            // _isUnite is false, and is skipped in merge mode.
            if (dgvOrderList.Columns["colShop"] == null)
            {
                return;
            }
            if (_isUnite == false)
            {
                dgvOrderList.Sort(dgvOrderList.Columns["colShop"], System.ComponentModel.ListSortDirection.Ascending);

            }
        }

        /// <summary>
        ///当列头宽度发生变化:记录到数据库中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOrderList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The stored width record is named by the column's header text, not by its Name, so
            // changing a header changes which record is updated.
            int width = e.Column.Width;
            string strColumn = e.Column.HeaderText;
            Bill_column billColumn = new Bill_column();
            billColumn.Columnname = strColumn;
            billColumn.Width = width;
            OrderListPresenter.UpdateBillColumn(billColumn);
        }

        private void tsCanDzmdManage_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CanDzmdManage();
        }

        /// <summary>
        /// 发货清单打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void billToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Bill-of-lading printing is refused when any selected row is abandoned.
            if (DecideOrderContainsAbandonOrder() == true)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                IList<Bill_order> selectedOrdersNotPrented = new List<Bill_order>();
                // A null return means the helper has already ended the action. An empty list means
                // nothing printable was selected, and that is reported here.
                IList<Bill_order> selectedOrders = GetSelectedOrderWithSort(true, false, false, ref selectedOrdersNotPrented);
                if (selectedOrders == null)
                {
                    return;
                }
                if (selectedOrders.Count == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                OrderListPresenter.BillOfLoading(selectedOrders);
            }
        }
        #endregion

        #region 返回已经选中的记录

        /// <summary>
        /// The split button's main part runs the same batch logistics print as the rest of the
        /// view.
        /// </summary>
        private void tsdPrintLogistics_ButtonClick(object sender, EventArgs e)
        {
            BatchPrintLogistics();
        }

        /// <summary>
        /// Keeps the orders whose IsBillOfLoadingPrinted is 0, in their original order. An empty
        /// input gives an empty list.
        /// </summary>
        private IList<Bill_order> BillOfLoadingNotPrented(IList<Bill_order> selectList)
        {
            IList<Bill_order> ls = new List<Bill_order>();
            for (int i = 0; i < selectList.Count; i++)
            {
                if (selectList[i].IsBillOfLoadingPrinted == 0)
                {
                    ls.Add(selectList[i]);
                }
            }

            return ls;
        }

        #region 菜鸟面单操作
        private void tsCancelWaybillCode_Click(object sender, EventArgs e)
        {
            // The three flags hold the results of checks that run in order: every order has a
            // logistics number, no order has an empty printed shop id, and no order used an
            // outlet-account template.
            bool hascode = true;
            bool hasprinted = false;
            bool hasLogin = false;

            IList<Bill_order> list = new List<Bill_order>();
            IList<Bill_order> selectList = GetSelectedOrderWithSort(false, true, false, ref list);
            if (selectList == null)
            {
                return;
            }
            // hascode is cleared by the first order with no logistics number. An empty selection
            // leaves it true, so the check passes.
            foreach (Bill_order item in selectList)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    hascode = false;
                    break;
                }
                hascode = true;
            }
            if (!hascode)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }
            foreach (Bill_order item in selectList)
            {
                // An order whose PrintedShopId renders as an empty string is treated as printed
                // the ordinary way and stops the cancel.
                if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                {
                    hasprinted = true;
                    break;
                }
                hasprinted = false;
            }
            if (hasprinted)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }

            foreach (Bill_order item in selectList)
            {
                // Orders printed from a template whose name contains "网点账号" must be cancelled
                // through tsCancelMailNo_Click instead.
                if (item.Logisticsprinttmpname.Contains("网点账号"))
                {
                    hasLogin = true;
                    break;
                }
            }
            if (hasLogin)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！");
                return;
            }

            // Nothing is cancelled unless the user presses OK.
            if (DevExpress.XtraEditors.XtraMessageBox.Show("取消的电子面单号次数达到限制时将不再能进行取消" + Environment.NewLine + "确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            // The print-type value is read from the user config and defaults to "ByShop" when
            // unset. Only the exact value "ByShop" takes the shop route; any other value goes
            // through TMSDisCard.
            string type = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");

            if (type == "ByShop")
            {
                OrderListPresenter.Cancel(selectList);
            }
            else
            {
                OrderListPresenter.TMSDisCard(selectList);
            }


        }

        /// <summary>
        /// Shows msg in a plain message box with no caption or icon.
        /// </summary>
        public void ShowErrorMsg(string msg)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(msg);
        }

        private void tsDefaultProvince_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowDefaultProvince();
        }

        /// <summary>
        /// Runs the same logistics-number and printed-shop checks as cancelling, but not the
        /// template check, before asking for confirmation.
        /// </summary>
        private void tsGetNewWaybillCode_Click(object sender, EventArgs e)
        {
            bool hascode = true;
            bool hasprinted = false;
            IList<Bill_order> list = new List<Bill_order>();
            IList<Bill_order> selectList = GetSelectedOrderWithSort(false, true, false, ref list);
            if (selectList == null)
            {
                return;
            }
            foreach (Bill_order item in selectList)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    hascode = false;
                    break;
                }
                hascode = true;
            }
            if (!hascode)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单重新获取单号操作！");
                return;
            }
            foreach (Bill_order item in selectList)
            {
                if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                {
                    hasprinted = true;
                    break;
                }
                hasprinted = false;
            }
            if (hasprinted)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单重新获取单号操作！");
                return;
            }

            if (DevExpress.XtraEditors.XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }

            // The same config switch as cancelling: "ByShop" uses GetNewDzmdCode, and any other
            // value uses TMSNewWaybillGet.
            string type = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");

            if (type == "ByShop")
            {
                OrderListPresenter.GetNewDzmdCode(selectList);
            }
            else
            {
                OrderListPresenter.TMSNewWaybillGet(selectList);
            }
        }
        private void tsSetDzmdAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ModifyKdInfo();
        }

        private void tsCancelMailNo_Click(object sender, EventArgs e)
        {
            bool hascode = true;
            bool hasprinted = false;
            // hasLogin starts true and is cleared by the first order whose template name lacks
            // "网点账号". This is the reverse of tsCancelWaybillCode_Click, so every selected order
            // must have used an outlet-account template.
            bool hasLogin = true;
            IList<Bill_order> list = new List<Bill_order>();
            IList<Bill_order> selectList = GetSelectedOrderWithSort(false, true, false, ref list);
            if (selectList == null)
            {
                return;
            }
            foreach (Bill_order item in selectList)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    hascode = false;
                    break;
                }
                hascode = true;
            }
            if (!hascode)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }
            foreach (Bill_order item in selectList)
            {
                if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                {
                    hasprinted = true;
                    break;
                }
                hasprinted = false;
            }
            if (hasprinted)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }
            foreach (Bill_order item in selectList)
            {
                if (!item.Logisticsprinttmpname.Contains("网点账号"))
                {
                    hasLogin = false;
                    break;
                }
            }
            if (!hasLogin)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中有非网点账号电子面单打印的订单，请选择取消普通电子面单操作！");
                return;
            }
            if (DevExpress.XtraEditors.XtraMessageBox.Show("确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            // This path calls CancelMailNo directly and does not read the print-type config.
            OrderListPresenter.CancelMailNo(selectList);
        }

        #endregion

        private void ToolStripMenuItemDeleteOrders_Click(object sender, EventArgs e)
        {
            // The shop combo's value is converted to an int and passed on, so the presenter
            // receives a shop id rather than a selection.
            int shopId = Renrafen.CommonUtil.DataConvert.ToInt(cmbShop.SelectedValue);
            OrderListPresenter.OnBatchDeleteOrderList(shopId);
        }

        private void toolStripSplitBtDelete_ButtonClick(object sender, EventArgs e)
        {
            // A null code list ends the handler before any lookup.
            IList<int> codeList = GetSelectCode();
            StringBuilder noDel = new StringBuilder();
            if (codeList == null)
            {
                return;
            }
            IList<Bill_order> ls = OrderListPresenter.GetOrderListByIds(codeList);
            foreach (Bill_order item in ls)
            {
                // Orders with State 1 and Islogisticsprinted 1 are collected. Example: codes "A"
                // and "B" build "A,B," and the Trim gives "A,B".
                if (item.State == 1 && item.Islogisticsprinted == 1)
                {
                    noDel.Append(item.Ordercode + ",");
                }
            }
            string orderCodes = noDel.ToString().Trim(',');
            if (!string.IsNullOrEmpty(orderCodes))
            {
                // Answering Yes deletes the whole selection, not just the flagged orders, and logs
                // their codes. Answering No deletes nothing.
                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(codeList);
                    Log.WriteLog("有赞平台：手动删除订单，操作时间：" + DateTime.Now + ",删除的订单编号:" + orderCodes);
                }
                return;
            }
            // With no flagged orders the selection is deleted without a prompt, and the log line
            // carries no order codes.
            OrderListPresenter.OnBatchDeleteOrder(codeList);
            Log.WriteLog("有赞平台：手动删除订单，操作时间：" + DateTime.Now);
        }

        private void tsSetDGVBackColor_Click(object sender, EventArgs e)
        {
            // setRdb runs before the dialog is shown. After OK, the grid is reloaded only when the
            // order-state value is 0, so other states keep their old colours until the next
            // search.
            SetDGVBackColorView setColor = new SetDGVBackColorView();
            setColor.setRdb();
            if (setColor.ShowDialog() == DialogResult.OK)
            {
                //取系统当前值
                int state = Renrafen.CommonUtil.DataConvert.ToInt(cmbOrderState.SelectedValue);
                if (state == 0)
                {
                    SearchData();
                }
            }
        }

        private void tsPrintedLogisticsNo_Click(object sender, EventArgs e)
        {
            // Passes the fixed argument 22 to the presenter's logistics-number count view.
            OrderListPresenter.ShowLogisticsNoCount(22);
        }
        #endregion
    }
}
