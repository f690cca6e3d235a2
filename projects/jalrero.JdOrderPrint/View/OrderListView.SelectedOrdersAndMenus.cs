/*
 * Sets up the order grid's columns, turns the user's row selection into order ids or Bill_order
 * lists, and handles the menu and button actions that act on those selections. GetSelectCode and
 * GetSelectedOrderWithSort read the selection. GetUniteOrders can add other unprinted orders to a
 * print set when they share a receiver key stored in _dicUnite. Each row's Tag holds its bound
 * Bill_order, and hidden cells such as isDelete, collogisticsNo and colSendGoodsTime copy order
 * fields so checks and express tracking can read them straight from the grid. Handlers update
 * those Tags and cells in place after calling OrderListPresenter, so the grid matches the stored
 * state without a reload.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;


namespace jalrero.JdOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// 用来设置区
        /// </summary>
        /// <param name="distinct"></param>
        /// <param name="distinctId"></param>
        public void SettingDistinct(string distinct, int distinctId)
        {
            // The district name and its numeric id are stored on the same control: the name in
            // Text for the user, the id in Tag as an int.
            txtCity.Text = distinct;
            txtCity.Tag = distinctId;
        }
        #region 初始化网格列属性
        /// <summary>
        /// 初始化网格列属性
        /// </summary>
        private void InitFrozenColumn()
        {
            // The check box column is added before any other column, so it takes the leftmost
            // display position; columns are shown in the order they are added.
            dgvOrderList.AddCheckBoxColumn();
            dgvOrderList.CheckBoxColumnVisible = true;

            #region 初始化数据的列，包括隐藏列的对象
            //订单主表Id
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colOrderId",
                HeaderText = "colOrderId",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            // Every hidden column here is frozen, fixed in size and unsortable. Each holds a value
            // that handlers look up by Name, for example Cells["colOrderId"] in GetSelectCode, so
            // changing a Name breaks those lookups.
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colOrderShopId",
                HeaderText = "ShopId",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colSate",
                HeaderText = "OrderSate",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colAppraiseState",
                HeaderText = "AppraiseState",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colSysId",
                HeaderText = "sysid",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colbuyerNick",
                HeaderText = "buyerNick",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            // colSendGoodsTime is read together with collogisticsNo by btnRefresh_Click and
            // TabControl_SelectedPageChanged and passed to LoadPackageOpreationInfo.
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colSendGoodsTime",
                HeaderText = "colSendGoodsTime",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            // An empty collogisticsNo makes the tracking handlers clear the package panel instead
            // of loading it.
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "collogisticsNo",
                HeaderText = "logisticsNo",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            // isDelete holds the order's Isdelete flag. The Decide methods compare it with exactly
            // 1 and 0, and the abandon and recover handlers write it back after changing the Tag
            // order.
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "isDelete",
                HeaderText = "isDelete",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            #endregion

            #region 初始化列

            // The visible columns are frozen so they stay in view during horizontal scrolling.
            // They are added right after the hidden frozen ones, so all frozen columns form one
            // block at the left, as DataGridView requires.
            dgvOrderList.Columns.Add(new DataGridViewImageColumn
            {
                Name = "colremark",
                HeaderText = "备注",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                Width = 40,
                SortMode = DataGridViewColumnSortMode.Automatic
            });

            dgvOrderList.Columns.Add(new DataGridViewImageColumn()
            {
                Name = "colSysType",
                HeaderText = "平台",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Width = 40,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.Automatic
            });
            // colZxcl has an empty header. Left clicks on its cells are found by this Name in
            // dgvOrderList_CellMouseDown_1, which opens that row's order page.
            dgvOrderList.Columns.Add(new DataGridViewLinkColumn
            {
                Name = "colZxcl",
                HeaderText = "",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Width = 70,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.Automatic
            });

            // No Width is set for colShop, so it keeps the grid's default column width.
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colShop",
                HeaderText = "网店",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.Automatic
            });
            #endregion
        }
        #endregion

        #region 获取选中订单的Id集合
        /// <summary>
        /// 获取选中订单的Id集合
        /// </summary>
        /// <returns></returns>
        private IList<int> GetSelectCode()
        {
            // Walks every row and checks Selected instead of using SelectedRows, so the ids come
            // back in grid row order, top to bottom.
            var codeList = new List<int>();
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                if (row.Selected)
                {
                    codeList.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                }
            }
            // An empty selection shows a prompt and returns null, not an empty list. The abandon
            // and recover handlers test for null and stop there.
            if (codeList.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return null;
            }
            return codeList;
        }
        /// <summary>
        /// 获取已选中的order及是否要打印的排序后的订单集合
        /// </summary>
        /// <param name="isDelivery">是否是打印发货单的操作</param>
        /// <param name="isLogistics">是否是打印物流单的操作</param>
        /// <param name="isDelivertAndLogistics">是否是打印面单加物流单的操作</param>
        /// <returns></returns>
        private Dictionary<IList<Bill_order>, IList<Bill_order>> GetSelectedOrderWithSort(bool isDelivery, bool isLogistics, bool isDelivertAndLogistics)
        {
            // Runs GetSelectedOrderWithsort under the progress bar helper and passes the three
            // flags as a params array in the order isDelivery, isLogistics,
            // isDelivertAndLogistics. The callee reads them by those positions.
            var tempResult = ExcuteUseProgessBar.Excute("加载数据", GetSelectedOrderWithsort, isDelivery, isLogistics, isDelivertAndLogistics);
            // The helper returns object, so the result is cast with as; any other type gives null.
            // The dictionary has at most one entry: the key is the selected orders and the value
            // is the orders still to be printed.
            return tempResult as Dictionary<IList<Bill_order>, IList<Bill_order>>;
        }
        /// <summary>
        /// 获取已选中的order及按要求排序后的订单集合
        /// </summary>
        /// <param name="parms">参数（是否是打印发货单的操作、是否是打印物流单的操作、是否是打印面单加物流单的操作）</param>
        /// <returns>选择的订单，需要打印的订单</returns>
        private object GetSelectedOrderWithsort(params object[] parms)
        {
            IList<Bill_order> orders = new List<Bill_order>(); //用来保存需要打印的订单
            IList<Bill_order> selectedOrders = new List<Bill_order>();//用来保存用户实际选中的订单
            Dictionary<IList<Bill_order>, IList<Bill_order>> ordersDic = new Dictionary<IList<Bill_order>, IList<Bill_order>>();
            Bill_order tempOrder = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {//订单明细在绑定数据时已经绑定，故此不需要在重新查库，只要从绑定的数据中获取即可，由于有合并发货的操作，故可能有多选的情况
                    // The code from the orderCode cell fetches a current copy of the order. Only
                    // its State is copied onto the bound Tag order; the details come from the
                    // earlier binding.
                    var code = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    Bill_order tO = OrderListPresenter.GetBillOrder(code);
                    // The row Tag carries the bound order with its details. A row without a
                    // Bill_order Tag is skipped by the null test below.
                    tempOrder = dgvOrderList.Rows[i].Tag as Bill_order;
                    if (tempOrder != null && tO != null)
                    {
                        tempOrder.State = tO.State;
                    }
                    // Orders with Logisticstype 1 go into neither list. If the selection holds
                    // only such orders, both lists come back empty.
                    if (tempOrder != null && tempOrder.Logisticstype != 1)
                    {//自由物流的单子不进行排序，不打印，强制将自由物流的单子踢出
                        selectedOrders.Add(tempOrder);
                        // The flags are tested in order, and an order is added by the first branch
                        // whose flag is true and whose printed check passes. Example: flags (true,
                        // false, false) with Isdeliveryprinted true skips every branch, so the
                        // order stays in selectedOrders but is not added to orders.
                        if (DataConvert.ToBoolean(parms[0]) && !DataConvert.ToBoolean(tempOrder.Isdeliveryprinted))
                        {
                            orders.Add(tempOrder);
                        }
                        else if (DataConvert.ToBoolean(parms[1]) && !DataConvert.ToBoolean(tempOrder.Islogisticsprinted))
                        {
                            orders.Add(tempOrder);
                        }
                        else if (DataConvert.ToBoolean(parms[2]) && !DataConvert.ToBoolean(tempOrder.Islogisticsprinted) && !DataConvert.ToBoolean(tempOrder.Isdeliveryprinted))
                        {
                            orders.Add(tempOrder);
                        }
                    }
                }
            }
            if (selectedOrders != null && orders != null)
            {
                // The selected list becomes the key and the to-print list the value of the
                // dictionary's single entry.
                ordersDic.Add(selectedOrders, orders);
            }
            return ordersDic;
        }
        #endregion
        #region 显示相关
        #region 获取合并的订单信息

        /// <summary>
        /// OrderCodes is a semicolon-separated list of order codes. A value with no ';' gives an
        /// empty result, even when it holds a single code.
        /// </summary>
        private IList<Bill_order> GetUniteBillOrderList(string OrderCodes, string ordercode)
        {
            var billOrderList = new List<Bill_order>();
            if (!string.IsNullOrEmpty(OrderCodes) && OrderCodes.Contains(";"))
            {
                // Leading and trailing semicolons are trimmed before splitting, and empty pieces
                // are skipped below. Example: "A;B;C;" becomes ["A","B","C"]. With ordercode "A",
                // only B and C are fetched.
                var codes = OrderCodes.Trim(';').Split(';');
                if (codes.Length > 0)
                {
                    foreach (var code in codes)
                    {
                        if (!string.IsNullOrEmpty(code) && ordercode != code)
                        {
                            var billorder = OrderListPresenter.GetBillOrder(code);
                            // Only fetched orders whose Deliveryprintno is null or empty are kept,
                            // so orders that already have a delivery print number are never
                            // offered for merging.
                            if (billorder != null && string.IsNullOrEmpty(billorder.Deliveryprintno))
                            {
                                billOrderList.Add(billorder);
                            }
                        }
                    }
                }
            }
            return billOrderList;
        }
        /// <summary>
        /// 获取合并的订单
        /// </summary>
        /// <param name="selectedOrders"></param>
        /// <param name="selectedOrdersNotPrented"></param>
        private void GetUniteOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            // There are two strategies depending on _isUnite. Both can add orders to the two lists
            // passed by ref, and both use the as-cast to List<Bill_order> for Find, so the caller
            // must pass List instances.
            bool isCancelUnite = false;
            if (!_isUnite)
            {
                var differentBillOrderList = new List<Bill_order>();
                foreach (var order in selectedOrdersNotPrented)
                {
                    // The key is receiver name, mobile and address joined by ';', for example
                    // "Li;139;X". A lookup finds an entry in _dicUnite only if its key was built
                    // the same way.
                    var key = order.Receivername + ";" + order.Receivermobile + ";" + order.Buyeraddress;
                    if (_dicUnite.ContainsKey(key))
                    {
                        // The current order's own code is passed so it is left out of its own
                        // merge group.
                        var billOrderList = GetUniteBillOrderList(_dicUnite[key], order.Ordercode);
                        if ((billOrderList != null) && (billOrderList.Count > 0))
                        {
                            foreach (var billorder in billOrderList)
                            {
                                // Candidates already in the unprinted selection, matched by Id,
                                // are ignored. Two selected orders with the same key can still add
                                // the same candidate twice here; the Id checks in the merge loop
                                // below prevent double adds.
                                if ((billorder != null) && ((selectedOrdersNotPrented as List<Bill_order>).Find(p => p.Id == billorder.Id)) == null)
                                {
                                    differentBillOrderList.Add(billorder);
                                }
                            }
                        }
                    }
                }
                // The user is asked once for all candidates together. A No answer cancels the
                // merge, and any other result goes ahead.
                if (differentBillOrderList != null && differentBillOrderList.Count > 0)
                {
                    //提示用户是否合并打印
                    if (OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false) == DialogResult.No)
                    {
                        isCancelUnite = true;
                    }
                    if (!isCancelUnite)
                    {
                        foreach (var order in differentBillOrderList)
                        {
                            // Each merged order goes into both lists, with Id checks so it is
                            // added once to each.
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
                // This branch counts the selected unprinted orders for each receiver key and
                // records their codes. It then compares each count with the size of the stored
                // group for that key.
                IList<Bill_order> differentBillOrderList = new List<Bill_order>(); //差集订单
                var addressAndPhone = new Dictionary<string, int>();  //地址及发送订单的个数
                var orderCodes = new Dictionary<string, string>();  //订单编码
                foreach (var order in selectedOrdersNotPrented)
                {
                    var key = order.Receivername + ";" + order.Receivermobile + ";" + order.Buyeraddress;
                    if (addressAndPhone.ContainsKey(key))
                    {
                        addressAndPhone[key] += 1;
                    }
                    else
                    {
                        addressAndPhone.Add(key, 1);
                    }
                    if (!orderCodes.ContainsKey(order.Ordercode))
                    {
                        orderCodes.Add(order.Ordercode, order.Ordercode);
                    }
                }
                if (addressAndPhone != null && addressAndPhone.Count > 0)
                {
                    foreach (var key in addressAndPhone.Keys)
                    {
                        if (_dicUnite.ContainsKey(key))
                        {
                            var ordercodes = _dicUnite[key].Split(';');
                            // Example: _dicUnite[key] is "A;B;C" and the user selected A and B.
                            // The count is 2 against 3, so the whole group is fetched with an
                            // empty exclusion code, and C is kept because it is not in orderCodes.
                            if (addressAndPhone[key] != ordercodes.Length)  //判断地址及电话相同的订单的个数是否与聚合的订单个数相同，不相同，说明聚合的订单中有未选择的订单
                            {
                                var billOrderList = GetUniteBillOrderList(_dicUnite[key], "");
                                if ((billOrderList != null) && (billOrderList.Count > 0))
                                {
                                    foreach (var billorder in billOrderList)
                                    {
                                        if (!orderCodes.ContainsKey(billorder.Ordercode))
                                        {
                                            differentBillOrderList.Add(billorder);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Here the merge goes ahead only when ShowUniteMessage returns DialogResult.OK.
                // The user is not asked when there are no candidates.
                if ((differentBillOrderList != null) && (differentBillOrderList.Count > 0) && OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false) == DialogResult.OK)
                {
                    foreach (var order in differentBillOrderList)
                    {
                        // As in the other branch, Id checks keep each added order from appearing
                        // twice in either list.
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
        #endregion
        /// <summary>
        /// 根据订单的状态来禁用或启用面板的编辑状态
        /// </summary>
        /// <param name="enbale"></param>
        private void DisableOrEnableDetailControls(bool enbale)
        {
            // Text editors are switched with ReadOnly, so their content stays visible and
            // selectable. The express company combo box is switched with Enabled instead.
            txtSellerRemark.Properties.ReadOnly = !enbale;
            cmbExpressCompany.Enabled = enbale;
            txtlogisticsNo.Properties.ReadOnly = !enbale;
            txtReceiver.Properties.ReadOnly = !enbale;
            txtCity.Properties.ReadOnly = !enbale;
            txtStreetAddress.Properties.ReadOnly = !enbale;
            txtZipCode.Properties.ReadOnly = !enbale;
            txtInvoiceInfo.Properties.ReadOnly = !enbale;
            txtInvoiceHead.Properties.ReadOnly = !enbale;
            txtInvoiceContent.Properties.ReadOnly = !enbale;
            txtCustomer_1.Properties.ReadOnly = !enbale;
            txtCustomer_2.Properties.ReadOnly = !enbale;
            txtCustomer_3.Properties.ReadOnly = !enbale;
            txtSplitCode.Properties.ReadOnly = !enbale;
        }
        #endregion
        #region 刷新操作
        /// <summary>
        /// 刷新可用订单列表      
        /// </summary>
        /// <param name="codeList">订单Id列表</param>
        public void RefreshUserfulOrderList(IList<int> codeList)
        {
            // Runs BatchDeleteRefresh for any state filter except "-1". With "-1" selected, the
            // grid is left untouched.
            if (cmbOrderState.SelectedValue.ToString() != "-1")
            {
                BatchDeleteRefresh(codeList);
            }
        }
        /// <summary>
        /// 刷新作废订单列表
        /// </summary>
        /// <param name="codeList">订单Id列表</param>
        public void RefreshAbandonOrderList(IList<int> codeList)
        {
            // Runs BatchDeleteRefresh only when the state filter's value is "5".
            if (cmbOrderState.SelectedValue.ToString() == "5")
            {
                BatchDeleteRefresh(codeList);
            }
        }
        #endregion       
        #region 库房代码里可调用的方法
        /// <summary>
        /// 去搜索快递公司的网点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearchOutlets_Click(object sender, System.EventArgs e)
        {
            // City and street are each trimmed, then joined with no separator. The express company
            // id is read from the combo box as an int.
            string address = txtCity.Text.Trim() + txtStreetAddress.Text.Trim();
            OrderListPresenter.ShowOutletsSearchPage(address, DataConvert.ToInt(cmbExpressCompany.SelectedValue));
        }
        /// <summary>
        /// 刷新快递跟踪信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            // Like the tab handler below, does nothing when no row is selected.
            if (dgvOrderList.SelectedRows.Count == 0)
            {
                return;
            }
            // Only the first selected row is used, even when several rows are selected.
            string logisticsNo = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
            string sendGoodsTime =
                DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value);
            // With a logistics number the tracking info is loaded for that number and send time.
            // With none, the panel is cleared so no stale tracking remains.
            if (!string.IsNullOrEmpty(logisticsNo))
            {
                LoadPackageOpreationInfo(logisticsNo, sendGoodsTime);
            }
            else
            {
                ClearPackageOperationInfo();
            }
        }
        /// <summary>
        /// 选择页签刷新快递跟踪信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Acts only when the express query tab becomes active. It then follows the same
            // load-or-clear rule on the first selected row as btnRefresh_Click.
            if (TabControl.SelectedTabPage == tabExpressQuery)
            {
                if (dgvOrderList.SelectedRows.Count > 0)
                {
                    string logisticsNo = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
                    string sendGoodsTime = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value);
                    if (!string.IsNullOrEmpty(logisticsNo))
                    {
                        LoadPackageOpreationInfo(logisticsNo, sendGoodsTime);
                    }
                    else
                    {
                        ClearPackageOperationInfo();
                    }
                }
            }
        }
        /// <summary>
        /// 前往包裹查询界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGotoPageSearch_Click(object sender, System.EventArgs e)
        {
            // The address to open is held in the button's Tag, which must be set before the button
            // is clicked.
            UrlUtil.OpenUrlUseDefaultBrowser(btnGotoPageSearch.Tag.ToString());
        }
        /// <summary>
        /// 判断选中的订单中是否包含已作废的订单
        /// </summary>
        public bool DecideOrderContainsAbandonOrder()
        {
            // Returns true at the first selected row whose isDelete is 1. An empty selection
            // returns false.
            bool IsContains = false;
            foreach (DataGridViewRow orderRow in dgvOrderList.SelectedRows)
            {
                if (DataConvert.ToInt(orderRow.Cells["isDelete"].Value) == 1)
                {
                    IsContains = true;
                    break;
                }
            }
            return IsContains;
        }
        /// <summary>
        /// 判断选中的订单中是否包含未作废的订单
        /// </summary>
        public bool DecideOrderContainsNormalOrder()
        {
            // Returns true at the first selected row whose isDelete is 0. A row whose value
            // converts to neither 1 nor 0 counts for neither this method nor
            // DecideOrderContainsAbandonOrder.
            bool IsContains = false;
            foreach (DataGridViewRow orderRow in dgvOrderList.SelectedRows)
            {
                if (DataConvert.ToInt(orderRow.Cells["isDelete"].Value) == 0)
                {
                    IsContains = true;
                    break;
                }
            }
            return IsContains;
        }
        /// <summary>
        /// 查看全部订单详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOrderList_CellMouseDown_1(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ignores anything but left clicks, and ignores header cells, where the row or column
            // index is -1.
            if (e.Button != MouseButtons.Left ||
                e.RowIndex < 0 ||
                e.ColumnIndex < 0)
            {
                return;
            }
            // The order page uses the code from the clicked row given by e.RowIndex.
            if (dgvOrderList.Columns[e.ColumnIndex].Name == "colZxcl")
            {
                // The orderCode cell value is appended to the order page address, which opens in
                // the default browser.
                var ordercode = dgvOrderList.Rows[e.RowIndex].Cells["orderCode"].Value.ToString();
                UrlUtil.OpenUrlUseDefaultBrowser("http://order.shop.jd.com/order/order_orderInfoPage.action?orderId=" + ordercode);
            }
        }
        /// <summary>
        /// 查看商品信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOrderProduct_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left ||
                e.RowIndex < 0 ||
                e.ColumnIndex < 0)
            {
                return;
            }
            if (dgvOrderProduct.Columns[e.ColumnIndex].Name == "colProductName")
            {
                // The SkuId cell of the clicked product row is placed into a product page address,
                // which opens in the default browser.
                var skuId = dgvOrderProduct.Rows[e.RowIndex].Cells["SkuId"].Value.ToString();
                UrlUtil.OpenUrlUseDefaultBrowser("http://item.jd.com/" + skuId + ".html");
            }
        }
        #endregion
        #region 批量操作快递公司
        /// <summary>
        /// 跟踪订单物流信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsLogisticsNoFollow_Click(object sender, System.EventArgs e)
        {
            // Tracking for the chosen orders is left entirely to the presenter.
            OrderListPresenter.FollowLogistisc();
        }
        #endregion
        #region 批量打印操作
        /// <summary>
        /// 批量打印物流单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintLogistics_Click_1(object sender, System.EventArgs e)
        {
            // Each batch print menu item delegates to one batch method in this class; the delivery
            // and combined items below follow the same pattern.
            BatchPrintLogistics();
        }

        /// <summary>
        /// 批量打印发货单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintDelivery_Click_1(object sender, System.EventArgs e)
        {
            BatchPrintDelivery();
        }

        /// <summary>
        /// 批量打印物流面单加发货单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintTogher_Click_1(object sender, System.EventArgs e)
        {
            BatchEditTogher();
        }
        #endregion
        #region 批量设置
        /// <summary>
        /// 批量设置卖家备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBatchEditSellerRemark_Click_1(object sender, System.EventArgs e)
        {
            // The batch setting menu items each delegate to a matching batch edit method.
            BatchEditSellerRemark();
        }
        /// <summary>
        /// 批量设置发票信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBatchEditPrintInfo_Click_1(object sender, System.EventArgs e)
        {

            BatchEditPrintInfo();
        }

        /// <summary>
        /// 批量设置寄件人信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBatchSenderInfo_Click_1(object sender, System.EventArgs e)
        {
            BatchEditSenderInfo();
        }
        #endregion
        #region 批量打印状态更新
        #region 物流打印状态更新
        /// <summary>
        /// 设置物流已打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSetLogisticsPrinted_Click_1(object sender, System.EventArgs e)
        {
            // Arguments are (printed, isLogistics, third flag). The grid text is updated right
            // after the store call, when the update succeeded.
            UpdateLogistiscNoOrDeliveryState(true, true, false);
            // The grid's printed text changes only when _printStateSaved is true after the call.
            // Otherwise the grid keeps its old text.
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("已打印");
        }
        /// <summary>
        /// 设置物流未打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSetLogisticsNotPrinted_Click_1(object sender, System.EventArgs e)
        {
            // Same pattern as above with printed set to false, so the logistics column shows 未打印.
            UpdateLogistiscNoOrDeliveryState(false, true, false);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("未打印");
        }
        #endregion
        #region 发货单打印状态更新
        /// <summary>
        /// 设置发货单已打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSetDeliveryPrinted_Click_1(object sender, System.EventArgs e)
        {
            // A second argument of false goes with the delivery column update that follows; with
            // true, the logistics column is updated instead.
            UpdateLogistiscNoOrDeliveryState(true, false, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("已打印");
        }
        /// <summary>
        /// 设置发货单未打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsDeliveryNotPrints_Click(object sender, System.EventArgs e)
        {
            // Sets delivery to not printed. The grid column is touched only when _printStateSaved
            // is true.
            UpdateLogistiscNoOrDeliveryState(false, false, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("未打印");
        }
        #endregion
        #endregion
        #region 作废和恢复已作废订单

        /// <summary>
        /// 作废已选中的订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsAbandonOrder_Click_1(object sender, System.EventArgs e)
        {
            // An empty selection also fails this check. Example: with no row selected,
            // DecideOrderContainsNormalOrder returns false and the "already abandoned" message is
            // shown before GetSelectCode runs.
            if (!DecideOrderContainsNormalOrder())
            {
                XtraMessageBox.Show("已选中的订单都是已作废的订单，不需要再次作废！", "操作提示", MessageBoxButtons.OK);
                return;
            }
            // The ids include every selected row, including rows that are already abandoned, and
            // all of them go to AbandonOrder.
            var codeList = GetSelectCode();
            if (codeList == null)
            {
                return;
            }
            // Choosing Cancel returns before the presenter or the grid is changed.
            if (
                XtraMessageBox.Show("订单作废后不可以在进行批量修改、快递单打印、发货单打印，发货、评价等操作。" + System.Environment.NewLine + "确定要作废已选中的订单？",
                                    "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }

            // After the presenter call, each selected row's Tag order is marked with Isdelete 1,
            // the hidden cell is updated to match, and the row turns LightGray. This keeps the
            // Decide checks in line without a reload.
            OrderListPresenter.AbandonOrder(codeList);
            Bill_order order = null;
            foreach (DataGridViewRow orderRow in dgvOrderList.SelectedRows)
            {
                order = orderRow.Tag as Bill_order;
                order.Isdelete = 1;
                orderRow.Cells["isDelete"].Value = order.Isdelete;
                orderRow.Tag = order;
                orderRow.DefaultCellStyle.BackColor = Color.LightGray;
            }
        }
        /// <summary>
        /// 恢复已选中的订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsRecoveryOrder_Click_1(object sender, System.EventArgs e)
        {
            // Mirrors the abandon flow: at least one selected row must have isDelete 0…
            // correction, 1, or the message is shown and nothing changes.
            if (!DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("已选中的订单都是未作废的订单，不需要恢复！", "操作提示", MessageBoxButtons.OK);
                return;
            }
            var codeList = GetSelectCode();
            if (codeList == null)
            {
                return;
            }
            if (
                XtraMessageBox.Show("已作废订单恢复后可进行批量修改、快递单打印、发货单打印、发货、评价等操作。" + System.Environment.NewLine + "确定要恢复已作废的订单？",
                                    "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }

            // Each selected row gets Isdelete 0. Its background goes back to the alternating
            // colors by row index: even rows get defaultColorForFirst and odd rows
            // defaultColorForSecond. For example, rows 0 and 2 get the first color and row 3 gets
            // the second.
            OrderListPresenter.RecoveryOrder(codeList);
            Bill_order order = null;
            foreach (DataGridViewRow orderRow in dgvOrderList.SelectedRows)
            {
                order = orderRow.Tag as Bill_order;
                order.Isdelete = 0;
                orderRow.Cells["isDelete"].Value = order.Isdelete;
                orderRow.Tag = order;
                if (dgvOrderList.Rows.IndexOf(orderRow) % 2 == 0)
                {
                    orderRow.DefaultCellStyle.BackColor = defaultColorForFirst;
                }
                else
                {
                    orderRow.DefaultCellStyle.BackColor = defaultColorForSecond;
                }
            }
        }
        #endregion
        #region 设置列宽保存
        /// <summary>
        /// Saves the width each time a column is resized. The record is keyed by the column's
        /// HeaderText, not its Name, so the saved entry follows the visible caption.
        /// </summary>
        private void dgvOrderList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            var width = e.Column.Width;
            var title = e.Column.HeaderText;
            var tempColumn = new Bill_column();
            
            tempColumn.Columnname = title;
            tempColumn.Width = width;
            OrderListPresenter.UpdateBillColumn(tempColumn);
        }
        #endregion
        #region 定义的搜索条件
        /// <summary>
        /// Changing the search condition runs SearchData immediately, with no separate search
        /// button.
        /// </summary>
        public void cmbSearchCondition_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SearchData();
        }
        /// <summary>
        /// Changing the merge option combo box also reruns SearchData immediately.
        /// </summary>
        private void cmbUnite_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SearchData();
        }
        #endregion
    }
}
