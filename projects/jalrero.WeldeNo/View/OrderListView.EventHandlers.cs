/*
 * Event handlers for the order list screen. They read the filter and detail editors, pass the data
 * to OrderListPresenter, and then patch the grid rows directly instead of reloading them. Searches
 * rebuild a condition entity and reuse or recompute the paging fields _pageNum, _pageCount and
 * _orderCount, depending on _isTurnPage. Batch menu actions collect order ids through
 * GetSelectCode, which returns null when there is nothing to act on. The print-state handlers must
 * read _printStateSaved only after UpdateLogistiscNoOrDeliveryState has set it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.DbEntity.ViewEntity;
using jalrero.WeldeNo.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;

namespace jalrero.WeldeNo.View
{
    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// Writes the detail editors into the Bill_order held in the Tag of the last entry in
        /// SelectedRows, then saves it through the presenter. With no selected row the handler does
        /// nothing. The Id comes from _orderId, not from the row.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (this.dgvOrderList.SelectedRows.Count == 0)
            {
                return;
            }
            // The Tag object is edited in place, so the row's Tag carries the new values whether
            // or not the save succeeds.
            var order = this.dgvOrderList.SelectedRows[this.dgvOrderList.SelectedRows.Count - 1].Tag as Bill_order;
            order.Id = this._orderId;
            order.Logisticscompanyid = DataConvert.ToInt(cmbExpressCompany.SelectedValue);
            // The company name is copied only when the selected value converts to a non-empty
            // string. Otherwise Logisticscompany keeps whatever value the Tag object already had,
            // while Logisticscompanyid is still overwritten.
            if (!string.IsNullOrEmpty(DataConvert.ToString(this.cmbExpressCompany.SelectedValue)))
            {
                order.Logisticscompany = (cmbExpressCompany.SelectedItem as Bean).Name;
            }
            order.Buyermessage = this.txtBuyerMessage.Text.Trim();
            order.Orderremark = this.txtSellerRemark.Text.Trim();
            order.Logisticsno = this.txtlogisticsNo.Text.Trim();
            order.Receivername = this.txtReceiver.Text.Trim();
            order.Receivermobile = this.txtCellPhone.Text.Trim();
            order.Receiverdistrict = this.txtCity.Text.Trim();
            // The district id is read from txtCity.Tag, not from its text. ClearOrderProductDetail
            // resets that Tag to an empty string along with the text.
            order.Receiverdistrictid = DataConvert.ToInt(this.txtCity.Tag);
            order.Receiverstreetaddress = this.txtStreetAddress.Text.Trim();
            order.Receiverphone = this.txtPhone.Text.Trim();
            order.Receiverzip = this.txtZipCode.Text.Trim();
            order.Invoicename = this.txtInvoiceHead.Text.Trim();
            order.Buyercustom1 = this.txtCustomer_1.Text.Trim();
            order.Buyercustom2 = this.txtCustomer_2.Text.Trim();
            order.Buyercustom3 = this.txtCustomer_3.Text.Trim();
            // The grid row is updated only when SaveOrderDetail returns true. A failed save only
            // shows the error box.
            if (this.OrderListPresenter.SaveOrderDetail(order))
            {
                XtraMessageBox.Show("保存成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                this.UpdateListInfo(order);
                return;
            }
            XtraMessageBox.Show("保存出错！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Copies the saved values into cells of CurrentRow, one column at a time, and only for
        /// names found in _allColumns. The DataGridView Cells indexer throws for a column name the
        /// grid does not have. Finally the order is stored in the Tag of the last selected row.
        /// </summary>
        private void UpdateListInfo(Bill_order order)
        {
            if (this._allColumns.Contains("receiverPhone"))
            {
                this.dgvOrderList.CurrentRow.Cells["receiverPhone"].Value = order.Receivermobile;
            }
            if (this._allColumns.Contains("receiverMobile"))
            {
                this.dgvOrderList.CurrentRow.Cells["receiverMobile"].Value = order.Receiverphone;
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
            this.dgvOrderList.SelectedRows[this.dgvOrderList.SelectedRows.Count - 1].Tag = order;
        }

        /// <summary>
        /// A selected state value of "5" disables batch edit and the three print drop-downs; any
        /// other value enables them. The list is then reloaded with the new filter.
        /// </summary>
        private void cmbOrderState_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbOrderState.SelectedValue.ToString() == "5")
            {
                this.tsdBatchEdit.Enabled = false;
                this.tsdPrintLogistics.Enabled = false;
                this.tsdPrintDelivery.Enabled = false;
                this.tsdPrintTogher.Enabled = false;
            }
            else
            {
                this.tsdBatchEdit.Enabled = true;
                this.tsdPrintLogistics.Enabled = true;
                this.tsdPrintDelivery.Enabled = true;
                this.tsdPrintTogher.Enabled = true;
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

        /// <summary>
        /// Builds the search conditions from the filter controls, clears the grid and the detail
        /// panel, and loads the current page through the presenter. It then writes the paging
        /// label. Paging is reset and the counts are recomputed only when _isTurnPage is false.
        /// </summary>
        public void SearchData()
        {
            OrderListSearchConditionEntity orderListSearchConditionEntity = new OrderListSearchConditionEntity();
            if (this.dgvOrderList.Rows.Count > 0)
            {
                this.dgvOrderList.Rows.Clear();
                GC.Collect();
            }
            // The hint text shown in an unused search box is cleared here, so it never reaches the
            // query as a keyword.
            if (this.txtSearchCondition.Text.Trim() == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割")
            {
                this.txtSearchCondition.Text = string.Empty;
            }
            orderListSearchConditionEntity.printType = DataConvert.ToInt(this.cmbOrderTime.SelectedValue);
            // Both ends of the time range are sent as text in "yyyy-MM-dd HH:mm:ss" form, taken
            // from the two date pickers.
            orderListSearchConditionEntity.startTime = this.staTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            orderListSearchConditionEntity.endTime = this.endTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            orderListSearchConditionEntity.orderState = DataConvert.ToInt(this.cmbOrderState.SelectedValue);
            // The sorting field and combinationSort carry combo indexes, not values. For example,
            // index 2 in cmbSearchCondition is sent as the string "2".
            orderListSearchConditionEntity.sortingStyle = this.cmbSorting.SelectedIndex;
            // Full-width commas are turned into ASCII commas, so several order numbers typed with
            // either separator split the same way.
            orderListSearchConditionEntity.keyWord = this.txtSearchCondition.Text.Trim() == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割" ? string.Empty : this.txtSearchCondition.Text.Trim().Replace("，", ",");
            int selectedIndex = this.cmbSearchCondition.SelectedIndex;
            orderListSearchConditionEntity.combinationSort = Convert.ToString(selectedIndex);
            orderListSearchConditionEntity.unite = Convert.ToInt32(this.cmbUnite.SelectedValue);
            orderListSearchConditionEntity.message = "";
            this.ClearOrderProductDetail();
            // InitPage(true) runs on a fresh search and also whenever condition index 1 is chosen,
            // even during a page turn.
            if (!this._isTurnPage || selectedIndex == 1)
            {
                this.InitPage(true);
            }
            if (!this._isTurnPage)
            {
                // The order count is filled through out, and both the page count and the order
                // count drive the label below.
                this._pageCount = this.OrderListPresenter.GetTotalPageCount(orderListSearchConditionEntity, out this._orderCount);
            }
            // The flag is cleared after every call, so the next search is fresh unless the caller
            // sets _isTurnPage again before calling.
            this._isTurnPage = false;
            orderListSearchConditionEntity.pageNum = this._pageNum;
            this.OrderListPresenter.SearchColumnsAndData(orderListSearchConditionEntity);
            // For example, 3 pages, page 2, page size 50 and 120 orders give
            // "共3页,当前第2页,每页显示50条订单,总共120条订单". Paging controls are disabled for a single page. With
            // 2 or more pages they are left as they were.
            if (this._pageCount > 0)
            {
                this.lblPageMessage.Text = string.Concat(new string[]
                {
                    "共",
                    this._pageCount.ToString(),
                    "页,当前第",
                    this._pageNum.ToString(),
                    "页,每页显示",
                    this._pageSize.ToString(),
                    "条订单,总共",
                    this._orderCount.ToString(),
                    "条订单"
                });
                if (this._pageCount < 2)
                {
                    this.SetPageEnable(false);
                    return;
                }
            }
            else
            {
                // With no pages and any condition index other than 0, the label shows zero
                // everywhere. With index 0, it shows one page whose size equals _orderCount; for
                // example, 7 orders give "共1页,当前第1页,每页显示7条订单,总共7条订单". Paging is disabled in both
                // cases.
                if (selectedIndex != 0)
                {
                    this.lblPageMessage.Text = "共0页,当前第0页,每页显示" + this._pageSize.ToString() + "条订单,总共0条订单";
                    this.SetPageEnable(false);
                    return;
                }
                this.lblPageMessage.Text = string.Concat(new string[]
                {
                    "共1页,当前第1页,每页显示",
                    this._orderCount.ToString(),
                    "条订单,总共",
                    this._orderCount.ToString(),
                    "条订单"
                });
                this.SetPageEnable(false);
            }
        }

        /// <summary>
        /// Runs a search with conditions built by the caller. It always resets paging and
        /// recomputes the page and order counts. It neither clears the detail panel nor uses
        /// _isTurnPage. When there are no pages it always shows the zero label, whatever the
        /// condition index.
        /// </summary>
        public void SearchData(OrderListSearchConditionEntity orderListSearchConditionEntity)
        {
            this.InitPage(true);
            this._pageCount = this.OrderListPresenter.GetTotalPageCount(orderListSearchConditionEntity, out this._orderCount);
            orderListSearchConditionEntity.pageNum = this._pageNum;
            // Unlike the parameterless overload, which sends an empty message, this one passes the
            // prompt asking whether mergeable orders among those awaiting shipment should be
            // handled first.
            orderListSearchConditionEntity.message = "待发货订单中存在可合并订单，是否优先处理？";
            this.OrderListPresenter.SearchColumnsAndData(orderListSearchConditionEntity);
            if (this._pageCount > 0)
            {
                this.lblPageMessage.Text = string.Concat(new string[]
                {
                    "共",
                    this._pageCount.ToString(),
                    "页,当前第",
                    this._pageNum.ToString(),
                    "页,每页显示",
                    this._pageSize.ToString(),
                    "条订单,总共",
                    this._orderCount.ToString(),
                    "条订单"
                });
                if (this._pageCount < 2)
                {
                    this.SetPageEnable(false);
                    return;
                }
            }
            else
            {
                this.lblPageMessage.Text = "共0页,当前第0页,每页显示" + this._pageSize.ToString() + "条订单,总共0条订单";
                this.SetPageEnable(false);
            }
        }

        /// <summary>
        /// Only stores the merge flag and dictionary for later use. The view is not refreshed here.
        /// </summary>
        public void SetUniteView(Dictionary<string, string> dicUnite, bool unite)
        {
            this._isUnite = unite;
            this._dicUnite = dicUnite;
        }

        /// <summary>
        /// Empties the product grid and every detail editor and disables Save. SearchData calls it
        /// before loading a new page, so no details of the previous order stay on screen.
        /// </summary>
        public void ClearOrderProductDetail()
        {
            this.dgvOrderProduct.Rows.Clear();
            this.btnSave.Enabled = false;
            this.txtBuyerMessage.Text = string.Empty;
            this.txtBuyerNick.Text = string.Empty;
            this.txtOrderCode.Text = string.Empty;
            this.txtOrderTime.Text = string.Empty;
            this.txtSellerRemark.Text = string.Empty;
            this.txtTotalPrice.Text = string.Empty;
            this.txtPostFee.Text = string.Empty;
            this.txtPayTotalPrice.Text = string.Empty;
            // The express company combo is reset by selected value "-1" rather than by index.
            this.cmbExpressCompany.SelectedValue = "-1";
            this.txtlogisticsNo.Text = string.Empty;
            this.txtReceiver.Text = string.Empty;
            this.txtCellPhone.Text = string.Empty;
            this.txtCity.Text = string.Empty;
            this.txtCity.Tag = string.Empty;
            this.txtStreetAddress.Text = string.Empty;
            this.txtPhone.Text = string.Empty;
            this.txtZipCode.Text = string.Empty;
            this.txtInvoiceHead.Text = string.Empty;
            this.txtCustomer_1.Text = string.Empty;
            this.txtCustomer_2.Text = string.Empty;
            this.txtCustomer_3.Text = string.Empty;
            this.txtSplitCode.Text = string.Empty;
        }

        /// <summary>
        /// Saves edits to two product columns, the short name and the sell property, as soon as a
        /// cell edit ends. Header indexes (-1) are ignored. The abandoned check reads isDelete from
        /// SelectedRows[0] of the order grid. A non-empty edit on an abandoned order shows a
        /// message and blanks the cell without saving. An edit cleared to empty is still saved.
        /// </summary>
        private void dgvOrderProduct_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }
            var dataGridView = sender as DataGridView;
            if (dataGridView.Columns[e.ColumnIndex].Name == "colProductShortName")
            {
                if (this.dgvOrderList.SelectedRows.Count > 0 && DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1 && !string.IsNullOrEmpty(DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dataGridView[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                    return;
                }
                // The edited text is committed into Value first, so the saved record and the cell
                // hold the same string.
                dataGridView[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                // The short-name record is keyed by the online key, product name, code and shop id
                // read from the same product row.
                Bill_itemShortName bill_itemShortName = new Bill_itemShortName();
                bill_itemShortName.Itemshortname = DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].Value);
                bill_itemShortName.Onlinekey = DataConvert.ToString(dataGridView["colOnlineKey", e.RowIndex].Value);
                bill_itemShortName.Itemname = DataConvert.ToString(dataGridView["colProductName", e.RowIndex].Value);
                bill_itemShortName.Code = DataConvert.ToString(dataGridView["colProductCode", e.RowIndex].Value);
                bill_itemShortName.Shopid = DataConvert.ToInt(dataGridView["colShopId", e.RowIndex].Value);
                this.OrderListPresenter.SaveProductShortName(bill_itemShortName);
            }
            else
            {
                if (dataGridView.Columns[e.ColumnIndex].Name == "colSellProp")
                {
                    if (this.dgvOrderList.SelectedRows.Count > 0 && DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1 && !string.IsNullOrEmpty(DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                    {
                        XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        dataGridView[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                        return;
                    }
                    dataGridView[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                    // Only Id and the sell property are set; the other fields of the product
                    // record keep their defaults.
                    var bill_orderProduct = new Bill_orderProduct();
                    bill_orderProduct.Id = DataConvert.ToInt(dataGridView["colId", e.RowIndex].Value);
                    bill_orderProduct.Productsellproperty = DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].Value);
                    this.OrderListPresenter.SaveProductDetail(bill_orderProduct);
                }
            }
        }

        /// <summary>
        /// Sets the context menu items on every mouse press, from the state filter: "5" shows only
        /// recovery, "-1" shows both recovery and abandon, and any other value shows only abandon.
        /// A right press attaches contextMenuOrder, and it stays attached for later presses.
        /// </summary>
        private void dgvOrderList_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.cmbOrderState.SelectedValue.ToString() == "5")
            {
                this.tsRecoveryOrder.Visible = true;
                this.tsAbandonOrder.Visible = false;
            }
            else
            {
                if (this.cmbOrderState.SelectedValue.ToString() != "-1")
                {
                    this.tsRecoveryOrder.Visible = false;
                    this.tsAbandonOrder.Visible = true;
                }
                else
                {
                    this.tsRecoveryOrder.Visible = true;
                    this.tsAbandonOrder.Visible = true;
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                this.dgvOrderList.ContextMenuStrip = this.contextMenuOrder;
            }
        }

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

        private void tsMenuSelectOrderForOnePerson_Click(object sender, EventArgs e)
        {
            // Matching rows are added to the current selection, which is not cleared first.
            if (this.dgvOrderList.Rows.Count > 0 && this.dgvOrderList.CurrentRow != null)
            {
                // Rows are matched on the text of the buyer nick column, so rows whose nick is
                // empty also match when the current row's nick is empty.
                string text = DataConvert.ToString(this.dgvOrderList.CurrentRow.Cells["colbuyerNick"].Value);
                foreach (DataGridViewRow dataGridViewRow in this.dgvOrderList.Rows)
                {
                    if (DataConvert.ToString(dataGridViewRow.Cells["colbuyerNick"].Value) == text)
                    {
                        dataGridViewRow.Selected = true;
                    }
                }
            }
        }

        private void tsBatchSendGoods_Click(object sender, EventArgs e)
        {
            this.BatchSendGoods();
        }

        private void tsBatchEditPrintInfo_Click(object sender, EventArgs e)
        {
            this.BatchEditPrintInfo();
        }

        private void tsBatchEditSellerRemark_Click(object sender, EventArgs e)
        {
            this.BatchEditSellerRemark();
        }

        private void tsBatchSenderInfo_Click(object sender, EventArgs e)
        {
            this.BatchEditSenderInfo();
        }

        /// <summary>
        /// The first argument is the printed flag. The second picks the express-slip state (true)
        /// or the delivery-note state (false), matching the grid update each handler makes
        /// afterwards.
        /// </summary>
        private void tsSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            this.UpdateLogistiscNoOrDeliveryState(true, true);
            // The grid cells are changed only when the presenter reports success.
            if (this._printStateSaved)
            {
                this.UpdateDgvLogisticsPrintState("已打印");
            }
        }

        private void tsSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            this.UpdateLogistiscNoOrDeliveryState(false, true);
            if (this._printStateSaved)
            {
                this.UpdateDgvLogisticsPrintState("未打印");
            }
        }

        private void tsSetDeliveryPrinted_Click(object sender, EventArgs e)
        {
            this.UpdateLogistiscNoOrDeliveryState(true, false);
            if (this._printStateSaved)
            {
                this.UpdateDgvDeliveryPrintState("已打印");
            }
        }

        private void tsDeliveryNotPrint_Click(object sender, EventArgs e)
        {
            this.UpdateLogistiscNoOrDeliveryState(false, false);
            if (this._printStateSaved)
            {
                this.UpdateDgvDeliveryPrintState("未打印");
            }
        }

        public void RefreshPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
        }

        /// <summary>
        /// Result handoff from UpdateLogistiscNoOrDeliveryState to the four print-state handlers.
        /// It is set to true only after the presenter reports success.
        /// </summary>
        private bool _printStateSaved;

        private void UpdateLogistiscNoOrDeliveryState(bool isPrinted, bool isLogistisc)
        {
            // Cleared first, so a success from an earlier call cannot make a handler update the
            // grid after this call is refused or fails.
            this._printStateSaved = false;
            // The whole action is refused if any selected order is abandoned. A null id list ends
            // it silently, with no message.
            if (this.DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改快递单打印状态。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<int> selectCode = this.GetSelectCode();
            if (selectCode == null)
            {
                return;
            }
            if (this.OrderListPresenter.SetLogistiscOrDeliveryPrintState(selectCode, isPrinted, isLogistisc))
            {
                this._printStateSaved = true;
                XtraMessageBox.Show("设置订单打印状态成功！");
                return;
            }
            XtraMessageBox.Show("设置订单打印状态失败！");
        }

        private void tsBatchEovalute_Click(object sender, EventArgs e)
        {
            this.BatchEovalute();
        }

        private void tsPrintLogistics_Click(object sender, EventArgs e)
        {
            this.BatchPrintLogistics();
        }

        private void tsPrintDelivery_Click(object sender, EventArgs e)
        {
            this.BatchPrintDelivery();
        }

        private void tsPrintTogher_Click(object sender, EventArgs e)
        {
            this.BatchEditTogher();
        }

        /// <summary>
        /// Exports the value of colOrderId for every selected row, in the order SelectedRows
        /// enumerates them. With no selection it only shows a prompt.
        /// </summary>
        private void tsbExport_Click(object sender, EventArgs e)
        {
            if (this.dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            IList<int> list = new List<int>();
            foreach (DataGridViewRow dataGridViewRow in this.dgvOrderList.SelectedRows)
            {
                list.Add(DataConvert.ToInt(dataGridViewRow.Cells["colOrderId"].Value));
            }
            this.OrderListPresenter.ShowExportView(list);
        }

        /// <summary>
        /// Joins the non-empty order codes of the selected rows with ";" and drops the trailing
        /// separator, so "A;B;" becomes "A;B". Clipboard.SetText throws on an empty string, so the
        /// clipboard is left untouched when nothing was collected.
        /// </summary>
        private void txMenuCopyOrderCode_Click(object sender, EventArgs e)
        {
            string text = string.Empty;
            if (this.dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dataGridViewRow in this.dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dataGridViewRow.Cells["orderCode"].Value)))
                    {
                        text = text + dataGridViewRow.Cells["orderCode"].Value.ToString() + ";";
                    }
                }
            }
            if (!string.IsNullOrEmpty(text.TrimEnd(new char[]
			{
				';'
			})))
            {
                Clipboard.SetText(text.TrimEnd(new char[]
				{
					';'
				}));
            }
        }

        /// <summary>
        /// Same join as the order-code copy, over the collogisticsNo column.
        /// </summary>
        private void tsCopylogisticsNo_Click(object sender, EventArgs e)
        {
            string text = string.Empty;
            if (this.dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dataGridViewRow in this.dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dataGridViewRow.Cells["collogisticsNo"].Value)))
                    {
                        text = text + dataGridViewRow.Cells["collogisticsNo"].Value.ToString() + ";";
                    }
                }
            }
            if (!string.IsNullOrEmpty(text.TrimEnd(new char[]
			{
				';'
			})))
            {
                Clipboard.SetText(text.TrimEnd(new char[]
				{
					';'
				}));
            }
        }

        private void tsTracklogisticsNo_Click(object sender, EventArgs e)
        {
            this.OrderListPresenter.FollowLogistisc();
        }

        /// <summary>
        /// Asks for no confirmation and does not change the grid here; only the id list goes to the
        /// presenter.
        /// </summary>
        private void tsDeleteOrder_Click(object sender, EventArgs e)
        {
            IList<int> selectCode = this.GetSelectCode();
            if (selectCode == null)
            {
                return;
            }
            this.OrderListPresenter.OnBatchDeleteOrder(selectCode);
        }

        /// <summary>
        /// Requires at least one non-abandoned order in the selection and a confirmation, then asks
        /// the presenter to abandon the orders. Every selected row is then marked isDelete 1 and
        /// greyed, without checking the presenter's result, including rows that were already
        /// abandoned.
        /// </summary>
        private void tsAbandonOrder_Click(object sender, EventArgs e)
        {
            if (!this.DecideOrderContainsNormalOrder())
            {
                XtraMessageBox.Show("已选中的订单都是已作废的订单，不需要再次作废！", "操作提示", MessageBoxButtons.OK);
                return;
            }
            IList<int> selectCode = this.GetSelectCode();
            if (selectCode == null)
            {
                return;
            }
            if (XtraMessageBox.Show("订单作废后不可以在进行批量修改、快递单打印、发货单打印等操作。" + Environment.NewLine + "确定要作废已选中的订单？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            this.OrderListPresenter.AbandonOrder(selectCode);
            foreach (DataGridViewRow dataGridViewRow in this.dgvOrderList.SelectedRows)
            {
                var bill_order = dataGridViewRow.Tag as Bill_order;
                bill_order.Isdelete = 1;
                dataGridViewRow.Cells["isDelete"].Value = bill_order.Isdelete;
                dataGridViewRow.Tag = bill_order;
                dataGridViewRow.DefaultCellStyle.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// The reverse of abandoning: it requires at least one abandoned order in the selection and
        /// sets isDelete 0 on every selected row. Each row's stripe colour is restored by the
        /// parity of its grid index: row 4 gets defaultColorForFirst and row 5 gets
        /// defaultColorForSecond.
        /// </summary>
        private void tsRecoveryOrder_Click(object sender, EventArgs e)
        {
            if (!this.DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("已选中的订单都是未作废的订单，不需要恢复！", "操作提示", MessageBoxButtons.OK);
                return;
            }
            IList<int> selectCode = this.GetSelectCode();
            if (selectCode == null)
            {
                return;
            }
            if (XtraMessageBox.Show("已作废订单恢复后可进行批量修改、快递单打印、发货单打印等操作。" + Environment.NewLine + "确定要恢复已作废的订单？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            this.OrderListPresenter.RecoveryOrder(selectCode);
            foreach (DataGridViewRow dataGridViewRow in this.dgvOrderList.SelectedRows)
            {
                var bill_order = dataGridViewRow.Tag as Bill_order;
                bill_order.Isdelete = 0;
                dataGridViewRow.Cells["isDelete"].Value = bill_order.Isdelete;
                dataGridViewRow.Tag = bill_order;
                if (this.dgvOrderList.Rows.IndexOf(dataGridViewRow) % 2 == 0)
                {
                    dataGridViewRow.DefaultCellStyle.BackColor = this.defaultColorForFirst;
                }
                else
                {
                    dataGridViewRow.DefaultCellStyle.BackColor = this.defaultColorForSecond;
                }
            }
        }

        private void tsbDownload_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toolbar drop-down entry that runs the same BatchPrintLogistics as the context menu item.
        /// </summary>
        private void tsdPrintLogistics_Click(object sender, EventArgs e)
        {
            this.BatchPrintLogistics();
        }
    }
}
