/*
 * Turns the filter widgets into an OrderListSearchConditionEntity, asks OrderListPresenter for the
 * page count and the grid rows, and keeps the paging label and buttons in step with the result. It
 * also gathers the selected grid rows into order lists for printing. The print path first reloads
 * the selected orders from the presenter and keeps only printable ones. It can then add mergeable
 * orders looked up in _dicUnite by a receiver key of name, mobile and street address. Last, it
 * removes the after-sale and cancelled orders that the presenter reports. State shared between
 * calls lives in fields such as _pageNum, _pageCount, _orderCount, _pageSize, _isTurnPage,
 * _dicProvinceId, _isUnite, _dicUnite and _isPringRefund.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using jalrero.DOUYINOrderPrint.View.Properties;

namespace jalrero.DOUYINOrderPrint.View
{
    /// <summary>
    /// 订单列表
    /// </summary>
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 获取发货状态
        /// </summary>
        /// <param name="state">0无发货状态 1未发货 2已发货 3线下待发货 4仅退款待处理 5线下部分发货</param>
        /// <returns></returns>
        private string GetSendGoodStateString(
      int state)
        {
            var str = string.Empty;
            // Only states 1 and 2 produce text. States 0, 3, 4 and 5, and any other value, give an
            // empty string, so the grid cell shows nothing for them.
            switch (state)
            {
                case 0:
                    str = "";
                    break;
                case 1:
                    str = "未发货";
                    break;
                case 2:
                    str = "已发货";
                    break;
                case 3:
                    str = ""; //线下待发货
                    break;
                case 4:
                    str = ""; //仅退款待处理
                    break;
                case 5:
                    str = ""; //线下部分发货
                    break;
            }

            return str;
        }

        /// <summary>
        /// 获取备注的图片
        /// </summary>
        /// <param name="remarkState"></param>
        /// <returns></returns>
        private Image GetRemarkImageByState(
      int remarkState)
        {
            Image tmpImg = null;
            // States 0 to 5 each pick a remark image. States 2 and 4 are crossed over: 2 uses 备注_4
            // and 4 uses 备注_2, while 0, 1, 3 and 5 use the image with their own number. Any other
            // value leaves tmpImg null, so the caller gets no image.
            switch (remarkState)
            {
                case 0:
                    tmpImg = Resources.备注_0;
                    break;
                case 1:
                    tmpImg = Resources.备注_1;
                    break;
                case 2:
                    tmpImg = Resources.备注_4;
                    break;
                case 3:
                    tmpImg = Resources.备注_3;
                    break;
                case 4:
                    tmpImg = Resources.备注_2;
                    break;
                case 5:
                    tmpImg = Resources.备注_5;
                    break;
            }

            return tmpImg;
        }

        public void SearchData()
        {
            OrderListSearchConditionEntity searchCondition =
          new OrderListSearchConditionEntity();

            // Rows from the previous search are removed before the presenter refills the grid, and
            // a full garbage collection is forced right after. That collection runs on the UI
            // thread.
            if (this.dgvOrderList.Rows.Count > 0)
            {
                this.dgvOrderList.Rows.Clear();
                GC.Collect();
            }

            // The keyword box shows a hint text when it is empty. It is cleared here so the hint
            // is never sent as a keyword.
            if (this.txtSearchCondition.Text.Trim() ==
              "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割")
            {
                this.txtSearchCondition.Text = string.Empty;
            }

            searchCondition.shopId = DataConvert.ToInt(this.cmbShop.SelectedValue);
            searchCondition.orderState = DataConvert.ToInt(this.cmbOrderState.SelectedValue);
            searchCondition.printState = DataConvert.ToInt(this.cmbPrintState.SelectedValue);
            searchCondition.sortingStyle = this.cmbSorting.SelectedIndex;
            // The keyword is trimmed and full-width commas are turned into ASCII commas, so
            // several order or waybill numbers can be typed with either comma; for example "A，B"
            // becomes "A,B".
            searchCondition.keyWord = this.txtSearchCondition.Text.Trim() ==
              "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割" ? "" : this.txtSearchCondition.Text.Trim().Replace("，", ",");
            searchCondition.orderTimeValue = DataConvert.ToInt(this.cmbOrderTime.SelectedValue);
            //数据筛选
            Dictionary<bool, string> dicFilterValue = new Dictionary<bool, string>();

            // A province filter put in _dicProvinceId takes priority over the district combo, and
            // it is used only once. It is handed to this search and the field is reset to an empty
            // dictionary, so the next search falls back to the combo.
            if (_dicProvinceId != null && _dicProvinceId.Count > 0)
            {
                dicFilterValue = _dicProvinceId;
                _dicProvinceId = new Dictionary<bool, string>();
            }
            else
            {
                // Combo values have two ';'-separated parts, and the second part is the screening
                // id passed to the presenter. "-1" means no screening. The bool key records
                // whether FilterValue is to be included (true) or excluded (false), and at most
                // one entry is added here.
                var selectBean = this.cmbDistrictScreening.SelectedItem as Renrafen.CommonUtil.Bean;
                if (selectBean != null && selectBean.Value != "-1")
                {
                    var splitValues = selectBean.Value.Split(';');
                    if (splitValues.Length == 2)
                    {
                        var screening = OrderListPresenter.GetDistrictScreening(DataConvert.ToInt(splitValues[1]));
                        if (screening != null)
                        {
                            if (screening.IsContain)
                            {
                                dicFilterValue.Add(true, screening.FilterValue);
                            }
                            else
                            {
                                dicFilterValue.Add(false, screening.FilterValue);
                            }
                        }
                    }
                }
            }

            searchCondition.dicProvinceId = dicFilterValue;
            searchCondition.combinationSort = Convert.ToString(this.cmbSearchCondition.SelectedValue);
            searchCondition.unite = Convert.ToInt32(this.cmbUnite.SelectedValue);
            searchCondition.message = "";
            // The shipping company value -2 is sent as 0; every other value passes through
            // unchanged.
            searchCondition.shipCompanyId = DataConvert.ToInt(cmbship.SelectedValue) == -2 ? 0 : DataConvert.ToInt(cmbship.SelectedValue);
            // The detail panel is cleared because the grid is about to be refilled and no row
            // stays selected.
            this.ClearOrderProductDetail();
            // A page turn keeps the current page number and totals. Any other search resets paging
            // to page 1 and recounts pages and orders. The flag is cleared in both cases, so only
            // the search right after a page turn skips the recount.
            if (!_isTurnPage)
            {
                InitPage(true);
                _pageCount = OrderListPresenter.GetTotalPageCount(searchCondition, out _orderCount);
            }
            _isTurnPage = false;

            // The page number is set after InitPage, so a fresh search always asks for page 1,
            // while a page turn asks for the page stored in _pageNum.
            searchCondition.pageNum = _pageNum;
            OrderListPresenter.SearchColumnsAndData(searchCondition);

            // Example: _pageCount 3, _pageNum 2, _pageSize 2000 and _orderCount 4500 give
            // "共3页,当前第2页,每页显示2000条订单,总共4500条订单". With a single page every paging control is
            // disabled. With two or more pages this method does not re-enable them; they keep
            // whatever state InitPage or the page-turn code left.
            if (_pageCount > 0)
            {
                this.lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";

                if (_pageCount < 2)
                {
                    this.SetPageEnable(false);
                }
            }
            else
            {
                this.lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize + "条订单,总共0条订单";
                this.SetPageEnable(false);
            }

        }

        /// <summary>
        /// Runs a condition built by the caller instead of reading the widgets. It always starts
        /// again from page 1 and recounts. It sets a message asking whether mergeable orders
        /// awaiting shipment should be handled first, while the other overload sends an empty
        /// message. Grid rows and the detail panel are not cleared here.
        /// </summary>
        public void SearchData(
          OrderListSearchConditionEntity orderListSearchCondition)
        {
            InitPage(true);
            _pageCount = OrderListPresenter.GetTotalPageCount(orderListSearchCondition, out _orderCount);
            orderListSearchCondition.pageNum = _pageNum;
            orderListSearchCondition.message = "待发货订单中存在可合并订单，是否优先处理？";
            OrderListPresenter.SearchColumnsAndData(orderListSearchCondition);
            if (_pageCount > 0)
            {
                this.lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";

                if (_pageCount < 2)
                {
                    this.SetPageEnable(false);
                }
            }
            else
            {
                this.lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize + "条订单,总共0条订单";
                this.SetPageEnable(false);
            }

        }

        /// <summary>
        /// Resets paging to page 1 with zero totals and reloads the page size from user config. The
        /// endable argument decides whether Next, the jump button and the page box can be used.
        /// Prev is always disabled, because the current page is 1.
        /// </summary>
        public void InitPage(bool endable)
        {
            _pageSize = DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig",
                       "BRINERENPage", "BRINERENPageCount", ""));
            // When the stored page size converts to 0, the value 2000 is written back to user
            // config and used, so later calls read it from config.
            if (_pageSize == 0)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig",
                        "BRINERENPage", "BRINERENPageCount", "2000");
                _pageSize = 2000;
            }
            this.txtPage.Text = "";
            this.lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize + "条订单,总共0条订单";
            _orderCount = 0;
            _pageCount = 0;
            _pageNum = 1;
            this.btnNext.Enabled = endable;
            this.btnPrev.Enabled = false;
            this.btnturn.Enabled = endable;
            this.txtPage.Enabled = endable;
        }

        /// <summary>
        /// Toggles all four paging controls together, including Prev, which InitPage always
        /// disables.
        /// </summary>
        public void SetPageEnable(bool enable)
        {
            this.btnNext.Enabled = enable;
            this.btnPrev.Enabled = enable;
            this.btnturn.Enabled = enable;
            this.txtPage.Enabled = enable;
        }

        /// <summary>
        /// 设置按钮权限
        /// </summary>
        public void SetDistrControlPermissions(bool enabled)
        {
            // Passing true locks the batch edit, batch send and print toolbar buttons and swaps
            // the context menu. Items tagged "disabledControl" and the separators are hidden, and
            // items tagged "distrControl" are shown. Passing false reverses all of this. Menu
            // items with any other tag keep their visibility.
            this.tsdBatchEdit.Enabled = !enabled;
            this.toolStripDropDownButton1.Enabled = !enabled;
            this.tsbBatchSendGoods.Enabled = !enabled;
            this.tsdPrintLogistics.Enabled = !enabled;
            this.tsdPrintTogher.Enabled = !enabled;

            foreach (var menuEntry in this.contextMenuOrder.Items)
            {
                // These are exact type comparisons, so subclasses of ToolStripMenuItem or
                // ToolStripSeparator are not matched and are left unchanged.
                if (menuEntry.GetType() == typeof(ToolStripMenuItem))
                {
                    ToolStripMenuItem menuItem = (ToolStripMenuItem)menuEntry;
                    if (DataConvert.ToString(menuItem.Tag) == "disabledControl")
                    {
                        menuItem.Visible = !enabled;
                    }
                    else if (DataConvert.ToString(menuItem.Tag) == "distrControl")
                    {
                        menuItem.Visible = enabled;
                    }
                }
                else if (menuEntry.GetType() == typeof(ToolStripSeparator))
                {
                    ((ToolStripSeparator)menuEntry).Visible = !enabled;
                }
            }
        }



        /// <summary>
        /// Empties the product grid and every detail field, including the city Tag, and sets the
        /// express company back to "-1". It also makes the editable fields read-only and disables
        /// Redownload and Save, so nothing can be saved until an order is shown again.
        /// </summary>
        public void ClearOrderProductDetail()
        {
            this.dgvOrderProduct.Rows.Clear();
            this.DisableOrEnableDetailControls(false);
            this.btnRedownloadOrder.Enabled = false;
            this.btnSave.Enabled = false;
            this.txtBuyerMessage.Text = string.Empty;
            this.txtOrderCode.Text = string.Empty;
            this.txtCreatTime.Text = string.Empty;
            this.txtSellerRemark.Text = string.Empty;
            this.txtTotalPrice.Text = string.Empty;
            this.txtPostFee.Text = string.Empty;
            this.txtPayTotalPrice.Text = string.Empty;
            this.txtPreferential.Text = string.Empty;
            this.cmbExpressCompany.SelectedValue = "-1";
            this.txtlogisticsNo.Text = string.Empty;
            this.txtReceiver.Text = string.Empty;
            this.txtCellPhone.Text = string.Empty;
            this.txtCity.Text = string.Empty;
            this.txtCity.Tag = string.Empty;
            this.txtStreetName.Text = string.Empty;
            this.txtStreetAddress.Text = string.Empty;
        }

        #region 打印

        /// <summary>
        /// Collects colOrderId from the selected rows in grid order. With no row selected it shows
        /// a prompt and returns null rather than an empty list, so callers must check for null.
        /// </summary>
        private IList<int> GetSelectCode()
        {
            List<int> ids = new List<int>();
            foreach (DataGridViewRow row in this.dgvOrderList.Rows)
            {
                if (row.Selected)
                {
                    ids.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                }
            }
            if (ids.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示",
                  MessageBoxButtons.OK);
                return null;
            }
            return ids;
        }

        /// <summary>
        /// 获取选中订单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetSelectedOrder()
        {
            // Returns the Bill_order objects stored in the Tags of the selected rows. Each
            // object's State is refreshed from the colSate cell, so it carries the status
            // currently shown. The returned objects are the same instances the rows hold, so that
            // State change shows on the row Tags too.
            IList<Bill_order> orders = new List<Bill_order>();
            for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
            {
                if (this.dgvOrderList.Rows[i].Selected)
                {
                    Bill_order order = this.dgvOrderList.Rows[i].Tag as Bill_order;
                    order.State = DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colSate"].Value);
                    if (order != null)
                    {
                        orders.Add(order);
                    }
                }
            }
            return orders;
        }


        /// <summary>
        ///  判断选中订单中是否包含作废订单
        /// </summary>
        public bool DecideOrderContainsAbandonOrder()
        {
            // Checks only SelectedRows and returns true as soon as one of them has isDelete equal
            // to 1.
            bool isAbandon = false;
            foreach (DataGridViewRow row in this.dgvOrderList.SelectedRows)
            {
                if (DataConvert.ToInt(row.Cells["isDelete"].Value) == 1)
                {
                    isAbandon = true;
                    break;
                }
            }
            return isAbandon;
        }
        /// <summary>
        /// Runs GetSelectedOrderWithsort behind a progress bar and unpacks its one-entry
        /// dictionary. The key becomes the returned list of printable orders, and the value is
        /// written to billOrderListForNotPrinted. If the result is null or has another type, an
        /// empty list is returned and the ref list keeps its old value.
        /// </summary>
        private IList<Bill_order> GetSelectedOrderWithSort(bool isDelivery,
      bool isLogistics, bool isDelivertAndLogistics, ref IList<Bill_order> billOrderListForNotPrinted)
        {
            IList<Bill_order> orders = new List<Bill_order>();

            Dictionary<IList<Bill_order>, IList<Bill_order>> bills = ExcuteUseProgessBar.Excute("加载数据", new ExcuteDelegate(GetSelectedOrderWithsort), isDelivery, isLogistics, isDelivertAndLogistics) as Dictionary<IList<Bill_order>, IList<Bill_order>>;
            if (bills != null)
            {
                foreach (var item in bills)
                {
                    orders = item.Key;
                    billOrderListForNotPrinted = item.Value;
                }
            }

            return orders;
        }

        /// <summary>
        /// parms holds three flags, in this order: delivery, logistics, and both. Each selected
        /// row's order is loaded again from the presenter by its orderCode rather than taken from
        /// the row Tag.
        /// </summary>
        private object GetSelectedOrderWithsort(params object[] parms)
        {
            IList<Bill_order> orders = new List<Bill_order>();
            IList<Bill_order> ordersForNotPrinted = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> bills = new Dictionary<IList<Bill_order>, IList<Bill_order>>();

            for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
            {
                if (this.dgvOrderList.Rows[i].Selected)
                {
                    string orderCode = DataConvert.ToString(this.dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    Bill_order order = OrderListPresenter.GetBillOrder(orderCode);
                    // Orders with Logisticstype 1 are skipped. States 4, 5 and 6 are also skipped
                    // unless _isPringRefund is set.
                    if (order != null && order.Logisticstype != 1)
                    {
                        if (_isPringRefund || (order.State != 4 && order.State != 6 && order.State != 5))
                        {
                            orders.Add(order);
                            // The first flag that is set decides the check. If delivery is set, an
                            // order counts as not printed only by Isdeliveryprinted, and later
                            // flags are not tested. The "both" flag needs both print marks unset.
                            // Example: delivery false, logistics true, and an order whose
                            // logistics mark is unset puts that order in the not-printed list.
                            if (DataConvert.ToBoolean(parms[0]) && !DataConvert.ToBoolean(order.Isdeliveryprinted))
                            {
                                ordersForNotPrinted.Add(order);
                            }
                            else if (DataConvert.ToBoolean(parms[1]) && !DataConvert.ToBoolean(order.Islogisticsprinted))
                            {
                                ordersForNotPrinted.Add(order);
                            }
                            else if (DataConvert.ToBoolean(parms[2])
                              && !DataConvert.ToBoolean(order.Islogisticsprinted)
                              && !DataConvert.ToBoolean(order.Isdeliveryprinted))
                            {
                                ordersForNotPrinted.Add(order);
                            }
                        }
                    }
                }
            }
            // The two lists are returned as the single key/value pair of a dictionary, which
            // GetSelectedOrderWithSort reads back.
            if (orders != null && ordersForNotPrinted != null)
            {
                bills.Add(orders, ordersForNotPrinted);
            }

            return bills;
        }

        /// <summary>
        /// Stores the merge map and the mode used by GetUniteOrders. Keys must follow the
        /// receiver-key format name;mobile;street address, and values are ';'-separated order
        /// codes.
        /// </summary>
        public void SetUniteView(Dictionary<string, string> dicUnite, bool unite)
        {
            _isUnite = unite;
            _dicUnite = dicUnite;
        }

        /// <summary>
        /// 获取需要合并打印的订单
        /// </summary>
        private void GetUniteOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            bool isCancel = false;
            // When _isUnite is false, each not-printed selected order pulls in every other
            // mergeable order with its receiver key. When _isUnite is true, selected orders are
            // counted per receiver key, and more orders are fetched only when that count differs
            // from the number of codes stored for the key.
            if (_isUnite == false)
            {
                //按照收件人地址合并
                IList<Bill_order> addOrderList;
                addOrderList = new List<Bill_order>();
                foreach (Bill_order order in selectedOrdersNotPrented)
                {
                    // Example: name "A", mobile "138" and address "X" give the key "A;138;X",
                    // which must match a key in _dicUnite.
                    string key = order.Receivername + ";" + order.Receivermobile + ";" + order.Receiverstreetaddress;

                    if (_dicUnite.ContainsKey(key))
                    {
                        IList<Bill_order> lstOrders = this.GetUniteBillOrderList(_dicUnite[key], order.Ordercode);
                        if (lstOrders != null && lstOrders.Count > 0)
                        {
                            foreach (Bill_order billorder in lstOrders)
                            {
                                // Find needs the as-casts to List<Bill_order> to succeed, so the
                                // ref lists must be List<Bill_order> instances. Candidates are
                                // compared by Id. The same order can enter addOrderList twice when
                                // two selected orders share a key; the Id checks when adding keep
                                // the selection lists free of duplicates.
                                if (billorder != null && (selectedOrdersNotPrented as List<Bill_order>).Find(
                                  p => { return p.Id == billorder.Id; }) == null)
                                {
                                    addOrderList.Add(billorder);
                                }
                            }
                        }
                    }
                }
                //选择可合并订单提示框
                if (addOrderList != null && addOrderList.Count > 0)
                {
                    // Here only a No answer cancels, and any other result merges. The _isUnite
                    // branch below merges only on OK.
                    if (OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false) == DialogResult.No)
                    {
                        isCancel = true;
                    }

                    if (isCancel == false)
                    {
                        // Each added order goes into both lists, and each list skips it when it
                        // already holds an order with the same Id.
                        foreach (Bill_order order in addOrderList)
                        {
                            if ((selectedOrdersNotPrented as List<Bill_order>).Find(
                                    p => { return p.Id == order.Id; }) == null)
                            {
                                selectedOrdersNotPrented.Add(order);
                            }
                            if ((selectedOrders as List<Bill_order>).Find(
                                    p => { return p.Id == order.Id; }) == null)
                            {
                                selectedOrders.Add(order);
                            }
                        }
                    }
                }

            }
            else
            {
                IList<Bill_order> addOrderList = new List<Bill_order>();
                // dicReceiverInfo counts selected orders per receiver key. dicNotPrinted holds the
                // codes already in the not-printed list, so fetched orders with those codes are
                // not added again.
                Dictionary<string, int> dicReceiverInfo = new Dictionary<string, int>();
                Dictionary<string, string> dicNotPrinted = new Dictionary<string, string>();
                foreach (Bill_order order in selectedOrdersNotPrented)
                {
                    string key = order.Receivername + ";" + order.Receivermobile + ";" + order.Receiverstreetaddress;
                    if (dicReceiverInfo.ContainsKey(key))
                    {
                        dicReceiverInfo[key] += 1;
                    }
                    else
                    {

                        dicReceiverInfo.Add(key, 1);
                    }
                    //得到已选择对此地址需要合并的订单
                    if (!dicNotPrinted.ContainsKey(order.Ordercode))
                    {
                        dicNotPrinted.Add(order.Ordercode, order.Ordercode);
                    }
                }
                if (dicReceiverInfo != null && dicReceiverInfo.Count > 0)
                {
                    foreach (string key in dicReceiverInfo.Keys)
                    {
                        if (_dicUnite.ContainsKey(key))
                        {
                            string[] ordercodes = _dicUnite[key].Split(';');
                            //判断当前地址下已选单数是否是合并订单数
                            if (dicReceiverInfo[key] != ordercodes.Length)
                            {
                                // An empty ordercode means GetUniteBillOrderList excludes no code
                                // from the group.
                                IList<Bill_order> lstOrders = this.GetUniteBillOrderList(_dicUnite[key], "");
                                if (lstOrders != null && lstOrders.Count > 0)
                                {
                                    foreach (Bill_order billorder in lstOrders)
                                    {
                                        if (!dicNotPrinted.ContainsKey(billorder.Ordercode))
                                        {
                                            addOrderList.Add(billorder);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                //选择可合并订单提示框
                if (addOrderList != null && addOrderList.Count > 0)
                {
                    if (OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false) == DialogResult.OK)
                    {
                        foreach (Bill_order order in addOrderList)
                        {
                            if ((selectedOrdersNotPrented as List<Bill_order>).Find(
                                    p => { return p.Id == order.Id; }) == null)
                            {
                                selectedOrdersNotPrented.Add(order);
                            }
                            if ((selectedOrders as List<Bill_order>).Find(
                                    p => { return p.Id == order.Id; }) == null)
                            {
                                selectedOrders.Add(order);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 获取合并订单集合
        /// </summary>
        /// <param name="OrderCodes">;1;1;1; </param>
        /// <returns></returns>
        private IList<Bill_order> GetUniteBillOrderList(string OrderCodes, string ordercode)
        {
            // Outer ';' characters are trimmed before splitting, so ";c1;c2;" yields c1 and c2. A
            // value without any ';' returns an empty list. The code equal to ordercode is skipped.
            // Only orders that load and have an empty Deliveryprintno are kept, so orders with a
            // delivery print number are never merged in.
            IList<Bill_order> lstOrders = new List<Bill_order>();
            if (!string.IsNullOrEmpty(OrderCodes) && OrderCodes.Contains(";"))
            {
                string[] ordercodes = OrderCodes.Trim(';').Split(';');
                if (ordercodes.Length > 0)
                {
                    foreach (string id in ordercodes)
                    {
                        if (!string.IsNullOrEmpty(id) && ordercode != id)
                        {
                            Bill_order order = OrderListPresenter.GetBillOrder(id);
                            if (order != null && string.IsNullOrEmpty(order.Deliveryprintno))
                            {
                                lstOrders.Add(order);
                            }
                        }
                    }
                }
            }
            return lstOrders;
        }

        private void GetAfterSaleOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            // The progress-bar result is read by position: items 0 and 1 are the filtered lists
            // and items 2 and 3 are the messages, in the order GetAfterSaleOrdersLoading adds
            // them. Both ref lists are replaced, and up to two information boxes follow, one for
            // after-sale orders and one for cancelled orders.
            var ds = ExcuteUseProgessBar.Excute("检测订单状态", new ExcuteDelegate(GetAfterSaleOrdersLoading), selectedOrders, selectedOrdersNotPrented) as List<object>;
            selectedOrders = ds[0] as IList<Bill_order>;
            selectedOrdersNotPrented = ds[1] as IList<Bill_order>;
            string message = ds[2] as string;
            string refundMessage = ds[3] as string;
            if (!string.IsNullOrEmpty(message))
            {
                XtraMessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            if (!string.IsNullOrEmpty(refundMessage))
            {
                XtraMessageBox.Show(refundMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Asks the presenter which selected orders are after-sale and which are refunds, and
        /// removes both groups from the two lists in place. The lists passed in are therefore
        /// changed as well as returned. Contains and Remove match through Bill_order's Equals, so
        /// the presenter's results must compare equal to the selected objects.
        /// </summary>
        private object GetAfterSaleOrdersLoading(params object[] obj)
        {
            List<object> list = new List<object>();
            IList<Bill_order> selectedOrders = obj[0] as IList<Bill_order>;
            IList<Bill_order> selectedOrdersNotPrented = obj[1] as IList<Bill_order>;
            string message = string.Empty;
            string refundMessage = string.Empty;

            IList<Bill_order> refundAfterSaleOrders = new List<Bill_order>();
            IList<Bill_order> afterSaleOrders = OrderListPresenter.GetAfterSaleOrders(selectedOrders, out refundAfterSaleOrders);
            if (afterSaleOrders != null && afterSaleOrders.Count > 0)
            {
                foreach (Bill_order order in afterSaleOrders)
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
                // One message covers the whole after-sale group, however many orders were removed.
                message = "选择的订单中包含有售后订单，将会被自动过滤。";
            }
            if (refundAfterSaleOrders != null && refundAfterSaleOrders.Count > 0)
            {
                foreach (Bill_order order in refundAfterSaleOrders)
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
                refundMessage = "选择的订单中包含有取消订单，将会被自动过滤。";
            }
            list.Add(selectedOrders);
            list.Add(selectedOrdersNotPrented);
            list.Add(message);
            list.Add(refundMessage);
            return list;
        }
        #endregion

        /// <summary>
        /// Passing false disables the express combo and the city button and makes the logistics
        /// number, receiver, phone and street address fields read-only. Passing true reverses this.
        /// </summary>
        private void DisableOrEnableDetailControls(bool enbale)
        {
            this.cmbExpressCompany.Enabled = enbale;
            this.txtlogisticsNo.Properties.ReadOnly = !enbale;
            this.txtReceiver.Properties.ReadOnly = !enbale;
            this.txtCellPhone.Properties.ReadOnly = !enbale;
            this.btnSettingCity.Enabled = enbale;
            this.txtStreetAddress.Properties.ReadOnly = !enbale;
        }

        public void BatchDeleteRefresh(IList<int> orderIds)
        {
            // Matching rows are collected first and removed in a second loop, so the Rows
            // collection is not changed while foreach enumerates it.
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in this.dgvOrderList.Rows)
            {
                int id = DataConvert.ToInt(row.Cells["colOrderId"].Value);
                if (orderIds.Contains(id))
                {
                    rows.Add(row);
                }
            }
            foreach (DataGridViewRow row in rows)
            {
                this.dgvOrderList.Rows.Remove(row);
            }
            // After the removals, SortRowHeaderIndex is called on the grid's remaining rows.
            this.dgvOrderList.SortRowHeaderIndex();
        }
    }
}
