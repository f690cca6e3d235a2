/*
 * Handles the order list's right-click menu, its search and paging, and saving edits from its
 * detail panel. A change to the shop, state, print or time filter calls SearchData. SearchData
 * builds an OrderListSearchConditionEntity from the filter controls, clears the detail panel, and,
 * unless a page turn is pending, resets paging and recounts pages before OrderListPresenter loads
 * columns and data. Each list row's Tag holds its Bill_order: btnSave_Click edits that order and
 * UpdateListInfo writes it back to the row. _printStateSaved is set by
 * UpdateLogistiscNoOrDeliveryState and read right after by the four print-state menu handlers, so
 * the grid's print column changes only when the presenter reported success.
 */
#region Using Directives

using System;
using DevExpress.Utils;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using Jalrero.OrderCommon.Common;
using jalrero.KSOrderPrint.Common;
using jalrero.KSPlatform.SzzgCommonUtil.CgCommon;
using Renrafen.CommonUtil;
using jalrero.JalreroTool.EntLogTool;
using jalrero.JalreroTool.DBHelperExcuteSQL;
using jalrero.CgCommon;
#endregion

namespace jalrero.KSOrderPrint.View
{
    /// <summary>
    /// 订单管理界面
    /// </summary>
    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// Saves the detail panel's edits into the order held in the first selected row's Tag,
        /// checks the receiver rule, then writes the order and refreshes that row.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // With no selected row the save does nothing and shows no message.
            if (this.dgvOrderList.SelectedRows.Count == 0)
            {
                return;
            }

            #region 判断输入参数
            // The first selected row, whose order the detail panel shows (_orderId), supplies the
            // order object, and UpdateListInfo later stores the edited order back into that row.
            Bill_order order = this.dgvOrderList.SelectedRows[0].Tag as Bill_order;

            // The id comes from _orderId, not from the row, so the write targets the order the
            // detail panel was filled from.
            order.Id = this._orderId;
            order.Orderremark = this.txtSellerRemark.Text.Trim();  //卖家备注
            order.Logisticscompanyid = DataConvert.ToInt(this.cmbExpressCompany.SelectedValue);  //物流公司
            // The company name is copied from the selected Bean only when SelectedValue converts
            // to a non-empty string; otherwise Logisticscompany keeps whatever the order already
            // held.
            if (!string.IsNullOrEmpty(DataConvert.ToString(this.cmbExpressCompany.SelectedValue)))
            {
                order.Logisticscompany = (this.cmbExpressCompany.SelectedItem as Bean).Name;
            }
            order.Logisticsno = this.txtlogisticsNo.Text.Trim(); //物流单号

            // The city id is read from the text box's Tag, not its text, so typing a city name
            // alone does not change Receiverdistrictid.
            order.Receiverdistrict = this.txtCity.Text.Trim(); //收件人城市
            order.Receiverdistrictid = DataConvert.ToInt(this.txtCity.Tag);

            // These three stay empty unless the matching field really changed, and only a
            // non-empty one counts as a receiver change in the state check below.
            string receiver = string.Empty;
            string receiverPhone = string.Empty;
            string receiverAddress = string.Empty;

            // A field counts as changed only when it is non-empty, contains no '*', and differs
            // from the value kept in its Tag. For example, if Tag holds "Wang" and the text is
            // still "Wang", receiver stays empty. A text with a '*' in it is ignored even when it
            // differs from Tag.
            if (!string.IsNullOrEmpty(this.txtReceiver.Text.Trim()) && !this.txtReceiver.Text.Contains("*"))
            {
                if (this.txtReceiver.Text.Trim() != DataConvert.ToString(this.txtReceiver.Tag))
                {
                    receiver = this.txtReceiver.Text.Trim();
                }
            }

            if (!string.IsNullOrEmpty(this.txtCellPhone.Text.Trim()) && !this.txtCellPhone.Text.Contains("*"))
            {
                if (this.txtCellPhone.Text.Trim() != DataConvert.ToString(this.txtCellPhone.Tag))
                {
                    receiverPhone = this.txtCellPhone.Text.Trim();
                }
            }

            if (!string.IsNullOrEmpty(this.txtStreetAddress.Text.Trim()) && !this.txtStreetAddress.Text.Contains("*"))
            {
                if (this.txtStreetAddress.Text.Trim() != DataConvert.ToString(this.txtStreetAddress.Tag))
                {
                    receiverAddress = this.txtStreetAddress.Text.Trim();
                }
            }

            // This turns false only when at least one receiver field changed and the order's State
            // is not ALREADY_PAYED. Edits to the remark, logistics fields or city pass this check
            // in any state.
            bool isWaitSendOrder = true;

            if (!string.IsNullOrEmpty(receiver) || !string.IsNullOrEmpty(receiverPhone) || !string.IsNullOrEmpty(receiverAddress))
            {
                if (order.State != (int)EnumOrderState.ALREADY_PAYED)
                {
                    isWaitSendOrder = false;
                }
            }

            if (!isWaitSendOrder)
            {
                XtraMessageBox.Show("只允许更新待发货订单的收件人信息", "提示");
                // Returning here happens before any presenter call, so none of the panel's other
                // edits are saved either.
                return;
            }

            string outMsg = string.Empty;

            // The order goes by ref, so the object saved below is whatever UpdateReceiverMsg
            // leaves in it. outMsg is shown whenever it is non-empty, on success as well as
            // failure, before the success check.
            bool IsSuccess = OrderListPresenter.UpdateReceiverMsg(ref order, receiver, receiverPhone, receiverAddress, ref outMsg);
            if (!string.IsNullOrEmpty(outMsg))
            {
                XtraMessageBox.Show(outMsg, "提示");
            }
            if (!IsSuccess)
            {
                return;
            }
            #endregion

            // The log entry with code "6" and the row refresh happen only after SaveOrderDetail
            // reports success.
            if (OrderListPresenter.SaveOrderDetail(order))
            {
                OrderListPresenter.PrintLog(new List<Bill_order>() { order }, "6");
                XtraMessageBox.Show("保存成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

                this.UpdateListInfo(order);
            }
            else
            {
                XtraMessageBox.Show("保存出错！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// 更新订单列表信息
        /// </summary>
        /// <param name="order"></param>
        private void UpdateListInfo(Bill_order order)
        {
            // Each cell is written only if _allColumns lists that column, because indexing Cells
            // by a name the grid lacks would throw.
            if (_allColumns.Contains("receiverPhone"))
            {
                //修改固定电话
                this.dgvOrderList.SelectedRows[0].Cells["receiverPhone"].Value = order.Receiverphone;
            }

            if (_allColumns.Contains("receiverMobile"))
            {
                //修改手机号码
                this.dgvOrderList.SelectedRows[0].Cells["receiverMobile"].Value = order.Receivermobile;
            }

            if (_allColumns.Contains("receiverZip"))
            {
                //修改邮编
                this.dgvOrderList.SelectedRows[0].Cells["receiverZip"].Value = order.Receiverzip;
            }

            if (_allColumns.Contains("logisticsNo"))
            {
                //修改物流号
                this.dgvOrderList.SelectedRows[0].Cells["logisticsNo"].Value = order.Logisticsno;
            }

            if (_allColumns.Contains("logisticsCompany"))
            {
                //修改物流公司
                this.dgvOrderList.SelectedRows[0].Cells["logisticsCompany"].Value = order.Logisticscompany;
            }

            if (_allColumns.Contains("receiverStreetAddress"))
            {
                //修改收件人详细地址
                this.dgvOrderList.SelectedRows[0].Cells["receiverStreetAddress"].Value = order.Receiverstreetaddress;
            }

            if (_allColumns.Contains("receiverDistrict"))
            {
            //修改收件人城市
            this.dgvOrderList.SelectedRows[0].Cells["receiverDistrict"].Value = order.Receiverdistrict;
            }

            if (_allColumns.Contains("orderRemark"))
            {
                //修改卖家备注
                this.dgvOrderList.SelectedRows[0].Cells["orderRemark"].Value = order.Orderremark;
            }
            if (_allColumns.Contains("receiverName"))
            {
                //修改收件人姓名
                this.dgvOrderList.SelectedRows[0].Cells["receiverName"].Value = order.Receivername;
            }

            // This uses the same first selected row as btnSave_Click, so later saves start
            // from the updated order.
            this.dgvOrderList.SelectedRows[0].Tag = order;
        }

        private void btnRedownloadOrder_Click(object sender, EventArgs e)
        {
            // The shop id comes from CurrentRow while the order code comes from the detail text
            // box, and nothing is downloaded when that box is empty.
            int shopId = 0;
            string orderCode = this.txtOrderCode.Text.Trim();

            //增加重下功能 ,增加网店条件
            shopId = DataConvert.ToInt(this.dgvOrderList.CurrentRow.Cells["colOrderShopId"].Value);
            //删除后重新下载订单，刷新界面
            if (orderCode.Length > 0)
            {
                OrderListPresenter.DownloadOrder(orderCode, shopId, true);
            }
        }

        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SearchData();
        }

        private void cmbOrderState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Five toolbar actions are enabled again on every state-filter change, before the new
            // search runs.
            this.tsdBatchEdit.Enabled = true;
            this.tsdPrintLogistics.Enabled = true;
            this.tsdPrintDelivery.Enabled = true;
            this.tsdPrintTogher.Enabled = true;
            this.tsbBatchSendGoods.Enabled = true;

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

        #region 订单查询部分
        /// <summary>
        /// 订单查询方法
        /// </summary>
     
        public void SearchData()
        {
            // A new condition entity is built from the controls on every call, so no filter value
            // carries over from an earlier search except through _dicProvinceId and the paging
            // fields.
            OrderListSearchConditionEntity searchEntity = new OrderListSearchConditionEntity();

            // Existing rows are cleared only when there are any, before the new page is loaded.
            if (this.dgvOrderList.Rows.Count > 0)
            {
                this.dgvOrderList.Rows.Clear();
                System.GC.Collect();
            }

            // The hint text is removed from the search box so it is never sent as a keyword.
            if (this.txtSearchCondition.Text.Trim() == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割")
            {
                this.txtSearchCondition.Text = string.Empty;
            }

            // Shop, state, print state, time, union and combination sort use the combos'
            // SelectedValue, while sortingStyle uses the sorting combo's SelectedIndex.
            searchEntity.shopId = DataConvert.ToInt(this.cmbShop.SelectedValue);
            searchEntity.orderState = DataConvert.ToInt(this.cmbOrderState.SelectedValue);
            searchEntity.printState = DataConvert.ToInt(this.cmbPrintState.SelectedValue);
            searchEntity.sortingStyle = this.cmbSorting.SelectedIndex;
            // Full-width commas are turned into ASCII ones so a multi-code search such as "A，B"
            // arrives as "A,B".
            searchEntity.keyWord = this.txtSearchCondition.Text.Trim() == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割" ? string.Empty : this.txtSearchCondition.Text.Trim().Replace("，", ",");
            searchEntity.orderTimeValue = DataConvert.ToInt(this.cmbOrderTime.SelectedValue);
            searchEntity.combinationSort = DataConvert.ToString(this.cmbSearchCondition.SelectedValue);
            searchEntity.unite = DataConvert.ToInt(this.cmbUnite.SelectedValue);
            searchEntity.message = "";

            Dictionary<bool, string> isProvinceProvinceId = new Dictionary<bool, string>();
            // A filter placed in _dicProvinceId takes priority over the district combo and is
            // consumed by one search: the field is replaced with an empty dictionary, so the next
            // search falls back to the combo.
            if (_dicProvinceId != null && _dicProvinceId.Count > 0)
            {//代码中给定筛选条件
                isProvinceProvinceId = _dicProvinceId;
                _dicProvinceId = new Dictionary<bool, string>();  //防止本次查询后续查询出现异常
            }
            else
            {
                Bean tempBean = this.cmbDistrictScreening.SelectedItem as Bean;
                // A combo value of "-1" means no district filter. Otherwise the value must split
                // on ';' into exactly two parts, and the second part is the screening id. For
                // example, "abc;12" loads screening 12, and its FilterValue is stored under key
                // true when IsContain is set, or key false otherwise.
                if (tempBean != null && tempBean.Value != "-1")
                {
                    string[] values = tempBean.Value.Split(';');
                    if (values.Length == 2)
                    {
                        Bill_districtScreening districtScreening = OrderListPresenter.GetDistrictScreening(DataConvert.ToInt(values[1]));
                        if (districtScreening != null)
                        {
                            if (districtScreening.IsContain)
                            {
                                isProvinceProvinceId.Add(true, districtScreening.FilterValue);
                            }
                            else
                            {
                                isProvinceProvinceId.Add(false, districtScreening.FilterValue);
                            }
                        }
                    }
                }
            }
            // In the combo branch the dictionary holds at most one entry.
            searchEntity.dicProvinceId = isProvinceProvinceId;

            //删除订单商品详情
            ClearOrderProductDetail();
            // A search started by a page turn keeps the current page and page count. Any other
            // search resets paging with InitPage(true) and recomputes _pageCount and _orderCount.
            // The flag is cleared on every call, so only the one following search counts as a page
            // turn.
            if (!this._isTurnPage)
            {
                this.InitPage(true);
                _pageCount = OrderListPresenter.GetTotalPageCount(searchEntity, out this._orderCount);
            }
            this._isTurnPage = false;

            // pageNum is read after InitPage may have reset it, so a fresh search asks for the
            // page that InitPage sets.
            searchEntity.pageNum = this._pageNum;
            OrderListPresenter.SearchColumnsAndData(searchEntity);

            //显示页面信息
            if (_pageCount > 0)
            {
                // For example, _pageCount 3, _pageNum 1, _pageSize 50 and _orderCount 120 give
                // "共3页,当前第1页,每页显示50条订单,总共120条订单". Paging controls are disabled when there is a
                // single page; this method never enables them.
                this.lblPageMessage.Text = "共" + _pageCount.ToString() + "页," +
                                            "当前第" + _pageNum.ToString() + "页," +
                                            "每页显示" + _pageSize.ToString() + "条订单," +
                                            "总共" + _orderCount.ToString() + "条订单";

                if (_pageCount < 2)
                {
                    this.SetPageEnable(false);
                }
            }
            else
            {
                this.lblPageMessage.Text = "共0页," +
                                            "当前第0页," +
                                            "每页显示" + _pageSize.ToString() + "条订单," +
                                            "总共0条订单";

                this.SetPageEnable(false);
            }
        }

        public void SearchData(OrderListSearchConditionEntity searchEntity)
        {
            // This overload takes a ready condition entity and always resets paging and recounts
            // pages. It does not clear the grid or the detail panel and ignores _isTurnPage. It
            // also sets a non-empty message, unlike the parameterless search, which sends an empty
            // one.
            this.InitPage(true);
            _pageCount = OrderListPresenter.GetTotalPageCount(searchEntity, out this._orderCount);

            searchEntity.message = "待发货订单中存在可合并订单，是否优先处理？";
            searchEntity.pageNum = this._pageNum;

            OrderListPresenter.SearchColumnsAndData(searchEntity);

            //显示页面信息
            if (_pageCount > 0)
            {
                this.lblPageMessage.Text = "共" + _pageCount.ToString() + "页," +
                                            "当前第" + _pageNum.ToString() + "页," +
                                            "每页显示" + _pageSize.ToString() + "条订单," +
                                            "总共" + _orderCount.ToString() + "条订单";

                if (_pageCount < 2)
                {
                    this.SetPageEnable(false);
                }
            }
            else
            {
                this.lblPageMessage.Text = "共0页," +
                                            "当前第0页," +
                                            "每页显示" + _pageSize.ToString() + "条订单," +
                                            "总共0条订单";

                this.SetPageEnable(false);
            }
        }
        #endregion

        /// <summary>
        /// 清空订单详细信息
        /// </summary>
        public void ClearOrderProductDetail()
        {
            // Besides blanking the fields, this disables btnSave and the detail controls, so
            // btnSave_Click cannot run until they are enabled again. txtCity.Tag is also reset so
            // a stale district id is not reused.
            this.dgvOrderProduct.Rows.Clear();

            //禁用订单明细操作控件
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
            this.txtStreetAddress.Text = string.Empty;
        }

        private void dgvOrderProduct_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report index -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }
            DataGridView dgv = sender as DataGridView;

            // A short-name edit is refused when the selected order row has isDelete equal to 1 and
            // the new text is non-empty; the cell is then cleared. An empty value on such an order
            // is not refused and is saved.
            if (dgv.Columns[e.ColumnIndex].Name == "colProductShortName")
            {
                if (this.dgvOrderList.SelectedRows.Count > 0 && DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1 && !string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dgv[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                    return;
                }

                // The edited text is committed as the cell value, then saved as a short-name
                // record built from the row's online key, product name, code and shop id.
                dgv[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                Bill_itemShortName itemShort = new Bill_itemShortName();

                itemShort.Itemshortname = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                itemShort.Onlinekey = DataConvert.ToString(dgv["colOnlineKey", e.RowIndex].Value);
                itemShort.Itemname = DataConvert.ToString(dgv["colProductName", e.RowIndex].Value);
                itemShort.Code = DataConvert.ToString(dgv["colProductCode", e.RowIndex].Value);
                itemShort.Shopid = DataConvert.ToInt(dgv["colShopId", e.RowIndex].Value);

                OrderListPresenter.SaveProductShortName(itemShort);
            }

            // A sell-property edit follows the same isDelete rule, but only the product row's id
            // and the new property text are saved.
            if (dgv.Columns[e.ColumnIndex].Name == "colSellProp")
            {
                if (this.dgvOrderList.SelectedRows.Count > 0 && DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1 && !string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dgv[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                    return;
                }

                dgv[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);

                Bill_orderProduct orderProduct = new Bill_orderProduct();

                orderProduct.Id = DataConvert.ToInt(dgv["colId", e.RowIndex].Value);
                orderProduct.Productsellproperty = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);

                OrderListPresenter.SaveProductDetail(orderProduct);
            }
        }

        //**菜单项事件**
        //右击事件
        private void dgvOrderList_MouseDown(object sender, MouseEventArgs e)
        {
            // The state filter decides the menu: WASTE_BOOK shows only recover, any other specific
            // state shows only abandon, and "-1" (all states) shows both.
            if (this.cmbOrderState.SelectedValue.ToString() == ((int)EnumOrderState.WASTE_BOOK).ToString())
            {
                tsRecoveryOrder.Visible = true;
                tsAbandonOrder.Visible = false;
            }
            else if (this.cmbOrderState.SelectedValue.ToString() != "-1")
            {
                tsRecoveryOrder.Visible = false;
                tsAbandonOrder.Visible = true;
            }
            else
            {
                tsRecoveryOrder.Visible = true;
                tsAbandonOrder.Visible = true;
            }

            // Visibility is recalculated on every mouse button, but the context menu is attached
            // only on a right click.
            if (e.Button == MouseButtons.Right)
            {
                this.dgvOrderList.ContextMenuStrip = contextMenuOrder;
            }
        }

        //全选
        private void tsSelectAll_Click(object sender, EventArgs e)
        {
            this.dgvOrderList.SelectAll();
        }
        //反选
        private void tsReverseSelect_Click(object sender, EventArgs e)
        {
            this.dgvOrderList.ReverseSelect();
        }
        //清除选择
        private void tsClearSelect_Click(object sender, EventArgs e)
        {
            this.dgvOrderList.ClearSelection();
        }
        //按当前买家全选
        private void tsMenuSelectOrderForOnePerson_Click(object sender, EventArgs e)
        {
            // Every row is compared by the buyer nick of the current row.
            if (this.dgvOrderList.Rows.Count > 0 && this.dgvOrderList.CurrentRow != null)
            {
                // Selection is only added to, never cleared, so rows already selected for other
                // buyers stay selected.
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

        //批量设置为已发货
        private void tsBatchSendGoods_Click(object sender, EventArgs e)
        {
            this.BatchSendGoods();
        }

        //批量修改订单打印状态 --新旧通用接口
        private void tsBatchEditPrintInfo_Click(object sender, EventArgs e)
        {                  
                this.BatchEditPrintInfo();
        }

        //批量编辑卖家备注
        private void tsBatchEditSellerRemark_Click(object sender, EventArgs e)
        {
            this.BatchEditSellerRemark();
        }

        //批量修改发件人信息 --新旧通用接口
        private void tsBatchSenderInfo_Click(object sender, EventArgs e)
        {
            this.BatchEditSenderInfo();
        }

        //设置选择的订单为“已打印运单”
        private void tsSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            // The grid column is updated only when the save just made set _printStateSaved.
            this.UpdateLogistiscNoOrDeliveryState(true, true);
            if (this._printStateSaved)
                this.UpdateDgvLogisticsPrintState("已打印");
        }

        //设置选择的订单为“未打印运单”
        private void tsSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            this.UpdateLogistiscNoOrDeliveryState(false, true);
            if (this._printStateSaved)
                this.UpdateDgvLogisticsPrintState("未打印");
        }

        //设置为已打印发货物流单
        private void tsSetDeliveryPrinted_Click(object sender, EventArgs e)
        {
            this.UpdateLogistiscNoOrDeliveryState(true, false);
            if (this._printStateSaved)
                this.UpdateDgvDeliveryPrintState("已打印");
        }

        //设置为未打印发货物流单
        private void tsDeliveryNotPrint_Click(object sender, EventArgs e)
        {
            this.UpdateLogistiscNoOrDeliveryState(false, false);
            if (this._printStateSaved)
                this.UpdateDgvDeliveryPrintState("未打印");
        }

        //菜单 -批量发货 --通用接口新旧都支持
        private void tsSetListOrderGoods_Click(object sender, EventArgs e)
        {
            // Calls the overload that refuses any selection containing an abandoned order, then
            // passes every selected row's order id to SetDeliveryState with true and reruns the
            // search on success.
            this.BatchSendGoods(true);
        }

        //发货
        private void BatchSendGoods(bool IsDelivery)
        {                   
            if (this.DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<int> orderList = this.GetSelectedRows();
            if (orderList == null)
            {
                return;
            }
            if (OrderListPresenter.SetDeliveryState(orderList, true))
            {
                XtraMessageBox.Show("设置订单发货状态成功！");
                this.SearchData();
            }
            else
            {
                XtraMessageBox.Show("设置订单发货状态失败！");
            }
        }

       
        //获取dgv中选中的行的id列表
        private IList<int> GetSelectedRows()
        {
            // All rows are scanned in grid order and the colOrderId of each selected one is
            // collected. With none selected a message is shown and null is returned, which callers
            // treat as stop.
            List<int> orderList = new List<int>();
            foreach (DataGridViewRow row in this.dgvOrderList.Rows)
            {
                if (row.Selected == true)
                {
                    orderList.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                }
            }
            if (orderList.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return null;
            }
            return orderList;
        }

        /// <summary>
        /// Whether BatchDeleteRefresh runs depends on the print filter value and the new state. For
        /// logistics, filter "0" or "2" triggers it when set to printed, and "3" or "1" when set to
        /// not printed. For delivery, the pairs are "0"/"1" and "3"/"2". Any other filter value,
        /// such as "-1", triggers nothing. For example, logistics set to not printed under filter
        /// "1" triggers it.
        /// </summary>
        public void RefreshPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            //当物流为已打印时
            if (isLogistisc)
            {
                if (this.cmbPrintState.SelectedValue.ToString() == "0" || this.cmbPrintState.SelectedValue.ToString() == "2")
                {
                    if (isPrinted)
                    {
                        this.BatchDeleteRefresh(orderIdList);
                    }
                }
                else 
                {
                    if (this.cmbPrintState.SelectedValue.ToString() == "3" || this.cmbPrintState.SelectedValue.ToString() == "1")
                    {
                        if (!isPrinted)
                        {
                            this.BatchDeleteRefresh(orderIdList);
                        }
                    }
                }
            }
            else
            {
                if (this.cmbPrintState.SelectedValue.ToString() == "0" || this.cmbPrintState.SelectedValue.ToString() == "1")
                {
                    if (isPrinted)
                    {
                        this.BatchDeleteRefresh(orderIdList);
                    }
                }
                else
                {
                    if (this.cmbPrintState.SelectedValue.ToString() == "3" || this.cmbPrintState.SelectedValue.ToString() == "2")
                    {
                        if (!isPrinted)
                        {
                            this.BatchDeleteRefresh(orderIdList);
                        }
                    }
                }
            }

        }

        //打印状态是否已保存
        private bool _printStateSaved;

        //设置打印状态
        private void UpdateLogistiscNoOrDeliveryState(bool isPrinted, bool isLogistisc)
        {
            // The flag is cleared first, so an early return or a failed call leaves it false and
            // the calling handler skips its grid update.
            this._printStateSaved = false;
            if (this.DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改快递单打印状态。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Ids come from GetSelectCode, not GetSelectedRows, and a null result ends the call.
            IList<int> orderIdList = this.GetSelectCode();

            if (orderIdList == null)
            {
                return;
            }
            // With the "-1" (all) print filter the result is reported to the user. Under any other
            // filter only a failure is reported.
            if (this.cmbPrintState.SelectedValue.ToString() == "-1")
            {//这样简化了代码，但是同时条件和范围放大了。
                // Both branches save the same way; they differ only in that the "-1" filter also
                // reports success.
                this._printStateSaved = OrderListPresenter.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
                if (this._printStateSaved)
                {
                    XtraMessageBox.Show("设置订单打印状态成功！");
                }
                else
                {
                    XtraMessageBox.Show("设置订单打印状态失败！");
                }
            }
            else
            {
                this._printStateSaved = OrderListPresenter.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
                if (!this._printStateSaved)
                {
                    XtraMessageBox.Show("设置订单打印状态失败！");
                }
            }
        }


        //菜单 -批量合单 --通用接口新旧都支持
        private void tsBatchEovalute_Click(object sender, EventArgs e)
        {
            this.BatchEovalute();
        }

        //菜单项 -批量打印物流单
        private void tsPrintLogistics_Click(object sender, EventArgs e)
        {
            // _isPringRefund is cleared before this menu prints logistics slips.
            _isPringRefund = false;
            this.BatchPrintLogistics();
        }

        //菜单项 -批量打印发货单
        private void tsPrintDelivery_Click(object sender, EventArgs e)
        {
            this.BatchPrintDelivery();
        }

        //菜单项 订单合并打印
        private void tsPrintTogher_Click(object sender, EventArgs e)
        {
            this.BatchEditTogher();
        }

        //导出订单
        private void tsbExport_Click(object sender, EventArgs e)
        {
            if (this.dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            // IsExport is reset before the export view opens. Log entry "9" is written with the
            // selected rows' Tag orders only if IsExport is true once ShowExportView returns.
            SecurityLogHelper.IsExport = false;
            IList<int> list = new List<int>();
            IList<Bill_order> orders=new List<Bill_order>();
            foreach (DataGridViewRow row in this.dgvOrderList.SelectedRows)
            {
                list.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                orders.Add((row.Tag as Bill_order));
            }
            OrderListPresenter.ShowExportView(list);
            if (SecurityLogHelper.IsExport)
            {
                OrderListPresenter.PrintLog(orders, "9");
            }
        }

        //菜单 -复制订单号
        private void txMenuCopyOrderCode_Click(object sender, EventArgs e)
        {
            // Non-empty order codes are joined with ';' in SelectedRows order, and the clipboard
            // is left untouched when none are found. For example, rows with codes "A", empty and
            // "B" copy "A;B".
            string val = string.Empty;
            if (this.dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in this.dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(row.Cells["orderCode"].Value)))
                    {
                        val += row.Cells["orderCode"].Value?.ToString() + ";";
                    }
                }
            }
            if (!string.IsNullOrEmpty(val.TrimEnd(';')))
            {
                Clipboard.SetText(val.TrimEnd(';'));
            }
        }

        //菜单 -复制物流单号
        private void tsCopylogisticsNo_Click(object sender, EventArgs e)
        {
            // Logistics numbers are gathered the same way from collogisticsNo.
            string val = string.Empty;
            if (this.dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in this.dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(row.Cells["collogisticsNo"].Value)))
                    {
                        val += row.Cells["collogisticsNo"].Value?.ToString() + ";";
                    }
                }
            }
            if (!string.IsNullOrEmpty(val.TrimEnd(';')))
            {
                Clipboard.SetText(val.TrimEnd(';'));
            }
        }

        //菜单项 -批量修改订单打印状态 -物流跟踪信息
        private void tsTracklogisticsNo_Click(object sender, EventArgs e)
        {
            OrderListPresenter.FollowLogistisc();
        }

        //菜单项 重下订单
        private void tsReDownloadOrder_Click(object sender, EventArgs e)
        {
            // All selected order codes are joined with ';' and sent with a single shop id. The
            // first non-zero shop id is kept, and any later row from another shop aborts the whole
            // download. For example, shops 5, 5, 7 show the message at the third row and download
            // nothing.
            string orderCodes = string.Empty;
            int shopId = 0;
            if (this.dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in this.dgvOrderList.SelectedRows)
                {
                    orderCodes += row.Cells["orderCode"].Value?.ToString() + ";";

                    //下载重下单订单只能遍历出一个网店Id 传出去
                    if (shopId == 0)
                    {
                        shopId = DataConvert.ToInt(row.Cells["colOrderShopId"].Value);
                    }
                    else if (shopId != 0 && shopId != DataConvert.ToInt(row.Cells["colOrderShopId"].Value))
                    {
                        XtraMessageBox.Show("选择的订单包含多个网店，请选择同一网店下的订单下载!", "操作提示");
                        return;
                    }
                }
            }
            // The trailing ';' is removed, and with no selected rows nothing is downloaded.
            orderCodes = orderCodes.TrimEnd(';');
            if (orderCodes.Length > 0)
            {
                OrderListPresenter.DownloadOrder(orderCodes, shopId, true);
            }
        }
    }
}
