/*
 * Backs the order list screen: the search with its paging label, the reset of the order detail
 * panel, saving edits made in the product grid, and the actions of the order grid's right-click
 * menu. A search recounts pages, may refresh order statuses first, then asks the presenter for
 * columns and data and for the history counts that ShowTooltip later displays. Edits to a
 * product's short name or weight are saved either per SKU or per item, depending on a user config
 * value. The print-state menu items call UpdateLogistiscNoOrDeliveryState, which sets the shared
 * _printStateSaved flag; each handler reads that flag right after the call to decide whether to
 * update the grid cells. Abandon and recover first call the presenter, then update each selected
 * row's Tag, its isDelete cell and its back color.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderCommon.Common;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using jalrero.OrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.OrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 查询订单
        /// </summary>
        public void SearchData(OrderListSearchConditionEntity searchCondition)
        {
            //清空商品详情
            InitPage(true);

            // The first count fills _pageCount and, through the out parameter, _orderCount; the
            // order count decides whether the status update below runs.
            _pageCount = OrderListPresenter.GetTotalPageCount(searchCondition,out _orderCount); 

            //查询出来的数据小于5000时，检验需要修改订单状态的订单
            if (_orderCount < 5000)
            {
                // Order statuses are refreshed under a progress bar only when the count is below
                // 5000. The count is then taken again, because changed statuses can change which
                // orders match the search condition.
                ExcuteUseProgessBar.Excute("更新订单状态", UpdateOrderStatus);
                _pageCount = OrderListPresenter.GetTotalPageCount(searchCondition,out _orderCount); 
            }

            // The prompt text and the current page number travel to the presenter inside the
            // condition object, so both are set before the search runs.
            searchCondition.message = "待发货订单中存在可合并订单，是否优先处理？";
            searchCondition.pageNum = _pageNum; 
            OrderListPresenter.SearchColumnsAndData(searchCondition);

            // The label is built from the fields filled above. For example, 3 pages of 50 with 120
            // orders on page 1 gives "共3页,当前第1页,每页显示50条订单,总共120条订单".
            if (_pageCount > 0)
            {
                lblPageMessage.Text = "共"+_pageCount+"页,当前第"+_pageNum+"页,每页显示"+_pageSize+"条订单,总共"+_orderCount+"条订单";
                // A single page turns paging off; with two or more pages the paging state is not
                // changed here.
                if (_pageCount < 2)
                {
                    SetPageEnable(false);
                }
            }
            else
            {
                // With no pages the label shows zero pages and zero orders, but still shows the
                // page size.
                lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize + "条订单,总共0条订单";
                SetPageEnable(false);
            }

            // The total and monthly history counts are filled by ref into the fields that
            // ShowTooltip passes to the presenter.
            OrderListPresenter.GetBillOrderHistoryCount(ref _totalCount, ref _monthCount);  
        }

        //更新订单状态
        private object UpdateOrderStatus(params object[] parms)
        {
            // The signature matches the callback that ExcuteUseProgessBar.Excute takes. The
            // arguments are ignored and the method returns true whatever the update did.
            OrderListPresenter.UpdateOrderStatus();
            return true;
        }

        //显示导出订单历史呢记录
        public void ShowTooltip()
        {
            // The local named x holds the vertical screen coordinate just below the toolbar, and y
            // holds the horizontal one, so the point is built as (y, x). For example, a toolbar at
            // screen (100, 50), 800 wide and 30 high, with item widths 120 and 80, gives the point
            // (700, 80).
            Point p = this.PointToScreen(tsMain.Location);
            int x = p.Y + this.tsMain.Height;
            int y = p.X + this.tsMain.Width - this.tsdSysSetting.Width - this.toolStripSplitBtDelete.Width;
            Point newp = new Point(y, x);
            OrderListPresenter.TooltipViewShow(newp, _totalCount, _monthCount);
        }

        //清空订单商品
        private void ClearOrderProductDetail()
        {
            // The product rows are emptied and the detail controls, re-download and save are
            // disabled before each field is blanked.
            this.dgvOrderProduct.Rows.Clear();
            DisableOrEnableDetailControls(false);
            btnRedownloadOrder.Enabled = false;
            btnSave.Enabled = false;

            txtBuyerMessage.Text = string.Empty;
            txtBuyerNick.Text = string.Empty;
            txtOrderCode.Text = string.Empty;
            txtOrderTime.Text = string.Empty;
            txtSellerRemark.Text = string.Empty;
            // The evaluation image combo goes back to "0" and the express company combo below goes
            // back to "-1", not to an empty selection.
            this.cmbEvolateImage.SelectedValue = "0";
            txtPayType.Text = string.Empty;
            txtPaypal.Text = string.Empty;
            txtPaypalAccount.Text = string.Empty;
            txtEmail.Text = string.Empty;
            txtTotalPrice.Text = string.Empty;
            txtPostFee.Text = string.Empty;
            txtPayTotalPrice.Text = string.Empty;
            this.cmbExpressCompany.SelectedValue = "-1";
            txtlogisticsNo.Text = string.Empty;
            txtReceiver.Text = string.Empty;
            txtCellPhone.Text = string.Empty;
            txtCity.Text = string.Empty;
            // The city box keeps a value in its Tag as well as its text, so both are cleared.
            txtCity.Tag = string.Empty;
            txtStreetAddress.Text = string.Empty;
            txtPhone.Text = string.Empty;
            txtZipCode.Text = string.Empty;

            txtCompany.Text = string.Empty;
            txtInvoiceHead.Text = string.Empty;
            txtInvoiceType.Text = string.Empty;
            txtRegisterNo.Text = string.Empty;

            txtCustomerSecond.Text = string.Empty;
            txtCustomerThird.Text = string.Empty;
            txtSplitCode.Text = string.Empty;
        }

        #region dgvProduct

        private void dgvOrderProduct_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report negative indices; those edits are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }

            DataGridView dgv = sender as DataGridView;
            // Only the first selected order row is checked. If that order is abandoned (isDelete
            // 1) and the edited text is not empty, the cell is blanked and nothing is saved.
            if (dgvOrderList.SelectedRows.Count > 0
                && DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1
                && !string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue))) //客户修改了商品简称
            {
                XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                dgv[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                return;
            }

            // A non-empty weight that is not numeric or is the exact string "0" shows a message
            // and returns before anything is saved.
            if (dgv.Columns[e.ColumnIndex].Name == "colWeight" && //修改的是重量这列
                !string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value))) //修改的内容不为空
            {
                if (!Validator.Numeric(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value))
                    || DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value) == "0")
                {
                    XtraMessageBox.Show("重量必须为数字且大于0，请重新输入", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            try
            {
                if (dgv.Columns[e.ColumnIndex].Name == "colProductShortName"//商品简称这列
                    || dgv.Columns[e.ColumnIndex].Name == "colWeight")//重量这列
                {
                    // Only the exact config value "true" selects SKU-level saving; any other
                    // value, including the empty default, saves at item level.
                    string strsetDownLoadBySkuId = ConfigData.GetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "");

                    // The edited text is written back into the cell's Value so that the value read
                    // by the save code below is the one the user typed.
                    dgv[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);

                    if (strsetDownLoadBySkuId == "true")
                    {
                        // Only the edited field, short name or weight, is set on the record; the
                        // other one keeps its default. The SKU id comes from the "skuonlinekey"
                        // column and OnlineKey is a fixed constant.
                        Bill_skuShortName skuShortName = new Bill_skuShortName();
                        if (dgv.Columns[e.ColumnIndex].Name == "colProductShortName")
                        {
                            skuShortName.ItemShortName = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                        }
                        else if (dgv.Columns[e.ColumnIndex].Name == "colWeight")
                        {
                            skuShortName.Weight = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                        }
                        skuShortName.Itemname = DataConvert.ToString(dgv["colProductName", e.RowIndex].Value);
                        skuShortName.ItemSpecName = DataConvert.ToString(dgv["colSellProp", e.RowIndex].Value);
                        skuShortName.Code = DataConvert.ToString(dgv["colOnlineKey", e.RowIndex].Value);
                        skuShortName.ShopId = DataConvert.ToInt(dgv["colShopId", e.RowIndex].Value);
                        skuShortName.SkuId = DataConvert.ToString(dgv["skuonlinekey", e.RowIndex].Value);
                        skuShortName.OnlineKey = "lorraro_productSku";

                        OrderListPresenter.SaveProductSkuShortName(skuShortName);
                    }
                    else
                    {
                        // The item-level record is keyed by product code, shop id and online key,
                        // and again carries only the edited field.
                        Bill_itemShortName itemShortName = new Bill_itemShortName();
                        if (dgv.Columns[e.ColumnIndex].Name == "colProductShortName")
                        {
                            itemShortName.Itemshortname = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                        }
                        else if (dgv.Columns[e.ColumnIndex].Name == "colWeight")
                        {
                            itemShortName.Weight = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                        }
                        itemShortName.Itemname = DataConvert.ToString(dgv["colProductName", e.RowIndex].Value);
                        itemShortName.Code = DataConvert.ToString(dgv["colProductCode", e.RowIndex].Value);
                        itemShortName.Shopid = DataConvert.ToInt(dgv["colShopId", e.RowIndex].Value);
                        itemShortName.Onlinekey = DataConvert.ToString(dgv["colOnlineKey", e.RowIndex].Value);
                        OrderListPresenter.SaveProductShortName(itemShortName);
                    }
                }
                else if (dgv.Columns[e.ColumnIndex].Name == "colSellProp") //规格Sku属性
                {
                    // A change to the spec column is saved against the order product row id held
                    // in "colId".
                    dgv[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);

                    Bill_orderProduct detailProduct = new Bill_orderProduct();
                    detailProduct.Id = DataConvert.ToInt(dgv["colId", e.RowIndex].Value);
                    detailProduct.Productsellproperty = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                    OrderListPresenter.SaveProductDetail(detailProduct);
                }
            }
            catch (Exception ex)
            {
                // Any failure while saving is logged with its message, and the user sees a generic
                // failure notice.
                Log.WriteLog("保存商品详情失败，原因：" + ex.Message);
                XtraMessageBox.Show("修改失败", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion

        #region 订单相关菜单

        /// <summary>
        /// 鼠标右键显示右键菜单
        /// </summary>
        private void dgvOrderList_MouseDown(object sender, MouseEventArgs e)
        {
            // Menu visibility follows the state filter: "5" shows only recover, "-1" shows both,
            // and any other state shows only abandon. This runs for any mouse button, but the
            // context menu is attached only on a right click.
            if (cmbOrderState.SelectedValue.ToString() == "5")//已作废
            {
                this.tsRecoveryOrder.Visible = true;
                this.tsAbandonOrder.Visible = false;
            }
            else if (cmbOrderState.SelectedValue.ToString() != "-1")//其他状态
            {
                this.tsRecoveryOrder.Visible = false;
                this.tsAbandonOrder.Visible = true;
            }
            else
            {
                this.tsRecoveryOrder.Visible = true;
                this.tsAbandonOrder.Visible = true;
            }
            //如果鼠标右键按下
            if (e.Button == MouseButtons.Right)
            {
                this.dgvOrderList.ContextMenuStrip = contextMenuOrder;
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
            // Every row whose buyer nick equals the current row's is selected. Rows are only ever
            // set to selected, so any existing selection is kept.
            if (dgvOrderList.Rows.Count > 0 && dgvOrderList.CurrentRow != null)
            {
                string buyerName = DataConvert.ToString(dgvOrderList.CurrentRow.Cells["colbuyerNick"].Value);
                foreach (DataGridViewRow row in dgvOrderList.Rows)
                {
                    if (DataConvert.ToString(row.Cells["colbuyerNick"].Value) == buyerName)
                    {
                        row.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// 批量修改订单打印信息
        /// </summary>
        private void tsBatchEditPrintInfo_Click(object sender, EventArgs e)
        {
            BatchEditPrintInfo();
        }

        /// <summary>
        /// 批量修改卖家备注
        /// </summary>
        private void tsBatchEditSellerRemark_Click(object sender, EventArgs e)
        {
            BatchEditSellerRemark();
        }

        private void tsBatchSenderInfo_Click(object sender, EventArgs e)
        {
            BatchEditSenderInfo();
        }

        /// <summary>
        /// 设置订单为已打印
        /// </summary>
        private void tsSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            // The database is updated first, then the grid cells, only when the update succeeded.
            UpdateLogistiscNoOrDeliveryState(true, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("已打印");
        }

        /// <summary>
        /// Same flow as the printed case, for the logistics print state set to not printed.
        /// </summary>
        private void tsSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("未打印");
        }

        /// <summary>
        /// Passing false as the second argument targets the delivery note instead of the logistics
        /// slip.
        /// </summary>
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
        /// Removes rows from the grid when their new print state no longer fits the print-state
        /// filter. For logistics slips, filter "0" or "2" drops newly printed rows and filter "3"
        /// or "1" drops unprinted ones. For delivery notes, filter "0" or "1" drops printed rows
        /// and filter "3" or "2" drops unprinted ones.
        /// </summary>
        public void RefreshPrintState(IList<int> orderIdList, Boolean isPrinted, bool isLogistisc)
        {
            if (isLogistisc)
            {
                if ((cmbPrintState.SelectedValue.ToString() == "0" || cmbPrintState.SelectedValue.ToString() == "2") && isPrinted)
                {
                    BatchDeleteRefresh(orderIdList);
                    return;
                }
                if ((cmbPrintState.SelectedValue.ToString() == "3" || cmbPrintState.SelectedValue.ToString() == "1") && !isPrinted)
                {
                    BatchDeleteRefresh(orderIdList);
                    return;
                }
            }
            else
            {
                if ((cmbPrintState.SelectedValue.ToString() == "0" || cmbPrintState.SelectedValue.ToString() == "1") && isPrinted)
                {
                    BatchDeleteRefresh(orderIdList);
                    return;
                }
                if (cmbPrintState.SelectedValue.ToString() == "3" || cmbPrintState.SelectedValue.ToString() == "2")
                {
                    if (!isPrinted)
                    {
                        BatchDeleteRefresh(orderIdList);
                    }
                }
            }
        }

        /// <summary>
        /// This flag is reset to false at the start of every print-state update and set only from
        /// the presenter's result. The menu handlers read it right after that call.
        /// </summary>
        private bool _printStateSaved;

        /// <summary>
        /// 更新快递单和发货单打印状态
        /// </summary>
        /// <param name="isPrinted">true:打印完成,false:未打印</param>
        /// <param name="isLogistisc">true:快递单,false:发货单</param>
        private void UpdateLogistiscNoOrDeliveryState(bool isPrinted, bool isLogistisc)
        {
            _printStateSaved = false;
            // If any selected order is abandoned, the flag stays false and nothing is saved.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改快递单打印状态。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            IList<int> idList = GetSelectCode();
            if (null == idList)
            {
                return;
            }
            // Under the "-1" filter the user is told whether the save succeeded; under any other
            // filter the save is silent.
            if (cmbPrintState.SelectedValue.ToString() == "-1")
            {
                _printStateSaved = OrderListPresenter.SetLogistiscOrDeliveryPrintState(idList, isPrinted, isLogistisc);
                if (_printStateSaved)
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
                _printStateSaved = OrderListPresenter.SetLogistiscOrDeliveryPrintState(idList, isPrinted, isLogistisc);
            }
        }

        /// <summary>
        /// 批量评价
        /// </summary>
        private void tsBatchEovalute_Click(object sender, EventArgs e)
        {
            BatchEovalute();
        }

        /// <summary>
        /// 批量打印快递单
        /// </summary>
        private void tsPrintLogistics_Click(object sender, EventArgs e)
        {
            // Both refund flags are set before logistics printing; the toolbar entry at the end of
            // the file does the same.
            _isCheckRefund = true;
            _isSendRefund = true;
            BatchPrintLogistics();
        }

        /// <summary>
        /// 批量打印发货单
        /// </summary>
        private void tsPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }

        /// <summary>
        /// 合并打印
        /// </summary>
        private void tsPrintTogher_Click(object sender, EventArgs e)
        {
            BatchEditTogher();
        }

        /// <summary>
        /// 批量导出订单
        /// </summary>
        private void tsbExport_Click(object sender, EventArgs e)
        {
            // Ids are gathered by walking all rows in grid order and keeping the selected ones,
            // not by walking SelectedRows.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            IList<int> orderIdList = new List<int>();

            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    orderIdList.Add(DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value));
                }
            }
            OrderListPresenter.ShowExportView(orderIdList);
        }

        /// <summary>
        /// 复制订单编号
        /// </summary>
        private void txMenuCopyOrderCode_Click(object sender, EventArgs e)
        {
            // The codes of the selected rows are joined with commas and empty codes are skipped.
            // For example, "A", "" and "B" become "A,B". The clipboard is only written when at
            // least one code was found.
            string strOrderCode = string.Empty;

            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(row.Cells["orderCode"].Value)))
                    {
                        strOrderCode = strOrderCode + row.Cells["orderCode"].Value + ",";
                    }
                }
            }
            if(!string.IsNullOrEmpty(strOrderCode.TrimEnd(',')))
            {
                Clipboard.SetText(strOrderCode.TrimEnd(','));
            }
        }

        /// <summary>
        /// 复制运单号
        /// </summary>
        private void tsCopylogisticsNo_Click(object sender, EventArgs e)
        {
            // Same joining rule as order codes, applied to logistics numbers.
            string strlogisticsNo = string.Empty;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(row.Cells["collogisticsNo"].Value)))
                    {
                        strlogisticsNo = strlogisticsNo + row.Cells["collogisticsNo"].Value + ",";
                    }
                }
            }
            if (!string.IsNullOrEmpty(strlogisticsNo.TrimEnd(',')))
            {
                Clipboard.SetText(strlogisticsNo.TrimEnd(','));
            }
        }

        /// <summary>
        /// 物流跟踪
        /// </summary>
        private void tsTracklogisticsNo_Click(object sender, EventArgs e)
        {
            OrderListPresenter.FollowLogistisc();
        }

        private void tsReDownloadOrder_Click(object sender, EventArgs e)
        {
            // Codes are joined with ';'. The first shop id found is kept, and any selected row
            // from a different shop stops the whole action with a message, so nothing is
            // downloaded. For example, shops 3, 3, 5 stop at the third row.
            var orderCodes = string.Empty;
            var shopId = 0;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
                {
                    orderCodes += row.Cells["orderCode"].Value + ";";
                    if (shopId == 0)
                        shopId = DataConvert.ToInt(row.Cells["colOrderShopId"].Value);
                    else
                    {
                        if (
                        shopId != 0 &&
                        shopId != DataConvert.ToInt(row.Cells["colOrderShopId"].Value))
                        {
                            XtraMessageBox.Show("选择的订单包含多个网店，请选择同一网店下的订单下载!", "操作提示");
                            return;
                        }
                    }

                }
            }
            // The trailing ';' is removed. With no selection the string is empty and no download
            // starts.
            orderCodes = orderCodes.TrimEnd(';');
            if (orderCodes.Length > 0)
                OrderListPresenter.DownloadOrder(orderCodes, shopId, true);
        }

        /// <summary>
        /// 删除客户选中订单
        /// </summary>
        private void tsDeleteOrder_Click(object sender, EventArgs e)
        {
            // Orders in state 1 whose logistics slip is printed trigger a confirmation. Declining
            // deletes nothing. Otherwise the deletion is logged, with those order codes listed
            // when there are any.
            IList<int> itemCode = GetSelectCode();
            StringBuilder sb = new StringBuilder();
            if (null == itemCode)
            {
                return;
            }
            IList<Bill_order> orderList = OrderListPresenter.GetOrderListByIds(itemCode);
            foreach (var order in orderList)
            {
                if (order.State == 1 && order.Islogisticsprinted == 1)
                {
                    sb.Append(order.Ordercode + ",");
                }
            }
            string orders = sb.ToString().Trim(',');
            //删除时弹出订单确认对话框
            if (!string.IsNullOrEmpty(orders))
            {
                if (XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(itemCode);
                    Log.WriteLog("淘宝天猫平台：手动删除订单，操作时间：" + DateTime.Now.ToString() + ",删除的订单编号:" + orders);
                }
            }
            else
            {
                OrderListPresenter.OnBatchDeleteOrder(itemCode);
                Log.WriteLog("淘宝天猫平台：手动删除订单，操作时间：" + DateTime.Now.ToString());
            }
        }

        /// <summary>
        /// 客服工具-作废订单，订单沦为废弃订单不能进行订单处理操作
        /// </summary>
        private void tsAbandonOrder_Click(object sender, EventArgs e)
        {
            // At least one selected order must not already be abandoned, and the user must confirm
            // before the presenter call.
            if (!DecideOrderContainsNormalOrder())
            {
                XtraMessageBox.Show("已选中的订单都是已作废的订单，不需要再次作废！", "操作提示", MessageBoxButtons.OK);
                return;
            }

            IList<int> itemCodeList = GetSelectCode();
            if (null == itemCodeList)
            {
                return;
            }

            if (XtraMessageBox.Show("订单作废后不可以在进行批量修改、快递单打印、发货单打印，发货、评价等操作。" + Environment.NewLine + "确定要作废已选中的订单？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }

            // The rows are updated in place (isDelete set to 1, gray background) only under the
            // "-1" filter; under other filters the grid rows are left untouched here.
            OrderListPresenter.AbandonOrder(itemCodeList);
            //如果是所有界面，刷新行的背景颜色，和删除标识列删除标识修改为1
            if (cmbOrderState.SelectedValue.ToString() == "-1")
            {
                Bill_order billOrder = null;
                foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
                {
                    billOrder = dr.Tag as Bill_order;
                    billOrder.Isdelete = 1;
                    dr.Cells["isDelete"].Value = billOrder.Isdelete;
                    dr.Tag = billOrder;
                    dr.DefaultCellStyle.BackColor = Color.LightGray; //废弃的订单行变为灰色
                }
            }
        }

        /// <summary>
        /// 客服工具-恢复废弃订单，订单恢复后可以对订单进行各种操作
        /// </summary>
        private void tsRecoveryOrder_Click(object sender, EventArgs e)
        {
            if (!DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("已选中的订单都是未作废的订单，不需要恢复！", "操作提示", MessageBoxButtons.OK);
                return;
            }

            IList<int> itemCodeList = GetSelectCode();
            if (null == itemCodeList)
            {
                return;
            }
            if (XtraMessageBox.Show("已作废订单恢复后可进行批量修改、快递单打印、发货单打印、发货、评价等操作。" + Environment.NewLine + "确定要恢复已作废的订单？",
                "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }

            // After recovery the selected rows are updated in place whatever the filter, and each
            // row's Tag is expected to hold a Bill_order.
            OrderListPresenter.RecoveryOrder(itemCodeList);
            Bill_order billOrder = null;
            foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
            {
                billOrder = dr.Tag as Bill_order;
                billOrder.Isdelete = 0;
                dr.Cells["isDelete"].Value = billOrder.Isdelete;
                dr.Tag = billOrder;

                // The alternating row color is restored from the row's index: even rows get
                // defaultColorForFirst and odd rows get defaultColorForSecond. For example, row 4
                // gets the first color.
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

        #endregion

        private void tsbDownload_Click(object sender, EventArgs e)
        {
            // A null code list, shop 0 and false ask the presenter for a general download, unlike
            // the single-shop re-download above, which passes true.
            OrderListPresenter.DownloadOrder(null,0,false);
        }

        /// <summary>
        /// The toolbar print button repeats the context menu's logistics print, including both
        /// refund flags.
        /// </summary>
        private void tsdPrintLogistics_Click(object sender, EventArgs e)
        {
            _isCheckRefund = true;
            _isSendRefund = true;
            BatchPrintLogistics();
        }
    }
}
