/*
 * Drives the order list screen: searching and paging, the detail pane for the selected order,
 * saving edits, and the grid's right-click menu. Filter combos, the search box and the search
 * button all end in SearchData, which builds an OrderListSearchConditionEntity from the controls
 * and hands it to OrderListPresenter to count pages and load rows. Selecting a grid row sets the
 * shared _orderId and _sysId, asks the presenter for that order's details, and enables or disables
 * the detail editors. Saving reads the detail editors into the Bill_order held in the selected
 * row's Tag, sends it through the presenter, and on success copies the new values back into the
 * grid row. Print-state menu items call UpdateLogistiscNoOrDeliveryState and then relabel the grid
 * only when _printStateSaved reports the save went through.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.Common;
using jalrero.Controls;
using jalrero.DbEntity;
using jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
namespace jalrero.AliC2MOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {   
        
        /// <summary>
        /// Shows the selection count and loads the first selected order into the detail pane,
        /// switching its payment labels by the row's colSysId.
        /// </summary>
        private void dgvOrderList_SelectionChanged(object sender, EventArgs e)
        {          
            // The count label is refreshed before the NotCauseSelectionChanged check, so it stays
            // correct even when detail loading is suppressed.
            int selectRow = dgvOrderList.SelectedRows.Count;
            lblSelectCount.Text="当前选中 "+selectRow+" 条订单";
            // Right-aligns the label to the grid's right edge: a grid at X 10 with width 800 ends
            // at 810, so a label 120 wide is placed at X 690.
            int x = this.dgvOrderList.Location.X + this.dgvOrderList.Width;
            lblSelectCount.Location = new Point(x - lblSelectCount.Width, lblSelectCount.Location.Y);

            if (this.dgvOrderList.NotCauseSelectionChanged)
                return;
            // Reset first so that with no selected row _orderId stays 0; _sysId keeps its last
            // value.
            _orderId = 0;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                _orderId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colOrderId"].Value);
                _sysId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSysId"].Value);

                if (_sysId == 1) //淘宝
                {
                    lblPaypal.Text = "支付宝账号";
                    lblPaypalTadeAccount.Text = "支付宝交易号";
                }
                else if (_sysId == 2) //拍拍
                {
                    lblPaypal.Text = "财付通账号";
                    lblPaypalTadeAccount.Text = "财付通交易号";
                }
                else
                {
                    lblPaypal.Text = "支付宝账号";
                    lblPaypalTadeAccount.Text = "支付宝交易号";
                }

                OrderListPresenter.LoadOrderDetails(_orderId);
                // Detail editors are editable only when colSate is 1 or 2 and the order is not
                // flagged isDelete = 1; every other row gets read-only details.
                if ((DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 1 ||
                    DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 2) &&
                   DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) != 1)
                {
                    DisableOrEnableDetailControls(true);
                }
                else
                {
                    DisableOrEnableDetailControls(false);
                }

                // Save and re-download are re-enabled here after ClearOrderProductDetail turned
                // them off during a search.
                btnSave.Enabled = true;
                btnRedownloadOrder.Enabled = true;
            }
        }

        private void ClearPackageOperationInfo()
        {
        }

        /// <summary>
        /// Looks up tracking entries for a logistics number and caches them in expressInfoDic. The
        /// presenter is called only on a cache miss.
        /// </summary>
        private void LoadPackageOpreationInfo(string logististNo,string sendGoodsTime)
        {
            IList<DeliveryDetails> lstDeliveryDetails = null;
            Dictionary<string, IList<DeliveryDetails>> dicDeliveryDetails = new Dictionary<string, IList<DeliveryDetails>>();
            String message = "";
            // Only non-null results are cached, so a lookup that returned null is tried again next
            // time.
            if (!expressInfoDic.ContainsKey(logististNo))
            {
                lstDeliveryDetails = OrderListPresenter.GetPackageDeliveryInfo(logististNo,_expressCompanyId, out message);
                if (lstDeliveryDetails != null)
                {
                    dicDeliveryDetails.Add(logististNo, lstDeliveryDetails);
                    expressInfoDic.Add(logististNo, dicDeliveryDetails);
                }
            }
            else
            {
                // Each cached value is a dictionary with one entry keyed by the same number, so
                // taking the first entry yields the stored list.
                dicDeliveryDetails = expressInfoDic[logististNo];
                foreach (var kv in dicDeliveryDetails)
                {
                    lstDeliveryDetails = kv.Value;
                    break;
                }
            }

            for (int i = 0; lstDeliveryDetails != null && i < lstDeliveryDetails.Count; ++ i)
            {
            }
        }
        #region 搜索
        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchData();
        }

        private void txtSearchCondition_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SearchData();
            }
        }
        #endregion
        #region 高级搜索
        /// <summary>
        /// If the advanced search leaves no row selected, the detail pane is cleared so it doesn't
        /// show a stale order.
        /// </summary>
        private void btnHighSearch_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowHighSearchView();         
            if (this.dgvOrderList.SelectedRows.Count <= 0)
            {
                ClearOrderProductDetail();
            }
        }
        #endregion
        #region 城市设置
        private void btnSettingCity_Click(object sender, EventArgs e)
        {
            // Passes the platform id of the last selected order, so the result depends on which
            // row was selected most recently.
            OrderListPresenter.SettingLocationCity(_sysId);
        }
        #endregion
        #region 保存
        private void btnSave_Click(object sender, EventArgs e)
        {          
            // Saving works on exactly one order: nothing selected returns silently, more than one
            // shows a warning.
            if (dgvOrderList.SelectedRows.Count == 0) 
            {
                return;
            }
            if (dgvOrderList.SelectedRows.Count > 1)
            {
                XtraMessageBox.Show("请选择单条订单，多条订单无法保存");
                return;
            }

            if (dgvOrderList.SelectedRows.Count > 0)
            {
                int lastIndex = dgvOrderList.SelectedRows.Count - 1;
                // The Bill_order comes from the row's Tag, so fields without an editor here keep
                // the values loaded with the row.
                var order = dgvOrderList.SelectedRows[lastIndex].Tag as Bill_order;
                order.Id = _orderId;
                order.Orderremark = txtSellerRemark.Text.Trim();
                order.Orderremarkflag = DataConvert.ToInt(cmbEvolateImage.SelectedValue);
                order.Logisticscompanyid = DataConvert.ToInt(cmbExpressCompany.SelectedValue);
                // The company name is taken from the selected Bean only when a value is selected;
                // otherwise the previous name stays and only the id is overwritten.
                if (!string.IsNullOrEmpty(DataConvert.ToString(cmbExpressCompany.SelectedValue)))
                {
                    order.Logisticscompany = (cmbExpressCompany.SelectedItem as Bean).Name;
                }
                order.Logisticsno = txtlogisticsNo.Text.Trim();
                // Text containing '*' is treated as a masked display and not written back, so the
                // stored receiver name keeps its old value; the mobile, street address and phone
                // below follow the same rule.
                if (!txtReceiver.Text.Contains("*"))
                {
                    order.Receivername = txtReceiver.Text.Trim();
                }
                if (!txtCellPhone.Text.Trim().Contains("*"))
                {
                    order.Receivermobile = txtCellPhone.Text.Trim();
                }
                order.Receiverdistrict = txtCity.Text.Trim();
                // The district id is read from the city box's Tag, which ClearOrderProductDetail
                // resets to an empty string, giving 0 here.
                order.Receiverdistrictid = DataConvert.ToInt(txtCity.Tag);
                if (!txtStreetAddress.Text.Trim().Contains("*"))
                {
                    order.Receiverstreetaddress = txtStreetAddress.Text.Trim();
                }
                if (!txtPhone.Text.Trim().Contains("*"))
                {
                    order.Receiverphone = txtPhone.Text.Trim();
                }
                order.Receiverzip = txtZipCode.Text.Trim();
                order.Invoicename = txtInvoiceHead.Text.Trim();
                order.Buyercustom1 = txtCustomer_1.Text.Trim();
                order.Buyercustom2 = txtCustomer_2.Text.Trim();
                order.Buyercustom3 = txtCustomer_3.Text.Trim();


                if (OrderListPresenter.SaveOrderDetail(order))
                {
                    XtraMessageBox.Show("保存成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    // The grid row is updated only after the presenter reports success, so a
                    // failed save leaves the list unchanged.
                    UpdateListInfo(order);
                }
                else
                {
                    XtraMessageBox.Show("保存出错！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }

            }
        }
        /// <summary>
        /// Writes the saved order back into the grid so the list matches the detail pane without a
        /// new search.
        /// </summary>
        private void UpdateListInfo(Bill_order order)
        {
            // The remark cell shows an image picked from the remark flag, with the remark text as
            // its tooltip.
            dgvOrderList.CurrentRow.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
            dgvOrderList.CurrentRow.Cells["colremark"].ToolTipText = order.Orderremark;
            
             // Each column is written only if _allColumns lists it, because the grid's columns
             // come from the search result and may leave some of these out.
             if (_allColumns.Contains("receiverPhone"))
                 dgvOrderList.CurrentRow.Cells["receiverPhone"].Value = order.Receiverphone;
             if (_allColumns.Contains("receiverMobile"))
                 dgvOrderList.CurrentRow.Cells["receiverMobile"].Value = order.Receivermobile;
             if (_allColumns.Contains("receiverZip"))
                 dgvOrderList.CurrentRow.Cells["receiverZip"].Value = order.Receiverzip;
             if (_allColumns.Contains("logisticsNo"))
                 dgvOrderList.CurrentRow.Cells["logisticsNo"].Value = order.Logisticsno;
             if (_allColumns.Contains("logisticsCompany"))
                 dgvOrderList.CurrentRow.Cells["logisticsCompany"].Value = order.Logisticscompany;
             if (_allColumns.Contains("receiverStreetAddress"))
                 dgvOrderList.CurrentRow.Cells["receiverStreetAddress"].Value = order.Receiverstreetaddress;
             if (_allColumns.Contains("receiverDistrict"))
                 dgvOrderList.CurrentRow.Cells["receiverDistrict"].Value = order.Receiverdistrict;
             if (_allColumns.Contains("orderRemark"))
                 dgvOrderList.CurrentRow.Cells["orderRemark"].Value = order.Orderremark;
             if (_allColumns.Contains("receiverName"))
                 dgvOrderList.CurrentRow.Cells["receiverName"].Value = order.Receivername;
           
            // Stores the updated entity back in the Tag so a later save starts from the values
            // just saved.
            int rowIndex = dgvOrderList.SelectedRows.Count - 1;
            dgvOrderList.SelectedRows[rowIndex].Tag = order;
        }
        #endregion
        /// <summary>
        /// Re-downloads the order whose code is in the detail pane, using the shop id from the
        /// current grid row. An empty order code does nothing.
        /// </summary>
        private void btnRedownloadOrder_Click(object sender, EventArgs e)
        {
            int shopId = 0;
            string trades = txtOrderCode.Text.Trim();
            shopId = DataConvert.ToInt(dgvOrderList.CurrentRow.Cells["colOrderShopId"].Value);
            if (trades.Length > 0)
            {
                OrderListPresenter.DownloadOrder(trades, shopId,true);
            }
        }
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The payment label pair depends on whether the express company combo has selected
            // text: empty gives the first pair, otherwise the second.
            if (cmbExpressCompany.SelectedText == string.Empty)
            {
                lblPaypal.Text = "支付宝账号";
                lblPaypalTadeAccount.Text = "支付宝交易号";
            }
            else
            {
                lblPaypal.Text = "财付通账号";
                lblPaypalTadeAccount.Text = "财付通交易号";
            }
            SearchData();
        }

        /// <summary>
        /// Order state "5" (treated as abandoned orders in the context-menu handler below) turns
        /// off the batch edit, print, send and evaluate toolbar items; any other state turns them
        /// on. A new search follows either way.
        /// </summary>
        private void cmbOrderState_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbOrderState.SelectedValue.ToString() == "5")
            {
                tsdBatchEdit.Enabled = false;
                tsdPrintLogistics.Enabled = false;
                tsdPrintDelivery.Enabled = false;
                tsdPrintTogher.Enabled = false;
                tsbBatchSendGoods.Enabled = false;
                tsbBatchEovalute.Enabled = false;
            }
            else
            {
                tsdBatchEdit.Enabled = true;
                tsdPrintLogistics.Enabled = true;
                tsdPrintDelivery.Enabled = true;
                tsdPrintTogher.Enabled = true;
                tsbBatchSendGoods.Enabled = true;
                tsbBatchEovalute.Enabled = true;
            }
            SearchData();
        }

        /// <summary>
        /// Before searching, runs a one-time pass that reassigns each order's shipping company from
        /// the default set for its district.
        /// </summary>
        private void cmbship_SelectedIndexChanged(object sender, EventArgs e)
        {
            //发货排序
            var updateShipSortingData = ConfigData.GetUserConfig("AppConfig", "shipSortingData", "updateShipSortingData", "false");
            // The user config flag makes this pass run once: it runs while the flag is missing or
            // "false" and is set to "true" afterwards, even if no rows were found.
            if (string.IsNullOrEmpty(updateShipSortingData) || updateShipSortingData == "false") //纠正仓库排序批处理
            {
                //根据当前订单的地区查询这个地区在系统中的设置的默认仓库
                //根据设置的默认仓库给订单适用对应的仓库
                DataTable dtDC = OrderListPresenter.GetDistrictIdAndCompanyId();
                //获取所有的待发货订单
                DataTable dt = OrderListPresenter.GetOrderInfo();
                if (dtDC != null && dtDC.Rows.Count > 0 && dt != null && dt.Rows.Count > 0)
                {
                    // For each order, the first district row whose tid equals the order's
                    // receiverDistrictID decides. An update is issued only when buyerIMType
                    // differs from that row's shipcompanyid, and the inner loop stops at that
                    // first match.
                    foreach (DataRow row in dt.Rows)
                    {
                        if (dtDC != null && dtDC.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtDC.Rows)
                            {
                                if (DataConvert.ToInt(row["receiverDistrictID"].ToString()) == DataConvert.ToInt(dr["tid"].ToString()))
                                {
                                    if(DataConvert.ToInt(row["buyerIMType"].ToString()) != DataConvert.ToInt(dr["shipcompanyid"].ToString()))
                                    {
                                        OrderListPresenter.UpdateOrderCompanyId(DataConvert.ToInt(dr["shipcompanyid"].ToString()), row["ordercode"].ToString());
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
                ConfigData.SetUserConfig("AppConfig", "shipSortingData", "updateShipSortingData", "true");
            }
            SearchData();
        }

        private void cmbPrintState_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }
        private void cmbOrderTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }
        #region 组装查询数据
        /// <summary>
        /// Builds search conditions from the filter controls, clears the grid and detail pane, and
        /// loads one page of results through the presenter.
        /// </summary>
        public void SearchData()
        {
            var searchEntity = new OrderListSearchConditionEntity();
            //是否需要清除数据
            if (dgvOrderList.Rows.Count > 0)
            {
                dgvOrderList.Rows.Clear();
                GC.Collect();
            }
            // The box may still hold its hint text; it is cleared here so the hint is never sent
            // as a keyword.
            if (txtSearchCondition.Text.Trim() == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割")
            {
               txtSearchCondition.Text = string.Empty;
            }
            searchEntity.shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            searchEntity.orderState = DataConvert.ToInt(cmbOrderState.SelectedValue);
            searchEntity.printState = DataConvert.ToInt(cmbPrintState.SelectedValue);
            searchEntity.sortingStyle = cmbSorting.SelectedIndex;
            // Full-width commas become ASCII commas so several order or waybill numbers can be
            // split: "A，B" becomes "A,B".
            searchEntity.keyWord = txtSearchCondition.Text.Trim() == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割" ? string.Empty : txtSearchCondition.Text.Trim().Replace("，", ",");
            searchEntity.orderTimeValue = DataConvert.ToInt(cmbOrderTime.SelectedValue);
            searchEntity.combinationSort = DataConvert.ToString(cmbSearchCondition.SelectedValue);
            searchEntity.unite = DataConvert.ToInt(cmbUnite.SelectedValue);
            // A ship filter value of -2 is sent as 0.
            searchEntity.shipCompanyId = DataConvert.ToInt(cmbship.SelectedValue) == -2 ? 0 : DataConvert.ToInt(cmbship.SelectedValue);
            searchEntity.message = "";

            var newdicProvinceId = new Dictionary<bool, string>();
            // A province filter set elsewhere in _dicProvinceId is used for this one search and
            // then replaced with an empty dictionary, so the next search falls back to the
            // district combo.
            if (_dicProvinceId != null && _dicProvinceId.Count > 0)
            {
                newdicProvinceId = _dicProvinceId;
                _dicProvinceId = new Dictionary<bool, string>();
            }
            else
            {
                // The district combo value is expected as two ';'-separated parts; the second is
                // parsed as the screening id. A value of "-1" or any other number of parts adds no
                // filter.
                var tmpItem = cmbDistrictScreening.SelectedItem as Bean;
            if (tmpItem != null && tmpItem.Value != "-1")//通过地区组合条件筛选过来的订单
            { 
                var tmps = tmpItem.Value.Split(new char[] { ';' });
                if (tmps.Length == 2)          
                {
                   var ds = OrderListPresenter.GetDistrictScreening(DataConvert.ToInt(tmps[1]));
                   if (ds != null)
                   {
                       // The dictionary key says whether FilterValue is an include (true) or
                       // exclude (false) filter; it holds at most one entry.
                       if (ds.IsContain)
                           newdicProvinceId.Add(true,ds.FilterValue);
                       else
                           newdicProvinceId.Add(false, ds.FilterValue);
                   }
                }
            }
            }
           

            searchEntity.dicProvinceId = newdicProvinceId;

            //清除掉之前的 订单
            ClearOrderProductDetail();
            // A fresh search resets paging with InitPage(true) and recounts pages and orders. When
            // _isTurnPage is set by page navigation, the existing counts and _pageNum are kept.
            // The flag is cleared afterwards so the next search is fresh again.
            if (!_isTurnPage)
            {
                InitPage(true);
                _pageCount = OrderListPresenter.GetTotalPageCount(searchEntity, out _orderCount);
            }
            _isTurnPage = false;

            searchEntity.pageNum = _pageNum;
            OrderListPresenter.SearchColumnsAndData(searchEntity);
            // With only one page, paging controls are disabled.
            if (_pageCount > 0)
            {
                lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
                if (_pageCount < 2)
                {
                    SetPageEnable(false);
                }
            }
            else//首次安装程序及没有订单时异常
            {
                // When no page count comes back and unite is 1, the label reports a single page
                // holding all _orderCount orders; otherwise it reports zero pages and zero orders.
                if (searchEntity.unite == 1)
                {
                    lblPageMessage.Text = "共1页,当前第1页,每页显示" + _orderCount + "条订单,总共" + _orderCount + "条订单";
                    SetPageEnable(false);
                }
                else
                {
                    lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize + "条订单,总共0条订单";
                    SetPageEnable(false);
                }
            }
          
        }
        #endregion

        #region 刷新查询数据（搜索库存不足所有待发货订单）
        /// <summary>
        /// 刷新查询数据（搜索库存不足所有待发货订单）
        /// </summary>
        public  void SearchData(OrderListSearchConditionEntity searchEntity)
        {         
            InitPage(true);
            _pageCount = OrderListPresenter.GetTotalPageCount(searchEntity, out _orderCount);
            searchEntity.message = "待发货订单中存在可合并订单，是否优先处理？";

            searchEntity.pageNum = _pageNum;
            OrderListPresenter.SearchColumnsAndData(searchEntity);
            if (_pageCount > 0)
            {
                lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
                if (_pageCount < 2)
                {
                    SetPageEnable(false);
                }
            }
            else//首次安装程序及没有订单时异常
            {
                lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize + "条订单,总共0条订单";
                SetPageEnable(false);
            }
        }
        #endregion
        #region 设置当前下载按钮Tootip信息
        /// <summary>
        /// Fetches total and monthly order counts and shows the tooltip just below the toolbar,
        /// left of its settings and delete buttons.
        /// </summary>
        public  void ShowTooltip()
        {
            //统计所有订单数及月订单数
            OrderListPresenter.GetBillOrderHistoryCount(out _totalCount, out _monthCount);
            var pt = base.PointToScreen(this.tsMain.Location);
            var y = pt.Y + tsMain.Height;
            // X is the toolbar's right edge minus both button widths: a toolbar at screen X 100
            // and width 900, with buttons 80 and 60 wide, gives 860.
            var x = pt.X + tsMain.Width - this.tsdSysSetting.Width - toolStripSplitBtDelete.Width;
            var ptiii = new Point(x, y);
            OrderListPresenter.TooltipViewShow(ptiii, _totalCount, _monthCount);
        }
        #endregion
        #region 清除详细信息
        /// <summary>
        /// Empties the product grid and every detail editor, and disables editing, Save and
        /// re-download until a row is selected again.
        /// </summary>
        private void ClearOrderProductDetail()
        {
            dgvOrderProduct.Rows.Clear();
            DisableOrEnableDetailControls(false);
            btnRedownloadOrder.Enabled = false;
            btnSave.Enabled = false;

            txtBuyerMessage.Text = string.Empty;
            txtBuyerNick.Text = string.Empty;
            txtOrderCode.Text = string.Empty;
            txtOrderTime.Text = string.Empty;

            txtSellerRemark.Text = string.Empty;
            // The remark flag resets to "0" and the express company to "-1", matching no real
            // selection.
            cmbEvolateImage.SelectedValue = "0";

            txtPayType.Text = string.Empty;
            txtPaypal.Text = string.Empty;
            txtPaypalAccount.Text = string.Empty;
            txtEmail.Text = string.Empty;

            txtTotalPrice.Text = string.Empty;
            txtPostFee.Text = string.Empty;
            txtPayTotalPrice.Text = string.Empty;

            cmbExpressCompany.SelectedValue = "-1";
            txtlogisticsNo.Text = string.Empty;
            txtReceiver.Text = string.Empty;
            txtCellPhone.Text = string.Empty;
            txtCity.Text = string.Empty;
            txtCity.Tag = string.Empty;
            txtStreetAddress.Text = string.Empty;
            txtPhone.Text = string.Empty;
            txtZipCode.Text = string.Empty;
            txtInvoiceHead.Text = string.Empty;
            txtCustomer_1.Text = string.Empty;
            txtCustomer_2.Text = string.Empty;
            txtCustomer_3.Text = string.Empty;
            txtSplitCode.Text = string.Empty;
        }
        #endregion
        #region 产品详细列表单元格编辑结束事件
        /// <summary>
        /// Saves edits to a product's short name or sales property as soon as a cell edit ends.
        /// </summary>
        private void dgvOrderProduct_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {   
            if (e.RowIndex < 0)
                return;
            if (e.ColumnIndex < 0)
                return;
            var currentDataGridView = sender as DataGridView;
            if (currentDataGridView.Columns[e.ColumnIndex].Name == "colProductShortName")//修改商品简称
            {
                // For an order flagged isDelete = 1, a non-empty edit is refused and the cell is
                // blanked. An empty edit still falls through to the save branch and is saved as an
                // empty value.
                if (dgvOrderList.SelectedRows.Count > 0 && DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1 &&
                    !string.IsNullOrEmpty(DataConvert.ToString(currentDataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    currentDataGridView[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                    return;
                }
                else
                {
                    // The edited text is committed into the cell first, because the entity below
                    // reads the cell's Value rather than the edit buffer.
                    currentDataGridView[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(currentDataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                    // The short name is saved with the row's online key, name, code and shop id;
                    // these cell values are what the presenter receives.
                    var itemShortName = new Bill_itemShortName();
                    itemShortName.Itemshortname = DataConvert.ToString(currentDataGridView[e.ColumnIndex, e.RowIndex].Value);
                    itemShortName.Onlinekey = DataConvert.ToString(currentDataGridView["colOnlineKey", e.RowIndex].Value);
                    itemShortName.Itemname = DataConvert.ToString(currentDataGridView["colProductName", e.RowIndex].Value);
                    itemShortName.Code = DataConvert.ToString(currentDataGridView["colProductCode", e.RowIndex].Value);
                    itemShortName.Shopid = DataConvert.ToInt(currentDataGridView["colShopId", e.RowIndex].Value);
                    OrderListPresenter.SaveProductShortName(itemShortName);
                }
            }
            if (currentDataGridView.Columns[e.ColumnIndex].Name == "colSellProp")//修改商品属性
            {
                if (dgvOrderList.SelectedRows.Count > 0 && DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1 &&
                    !string.IsNullOrEmpty(DataConvert.ToString(currentDataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    currentDataGridView[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                    return;
                }
                else
                {
                    currentDataGridView[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(currentDataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                    var productDetail = new Bill_orderProduct();
                    // The sales property is saved against the product row's colId, not against the
                    // order.
                    productDetail.Id = DataConvert.ToInt(currentDataGridView["colId", e.RowIndex].Value);
                    productDetail.Productsellproperty = DataConvert.ToString(currentDataGridView[e.ColumnIndex, e.RowIndex].Value);
                    OrderListPresenter.SaveProductDetail(productDetail);
                }
            }
        }
        #endregion
        #region 当前行右键弹出
        /// <summary>
        /// Before the menu opens, shows recover and/or abandon items to match the state filter: "5"
        /// shows only recover, "-1" shows both, any other state shows only abandon.
        /// </summary>
        private void dgvOrderList_MouseDown(object sender, MouseEventArgs e)
        {
            if (cmbOrderState.SelectedValue.ToString() == "5")//废弃订单
            {
                tsRecoveryOrder.Visible = true;
                tsAbandonOrder.Visible = false;
            }
            else if (cmbOrderState.SelectedValue.ToString() != "-1")
            {
                tsRecoveryOrder.Visible = false;
                tsAbandonOrder.Visible = true;
            }
            else
            {
                tsRecoveryOrder.Visible = true;
                tsAbandonOrder.Visible = true;
            }
            // The context menu is attached only on a right-button press.
            if (e.Button == MouseButtons.Right)
            {
                dgvOrderList.ContextMenuStrip = contextMenuOrder;
            }
        }
        #endregion
        #region 右键选择功能
        private void tsSelectAll_Click(object sender, EventArgs e)
        {//全选
            dgvOrderList.SelectAll();
        }

        private void tsReverseSelect_Click(object sender, EventArgs e)
        {//反选
            dgvOrderList.ReverseSelect();
        }

        private void tsClearSelect_Click(object sender, EventArgs e)
        {//清除
            dgvOrderList.ClearSelection();
        }

        /// <summary>
        /// Adds every row with the same buyer nick as the current row to the selection; rows
        /// already selected stay selected, and an empty nick matches all other empty nicks.
        /// </summary>
        private void tsMenuSelectOrderForOnePerson_Click(object sender, EventArgs e)
        {//选择同一个买家的订单
            if (dgvOrderList.Rows.Count > 0 && dgvOrderList.CurrentRow != null)
            {
                string buyName = DataConvert.ToString(dgvOrderList.CurrentRow.Cells["colbuyerNick"].Value);
                foreach (DataGridViewRow row in dgvOrderList.Rows)
                {
                    if (DataConvert.ToString(row.Cells["colbuyerNick"].Value) == buyName)
                    {
                        row.Selected = true;
                    }
                }
            }
        }

        #endregion

        #region 右键批量操作功能


        private void tsBatchEditPrintInfo_Click(object sender, EventArgs e)
        {
            BatchEditPrintInfo();
        }

        private void tsBatchEditSellerRemark_Click(object sender, EventArgs e)
        {
            //批量给订单添加卖家备注
            BatchEditSellerRemark();
        }

        private void tsBatchSenderInfo_Click(object sender, EventArgs e)
        {
            BatchEditSenderInfo();
        }

        #endregion
        /// <summary>
        /// The first argument is the new printed state and the second picks the logistics (true) or
        /// delivery (false) print state. Grid text changes only when _printStateSaved reports
        /// success.
        /// </summary>
        private void tsSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(true, true);
            //刷新当前行数据（图标显示）
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("已打印");
        }
        private void tsSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("未打印");
        }

        private void tsSetDeliveryPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(true, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("已打印");
        }

        private void tsDeliveryNotPrint_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("未打印");
        }
        /// <summary>
        /// After a print-state change, passes the orders that no longer match the print filter to
        /// BatchDeleteRefresh.
        /// </summary>
        public  void RefreshPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // For logistics prints, filter "0" or "2" drops orders just marked printed, and "3" or
            // "1" drops orders marked not printed. Example: filter "2" with isPrinted true sends
            // orderIdList to BatchDeleteRefresh.
            if (isLogistisc)
            {
                if ((cmbPrintState.SelectedValue.ToString() == "0" || cmbPrintState.SelectedValue.ToString() == "2") && isPrinted)
                    BatchDeleteRefresh(orderIdList);
                else if ((cmbPrintState.SelectedValue.ToString() == "3" || cmbPrintState.SelectedValue.ToString() == "1") && !isPrinted)
                    BatchDeleteRefresh(orderIdList);
            }
            else
            {
                // For delivery prints, "1" and "2" swap roles: "0" or "1" drops orders marked
                // printed, and "3" or "2" drops orders marked not printed.
                if ((cmbPrintState.SelectedValue.ToString() == "0" || cmbPrintState.SelectedValue.ToString() == "1") && isPrinted)
                    BatchDeleteRefresh(orderIdList);
                else if ((cmbPrintState.SelectedValue.ToString() == "3" || cmbPrintState.SelectedValue.ToString() == "2") && !isPrinted)
                    BatchDeleteRefresh(orderIdList);
            }
        }
    }
}
