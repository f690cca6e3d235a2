/*
 * Runs the order list's search and paging label, saves edits made in the order-product grid, and
 * handles the right-click menu and toolbar actions on the order grid. Most handlers read the
 * selected rows of dgvOrderList, pass order ids, codes or entities to OrderListPresenter, and then
 * update the grid rows in place by changing their tags, cells and colors. The four print-state
 * menu items share the _printStateSaved field: UpdateLogistiscNoOrDeliveryState sets it, and the
 * caller reads it straight afterwards to decide whether to change the grid text. Batch
 * express-slip printing filters and confirms the selection in several steps before printing, then
 * reads the orders back by code to refresh the printed columns and colors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.DbEntity.ViewEntity;



namespace jalrero.YZOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="searchEntity"></param>
        public void SearchData(OrderListSearchConditionEntity searchEntity)
        {
            // Paging is prepared before the count query runs. The _pageNum read below is whatever
            // is current after this call.
            InitPage(true);
            // The return value is the number of pages. The total number of orders comes back
            // through the out parameter into _orderCount, and both numbers go into the label
            // below.
            _pageCount =
                    OrderListPresenter.GetTotalPageCount(searchEntity, out _orderCount);
            // The prompt text and the current page number travel inside the search entity into
            // SearchColumnsAndData, which builds the grid columns and loads the rows.
            searchEntity.message = "待发货订单中存在可合并订单，是否优先处理？";
            searchEntity.pageNum = _pageNum;
            OrderListPresenter.SearchColumnsAndData(searchEntity);
            // Example: 3 pages, page 1, page size 50 and 120 orders give
            // "共3页,当前第1页,每页显示50条订单,总共120条订单". The paging controls are left as they are unless
            // there is only one page.
            if (_pageCount > 0)
            {
                lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
                // A single page has no other page to move to, so the paging controls are turned
                // off.
                if (_pageCount < 2)
                {
                    SetPageEnable(false);
                }
            }
            else
            {
                // When nothing is found, every count in the label shows 0 except the page size,
                // and paging is turned off.
                lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize + "条订单,总共0条订单";
                SetPageEnable(false);
            }
        }

        /// <summary>
        /// 清除订单商品明细
        /// </summary>
        public void ClearOrderProductDetail()
        {
            // Empties the product grid, disables the detail editors and the redownload and save
            // buttons, and then blanks each detail field so that nothing from the last order stays
            // visible.
            dgvOrderProduct.Rows.Clear();
            DisableOrEnableDetailControls(false);
            btnRedownloadOrder.Enabled = false;
            btnSave.Enabled = false;
            txtBuyerMessage.Text = string.Empty;
            txtBuyerNick.Text = string.Empty;
            txtOrderCode.Text = string.Empty;
            txtOrderTime.Text = string.Empty;
            txtSellerRemark.Text = string.Empty;
            txtPayType.Text = string.Empty;
            txtTotalPrice.Text = string.Empty;
            txtPostFee.Text = string.Empty;
            txtPayTotalPrice.Text = string.Empty;
            txtCouPon.Text = string.Empty;
            // "-1" is the selected value the express-company combo is reset to here.
            cmbExpressCompany.SelectedValue = "-1";
            txtlogisticsNo.Text = string.Empty;
            txtReceiver.Text = string.Empty;
            txtCellPhone.Text = string.Empty;
            txtCity.Text = string.Empty;
            // The city box keeps a value in Tag as well as in Text, so Tag is cleared too, and no
            // hidden value is carried over to the next order.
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

        /// <summary>
        /// 编辑商品简称，商品属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOrderProduct_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Events on the header row or the header column have an index of -1 and no editable
            // cell, so they are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }
            // The handler relies on being attached to a DataGridView, because the cast result is
            // used without a null check.
            DataGridView dgv = sender as DataGridView;
            // Short-name column: checks the order chosen in dgvOrderList and its isDelete cell. An
            // abandoned order (isDelete 1) rejects a non-empty edit: it shows a message, empties
            // the cell and saves nothing. An empty edit is let through and saved.
            if (dgv.Columns[e.ColumnIndex].Name == "colProductShortName")
            {
                if (dgvOrderList.SelectedRows.Count > 0)
                {
                    if (DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1)
                    {
                        if (!string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                        {
                            XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            dgv[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                            return;
                        }
                    }
                }
                // EditedFormattedValue holds what the user typed. Writing it into Value commits
                // the text before the entity is built from the cell.
                dgv[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                // The short name is saved together with the row's online key, product name,
                // product code and shop id, all read from hidden or visible cells of the same row.
                Bill_itemShortName entity = new Bill_itemShortName();
                entity.Itemshortname = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                entity.Onlinekey = DataConvert.ToString(dgv["colOnlineKey", e.RowIndex].Value);
                entity.Itemname = DataConvert.ToString(dgv["colProductName", e.RowIndex].Value);
                entity.Code = DataConvert.ToString(dgv["colProductCode", e.RowIndex].Value);
                entity.Shopid = DataConvert.ToInt(dgv["colShopId", e.RowIndex].Value);


                OrderListPresenter.SaveProductShortName(entity);
            }
            // Sales-property column: runs the same abandoned-order check as above, then saves only
            // the row id (colId) and the new property text through SaveProductDetail.
            if (dgv.Columns[e.ColumnIndex].Name == "colSellProp")
            {
                if (dgvOrderList.SelectedRows.Count > 0)
                {
                    if (DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1)
                    {
                        if (!string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                        {
                            XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            dgv[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                            return;
                        }
                    }
                }
                dgv[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                Bill_orderProduct entity = new Bill_orderProduct();
                entity.Id = DataConvert.ToInt(dgv["colId", e.RowIndex].Value);
                entity.Productsellproperty = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                OrderListPresenter.SaveProductDetail(entity);
            }
        }

        #region 右键菜单事件

        /// <summary>
        /// 存在废弃订单，禁用或可用右键功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOrderList_MouseDown(object sender, MouseEventArgs e)
        {
            // Menu items are shown according to cmbOrderState. "5" shows only the recover item,
            // "-1" shows both items, and any other value shows only the abandon item. This runs on
            // every mouse-down, whichever button is pressed.
            if (cmbOrderState.SelectedValue.ToString() == "5")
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
            // The menu is attached to the grid only on a right-button press.
            if (e.Button == MouseButtons.Right)
            {
                dgvOrderList.ContextMenuStrip = contextMenuOrder;
            }
        }

        /// <summary>
        /// 右键菜单-全选订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSelectAll_Click(object sender, EventArgs e)
        {
            dgvOrderList.SelectAll();
        }

        /// <summary>
        /// 右键菜单-反选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsReverseSelect_Click(object sender, EventArgs e)
        {
            dgvOrderList.ReverseSelect();
        }

        /// <summary>
        /// 右键菜单-取消选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsClearSelect_Click(object sender, EventArgs e)
        {
            dgvOrderList.ClearSelection();
        }


        /// <summary>
        /// 右键菜单-同一客户全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsMenuSelectOrderForOnePerson_Click(object sender, EventArgs e)
        {
            // Adds to the selection every row whose colbuyerNick matches the current row's. Rows
            // that are already selected stay selected. Example: if the current row's nick is "a",
            // every row with "a" is added.
            if (dgvOrderList.Rows.Count > 0 && dgvOrderList.CurrentRow != null)
            {
                string buyerNick = DataConvert.ToString(dgvOrderList.CurrentRow.Cells["colbuyerNick"].Value);
                foreach (DataGridViewRow dr in dgvOrderList.Rows)
                {
                    if (DataConvert.ToString(dr.Cells["colbuyerNick"].Value) == buyerNick)
                    {
                        dr.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// 右键菜单-批量发货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBatchSendGoods_Click(object sender, EventArgs e)
        {
            BatchSendGoods();
        }

        /// <summary>
        /// 右键菜单-批量修改打印项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBatchEditPrintInfo_Click(object sender, EventArgs e)
        {
            BatchEditPrintInfo();
        }

        /// <summary>
        /// 右键菜单-批量修改网店备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBatchEditSellerRemark_Click(object sender, EventArgs e)
        {
            BatchEditSellerRemark();
        }

        /// <summary>
        /// 右键菜单-批量设置发件人信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBatchSenderInfo_Click(object sender, EventArgs e)
        {
            BatchEditSenderInfo();
        }

        /// <summary>
        /// 右键菜单-设置快递单已打印状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            // The stored state is set first and the grid cell text second. The grid text is set
            // only when the update above saved the state.
            UpdateLogistiscNoOrDeliveryState(true, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("已打印");
        }

        /// <summary>
        /// 右键菜单-设置快递单状态-未打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            // Same pattern as the handler above, with the express-slip state set to not printed.
            UpdateLogistiscNoOrDeliveryState(false, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("未打印");
        }

        /// <summary>
        /// 右键菜单-设置发货单状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSetDeliveryPrinted_Click(object sender, EventArgs e)
        {
            // Delivery-note variant: isLogistisc is false, so the delivery-note state is saved and
            // the delivery-note column is updated.
            UpdateLogistiscNoOrDeliveryState(true, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("已打印");
        }

        /// <summary>
        /// 右键菜单-发货单状态-未打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsDeliveryNotPrint_Click(object sender, EventArgs e)
        {
            // Delivery-note state set to not printed. The grid text changes only when
            // _printStateSaved is true.
            UpdateLogistiscNoOrDeliveryState(false, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("未打印");
        }

        /// <summary>
        /// 打印完成后刷新列表快递单和发货单是否已打印信息
        /// </summary>
        /// <param name="orderIdList">订单ID列表</param>
        /// <param name="isPrinted">打印的状态值true已打印</param>
        /// <param name="isLogistisc">是否是快递单</param>
        public void RefreshPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            //如果快递单为已打印状态，且查询条件选择“未打印”状态则需要刷新列表，订单从列表中删除
            if (isLogistisc)
            {
                // Express slips: the filter values "0" or "2" remove printed orders from the grid,
                // and "3" or "1" remove orders that are not printed. Every other combination,
                // including "-1", leaves the grid untouched.
                if (cmbPrintState.SelectedValue.ToString() == "0" || cmbPrintState.SelectedValue.ToString() == "2")
                {
                    if (isPrinted)
                    {
                        BatchDeleteRefresh(orderIdList);
                        return;
                    }
                }
                if (cmbPrintState.SelectedValue.ToString() == "3" || cmbPrintState.SelectedValue.ToString() == "1")
                {
                    if (!isPrinted)
                    {
                        BatchDeleteRefresh(orderIdList);
                        return;
                    }
                }
            }
            else
            {
                // Delivery notes use a different pairing: "0" or "1" removes printed orders, and
                // "3" or "2" removes orders that are not printed. Example: delivery notes just
                // printed with filter "1" are removed; with filter "2" nothing happens here.
                if (cmbPrintState.SelectedValue.ToString() == "0" || cmbPrintState.SelectedValue.ToString() == "1")
                {
                    if (isPrinted)
                    {
                        BatchDeleteRefresh(orderIdList);
                        return;
                    }
                }
                if (cmbPrintState.SelectedValue.ToString() == "3" || cmbPrintState.SelectedValue.ToString() == "2")
                {
                    if (!isPrinted)
                    {
                        BatchDeleteRefresh(orderIdList);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Result of the last print-state update. It is reset to false at the start of each update
        /// and set to true only when the presenter reports success. The menu handlers read it
        /// immediately after calling the update.
        /// </summary>
        private bool _printStateSaved;

        /// <summary>
        /// 右键菜单-设置快递单、发货单状态
        /// </summary>
        /// <param name="isPrinted">要设置的状态，true 已打印，false 未打印</param>
        /// <param name="isLogistisc">是否是设置的快递单，true快递单，false发货单</param>
        private void UpdateLogistiscNoOrDeliveryState(bool isPrinted, bool isLogistisc)
        {
            // The reset comes first, so that the early returns below (abandoned orders, no
            // selection) leave it false and the caller skips the grid change.
            _printStateSaved = false;
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改快递单打印状态。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // A null list means GetSelectCode found no usable selection, and nothing is saved.
            IList<int> orderIdList = GetSelectCode();
            if (orderIdList == null)
            {
                return;
            }
            //如果查询状态是全部，则修改选择的订单的状态
            if (cmbPrintState.SelectedValue.ToString() == "-1")
            {
                // With the "all" filter (-1), the outcome is also reported to the user in a
                // message box. Otherwise the result is only stored in _printStateSaved, without a
                // message.
                bool isSuccess = OrderListPresenter.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
                _printStateSaved = isSuccess;
                if (isSuccess)
                {
                    XtraMessageBox.Show("设置订单打印状态成功！");
                }
                else
                {
                    XtraMessageBox.Show("设置订单打印状态失败！");
                }
                return;
            }
            //如果查询状态不是全部，则批量修改选择的订单的状态
            else
            {
                _printStateSaved = OrderListPresenter.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
            }
        }

        /// <summary>
        /// 右键菜单-批量评价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBatchEovalute_Click(object sender, EventArgs e)
        {
            BatchEovalute();
        }

        /// <summary>
        /// 右键菜单-批量打印快递单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintLogistics_Click(object sender, EventArgs e)
        {
            // _isPringRefund is cleared so that BatchPrintLogistics runs its after-sale step. The
            // toolbar print button does the same.
            _isPringRefund = false;
            BatchPrintLogistics();
        }

        /// <summary>
        /// 右键菜单-批量打印发货单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }

        /// <summary>
        /// 右键菜单-批量修改订单备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintTogher_Click(object sender, EventArgs e)
        {
            BatchEditTogher();
        }

        /// <summary>
        /// 批量导出订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbExport_Click(object sender, EventArgs e)
        {
            // At least one selected row is needed. The ids come from colOrderId in SelectedRows
            // order and go to the export view.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            IList<int> ids = new List<int>();
            foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
            {
                ids.Add(DataConvert.ToInt(dr.Cells["colOrderId"].Value));
            }
            OrderListPresenter.ShowExportView(ids);
        }

        /// <summary>
        /// 右键菜单-复制订单编号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txMenuCopyOrderCode_Click(object sender, EventArgs e)
        {
            // Joins the non-empty orderCode values of the selected rows with ";" and trims the
            // trailing separator. Example: rows "A", "" and "B" give "A;B".
            string orderCode = string.Empty;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dr.Cells["orderCode"].Value)))
                    {
                        orderCode += dr.Cells["orderCode"].Value + ";";
                    }
                }
            }
            // Clipboard.SetText throws on an empty string, so the clipboard is written only when
            // at least one code was collected.
            if (!string.IsNullOrEmpty(orderCode.TrimEnd(';')))
            {
                Clipboard.SetText(orderCode.TrimEnd(';'));
            }
        }

        /// <summary>
        /// 右键菜单-复制快递单号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsCopylogisticsNo_Click(object sender, EventArgs e)
        {
            // Same as copying order codes, but built from the collogisticsNo cells. Rows without a
            // tracking number are skipped.
            string logisticsNo = string.Empty;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dr.Cells["collogisticsNo"].Value)))
                    {
                        logisticsNo += dr.Cells["collogisticsNo"].Value + ";";
                    }
                }
            }
            if (!string.IsNullOrEmpty(logisticsNo.TrimEnd(';')))
            {
                Clipboard.SetText(logisticsNo.TrimEnd(';'));
            }
        }

        /// <summary>
        /// 右键菜单-物流跟踪
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsTracklogisticsNo_Click(object sender, EventArgs e)
        {
            OrderListPresenter.FollowLogistisc();
        }

        /// <summary>
        /// Redownloads the selected orders. All of them must belong to one shop: the first non-zero
        /// colOrderShopId becomes the reference, and a different non-zero id stops with a message
        /// and downloads nothing. Example: shop ids 3, 3, 5 stop at the third row. Order codes are
        /// joined with ";", including empty ones.
        /// </summary>
        private void tsReDownloadOrder_Click(object sender, EventArgs e)
        {
            string code = string.Empty;
            int shopId = 0;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
                {
                    code += dr.Cells["orderCode"].Value + ";";
                    if (shopId == 0)
                        shopId = DataConvert.ToInt(dr.Cells["colOrderShopId"].Value);
                    else if (shopId != 0 && shopId != DataConvert.ToInt(dr.Cells["colOrderShopId"].Value))
                    {
                        XtraMessageBox.Show("选择的订单包含多个网店，请选择同一网店下的订单下载!", "操作提示");
                        return;
                    }
                }
                
            }
            // With no selection the code string stays empty and no download starts. The final true
            // flag separates this from the toolbar download, which passes null, 0 and false.
            code = code.TrimEnd(';');
            if (code.Length > 0)
            {
                OrderListPresenter.DownloadOrder(code, shopId,true);
            }
        }

        /// <summary>
        /// 右键菜单-删除订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsDeleteOrder_Click(object sender, EventArgs e)
        {
            // Before deleting, the orders are loaded by id, and the codes of orders with State 1
            // and Islogisticsprinted 1 are collected. If there are any, a Yes/No warning about
            // losing waybill numbers must be accepted, and those codes are written to the log.
            // Otherwise the orders are deleted without asking, and only the time is logged.
            IList<int> orderIdList = GetSelectCode();
            StringBuilder strLogistics = new StringBuilder();
            if (orderIdList == null)
            {
                return;
            }
            //验证所选中的订单是否有已打印快递单，但是没发货的订单
            IList<Bill_order> orderListInfo = OrderListPresenter.GetOrderListByIds(orderIdList);
            foreach (Bill_order info in orderListInfo)
            {
                if (info.State == 1 && info.Islogisticsprinted == 1)
                {
                    strLogistics.Append(info.Ordercode + ",");
                }
            }
            // Trim(',') drops the separator left after the last code. For example, "A,B," becomes
            // "A,B". An empty result means no order matched.
            string strLogisticsError = strLogistics.ToString().Trim(',');
            if (!string.IsNullOrEmpty(strLogisticsError))
            {
                DialogResult dialogResult =
                  XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (dialogResult == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(orderIdList);

                    //订单列表手动删除
                    Renrafen.CommonUtil.Log.WriteLog("有赞平台：手动删除订单，操作时间：" + DateTime.Now + ",删除的订单编号:" + strLogisticsError);
                }
            }
            else
            {
                OrderListPresenter.OnBatchDeleteOrder(orderIdList);
                Renrafen.CommonUtil.Log.WriteLog("有赞平台：手动删除订单，操作时间：" + DateTime.Now);
            }
        }

        /// <summary>
        /// 右键菜单-作废订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsAbandonOrder_Click(object sender, EventArgs e)
        {
            // Needs at least one order that is not abandoned among the selection and an OK
            // confirmation. After AbandonOrder, each selected row's Bill_order tag gets Isdelete
            // 1, the isDelete cell is updated and the row is grayed. That cell is what the
            // product-grid edit handler checks.
            if (!DecideOrderContainsNormalOrder())
            {
                XtraMessageBox.Show("已选中的订单都是已作废的订单，不需要再次作废！", "操作提示", MessageBoxButtons.OK);
                return;
            }
            IList<int> orderIdList = GetSelectCode();
            if (orderIdList == null)
            {
                return;
            }
            DialogResult dialogResult =
                XtraMessageBox.Show("订单作废后不可以在进行批量修改、快递单打印、发货单打印，发货、评价等操作。" + Environment.NewLine + "确定要作废已选中的订单？",
                    "操作提示", MessageBoxButtons.OKCancel);
            if (dialogResult == DialogResult.Cancel)
            {
                return;
            }
            OrderListPresenter.AbandonOrder(orderIdList);
            // Every selected row is marked, including rows that were already abandoned. The tag is
            // cast with "as" and used directly, so each row is expected to carry a Bill_order.
            Bill_order billOrder = null;
            foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
            {
                billOrder = dr.Tag as Bill_order;
                billOrder.Isdelete = 1;
                dr.Cells["isDelete"].Value = billOrder.Isdelete;
                dr.Tag = billOrder;
                dr.DefaultCellStyle.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// 右键菜单-恢复已废弃的订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsRecoveryOrder_Click(object sender, EventArgs e)
        {
            // Mirror of abandoning: needs at least one abandoned order and an OK, then sets
            // Isdelete 0 in each selected row's tag and cell.
            if (!DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("已选中的订单都是未作废的订单，不需要恢复！", "操作提示", MessageBoxButtons.OK);
                return;
            }
            IList<int> orderIdList = GetSelectCode();
            if (orderIdList == null)
            {
                return;
            }
            DialogResult dialogResult = XtraMessageBox.Show("已作废订单恢复后可进行批量修改、快递单打印、发货单打印、发货、评价等操作。"
                + Environment.NewLine + "确定要恢复已作废的订单？", "操作提示", MessageBoxButtons.OKCancel);
            if (dialogResult == DialogResult.Cancel)
            {
                return;
            }
            OrderListPresenter.RecoveryOrder(orderIdList);
            Bill_order billOrder = null;
            foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
            {
                billOrder = dr.Tag as Bill_order;
                billOrder.Isdelete = 0;
                dr.Cells["isDelete"].Value = billOrder.Isdelete;
                dr.Tag = billOrder;
                // Restores the alternating row color from the row's index in the grid. Example:
                // index 4 gets defaultColorForFirst, and index 5 gets defaultColorForSecond.
                if (dgvOrderList.Rows.IndexOf(dr) % 2 == 0)
                {
                    dr.DefaultCellStyle.BackColor = defaultColorForFirst;
                }
                else
                {
                    dr.DefaultCellStyle.BackColor = defaultColorForSecond;
                }
            }
        }

        /// <summary>
        /// 下载订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDownload_Click(object sender, EventArgs e)
        {
            // Plain download: no order codes, shop id 0 and the flag false, unlike the
            // selected-order redownload above.
            OrderListPresenter.DownloadOrder(null, 0,false);
        }

        /// <summary>
        /// 打印订单(快递单)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsdPrintLogistics_Click(object sender, EventArgs e)
        {
            // Same entry as the right-click print item: the after-sale step stays on.
            _isPringRefund = false;
            BatchPrintLogistics();
        }

        /// <summary>
        /// Prints express slips for the selection through a chain of filters and prompts. Any
        /// prompt can end the run early. After printing, the grid rows are refreshed from the
        /// stored orders.
        /// </summary>
        private void BatchPrintLogistics()
        {
            //订单是否作废
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<Bill_order> printOrderList = new List<Bill_order>();
            // Returns the selected orders and fills printOrderList through ref. The code below
            // treats a difference in count between the two lists as a sign that some slips were
            // already printed (see the reprint question). A null result ends the run.
            IList<Bill_order> selectOrderList = GetSelectedOrderWithSort(false,true,false, ref printOrderList);
            if (selectOrderList == null)
            {
                return;
            }

            //温馨提示
            string showNumTip = ToolServer.ConfigData.GetUserConfig("AppConfig", "YZShowNumsCountTip", "YZShowNumsCountTipValue", "true");
            bool isShow;
            if (showNumTip == "true")
            {
                //订单包含多件商品订单提示
                isShow = false;
                // Any order with Nums above 1 brings up ShowNumsCountTips. Answering No removes
                // every such order from both lists, and any other answer keeps them. Example: Nums
                // 1, 3, 1 with No leaves two orders.
                foreach (Bill_order item in selectOrderList)
                {
                    if (item.Nums > 1)
                    {
                        isShow = true;
                        break;
                    }
                }
                if (isShow)
                {
                    IList<Bill_order> selectTempOrderList = new List<Bill_order>();
                    IList<Bill_order> printTempOrderList = new List<Bill_order>();
                    DialogResult result = OrderListPresenter.ShowNumsCountTips();
                    if (result == DialogResult.No)
                    {
                        foreach (Bill_order item in selectOrderList)
                        {
                            if (item.Nums <= 1)
                            {
                                selectTempOrderList.Add(item);
                            }
                        }
                        selectOrderList = selectTempOrderList;
                        foreach (Bill_order item in printOrderList)
                        {
                            if (item.Nums <= 1)
                            {
                                printTempOrderList.Add(item);
                            }
                        }
                        printOrderList = printTempOrderList;
                    }
                }
            }

            // Checked after the filter, because answering No can remove every order. Example: all
            // orders hold several items.
            if (selectOrderList.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            //是否需要弹出顾客旗、买家留言提示框
            foreach (Bill_order order in selectOrderList)
            {
                // The buyer-message prompt opens at most once, for the first order that has a
                // buyer message or an order remark, and only when the SetBuyerMessage setting is
                // true.
                bool isShowMessageFlag = Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
                if (!string.IsNullOrEmpty(order.Buyermessage)||!string.IsNullOrEmpty(order.Orderremark))
                {
                    if (isShowMessageFlag)
                    {
                        OrderListPresenter.showBuyerMessage();
                        break;
                    }
                }
            }
            // Only the first order with State 0 asks. Yes prints all orders, including other State
            // 0 ones, and No ends the whole print run.
            foreach (Bill_order order in selectOrderList)
            {
                if (order.State == 0)
                {
                    if (DialogResult.Yes == XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                    {
                        break;
                    }
                    return;
                }
            }
            #region 预打印合并包裹的订单

            //进行预打印订单的合并操作
            GetUniteOrders(ref selectOrderList, ref printOrderList);

            #endregion

            #region 如果是当前售后订单，取得合并退款的第二个之后的退款申请编号

            // The after-sale step is skipped only when _isPringRefund is true. Both print menu
            // entries clear it first.
            if (!_isPringRefund)
            {
                GetAfterSaleOrders(ref selectOrderList, ref printOrderList);
            }
            #endregion

            // When the counts differ, Yes reprints the full selection, and No prints only
            // printOrderList and skips printing when it is empty. Equal counts print the selection
            // directly. Example: 5 selected and 3 in printOrderList with No prints 3.
            if (printOrderList.Count != selectOrderList.Count)
            {
                DialogResult dialogResult = XtraMessageBox.Show("已打印的快递单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (dialogResult == DialogResult.Yes)
                {
                    OrderListPresenter.PrintLogistics(selectOrderList);
                }
                else
                {
                    if (printOrderList.Count > 0)
                    {
                        OrderListPresenter.PrintLogistics(printOrderList);
                    }
                }
            }
            else
            {
                OrderListPresenter.PrintLogistics(selectOrderList);
            }
            // The codes come from the whole selection, not just the printed subset. Reading the
            // orders back picks up the company, number, printed flag and print time that printing
            // stored.
            IList<string> orderIdList = new List<string>();
            foreach (Bill_order order in selectOrderList)
            {
                orderIdList.Add(order.Ordercode);
            }
            if (orderIdList != null && orderIdList.Count > 0)
            {
                IList<Bill_order> orderList = OrderListPresenter.GetOrderListByOrderCodes(orderIdList);
                // For each grid row, the refreshed orders are searched for one whose Id equals the
                // row's colOrderId. Each column is written only when _allColumns lists it, because
                // the grid may not show it.
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order order in orderList)
                    {
                        int orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                        if (orderId == order.Id)
                        {
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = order.Logisticscompany;
                            }
                            if (_allColumns.Contains("logisticsNo"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsNo"].Value = order.Logisticsno;
                            }
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                            }
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                // An unset print time is the DateTime default (year 0001), so a
                                // formatted value containing "0001" is shown as empty instead of
                                // "0001-01-01 00:00:00".
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            // Coloring applies only when the order-state filter is 0. With any
                            // other filter, the break moves on to the next grid row once the
                            // columns are updated.
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) != 0)
                                break;
                            // DGVBackColor picks what is colored: "ALL" colors the whole row,
                            // "SingleFirst" the first cell, and "SinglePrint" or an empty value
                            // the isLogisticsPrinted cell, if that column exists. One color marks
                            // unprinted orders and another marks printed ones. Any other value
                            // colors nothing.
                            string value = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                            //变色规则
                            if (value == "ALL")//全行变色
                            {
                                if (order.Islogisticsprinted == 0)
                                    dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                else
                                    dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                break;
                            }
                            else if (value == "SingleFirst")//首列单元格变色
                            {
                                if (order.Islogisticsprinted == 0)
                                    dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                else
                                    dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                break;
                            }
                            else if ((value == "SinglePrint" || string.IsNullOrEmpty(value)) && _allColumns.Contains("isLogisticsPrinted"))//打印状态单元格变色
                            {
                                if (order.Islogisticsprinted == 0)
                                    dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                else
                                    dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                break;
                            }
                            // Every path ends with break once a row has matched its order, so the
                            // remaining orders are not compared for that row.
                            break;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
