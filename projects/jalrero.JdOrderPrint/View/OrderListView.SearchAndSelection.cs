/*
 * Drives the order list screen's searching, paging, row selection and per-order editing. Filter
 * changes, the search box and the Enter key all end in SearchData, which builds an
 * OrderListSearchConditionEntity from the filter controls, works out paging and asks
 * OrderListPresenter to fill the grid. Selecting a row stores _orderId and _sysId, loads details
 * through the presenter and, on the express tab, shows tracking events from a per-waybill cache.
 * Save, re-download, print-state and export handlers all act on the selected rows, so a row must
 * be selected first. ClearOrderProductDetail resets the detail panel whenever the list is
 * reloaded.
 */
using DevExpress.XtraEditors;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace jalrero.JdOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        #region 事件方法
        /// <summary>
        /// Loads the detail panel for the first selected row and decides whether its fields can be
        /// edited. The Save and Re-download buttons are turned on here, but this handler never
        /// turns them off; ClearOrderProductDetail does that.
        /// </summary>
        private void dgvOrderList_SelectionChanged(object sender, EventArgs e)
        {
            // The grid sets this flag while it changes the selection itself, so those changes skip
            // the detail reload.
            if (dgvOrderList.NotCauseSelectionChanged)
                return;

            // Resetting to 0 means that with no selected row the id stays 0. _sysId is not reset
            // and keeps the last selected value, which btnSettingCity_Click then uses.
            _orderId = 0;
            if (this.dgvOrderList.SelectedRows.Count > 0)
            {
                _orderId = DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["colOrderId"].Value);
                _sysId = DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["colSysId"].Value);      
                this.OrderListPresenter.LoadOrderDetails(_orderId);
                // Details stay editable only when the state column is 1 or 2 and the row is not
                // flagged deleted. For example, state 2 with isDelete 1 locks the controls, and
                // state 3 locks them whatever isDelete holds.
                if (DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 1 || DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 2)
                {
                    if (DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) != 1)
                    {
                        DisableOrEnableDetailControls(true);
                    }
                    else
                    {
                        DisableOrEnableDetailControls(false);
                    }
                }
                else
                {
                    DisableOrEnableDetailControls(false);
                }
                // Tracking data is fetched only while the express query tab is showing, so moving
                // through rows on other tabs does not call the tracking service.
                if (TabControl.SelectedTabPage == tabExpressQuery)
                {
                    string logisticsNo=DataConvert.ToString(this.dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
                    string sendGoodsTime=DataConvert.ToString(this.dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value);
                    // A row with no waybill number empties the tracking panel rather than querying
                    // with an empty key.
                    if(!string.IsNullOrEmpty(logisticsNo))
                    {
                        LoadPackageOpreationInfo(logisticsNo,sendGoodsTime);
                    }
                    else
                    {
                        ClearPackageOperationInfo();
                    }
                }
                btnSave.Enabled = true;
                btnRedownloadOrder.Enabled = true;
            }
         
        }

        /// <summary>
        /// Empties the tracking panel and resets the status label to its default caption.
        /// </summary>
        private void ClearPackageOperationInfo()
        {
            this.txtExpressCompanyName.Text = string.Empty;
            this.txtSendGoodsTime.Text = string.Empty;
            this.txtLogististNumber.Text = string.Empty;
            this.lblMessage.Text = "物流信息";
            dgvPackageFollowing.Rows.Clear();
        }

        /// <summary>
        /// Shows the tracking events for one waybill. Results are cached in expressInfoDic, keyed
        /// by waybill number only. Each cache entry is a one-entry dictionary that maps the status
        /// label text to the event list, so a cache hit restores both the label and the rows. The
        /// company name comes from the _expressCompany field, not from the selected row.
        /// </summary>
        private void LoadPackageOpreationInfo(string logististNo, string sendGoodsTime)
        {
           this.txtExpressCompanyName.Text = this._expressCompany;
           this.txtSendGoodsTime.Text = sendGoodsTime;
           this.txtLogististNumber.Text = logististNo;
             IList<DeliveryDetails> deliveryInfoList = null;
             Dictionary<string, IList<DeliveryDetails>> expressDic = new Dictionary<string, IList<DeliveryDetails>>();
             string message = "";
          
             // On the first lookup the presenter is asked for the events. Any reply other than
             // "ok" sets the failure label, and that label is cached too, so later selections of
             // the same waybill show the stored failure without asking again.
             if (!expressInfoDic.ContainsKey(logististNo))
             {
                 deliveryInfoList = this.OrderListPresenter.GetPackageDeliveryInfo(logististNo, this._expressCompanyId, ref message);
                 if (message != "ok")
                 {
                     lblMessage.Text = "查询物流信息失败，建议点击官网查询按钮到官网查询";
                 }
                 else
                 {
                     lblMessage.Text = "物流信息";
                 }
                 expressDic.Add(lblMessage.Text, deliveryInfoList);
                 expressInfoDic.Add(logististNo, expressDic);
             }
             else
             {
                 expressDic = expressInfoDic[logististNo];
                 // The cached dictionary holds exactly one pair, so the loop reads the first pair
                 // and stops.
                 foreach(var expressKeyValue in expressDic)
                 {
                     deliveryInfoList = expressKeyValue.Value;
                     lblMessage.Text = expressKeyValue.Key;
                     break;
                 }
             }
            
             int rowIndex = 0;
             this.dgvPackageFollowing.Rows.Clear();
           // The grid is rebuilt from scratch: each event adds one row with its time in
           // colOperation and its text in colOperationAddress.
           for(int index=0;index<deliveryInfoList.Count;index++)
            {
                rowIndex = this.dgvPackageFollowing.Rows.Add();
                DataGridViewRow row = this.dgvPackageFollowing.Rows[rowIndex];
                row.Cells["colOperation"].Value = deliveryInfoList[index].ftime;
                row.Cells["colOperationAddress"].Value = deliveryInfoList[index].context;
            }

        }

        /// <summary>
        /// Runs the search with the current filters and search text.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            this.SearchData();
        }
       
        /// <summary>
        /// Pressing Enter in the search box runs the same search as the Search button.
        /// </summary>
        private void txtSearchCondition_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.SearchData();
            }
        }

        /// <summary>
        /// 订单列表高级查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHighSearch_Click(object sender, EventArgs e)
        {
            // The advanced search view may reload the list. If nothing is selected afterwards, the
            // detail panel is cleared so it does not keep the previous order.
            this.OrderListPresenter.ShowHighSearchView();
            if (this.dgvOrderList.SelectedRows.Count <= 0)
            { 
                ClearOrderProductDetail();
            }
        }

        /// <summary>
        /// Sets the location city through the presenter, using the _sysId saved by the last row
        /// selection.
        /// </summary>
        private void btnSettingCity_Click(object sender, EventArgs e)
        {
          
            this.OrderListPresenter.SettingLocationCity(this._sysId);
        }


        /// <summary>
        /// Copies the editable detail fields into the Bill_order kept in the selected row's Tag and
        /// saves it. Exactly one selected row is needed: with none it returns at once, and with
        /// more than one it shows a message and returns.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (this.dgvOrderList.SelectedRows.Count == 0)
            {
                return;
            }
            if (this.dgvOrderList.SelectedRows.Count > 1)
            {
                XtraMessageBox.Show("请选择单条订单，多条订单无法保存");
                return;              
            }
            Bill_order order = this.dgvOrderList.SelectedRows[this.dgvOrderList.SelectedRows.Count-1].Tag as Bill_order;
            // The id comes from _orderId, which the selection handler set, not from the Tag
            // object.
            order.Id = this._orderId;
            order.Orderremark = this.txtSellerRemark.Text.Trim();
            order.Logisticscompanyid = DataConvert.ToInt(this.cmbExpressCompany.SelectedValue);
            // The company name is written only when the combo has a value. Otherwise the order
            // keeps its existing company name while the id is still set from the combo.
            if (!string.IsNullOrEmpty(DataConvert.ToString(this.cmbExpressCompany.SelectedValue)))
            {
                order.Logisticscompany = (this.cmbExpressCompany.SelectedItem as Bean).Name;
            }
            order.Logisticsno = this.txtlogisticsNo.Text.Trim();
            // If the receiver text contains '*', the order's existing name is kept instead of
            // being overwritten with that text. The street address follows the same rule below.
            if (!this.txtReceiver.Text.Contains("*"))
            {
                order.Receivername = this.txtReceiver.Text.Trim();
            }
            if (!this.txtStreetAddress.Text.Trim().Contains("*"))
            {
                order.Receiverstreetaddress = this.txtStreetAddress.Text.Trim();
            }
            order.Receiverdistrict = this.txtCity.Text.Trim();
            // The district id is read from the city textbox's Tag, not from its text.
            // ClearOrderProductDetail empties that Tag.
            order.Receiverdistrictid = DataConvert.ToInt(this.txtCity.Tag);
            order.Receiverzip = this.txtZipCode.Text.Trim();
            order.Buyerselectedinvoicecategory = this.txtInvoiceInfo.Text.Trim();
            order.Invoiceinformation = this.txtInvoiceContent.Text.Trim();
            order.Invoicename = this.txtInvoiceHead.Text.Trim();
            order.Buyerselectedinvoicecategory = this.txtInvoiceInfo.Text.Trim();
            order.Buyercustom1 = this.txtCustomer_1.Text.Trim();
            order.Buyercustom2 = this.txtCustomer_2.Text.Trim();
            order.Buyercustom3 = this.txtCustomer_3.Text.Trim();
            // The payment is parsed from the pay-total textbox through DataConvert.ToDecimal.
            order.Payment =DataConvert.ToDecimal(this.txtPayTotalPrice.Text.Trim());

            if (this.OrderListPresenter.SaveOrderDetail(order))
            {
                XtraMessageBox.Show("保存成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                // The grid row is refreshed only after a successful save, so a failed save leaves
                // the list showing the old values.
                UpdateListInfo(order);
            }
            else
            {
                XtraMessageBox.Show("保存出错！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Writes the saved values back into the current row so the list matches the database
        /// without another search. Optional columns are written only when _allColumns reports them,
        /// because the grid may not contain those columns.
        /// </summary>
        private void UpdateListInfo(Bill_order order)
        {
            this.dgvOrderList.CurrentRow.Cells["colremark"].ToolTipText = order.Orderremark;
            // The remark cell shows an image chosen from the remark flag, and the full remark text
            // goes into its tooltip.
            this.dgvOrderList.CurrentRow.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
            if (this._allColumns.Contains("receiverPhone"))
            {
                this.dgvOrderList.CurrentRow.Cells["receiverPhone"].Value = order.Receiverphone;
            }
            if (this._allColumns.Contains("receiverMobile"))
            {
                this.dgvOrderList.CurrentRow.Cells["receiverMobile"].Value = order.Receivermobile;
            }
            if (this._allColumns.Contains("receiverZip"))
            {
                this.dgvOrderList.CurrentRow.Cells["receiverZip"].Value = order.Receiverzip;
            }
            if (this._allColumns.Contains("logisticsNo"))
            {
                this.dgvOrderList.CurrentRow.Cells["logisticsNo"].Value = order.Logisticsno;
            }
            if (this._allColumns.Contains("logisticsCompany"))
            {
                this.dgvOrderList.CurrentRow.Cells["logisticsCompany"].Value = order.Logisticscompany;
            }
            if (this._allColumns.Contains("receiverStreetAddress"))
            {
                this.dgvOrderList.CurrentRow.Cells["receiverStreetAddress"].Value = order.Receiverstreetaddress;
            }
            if (this._allColumns.Contains("receiverDistrict"))
            {
                this.dgvOrderList.CurrentRow.Cells["receiverDistrict"].Value = order.Receiverdistrict;
            }
            if (this._allColumns.Contains("orderRemark"))
            {
                this.dgvOrderList.CurrentRow.Cells["orderRemark"].Value = order.Orderremark;
            }
            if (this._allColumns.Contains("receiverName"))
            {
                this.dgvOrderList.CurrentRow.Cells["receiverName"].Value = order.Receivername;
            }
            // Replaces the row's Tag with the saved order so later edits start from the updated
            // object.
            this.dgvOrderList.SelectedRows[this.dgvOrderList.SelectedRows.Count-1].Tag = order;
        }

        /// <summary>
        /// Downloads the displayed order again for the shop in the current row's colOrderShopId
        /// cell. Nothing happens when the order code box is empty. The third argument is passed as
        /// true.
        /// </summary>
        private void btnRedownloadOrder_Click(object sender, EventArgs e)
        {
            int shopId = 0;
            string orderCode = this.txtOrderCode.Text.Trim();
            shopId = DataConvert.ToInt(this.dgvOrderList.CurrentRow.Cells["colOrderShopId"].Value);
            if (orderCode.Length > 0)
                this.OrderListPresenter.DownloadOrder(orderCode, shopId,true); 
        }

   

     
        /// <summary>
        /// Changing the shop filter reruns the search.
        /// </summary>
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SearchData();
        }

    
        /// <summary>
        /// When order state "5" is selected, the batch edit, print and batch send toolbar items are
        /// turned off. Any other state turns them back on. The list is then searched again.
        /// </summary>
        private void cmbOrderState_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbOrderState.SelectedValue.ToString() == "5")
            {
                this.tsdBatchEdit.Enabled = false;
                this.tsdPrintLogistics.Enabled = false;
                this.tsdPrintDelivery.Enabled = false;
                this.tsdPrintTogher.Enabled = false;
                this.tsbBatchSendGoods.Enabled = false;
            }
            else
            {
                this. tsdBatchEdit.Enabled = true;
                this.tsdPrintLogistics.Enabled = true;
                this.tsdPrintDelivery.Enabled = true;
                this.tsdPrintTogher.Enabled = true;
                this.tsbBatchSendGoods.Enabled = true;
            }
       
            this.SearchData();
        }

    

        /// <summary>
        /// The first time this filter changes, each order is matched to a shipping company by its
        /// receiver district before the search runs. After that pass the user config flag is set to
        /// "true", so later changes only search.
        /// </summary>
        private void cmbship_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 更新订单的快递公司
            string isSort = ConfigData.GetUserConfig("AppConfig", "shipSortingData", "updateShipSortingData", "false");
            if(string.IsNullOrEmpty(isSort) || isSort == "false")
            { 
            DataTable districtIdAndCompanyId = OrderListPresenter.GetDistrictIdAndCompanyId();
            DataTable OrderInfo = OrderListPresenter.GetOrderInfo();
           // Both tables must have rows. Otherwise the matching is skipped, but the flag below is
           // still set to "true".
           if (districtIdAndCompanyId != null && districtIdAndCompanyId.Rows.Count > 0 && OrderInfo != null && OrderInfo.Rows.Count > 0)
           {
               foreach (DataRow row in OrderInfo.Rows)
               {
                   if (districtIdAndCompanyId!=null && districtIdAndCompanyId.Rows.Count > 0)
                   {
                       foreach (DataRow drow in districtIdAndCompanyId.Rows)
                       {      
                           // For each order, the first district row whose tid equals the order's
                           // receiverDistrictID decides the outcome. If buyerIMType already equals
                           // that row's shipcompanyid, nothing changes; otherwise
                           // UpdateOrderCompanyId is called for the order code. Either way the
                           // inner loop stops at that first match.
                           if (DataConvert.ToInt(row["receiverDistrictID"].ToString()) == DataConvert.ToInt(drow["tid"].ToString()))
                           {
                               if(DataConvert.ToInt(row["buyerIMType"].ToString())==DataConvert.ToInt(drow["shipcompanyid"].ToString()))
                               {
                                   break;
                               }
                               else
                               {
                                   this.OrderListPresenter.UpdateOrderCompanyId(DataConvert.ToInt(drow["shipcompanyid"].ToString()),row["ordercode"].ToString());
                                   break;
                               }
                              
                           }
                       }
                   }
               }
           }
            ConfigData.SetUserConfig("AppConfig", "shipSortingData", "updateShipSortingData", "true");
            }
            this.SearchData();
        }

     
        private void cmbPrintState_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SearchData();
        }

        private void cmbOrderTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SearchData();
        }

        #endregion

        #region 方法  
        /// <summary>
        /// 查询数据
        /// </summary>
        public void SearchData()
        {
       
            // Builds the search condition from the filter controls, resets paging as needed and
            // asks the presenter to fill the grid. It then writes the page summary label.
            OrderListSearchConditionEntity orderSearchCondition = new OrderListSearchConditionEntity();
            if (this.dgvOrderList.Rows.Count > 0)
            {
                this.dgvOrderList.Rows.Clear();
                GC.Collect();
            }
            // The placeholder hint text is not a real keyword, so it is removed before any filter
            // is read.
            if (this.txtSearchCondition.Text.Trim() == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割")
            {
                this.txtSearchCondition.Text = string.Empty;
            }        
            orderSearchCondition.shopId = DataConvert.ToInt(this.cmbShop.SelectedValue);
            orderSearchCondition.orderState = DataConvert.ToInt(this.cmbOrderState.SelectedValue);
            orderSearchCondition.printState = DataConvert.ToInt(this.cmbPrintState.SelectedValue);
            orderSearchCondition.sortingStyle = this.cmbSorting.SelectedIndex;
            // Full-width commas become ASCII commas so several order or waybill numbers can be
            // typed either way. For example, "A，B" is sent as "A,B".
            orderSearchCondition.keyWord = this.txtSearchCondition.Text.Trim() == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割" ? string.Empty : this.txtSearchCondition.Text.Trim().Replace("，", ",");
            orderSearchCondition.orderTimeValue = DataConvert.ToInt(this.cmbOrderTime.SelectedValue);
            orderSearchCondition.combinationSort = DataConvert.ToString(this.cmbSearchCondition.SelectedValue);
            orderSearchCondition.unite = DataConvert.ToInt(this.cmbUnite.SelectedValue);
            // The ship combo value -2 is sent as 0. Every other value is passed through unchanged.
            orderSearchCondition.shipCompanyId = DataConvert.ToInt(this.cmbship.SelectedValue) == -2 ? 0 : DataConvert.ToInt(this.cmbship.SelectedValue);
            orderSearchCondition.message = "";
            Dictionary<bool, string> dicProvinceId = new Dictionary<bool, string>();
            // A province filter waiting in _dicProvinceId is used once and then replaced with an
            // empty dictionary, so the next search falls back to the district screening combo.
            if (this._dicProvinceId != null&&this._dicProvinceId.Count>0)
            {
                dicProvinceId = this._dicProvinceId;
                this._dicProvinceId = new Dictionary<bool, string>();
            }
            else
            {
                Bean bean = cmbDistrictScreening.SelectedItem as Bean;
                // A combo value of "-1" means no district filter. Other values must split on ';'
                // into exactly two parts, and the second part is the screening id. For example,
                // "x;7" loads screening 7.
                if (bean != null && bean.Value != "-1")
                {
                    string[] id = bean.Value.Split(';');
                    if (id.Length == 2)
                    {
                        Bill_districtScreening district = this.OrderListPresenter.GetDistrictScreening(DataConvert.ToInt(id[1]));
                        if (district != null)
                        {
                            // The dictionary gets one entry: key true when the screening includes
                            // the listed areas, false when it excludes them, with the filter value
                            // as the entry's value.
                            if (district.IsContain)
                            {
                                dicProvinceId.Add(true, district.FilterValue);
                            }
                            else
                            {
                                dicProvinceId.Add(false, district.FilterValue);
                            }
                        }
                    }
                }

            }
            orderSearchCondition.dicProvinceId = dicProvinceId;
            this.ClearOrderProductDetail();

            // Unless this search was marked as a page turn, paging is reset. When a page turn
            // comes with unite value 1, paging is also reset and the page size is sent along.
            if (!_isTurnPage)
            {
                this.InitPage(true);
            }
            else
            {
                if (orderSearchCondition.unite == 1)
                {
                    this.InitPage(true);
                    orderSearchCondition.pageSize = _pageSize;
                }
            }
            // The total page and order counts are recomputed only for a new search with unite
            // other than 1. A page turn keeps the counts it already has.
            if (!_isTurnPage)
            {
                if (orderSearchCondition.unite != 1)
                {
                    _pageCount = this.OrderListPresenter.GetTotalPageCount(orderSearchCondition, out _orderCount);
                }
            }
            // The page-turn flag is cleared here, so it applies to exactly one search.
            _isTurnPage = false;
            orderSearchCondition.pageNum = this._pageNum;
            this.OrderListPresenter.SearchColumnsAndData(orderSearchCondition);
        
            if (_pageCount > 0)
            {
                // With 3 pages, page 1, 50 per page and 120 orders, the label reports all four
                // numbers. With fewer than 2 pages, the paging controls are turned off.
                this.lblPageMessage.Text = "共" + _pageCount + "页," + "当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
                if (_pageCount < 2)
                {
                    this.SetPageEnable(false); 
                }
            }
            else
            {
                // When there is no page count and the second unite option is chosen, the label
                // reports a single page that holds every order.
                if (this.cmbUnite.SelectedIndex == 1)
                {
                    this.lblPageMessage.Text = "共" + 1 + "页," + "当前第" + 1 + "页,每页显示" + _orderCount + "条订单,总共" + _orderCount + "条订单";
                    this.SetPageEnable(false);
                }
                else
                {
                    this.lblPageMessage.Text = "共" + 0 + "页," + "当前第" + 0 + "页,每页显示" + _pageSize + "条订单,总共0条订单";
                    this.SetPageEnable(false);
                }
            }
        }

        /// <summary>
        /// Runs a search with a condition supplied by the caller, for example from the advanced
        /// search. Paging is always reset and the totals are always recounted, with no page-turn or
        /// unite special case. The condition's message is set to a prompt about mergeable orders
        /// before it is passed to the presenter.
        /// </summary>
        public void SearchData(OrderListSearchConditionEntity searchCondition)
        {
            this.InitPage(true); 
            this._pageCount=this.OrderListPresenter.GetTotalPageCount(searchCondition, out _orderCount);
            searchCondition.message = "待发货订单中存在可合并订单，是否优先处理？";
            searchCondition.pageNum = this._pageNum;
            this.OrderListPresenter.SearchColumnsAndData(searchCondition);
            if (_pageCount > 0)
            {
                this.lblPageMessage.Text = "共" + _pageCount + "页," + "当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
                if (_pageCount < 2)
                {
                    this.SetPageEnable(false);
                }
            }
            else
            {
                this.lblPageMessage.Text = "共" + 0 + "页," + "当前第" + 0 + "页,每页显示" + _pageSize + "条订单,总共0条订单";
                this.SetPageEnable(false);
            }

        }
    

        /// <summary>
        /// Empties the product grid and every detail field, locks the detail controls and turns off
        /// Save and Re-download until a row is selected again.
        /// </summary>
        private void ClearOrderProductDetail()
        {
            this.dgvOrderProduct.Rows.Clear();
            DisableOrEnableDetailControls(false);

            this.btnRedownloadOrder.Enabled = false;
            this.btnSave.Enabled = false;
            this.txtBuyerMessage.Text = string.Empty;
            this.txtBuyerNick.Text = string.Empty;
            this.txtOrderCode.Text = string.Empty;
            this.txtOrderTime.Text = string.Empty;
            this.txtSellerRemark.Text = string.Empty;
            this.txtPayType.Text = string.Empty;
            this.txtDiscountInfo.Text = string.Empty;
            this.txtOrderType.Text = string.Empty;
            this.txtTotalPrice.Text = string.Empty;
            this.txtPostFee.Text = string.Empty;
            this.txtCouponPrice.Text = string.Empty;
            this.txtPayTotalPrice.Text = string.Empty;
            // "-1" is used as the combo's no-company value.
            this.cmbExpressCompany.SelectedValue = "-1";
            this.txtlogisticsNo.Text = string.Empty;
            this.txtReceiver.Text = string.Empty;
            this.txtCellPhone.Text = string.Empty;
            this.txtCity.Text = string.Empty;
            this.txtCity.Tag = string.Empty;
            this.txtStreetAddress.Text = string.Empty;
            this.txtPhone.Text = string.Empty;
            this.txtZipCode.Text = string.Empty;
            this.txtInvoiceInfo.Text = string.Empty;
            this.txtInvoiceHead.Text = string.Empty;
            this.txtInvoiceContent.Text = string.Empty;
            this.txtCustomer_1.Text = string.Empty;
            this.txtCustomer_2.Text = string.Empty;
            this.txtCustomer_3.Text = string.Empty;
            this.txtSplitCode.Text = string.Empty;
            this.txt_invoiceCode.Text = string.Empty;

        }


        /// <summary>
        /// Saves a product's short name after it is edited in the product grid. Header cells (index
        /// below 0) and every column other than colProductShortName are ignored.
        /// </summary>
        private void dgvOrderProduct_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            if (e.ColumnIndex < 0)
                return;
            DataGridView dgvtemp = sender as DataGridView;
            if (dgvtemp.Columns[e.ColumnIndex].Name == "colProductShortName")
            {
                // If the order selected in the list is flagged deleted, a non-empty short name is
                // refused: the user is told and the cell is reset to empty.
                if (this.dgvOrderList.SelectedRows.Count>0&&DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1 && !string.IsNullOrEmpty(DataConvert.ToString(dgvtemp[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dgvtemp[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                    return;
                }
                // The edited text is committed to the cell's Value before the record is built from
                // it.
                dgvtemp[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dgvtemp[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                // The short-name record collects the online key, name, code, shop and SKU from the
                // same product row. The presenter's save call receives false as its second
                // argument.
                Bill_itemShortName shortName = new Bill_itemShortName();
                shortName.Itemshortname = DataConvert.ToString(dgvtemp[e.ColumnIndex, e.RowIndex].Value);
                shortName.Onlinekey = DataConvert.ToString(dgvtemp["colOnlineKey", e.RowIndex].Value);
                shortName.Itemname = DataConvert.ToString(dgvtemp["colProductName", e.RowIndex].Value);
                shortName.Code = DataConvert.ToString(dgvtemp["colProductCode", e.RowIndex].Value);
                shortName.Shopid = DataConvert.ToInt(dgvtemp["colShopId", e.RowIndex].Value);
                shortName.SkuId = DataConvert.ToString(dgvtemp["SkuId", e.RowIndex].Value);
                this.OrderListPresenter.SaveProductShortName(shortName,false);
            }
        }

        /// <summary>
        /// Sets which context menu items are visible from the order state filter before the menu
        /// opens. State "5" shows only recover, "-1" shows both recover and abandon, and any other
        /// state shows only abandon.
        /// </summary>
        private void dgvOrderList_MouseDown(object sender, MouseEventArgs e)
        {

            if (this.cmbOrderState.SelectedValue.ToString() == "5")
            {
                this.tsRecoveryOrder.Visible = true;
                this.tsAbandonOrder.Visible = false;
            }
            else if (this.cmbOrderState.SelectedValue.ToString() != "-1")
            {
                this.tsRecoveryOrder.Visible = false;
                this.tsAbandonOrder.Visible = true;
            }
            else
            {
                this.tsRecoveryOrder.Visible = true;
                this.tsAbandonOrder.Visible = true;
            }
            if (e.Button == MouseButtons.Right)
            {
                // The order context menu is attached on a right click.
                this.dgvOrderList.ContextMenuStrip = this.contextMenuOrder;
            }
           
        }
        #region 右键菜单操作（订单列表）

        private void tsSelectAll_Click(object sender, EventArgs e)
        {
            this.dgvOrderList.SelectAll();
        }

        private void tsReverseSelect_Click(object sender, EventArgs e)
        {
            this.dgvOrderList.ReverseSelect();
        }

        private void tsClearSelect_Click(object sender, EventArgs e)
        {
            this.dgvOrderList.ClearSelection();
        }

        /// <summary>
        /// Selects every row whose buyer nickname equals the current row's nickname. Rows already
        /// selected stay selected.
        /// </summary>
        private void tsMenuSelectOrderForOnePerson_Click(object sender, EventArgs e)
        {
            if (this.dgvOrderList.Rows.Count > 0 && this.dgvOrderList.CurrentRow != null)
            {
                string buyerNick = DataConvert.ToString(this.dgvOrderList.CurrentRow.Cells["colbuyerNick"].Value);
                foreach (DataGridViewRow row in this.dgvOrderList.Rows)
                {
                    if (DataConvert.ToString(row.Cells["colbuyerNick"].Value) == buyerNick)
                    {
                        row.Selected = true;
                    }
                }
            }
        }


        /// <summary>
        /// Marks the selected orders as not printed, with both the logistics and invoice flags
        /// false.
        /// </summary>
        private void tsDeliveryNotPrint_Click(object sender,EventArgs e)
        {
            this.UpdateLogistiscNoOrDeliveryState(false, false,false);
        }

        /// <summary>
        /// After print states change, passes the changed ids to BatchDeleteRefresh when the
        /// print-state filter shows they should be handled. For logistics, that happens with filter
        /// "0" or "2" after printing and "3" or "1" after unprinting. Otherwise the pairs are "0"
        /// or "1" and "3" or "2". A call with isLogistisc false and isInvoice true does nothing.
        /// </summary>
        public void RefreshPrintState(IList<Int32> orderIdList, bool isPrinted,bool isLogistisc,bool isInvoice)
        {
            if (isLogistisc)
            {
                if ((this.cmbPrintState.SelectedValue.ToString() == "0" || this.cmbPrintState.SelectedValue.ToString() == "2")  && isPrinted)
                {
                    this.BatchDeleteRefresh(orderIdList);
                }
                else if ((this.cmbPrintState.SelectedValue.ToString() == "3" || this.cmbPrintState.SelectedValue.ToString() == "1" ) && !isPrinted)
                {
                    this.BatchDeleteRefresh(orderIdList);
                }
            }
            else if(!isInvoice)
            {
                if ((this.cmbPrintState.SelectedValue.ToString() == "0" || this.cmbPrintState.SelectedValue.ToString() == "1") && isPrinted)
                {
                    this.BatchDeleteRefresh(orderIdList);
                }
                else if (this.cmbPrintState.SelectedValue.ToString() == "3" || this.cmbPrintState.SelectedValue.ToString() == "2")
                {
                    if (!isPrinted)
                    {
                        this.BatchDeleteRefresh(orderIdList);
                    }
                }
            }
        }
        /// <summary>
        /// Holds the result of the last print-state update started by
        /// UpdateLogistiscNoOrDeliveryState.
        /// </summary>
        private bool _printStateSaved;

        /// <summary>
        /// Saves a print state for the selected orders. It stops if any selected order is
        /// abandoned, or if GetSelectCode returns null.
        /// </summary>
        private void UpdateLogistiscNoOrDeliveryState(bool isPrinted, bool isLogistisc, bool isInvoice)
        {  
            _printStateSaved = false;
            if (this.DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改快递单打印状态。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
              
                return; 
            }
            IList<Int32> orderIdList = this.GetSelectCode();
            if (orderIdList == null)
            {
                return;
            }
           
            // Only with print filter "-1" is the user told whether the save worked. With any other
            // filter the result is stored in _printStateSaved without a message.
            if (this.cmbPrintState.SelectedValue.ToString() == "-1")
            {
                _printStateSaved = this.OrderListPresenter.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted,isLogistisc,isInvoice);
                if (_printStateSaved)
                {
                    XtraMessageBox.Show("设置订单打印状态成功！");
                }
                else
                {
                    XtraMessageBox.Show("设置订单打印状态失败！");
                }
                return;
            }
            _printStateSaved = this.OrderListPresenter.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted,isLogistisc,isInvoice);

        }
        #endregion
        #endregion

        /// <summary>
        /// Starts the batch action in BatchEovalute.
        /// </summary>
        private void tsBatchEovalute_Click(object sender, EventArgs e)
        {
            this.BatchEovalute(); 
        }

        /// <summary>
        /// Collects the order id of every selected row and opens the export view with that list.
        /// With no selected rows it shows a message and stops.
        /// </summary>
        private void tsbExport_Click(object sender, EventArgs e)
        {
            if (this.dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1);
                return;
            }

            List<int> list = new List<int>();
            foreach (DataGridViewRow dr in this.dgvOrderList.SelectedRows)
            {
                list.Add(DataConvert.ToInt(dr.Cells["colOrderId"].Value));
            }
            OrderListPresenter.ShowExportView(list);
        }
    }
}
