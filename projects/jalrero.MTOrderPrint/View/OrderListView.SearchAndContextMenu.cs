/*
 * Drives the order list grid of this user control: it runs filtered, paged queries, resets the
 * order detail panel, and handles the grid's right-click menu, handing data work to
 * OrderListPresenter. Each filter combo box change calls SearchData. SearchData reads every filter
 * control, clears the grid and the detail panel, asks the presenter for a page count unless a page
 * turn is in progress, then has it load the rows and updates the paging label. Menu handlers
 * gather the selected rows, through GetSelectCode or by walking SelectedRows, and pass order ids
 * or codes to the presenter for print-state changes, delete, abandon, recover, export and
 * re-download. Shared fields tie the steps together: _isTurnPage, the paging counters,
 * _searchPropertyValue, and _printStateSaved, which the print-state handlers read right after
 * UpdateLogistiscNoOrDeliveryState sets it.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.controls;
using jalrero.Tool;
using jalrero.DbEntity;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.MTOrderPrint.IPresenter;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using jalrero.Common;
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace jalrero.MTOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region 修改订单属性后重新赋值到表格

        /// <summary>
        /// 控制修改属性后同步到dgv中的状态
        /// </summary>
        /// <param name="order"></param>
        private void UpdateListInfo(Bill_order order)
        {
            // Each field is written back only when its column name is in _allColumns, so a grid
            // set up without that column is skipped instead of failing on a missing cell name.
            // Every write goes to SelectedRows[0], so a row must be selected before this is
            // called.
            if (_allColumns.Contains("receiverPhone"))
            {
                dgvOrderList.SelectedRows[0].Cells["receiverPhone"].Value = order.Receiverphone;
            }
            if (_allColumns.Contains("receiverMobile"))
            {
                dgvOrderList.SelectedRows[0].Cells["receiverMobile"].Value = order.Receivermobile;
            }
            if (_allColumns.Contains("receiverZip"))
            {
                dgvOrderList.SelectedRows[0].Cells["receiverZip"].Value = order.Receiverzip;
            }
            if (_allColumns.Contains("logisticsNo"))
            {
                dgvOrderList.SelectedRows[0].Cells["logisticsNo"].Value = order.Logisticsno;
            }
            if (_allColumns.Contains("logisticsCompany"))
            {
                dgvOrderList.SelectedRows[0].Cells["logisticsCompany"].Value = order.Logisticscompany;
            }
            if (_allColumns.Contains("receiverStreetAddress"))
            {
                dgvOrderList.SelectedRows[0].Cells["receiverStreetAddress"].Value = order.Receiverstreetaddress;
            }
            if (_allColumns.Contains("receiverDistrict"))
            {
                dgvOrderList.SelectedRows[0].Cells["receiverDistrict"].Value = order.Receiverdistrict;
            }
            if (_allColumns.Contains("buyerMessage"))
            {
                // The buyerMessage cell shows the buyer message and the order remark joined by
                // "/". Example: message "a" and remark "b" build "a/b/", which trims to "a/b".
                // Message "a" with an empty remark builds "a/", which trims to "a". Trim also
                // removes any slash at the start or end of the source texts.
                string message = string.Empty;
                if (!string.IsNullOrEmpty(order.Buyermessage))
                {
                    message = order.Buyermessage + "/";
                }
                if (!string.IsNullOrEmpty(order.Orderremark))
                {
                    message = message + order.Orderremark + "/";
                }

                if (!string.IsNullOrEmpty(message))
                {
                    message = message.Trim('/');
                }
                dgvOrderList.SelectedRows[0].Cells["buyerMessage"].Value = message;
            }
            if (_allColumns.Contains("receiverName"))
            {
                dgvOrderList.SelectedRows[0].Cells["receiverName"].Value = order.Receivername;
            }
            // The row Tag is replaced with the edited entity, so later handlers that read row.Tag,
            // such as recovery, work on the current values.
            dgvOrderList.SelectedRows[0].Tag = order;
        }
        #endregion

        #region 重新下载订单
        /// <summary>
        /// Re-downloads the order whose code is in the detail panel's order-code box. The shop id
        /// comes from the grid's current row. An empty code box means nothing is downloaded. The
        /// final true argument matches the context-menu re-download.
        /// </summary>
        private void btnRedownloadOrder_Click(object sender, EventArgs e)
        {
            int shopId = 0;
            string orderCode = txtOrderCode.Text.Trim();
            shopId = DataConvert.ToInt(dgvOrderList.CurrentRow.Cells["colOrderShopId"].Value);
            if (orderCode.Length > 0)
            {
                OrderListPresenter.DownloadOrder(orderCode, shopId, true);
            }
        }
        #endregion

        #region 选择不同网店加载数据
        /// <summary>
        /// Any shop change starts a fresh query from page one, because _isTurnPage is false outside
        /// a page turn.
        /// </summary>
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();//进行条件查询
        }
        #endregion

        #region 选择不同订单状态加载数据
        private void cmbOrderState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An order-state filter value of "5" turns off the print-logistics and batch-send
            // buttons. Every other value turns them back on. The list is then reloaded with the
            // new filter.
            if (cmbOrderState.SelectedValue.ToString() == "5")
            {
                tsdPrintLogistics.Enabled = false;
                tsbBatchSendGoods.Enabled = false;
            }
            else
            {
                tsdPrintLogistics.Enabled = true;
                tsbBatchSendGoods.Enabled = true;
            }
            SearchData();//进行条件查询
        }
        #endregion

        #region 发货仓内快递公司查询
        private void cmbship_SelectedIndexChanged(object sender, EventArgs e)
        {

            // One-time pass controlled by the user config flag updateShipSortingData. While the
            // flag is missing or "false", each order row from GetOrderInfo is matched against the
            // district table. The flag is then set to "true", even if either table was empty, so
            // later selection changes go straight to SearchData.
            string isUpdateShipSortingDataValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "shipSortingData", "updateShipSortingData", "false");
            if (string.IsNullOrEmpty(isUpdateShipSortingDataValue) || isUpdateShipSortingDataValue == "false")
            {
                DataTable tempDataTable = OrderListPresenter.GetDistrictIdAndCompanyId();
                DataTable orderDataTable = OrderListPresenter.GetOrderInfo();
                if (tempDataTable != null && tempDataTable.Rows.Count > 0 && orderDataTable != null && orderDataTable.Rows.Count > 0)
                {
                    foreach (DataRow orderRow in orderDataTable.Rows)
                    {
                        if (tempDataTable != null && tempDataTable.Rows.Count > 0)
                        {
                            foreach (DataRow dr in tempDataTable.Rows)
                            {
                                // Only the first district row whose tid equals the order's
                                // receiverDistrictID is used, because both branches break.
                                // Example: an order with district 12 and buyerIMType 3 meets the
                                // row tid 12 / shipcompanyid 5, so UpdateOrderCompanyId(5,
                                // ordercode) runs. If that row's shipcompanyid were 3, the order
                                // would be left alone.
                                if (DataConvert.ToInt(orderRow["receiverDistrictID"].ToString()) == DataConvert.ToInt(dr["tid"].ToString()))
                                {
                                    if (DataConvert.ToInt(orderRow["buyerIMType"].ToString()) == DataConvert.ToInt(dr["shipcompanyid"].ToString()))
                                    {
                                        break;
                                    }
                                    OrderListPresenter.UpdateOrderCompanyId(DataConvert.ToInt(dr["shipcompanyid"].ToString()), orderRow["ordercode"].ToString());
                                    break;
                                }
                            }
                        }
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "shipSortingData", "updateShipSortingData", "true");
            }
            SearchData();//进行条件查询
        }
        #endregion

        #region 选择不同打印状态加载数据
        private void cmbPrintState_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();//进行条件查询
        }
        #endregion

        #region 选择不同订单时间加载数据
        private void cmbOrderTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();//进行条件查询
        }
        #endregion

        #region 条件查询数据
        /// <summary>
        /// 按条件查询数据
        /// </summary>
        public void SearchData()
        {
            // The grid is emptied before reloading, so rows from the previous filter never mix
            // with the new result. A garbage collection is forced right after clearing.
            if (dgvOrderList.Rows.Count > 0)
            {
                dgvOrderList.Rows.Clear();
                GC.Collect();
            }
            //判断是否是 订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割
            if (txtSearchCondition.Text.Trim() == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割")
            {
                txtSearchCondition.Text = string.Empty;
            }

            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            int orderState = DataConvert.ToInt(cmbOrderState.SelectedValue);
            int printState = DataConvert.ToInt(cmbPrintState.SelectedValue);
            int sortingStyle = cmbSorting.SelectedIndex;
            string keyWord;
            // A non-empty _searchPropertyValue takes precedence over the text box. Full-width
            // commas in typed text are replaced with ASCII commas, so a list like "A，B" splits the
            // same way as "A,B".
            if (!string.IsNullOrEmpty(_searchPropertyValue))
            {
                keyWord = _searchPropertyValue;
            }
            else
            {
                keyWord = txtSearchCondition.Text.Trim() == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割" ? string.Empty : txtSearchCondition.Text.Trim().Replace("，", ",");
            }

            int orderTimeValue = DataConvert.ToInt(cmbOrderTime.SelectedValue);

            int searchConditionSelectId = -1;
            // The selected index of the search-condition combo replaces the initial -1, so -1
            // reaches the presenter only when nothing is selected.
            searchConditionSelectId = cmbSearchCondition.SelectedIndex;
            int unitState = cmbUnitestate.SelectedIndex;
            int shipCompanyId = DataConvert.ToInt(cmbship.SelectedValue);

            // A shipping-company selection of -2 is sent to the presenter as 0.
            if (shipCompanyId == -2)
                shipCompanyId = 0;

            // The detail panel is cleared because the order it showed is gone from the reloaded
            // grid.
            ClearOrderProductDetail();
            // 点击下一页查询时不需要对页数和条数重新赋值
            if (!_isTurnPage || (unitState == 1))
            {
                // Paging is reset to its defaults on every fresh query. When the unit-state index
                // is 1, it is reset even during a page turn.
                InitPage(true);
            }
            // 点击下一页查询时不需要重新计算总页数

            if (!_isTurnPage)
            {
                // The total page count, plus _orderCount through the ref argument, is recomputed
                // only for fresh queries. A page turn keeps the counts from the query that started
                // the paging.
                _pageCount = OrderListPresenter.GetTotalPageCount(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle,
                                       searchConditionSelectId, ref _orderCount, unitState, shipCompanyId);
            }

            // _isTurnPage is cleared before loading, so only the one call made by the paging code
            // is treated as a page turn. Paging code must set it to true before calling
            // SearchData.
            _isTurnPage = false;
            // The rows for _pageNum are loaded with an empty question text, unlike the overload
            // below, which passes a prompt.
            OrderListPresenter.SearchColumnsAndData(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, searchConditionSelectId, _pageNum, "", unitState, shipCompanyId);
            // With more than one page, the label shows the page count, current page, page size and
            // total orders. With a single page, the paging controls are turned off.
            if (_pageCount > 0)
            {
                lblPageMessage.Text = "共" + _pageCount + "页" + ",当前第" + _pageNum + "页" + ",每页显示" + _pageSize + "条订单" + ",总共" + _orderCount + "条订单";
                if (_pageCount < 2)
                {
                    SetPageEnable(false);
                }
            }
            else
            {
                // With no pages and unit state 1, the label reports one page whose size equals
                // _orderCount. Otherwise it reports zero pages and zero orders. Both cases turn
                // the paging controls off.
                if (unitState == 1)
                {
                    lblPageMessage.Text = "共1页" + ",当前第1页" + ",每页显示" + _orderCount + "条订单" + ",总共" + _orderCount + "条订单";
                    SetPageEnable(false);
                }
                else
                {
                    lblPageMessage.Text = "共0页" + ",当前第0页" + ",每页显示" + _pageSize + "条订单" + ",总共0条订单";
                    SetPageEnable(false);
                }

            }

        }

        /// <summary>
        /// 按条件查询数据
        /// </summary>
        /// <param name="shopId">网店</param>
        /// <param name="orderState">订单状态</param>
        /// <param name="printState">打印状态</param>
        /// <param name="keyWord">查询关键字</param>
        /// <param name="sortingStyle">排序方式</param>
        /// <param name="orderTimeValue">下单时间</param>
        public void SearchData(int shopId, int orderState, int printState, string keyWord,
            int orderTimeValue,int sortingStyle, int unitState,int unite ,int shipCompnayId)
        {
            //设置默认查询的页数
            InitPage(true);
            // This overload always resets paging. Its unitState parameter fills the argument slot
            // where the parameterless overload passes searchConditionSelectId. Its unite parameter
            // fills the slot where that overload passes unitState.
            _pageCount = OrderListPresenter.GetTotalPageCount(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle,
                       unitState, ref _orderCount, unite, shipCompnayId);

            // When fewer than 5000 orders match, order statuses are updated under a progress bar.
            // The count is then taken again, so the page count and _orderCount reflect the updated
            // statuses.
            if (_orderCount < 5000)
            {
                ExcuteUseProgessBar.Excute("更新订单状态", new ExcuteDelegate(UpdateOrderStatus));
                _pageCount = OrderListPresenter.GetTotalPageCount(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle,
                   unitState, ref _orderCount, unite, shipCompnayId);
            }

            // Unlike the parameterless overload, this call gives the presenter non-empty question
            // text when loading the rows.
            string questionString = "待发货订单中存在可合并订单，是否优先处理？";
            OrderListPresenter.SearchColumnsAndData(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, _pageNum, questionString, unite, shipCompnayId);
            //表格数据至少加载一页才显示分页的物理位置
            if (_pageCount > 0)
            {
                lblPageMessage.Text = "共" + _pageCount + "页" + ",当前第" + _pageNum + "页" + ",每页显示" + _pageSize +
                                      "条订单" + ",总共" + _orderCount + "条订单";
                if (_pageCount < 2)
                {
                    SetPageEnable(false);
                }
            }
            else
            {
                lblPageMessage.Text = "共0页" + ",当前第0页" + ",每页显示" + _pageSize + "条订单" + ",总共0条订单";
                SetPageEnable(false);
            }
            //订单的统计
            OrderListPresenter.GetBillOrderHistoryCount(ref _totoalCount, ref _monthCount);
        }

        /// <summary>
        /// 耗时比较大的SQL语句改为异步执行模式，以免出现程序卡死的现象
        /// </summary>
        /// <returns></returns>
        private object UpdateOrderStatus(params object[] parms)
        {
            // Runs as the ExcuteDelegate for the progress bar. The parms argument is ignored, and
            // the result is always true.
            OrderListPresenter.UpdateOrderStatus();
            return true;
        }
        #endregion

        #region 显示客服超市的气泡消息
        public void ShowTooltip()
        {
            // The bubble is anchored just below the main toolstrip, shifted left from its right
            // edge by the widths of the settings and delete items. Example: toolstrip at screen
            // point (100,50), 800 wide and 30 high, with items 60 and 70 wide, gives point
            // (770,80).
            Point pt = PointToScreen(tsMain.Location);
            int y = pt.Y + tsMain.Height;
            int x = pt.X + tsMain.Width - tsdSysSetting.Width - toolStripSplitBtDelete.Width;
            Point locationPoint = new Point(x, y);
            OrderListPresenter.TooltipViewShow(locationPoint, _totoalCount, _monthCount);
        }
        #endregion

        #region 设置合并视图
        public void SetUniteView(Dictionary<string, string> dicUnite, bool isUnite)
        {
            // Turning merge view on resets paging with InitPage(false) and zeroes _pageCount.
            // Turning it off leaves paging unchanged. The flag and dictionary are stored in both
            // cases.
            if (isUnite)
            {
                InitPage(false);//不支持合并时重新进行查询
                _pageCount = 0;
            }
            _isUnite = isUnite;
            _dicUnite = dicUnite;
        }
        #endregion

        #region 清除订单商品详情
        public void ClearOrderProductDetail()
        {
            // Besides emptying the text boxes, this turns off the detail controls and the save and
            // re-download buttons, so they cannot act on an order that is no longer shown. The
            // express company is set back to the "-1" entry, and txtCity's Tag is cleared along
            // with its text.
            dgvOrderProduct.Rows.Clear();
            DisableOrEnableDetailControls(false);
            btnRedownloadOrder.Enabled = false;
            btnSave.Enabled = false;
            txtOrderCode.Text = string.Empty;
            txtPayTime.Text = string.Empty;
            txtSellerRemark.Text = string.Empty;
            txtbuyerMessage.Text = string.Empty;
            txtTotalPrice.Text = string.Empty;
            txtPostFee.Text = string.Empty;
            txtPayTotalPrice.Text = string.Empty;
            txtPreferential.Text = string.Empty;
            cmbExpressCompany.SelectedValue = "-1";
            txtlogisticsNo.Text = string.Empty;
            txtReceiver.Text = string.Empty;
            txtCellPhone.Text = string.Empty;
            txtCity.Text = string.Empty;
            txtCity.Tag = string.Empty;
            txtStreetAddress.Text = string.Empty;
            txtSplitCode.Text = string.Empty;
        }
        #endregion

        #region 修改商品简称或属性后自动保存
        /// <summary>
        /// 修改商品简称后保存数据库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOrderProduct_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report negative indexes, and there is no product cell to save for them.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }
            DataGridView dgv = sender as DataGridView;

            // A new short name is refused for an order whose grid row has isDelete equal to 1. The
            // user is warned, the cell is blanked, and nothing is saved. An empty entry on such an
            // order passes the check and is saved.
            if (dgv.Columns[e.ColumnIndex].Name == "colProductShortName")
            {
                if (((DataGridView)dgvOrderList).SelectedRows.Count > 0 && DataConvert.ToInt(((DataGridView)dgvOrderList).SelectedRows[0].Cells["isDelete"].Value) == 1)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                    {
                        XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        dgv[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                        return;
                    }
                }
                // The edited text is committed to the cell Value first, so the entity below reads
                // the same text the user sees. The saved record is identified by the row's online
                // key, product name, product code and shop id.
                dgv[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                Bill_itemShortName enitytemp = new Bill_itemShortName();
                enitytemp.Itemshortname = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                enitytemp.Onlinekey = DataConvert.ToString(dgv["colOnlineKey", e.RowIndex].Value);
                enitytemp.Itemname = DataConvert.ToString(dgv["colProductName", e.RowIndex].Value);
                enitytemp.Code = DataConvert.ToString(dgv["colProductCode", e.RowIndex].Value);
                enitytemp.Shopid = DataConvert.ToInt(dgv["colShopId", e.RowIndex].Value);
                OrderListPresenter.SaveProductShortName(enitytemp);
            }
            // Selling-property edits use the same guard as short names. The saved entity carries
            // only the product row Id and the new property text.
            if (dgv.Columns[e.ColumnIndex].Name == "colSellProp")
            {
                if (((DataGridView)dgvOrderList).SelectedRows.Count > 0 && DataConvert.ToInt(((DataGridView)dgvOrderList).SelectedRows[0].Cells["isDelete"].Value) == 1)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                    {
                        XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        dgv[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                        return;
                    }
                }
                dgv[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                Bill_orderProduct entity = new Bill_orderProduct();
                entity.Id = DataConvert.ToInt(dgv["colId", e.RowIndex].Value);
                entity.Productsellproperty = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                OrderListPresenter.SaveProductDetail(entity);
            }
        }
        #endregion

        #region 右键菜单

        #region MouseDown事件
        private void dgvOrderList_MouseDown(object sender, MouseEventArgs e)
        {
            // The order-state filter decides the menu items: "5" shows only recover, "-1" shows
            // both recover and abandon, and any other value shows only abandon. This runs on every
            // mouse button press, not only right clicks.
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
            if (e.Button == MouseButtons.Right)
            {
                // The context menu is attached on a right-button press, and it stays attached to
                // the grid afterwards.
                this.dgvOrderList.ContextMenuStrip = contextMenuOrder;
            }
        }
        #endregion

        #region 选中所有
        /// <summary>
        /// 选中所有
        /// </summary>
        private void tsSelectAll_Click(object sender, EventArgs e)
        {
            dgvOrderList.SelectAll();
        }
        #endregion

        #region 反选
        /// <summary>
        /// 反选
        /// </summary>
        private void tsReverseSelect_Click(object sender, EventArgs e)
        {
            dgvOrderList.ReverseSelect();
        }
        #endregion

        #region 取消选中
        /// <summary>
        /// 取消选中
        /// </summary>
        private void tsClearSelect_Click(object sender, EventArgs e)
        {
            dgvOrderList.ClearSelection();
        }
        #endregion

        #region 同一买家选中
        /// <summary>
        /// 同一买家选中
        /// </summary>
        private void tsMenuSelectOrderForOnePerson_Click(object sender, EventArgs e)
        {
            // Adds every row whose buyer nickname exactly equals the current row's nickname to the
            // existing selection. Earlier selections are kept. When the current row's nickname is
            // empty, every row with an empty nickname is selected.
            if (dgvOrderList.CurrentRow == null)
            {
                return;
            }
            if (dgvOrderList.Rows.Count > 0 && dgvOrderList.CurrentRow != null)
            {
                string nickName = DataConvert.ToString(dgvOrderList.CurrentRow.Cells["colbuyerNick"].Value);
                foreach (DataGridViewRow dr in dgvOrderList.Rows)
                {
                    if (DataConvert.ToString(dr.Cells["colbuyerNick"].Value) == nickName)
                    {
                        dr.Selected = true;
                    }
                }
            }
        }
        #endregion

        #region 批量录入快递公司和快递单号
        /// <summary>
        /// 批量录入快递公司和快递单号
        /// </summary>
        private void tsBatchSendGoods_Click(object sender, EventArgs e)
        {
            BatchSendGoods();
        }
        #endregion

        #region 批量编辑订单
        /// <summary>
        /// 批量编辑订单
        /// </summary>
        private void tsBatchEditPrintInfo_Click(object sender, EventArgs e)
        {
            BatchEditPrintInfo();
        }
        #endregion

        #region 批量编辑卖家备注
        /// <summary>
        /// 批量编辑卖家备注
        /// </summary>
        private void tsBatchEditSellerRemark_Click(object sender, EventArgs e)
        {
            BatchEditSellerRemark();
        }
        #endregion

        #region 批量修改寄件人信息
        /// <summary>
        /// 批量修改寄件人信息
        /// </summary>
        private void tsBatchSenderInfo_Click(object sender, EventArgs e)
        {
            BatchEditSenderInfo();
        }
        #endregion

        #region 设置快递单已打印
        /// <summary>
        /// 设置快递单已打印
        /// </summary>
        private void tsSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            // The grid cell text changes only when the save reported success. _printStateSaved
            // stays false when abandoned orders were selected or nothing was chosen.
            UpdateLogistiscNoOrDeliveryState(true, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("已打印");
        }
        #endregion

        #region 设置快递单未打印
        /// <summary>
        /// 快递单未打印
        /// </summary>
        private void tsSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            // Same pattern as the printed handler, with the logistics state set back to not
            // printed.
            UpdateLogistiscNoOrDeliveryState(false, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("未打印");
        }
        #endregion

        #region 设置发货单已打印
        /// <summary>
        /// 设置发货单已打印
        /// </summary>
        private void tsSetDeliveryPrinted_Click(object sender, EventArgs e)
        {
            // Targets the delivery-note print state, because the second argument is false.
            UpdateLogistiscNoOrDeliveryState(true, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("已打印");
        }
        #endregion

        #region 设置发货单未打印
        /// <summary>
        /// 设置发货单未打印
        /// </summary>
        private void tsDeliveryNotPrint_Click(object sender, EventArgs e)
        {
            // Sets the delivery-note print state to not printed. The grid is updated only after a
            // successful save.
            UpdateLogistiscNoOrDeliveryState(false, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("未打印");
        }
        #endregion

        #region 刷新打印状态(包括运单打印状态和发货单打印状态)
        /// <summary>
        /// 由于操作影响打印状态
        /// </summary>
        /// <param name="orderIdList">操作的订单id集合</param>
        /// <param name="isPrinted">是否已打印(true已打印 false未打印)</param>
        /// <param name="isLogistisc">是否是针对运单的操作(true运单 false 发货单)</param>
        public void RefreshPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // Rows are dropped from the grid when their new print state no longer fits the print
            // filter. For logistics, filter values "0" or "2" drop rows that became printed, and
            // "3" or "1" drop rows that became unprinted. Any other filter value, such as "-1",
            // keeps every row.
            if (isLogistisc)
            {
                if ((cmbPrintState.SelectedValue.ToString() == "0" || cmbPrintState.SelectedValue.ToString() == "2")
                    && isPrinted)
                {
                    BatchDeleteRefresh(orderIdList);
                }
                else if ((cmbPrintState.SelectedValue.ToString() == "3" ||
                          cmbPrintState.SelectedValue.ToString() == "1") && !isPrinted)
                {
                    BatchDeleteRefresh(orderIdList);
                }
            }
            else
            {
                // For delivery notes the pairs differ: "0" or "1" drop newly printed rows, and "3"
                // or "2" drop newly unprinted rows.
                if ((cmbPrintState.SelectedValue.ToString() == "0" || cmbPrintState.SelectedValue.ToString() == "1")
                    && isPrinted)
                {
                    BatchDeleteRefresh(orderIdList);
                }
                else if ((cmbPrintState.SelectedValue.ToString() == "3" ||
                          cmbPrintState.SelectedValue.ToString() == "2") && !isPrinted)
                {
                    BatchDeleteRefresh(orderIdList);
                }
            }
        }

        #endregion

        #region 修改已打印未打印状态
        /// <summary>
        /// Result of the last print-state save. The menu handlers read it immediately after calling
        /// UpdateLogistiscNoOrDeliveryState.
        /// </summary>
        private bool _printStateSaved;

        /// <summary>
        /// 设置快递单的状态
        /// </summary>
        /// <param name="isPrinted">是否已打印(true 已打印 false 未打印)</param>
        /// <param name="isLogistisc">是否是修改快递单的状态(true 快递单 false 发货单)</param>
        private void UpdateLogistiscNoOrDeliveryState(bool isPrinted, bool isLogistisc)
        {
            // The flag is reset first, so an early return cannot leave an earlier success visible
            // to the calling handler.
            _printStateSaved = false;
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改快递单打印状态。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // A null list from GetSelectCode ends the operation without saving.
            IList<int> orderIdList = GetSelectCode();
            if (orderIdList == null)
            {
                return;
            }
            //订单全部（状态为全部）
            if (cmbPrintState.SelectedValue.ToString() == "-1")
            {
                _printStateSaved = OrderListPresenter.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
                if (_printStateSaved)
                {
                    //设置代发货单/运单打印状态成功
                    XtraMessageBox.Show("设置订单打印状态成功！");
                }
                else
                {
                    //设置代发货单/运单打印状态失败
                    XtraMessageBox.Show("设置订单打印状态失败！");
                }
            }
            else
            {
                // Under a print filter the save runs silently. The caller then updates the grid,
                // and RefreshPrintState can remove rows that no longer match.
                _printStateSaved = OrderListPresenter.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
            }
        }

        #endregion

        #region 批量评价
        /// <summary>
        /// 批量评价
        /// </summary>
        private void tsBatchEovalute_Click(object sender, EventArgs e)
        {
            BatchEovalute();
        }
        #endregion

        #region 批量打印运单
        /// <summary>
        /// 批量打印运单
        /// </summary>
        private void tsPrintLogistics_Click(object sender, EventArgs e)
        {
            // _isPringRefund is cleared before batch printing logistics. The toolbar handler at
            // the end of this file does the same.
            _isPringRefund = false;
            BatchPrintLogistics();
        }
        #endregion 

        #region 批量打印发货单
        /// <summary>
        /// 批量打印发货单
        /// </summary>
        private void tsPrintDelivery_Click(object sender, EventArgs e)
        {
            // Batch-prints delivery notes for the current selection through BatchPrintDelivery.
            BatchPrintDelivery();
        }
        #endregion

        #region 整合打印
        /// <summary>
        /// 整合打印运单和发货单
        /// </summary>
        private void tsPrintTogher_Click(object sender, EventArgs e)
        {
            // Prints logistics labels and delivery notes together through BatchEditTogher.
            BatchEditTogher();
        }
        #endregion

        #region 批量导出
        /// <summary>
        /// 批量导出
        /// </summary>
        private void tsbExport_Click(object sender, System.EventArgs e)
        {
            // Export needs at least one selected row. Otherwise the user is told to select orders.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            // Ids are gathered by walking Rows and checking Selected, so they follow the grid's
            // display order rather than the order rows were selected in.
            IList<int> orderIdList = new List<int>();
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    orderIdList.Add(DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value));
                }
            }
            OrderListPresenter.ShowExportView(orderIdList, false);
        }
        #endregion

        #region 右键菜单复制订单编号
        private void txMenuCopyOrderCode_Click(object sender, EventArgs e)
        {
            // Non-empty order codes of the selected rows are joined with ";". Example: "A", "" and
            // "B" build "A;B;", which trims to "A;B". The clipboard is set only when text remains,
            // because Clipboard.SetText rejects an empty string.
            string orderCode = string.Empty;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(row.Cells["orderCode"].Value)))
                    {
                        orderCode = orderCode + row.Cells["orderCode"].Value + ";";
                    }
                }

            }
            if (!string.IsNullOrEmpty(orderCode.TrimEnd(';')))
            {
                Clipboard.SetText(orderCode.TrimEnd(';'));
            }
        }
        #endregion

        #region 右键菜单复制运单号(后期添加复制多个快递单号)
        private void tsCopylogisticsNo_Click(object sender, EventArgs e)
        {
            // Same joining as the order-code copy, using each selected row's logistics number.
            string logisticsNo = string.Empty;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(row.Cells["collogisticsNo"].Value)))
                    {
                        logisticsNo = logisticsNo + row.Cells["collogisticsNo"].Value + ";";
                    }
                }

            }
            if (!string.IsNullOrEmpty(logisticsNo.TrimEnd(';')))
            {
                Clipboard.SetText(logisticsNo.TrimEnd(';'));
            }
        }
        #endregion

        #region 右键菜单跟踪快递单号
        private void tsTracklogisticsNo_Click(object sender, EventArgs e)
        {
            // Tracks the logistics numbers through the presenter. No selection is read here.
            OrderListPresenter.FollowLogistisc();
        }
        #endregion

        #region 重新下载订单
        /// <summary>
        /// 重新下载订单
        /// </summary>
        private void tsReDownloadOrder_Click(object sender, EventArgs e)
        {
            // Codes from every selected row are joined with ";", and all rows must belong to one
            // shop. Example: shop ids 7, 7, 9 show the warning at the third row, and nothing is
            // downloaded. A row with shop id 0 counts as unset, so the next row's shop is adopted.
            string orderCodes = string.Empty;
            int shopId = 0;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
                {
                    orderCodes = orderCodes + dr.Cells["orderCode"].Value + ";";
                    if (shopId == 0)
                    {
                        shopId = DataConvert.ToInt(dr.Cells["colOrderShopId"].Value);
                    }
                    else if (shopId != 0 && shopId != DataConvert.ToInt(dr.Cells["colOrderShopId"].Value))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单包含多个网店，请选择同一网店下的订单下载!", "操作提示");
                        return;
                    }
                }
            }
            orderCodes = orderCodes.TrimEnd(';');
            if (orderCodes.Length > 0)
            {
                OrderListPresenter.DownloadOrder(orderCodes, shopId, true);
            }
        }
        #endregion

        #region 删除订单

        /// <summary>
        /// 删除订单
        /// </summary>
        private void tsDeleteOrder_Click(object sender, EventArgs e)
        {
            // Selected orders whose State is 1 and whose logistics label is printed are collected
            // by code. If there are any, the user must confirm before deletion. Otherwise the
            // orders are deleted without a prompt. Both paths write a log entry.
            IList<int> orderIdList = GetSelectCode();
            StringBuilder sbOrderCode = new StringBuilder();
            if (orderIdList == null)
            {
                return;
            }
            IList<Bill_order> orderInfos = OrderListPresenter.GetOrderListByIds(orderIdList);
            foreach (Bill_order order in orderInfos)
            {
                if (order.State == 1 && order.Islogisticsprinted == 1)
                {
                    sbOrderCode.Append(order.Ordercode + ",");
                }
            }

            string strorderCode = sbOrderCode.ToString().Trim(',');
            if (!string.IsNullOrEmpty(strorderCode))
            {
                DialogResult result = XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(orderIdList);
                    Log.WriteLog("拼多多平台：手动删除订单，操作时间：" + DateTime.Now
                        + ",删除的订单编号:" + strorderCode);
                }
            }
            else
            {
                OrderListPresenter.OnBatchDeleteOrder(orderIdList);
                Log.WriteLog("拼多多平台：手动删除订单，删除数量为" + orderIdList.Count
                    + "单，操作时间：" + DateTime.Now);
            }
        }
        #endregion

        #region 作废订单
        /// <summary>
        /// 作废订单
        /// </summary>
        private void tsAbandonOrder_Click(object sender, EventArgs e)
        {
            // Abandoning needs at least one selected order that is not already abandoned, plus an
            // OK confirmation. The presenter receives every selected id.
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

            DialogResult result = XtraMessageBox.Show("订单作废后不可以在进行批量修改、快递单打印、发货单打印，发货、评价等操作。" + Environment.NewLine + "确定要作废已选中的订单？", "操作提示",
                                                  MessageBoxButtons.OKCancel);
            if (result == DialogResult.Cancel)
            {
                return;
            }
            OrderListPresenter.AbandonOrder(orderIdList);
        }
        #endregion

        #region 恢复订单
        /// <summary>
        /// 恢复订单
        /// </summary>
        private void tsRecoveryOrder_Click(object sender, EventArgs e)
        {
            // Recovery needs at least one abandoned order in the selection, plus an OK
            // confirmation.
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

            DialogResult result = XtraMessageBox.Show("已作废订单恢复后可进行批量修改、快递单打印、发货单打印、发货、评价等操作。" + Environment.NewLine + "确定要恢复已作废的订单？", "操作提示",
                                                  MessageBoxButtons.OKCancel);
            if (result == DialogResult.Cancel)
            {
                return;
            }
            OrderListPresenter.RecoveryOrder(orderIdList);
            // Each selected row is updated in place after recovery: its isDelete cell and Tag
            // entity are set to 0. Its background returns to the alternating colours, with
            // even-indexed rows getting the first colour. Each row's Tag must hold a Bill_order.
            Bill_order entityData = null;
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                entityData = row.Tag as Bill_order;
                entityData.Isdelete = 0;
                row.Cells["isDelete"].Value = entityData.Isdelete;
                row.Tag = entityData;
                if (this.dgvOrderList.Rows.IndexOf(row) % 2 == 0)
                {
                    row.DefaultCellStyle.BackColor = defaultColorForFirst;
                }
                else
                {
                    row.DefaultCellStyle.BackColor = defaultColorForSecond;
                }
            }
        }
        #endregion
        private void tsbDownload_Click(object sender, EventArgs e)
        {
            // Passes no order code, shop 0 and false, unlike the re-download handlers, which pass
            // codes, a shop id and true.
            OrderListPresenter.DownloadOrder(null, 0, false);
        }

        #region 批量打印退货运单
        /// <summary>
        /// Runs the same steps as the context-menu print-logistics handler: it clears
        /// _isPringRefund and then prints in batch.
        /// </summary>
        private void tsdPrintLogistics_Click(object sender, EventArgs e)
        {
            _isPringRefund = false;
            BatchPrintLogistics();
        }
        #endregion

        #endregion
    }
}
