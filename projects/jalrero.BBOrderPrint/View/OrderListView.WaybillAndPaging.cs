/*
 * Handles the order list's toolbar and grid actions for electronic waybills, order deletion,
 * product edits, SMS sending and split logistics printing, and also drives the paging controls.
 * Each waybill handler gets the selected orders from GetSelectedOrderWithSort and runs a fixed
 * series of checks. Each check stops at the first order that fails it and shows a message. The
 * handler then asks for confirmation and picks a presenter call from the user config value
 * CaiNiaoPrintType. Paging shares _pageNum, _pageCount, _pageSize, _orderCount and _isTurnPage
 * with SearchData: a page change updates _pageNum, sets _isTurnPage, calls SearchData and then
 * rebuilds the page label. InitPage resets this state to page 1 with zero pages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.Common;
using jalrero.Controls;
using Jalrero.OrderCommon.Common;
using jalrero.BBOrderPrint.IPresenter;
using DevExpress.XtraEditors;
using jalrero.DbEntity;

namespace jalrero.BBOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 筛除已打印快递单的订单
        /// </summary>
        /// <param name="selectList"></param>
        /// <returns></returns>
        private IList<Bill_order> BillOfLoadingNotPrented(IList<Bill_order> selectList)
        {
            // Builds a new list in the input order that keeps only orders whose
            // IsBillOfLoadingPrinted is exactly 0, so any other value counts as printed and is
            // dropped. The input list is not modified, and an empty input gives an empty result.
            IList<Bill_order> tempList = new List<Bill_order>();
            for (int i = 0; i < selectList.Count; i++)
            {
                if (selectList[i].IsBillOfLoadingPrinted == 0)
                {
                    tempList.Add(selectList[i]);
                }
            }
            return tempList;
        }

        /// <summary>
        /// Cancels electronic waybill numbers for the selection. Three gates must pass in this
        /// order: every order has a logistics number, every order has a PrintedShopId text, and no
        /// order uses an outlet-account template. Outlet-account orders go through
        /// tsCancelMailNo_Click instead.
        /// </summary>
        private void tsCancelWaybillCode_Click(object sender, EventArgs e)
        {
            bool state = true;
            bool iscz = false;
            bool iswd = false;
            IList<Bill_order> withSortOrder = new List<Bill_order>();
            // A null selection ends the handler with no message. withSortOrder is passed by
            // reference but is not read again in this handler.
            IList<Bill_order> selectedOrder = GetSelectedOrderWithSort(false, true, false, ref withSortOrder);
            if (selectedOrder == null)
            {
                return;
            }
            // Stops at the first order whose Logisticsno is null or empty and leaves state false.
            // With an empty selection the loop never runs and state stays true.
            foreach (Bill_order order in selectedOrder)
            {
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    state = false;
                    break;
                }
                else
                {
                    state = true;
                }
            }
            if (state == false)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }
            // An order whose PrintedShopId renders as an empty string is treated as ordinary
            // printing rather than electronic waybill printing, and it blocks the cancel.
            foreach (Bill_order order in selectedOrder)
            {
                if (string.IsNullOrEmpty(order.PrintedShopId.ToString()))
                {
                    iscz = true;
                    break;
                }
                else
                {
                    iscz = false;
                }
            }
            if (iscz)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }
            // Any order whose template name contains the outlet-account marker blocks this cancel.
            // tsCancelMailNo_Click applies the opposite rule and requires every order to carry the
            // marker.
            foreach (Bill_order order in selectedOrder)
            {
                if (order.Logisticsprinttmpname.Contains("网点账号"))
                {
                    iswd = true;
                    break;
                }
            }
            if (iswd)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！");
                return;
            }
            // The confirmation text warns that cancels stop working once their count reaches a
            // limit. Choosing Cancel leaves every order untouched.
            DialogResult dRes = DevExpress.XtraEditors.XtraMessageBox.Show("取消的电子面单号次数达到限制时将不再能进行取消" + Environment.NewLine + "确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel);
            if (dRes == DialogResult.Cancel)
            {
                return;
            }
            else
            {
                // The print mode comes from user config and defaults to "ByShop" when it is unset.
                // "ByShop" routes to Cancel, and any other stored value, whatever it is, routes to
                // TMSDisCard.
                string printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");

                //按菜鸟账号打印的逻辑
                if (printType == "ByShop")
                {
                    //由于取消运单时首先会重新获取运单号，然后重新打印已取消运单的运单，所以此数据源重新获取没问题
                    OrderListPresenter.Cancel(selectedOrder);
                    return;
                }
                //按物流账号打印
                //由于取消运单时首先会重新获取运单号，然后重新打印已取消运单的运单，所以此数据源重新获取没问题
                OrderListPresenter.TMSDisCard(selectedOrder);
            }
        }

        /// <summary>
        /// Public helper that shows the given text in a plain message box with no title or buttons
        /// specified.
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
        /// Requests a replacement electronic waybill number. It applies the same logistics-number
        /// and PrintedShopId gates as the cancel handler but does not reject outlet-account orders.
        /// Instead it uses them to choose the route.
        /// </summary>
        private void tsGetNewWaybillCode_Click(object sender, EventArgs e)
        {
            bool state = true;
            bool iscz = false;
            IList<Bill_order> withSortOrder = new List<Bill_order>();
            IList<Bill_order> selectedOrder = GetSelectedOrderWithSort(false, true, false, ref withSortOrder);
            if (selectedOrder == null)
            {
                return;
            }

            // This flag is computed before validation and takes part only in the routing after
            // confirmation. A single outlet-account order in the selection is enough to set it.
            bool isWdTmp = false;
            foreach (Bill_order order in selectedOrder)
            {
                if (order.Logisticsprinttmpname.Contains("网点账号"))
                {
                    isWdTmp = true;
                    break;
                }
            }

            foreach (Bill_order order in selectedOrder)
            {
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    state = false;
                    break;
                }
                else
                {
                    state = true;
                }
            }
            if (state == false)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单重新获取单号操作！");
                return;
            }
            foreach (Bill_order order in selectedOrder)
            {
                if (string.IsNullOrEmpty(order.PrintedShopId.ToString()))
                {
                    iscz = true;
                    break;
                }
                else
                {
                    iscz = false;
                }
            }
            if (iscz)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单重新获取单号操作！");
                return;
            }
            DialogResult dRes = DevExpress.XtraEditors.XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel);
            if (dRes == DialogResult.Cancel)
            {
                return;
            }
            else
            {
                // The routing checks run in order. "ByShop", "ByKdn" or any outlet-account order
                // goes to GetNewDzmdCode, then "ByAccount" goes to TMSNewWaybillGet, then "ByPDD"
                // and "ByNotPDD" call PddWaybillNewGet with false and true. For example,
                // "ByAccount" plus one outlet-account order still goes to GetNewDzmdCode because
                // that branch is tested first. Any other value returns silently with no call.
                string printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                //按菜鸟账号打印的逻辑
                if (printType == "ByShop" || printType == "ByKdn" || isWdTmp)
                {
                    //由于取消运单时首先会重新获取运单号，然后重新打印已取消运单的运单，所以此数据源重新获取没问题
                    OrderListPresenter.GetNewDzmdCode(selectedOrder);
                    return;
                }
                //按物流账号打印
                if (printType == "ByAccount")
                {
                    //由于取消运单时首先会重新获取运单号，然后重新打印已取消运单的运单，所以此数据源重新获取没问题
                    OrderListPresenter.TMSNewWaybillGet(selectedOrder);
                    return;
                }

                //按拼多多打
                if (printType == "ByPDD")
                {
                    //按拼多多打
                    OrderListPresenter.PddWaybillNewGet(selectedOrder,false);
                    return;
                }

                //按非拼多多打
                if (printType == "ByNotPDD")
                {
                    //按非拼多多打
                    OrderListPresenter.PddWaybillNewGet(selectedOrder, true);
                    return;
                }
            }
        }

        private void tsSetDzmdAccount_Click(object sender, EventArgs e)
        {           
            OrderListPresenter.ModifyKdInfo();
        }

        /// <summary>
        /// Cancels outlet-account waybill numbers. iswd starts true and is cleared by the first
        /// order whose template name lacks the marker, so the cancel runs only when every selected
        /// order is an outlet-account one. This path calls CancelMailNo whatever the
        /// CaiNiaoPrintType setting is.
        /// </summary>
        private void tsCancelMailNo_Click(object sender, EventArgs e)
        {
            bool state = true;
            bool iscz = false;
            bool iswd = true;
            IList<Bill_order> withSortOrder = new List<Bill_order>();
            IList<Bill_order> selectedOrder = GetSelectedOrderWithSort(false, true, false, ref withSortOrder);
            if (selectedOrder == null)
            {
                return;
            }
            foreach (Bill_order order in selectedOrder)
            {
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    state = false;
                    break;
                }
                else
                {
                    state = true;
                }
            }
            if (state == false)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }
            foreach (Bill_order order in selectedOrder)
            {
                if (string.IsNullOrEmpty(order.PrintedShopId.ToString()))
                {
                    iscz = true;
                    break;
                }
                else
                {
                    iscz = false;
                }
            }
            if (iscz)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }
            foreach (Bill_order order in selectedOrder)
            {
                if (!order.Logisticsprinttmpname.Contains("网点账号"))
                {
                    iswd = false;
                    break;
                }
            }
            if (!iswd)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中有非网点账号电子面单打印的订单，请选择取消普通电子面单操作！");
                return;
            }
            DialogResult dRes = DevExpress.XtraEditors.XtraMessageBox.Show("确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel);
            if (dRes == DialogResult.Cancel)
            {
                return;
            }
            else
            {
                OrderListPresenter.CancelMailNo(selectedOrder);
            }
        }

        /// <summary>
        /// Deletes the selected orders. A null selection returns before any lookup.
        /// </summary>
        private void toolStripSplitBtDelete_ButtonClick(object sender, EventArgs e)
        {
            IList<int> selectCode = GetSelectCode();
            StringBuilder sb = new StringBuilder();
            if (selectCode == null)
            {
                return;
            }
            // Collects the codes of orders with State 1 and Islogisticsprinted 1, joined by
            // commas. For example, orders A(1,1), B(0,1) and C(1,1) give "A,C,", and Trim(',')
            // turns that into "A,C".
            IList<Bill_order> orders = OrderListPresenter.GetOrderListByIds(selectCode);
            foreach (var item in orders)
            {
                if (item.State == 1 && item.Islogisticsprinted == 1)
                {
                    sb.Append(item.Ordercode + ",");
                }
            }
            string codes = sb.ToString().Trim(',');
            DialogResult Result;
            // If any such order exists the user must answer Yes, and No deletes nothing. With no
            // such orders the delete runs without a prompt. Only the confirmed path writes the
            // affected codes to the log.
            if (!string.IsNullOrEmpty(codes))
            {
                Result = DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (Result == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(selectCode);
                    Log.WriteLog("楚楚街平台：手动删除订单，操作时间：" + DateTime.Now + ",删除的订单编号:" + codes);
                }
            }
            else
            {
                OrderListPresenter.OnBatchDeleteOrder(selectCode);
                Log.WriteLog("楚楚街平台：手动删除订单，操作时间：" + DateTime.Now);
            }
        }

        /// <summary>
        /// Bulk delete is scoped to the shop currently chosen in cmbShop. Its SelectedValue is
        /// converted with DataConvert.ToInt before being passed to the presenter.
        /// </summary>
        private void ToolStripMenuItemDeleteOrders_Click(object sender, EventArgs e)
        {
            int currentShopId = DataConvert.ToInt(cmbShop.SelectedValue);
            OrderListPresenter.OnBatchDeleteOrderList(currentShopId);
        }

        /// <summary>
        /// After the colour dialog closes with OK, the grid is re-queried only when the state
        /// filter is the pending-print state. The row colouring in tsPrintSplitLogistics_Click is
        /// also limited to that filter.
        /// </summary>
        private void tsSetDGVBackColor_Click(object sender, EventArgs e)
        {
            SetDGVBackColorView setDGV = new SetDGVBackColorView();
            setDGV.setRdb();
            if (setDGV.ShowDialog() == DialogResult.OK)
            {
                if (DataConvert.ToInt(cmbOrderState.SelectedValue) == (int)OrderStats.待打印)
                {
                    SearchData();
                }
            }
        }

        /// <summary>
        /// Saves inline edits from the order product grid. Only the colProductShortName and
        /// colSellProp columns trigger a save. Negative row or column indices come from header
        /// clicks and are ignored.
        /// </summary>
        void dgvOrderProduct_CellEndEdit_1(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }
            DataGridView dataGridView = sender as DataGridView;
            // An edit is refused when the first selected order row has isDelete 1 and the edited
            // text is non-empty. The refused edit is cleared and not saved. Clearing the cell
            // passes this check, so an empty short name is still saved.
            if (dataGridView.Columns[e.ColumnIndex].Name == "colProductShortName")
            {
                //若为废弃订单则不允许修改商品的商品简称
                if (dgvOrderList.SelectedRows.Count > 0 && DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1
                   && !string.IsNullOrEmpty(DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                    return;
                }

                // Copies EditedFormattedValue into Value so the short name read on the next lines
                // is the text just typed, not the value before the edit.
                dataGridView[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                // The short-name record is keyed by the same row's online key, product name,
                // product code and shop id, all read from hidden or visible cells of the edited
                // row.
                Bill_itemShortName itemShortName = new Bill_itemShortName();
                itemShortName.Itemshortname = DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].Value);
                itemShortName.Onlinekey = DataConvert.ToString(dataGridView["colOnlineKey", e.RowIndex].Value);
                itemShortName.Itemname = DataConvert.ToString(dataGridView["colProductName", e.RowIndex].Value);
                itemShortName.Code = DataConvert.ToString(dataGridView["colProductCode", e.RowIndex].Value);
                itemShortName.Shopid = DataConvert.ToInt(dataGridView["colShopId", e.RowIndex].Value);
                OrderListPresenter.SaveProductShortName(itemShortName);
            }
            if (dataGridView.Columns[e.ColumnIndex].Name == "colSellProp")
            {
                //若为废弃订单则不允许修改商品的商品简称
                if (dgvOrderList.SelectedRows.Count > 0 && DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1
                   && !string.IsNullOrEmpty(DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                    return;
                }
                // Commits the edited text to the cell before it is read back below.
                dataGridView[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                // Only Id and the sell property are set on this entity before it is passed to
                // SaveProductDetail.
                Bill_orderProduct billOrderProduct = new Bill_orderProduct();
                billOrderProduct.Id = DataConvert.ToInt(dataGridView["colId", e.RowIndex].Value);
                billOrderProduct.Productsellproperty = DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].Value);
                OrderListPresenter.SaveProductDetail(billOrderProduct);
            }
        }

        private void tsPrintedLogisticsNo_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowLogisticsNoCount(SysHelper.CurrSysId);
        }

        /// <summary>
        /// Sends SMS for the selected orders. Each id is looked up on its own, ids that return null
        /// are skipped, and a message is shown only when no lookup succeeds.
        /// </summary>
        private void toolStripSmsSend_Click(object sender, EventArgs e)
        {
            IList<Bill_order> smsBillOrders = new List<Bill_order>();
            IList<int> selectOrderIds = GetSelectCode();
            //需要判断选中的订单是否为空
            if (selectOrderIds == null || selectOrderIds.Count < 1)
            {
                return;
            }
            Bill_order billOrder;
            foreach (int orderId in selectOrderIds)
            {
                billOrder = OrderListPresenter.GetBillOrderById(orderId);
                if (billOrder != null)
                {
                    smsBillOrders.Add(billOrder);
                }
            }
            if (smsBillOrders == null || smsBillOrders.Count < 1)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return;
            }            
            OrderListPresenter.SendSmsMessage(smsBillOrders, SmsMessageBizCode.Send);
        }
        /// <summary>
        /// Stores the merge settings in the view's fields. The method does not refresh the grid.
        /// </summary>
        public void SetUniteView(Dictionary<string, string> dicUnite, bool unite)
        {
            _isUnite = unite;
            _dicUnite = dicUnite;
        }

        private void btnSearchMissedOrder_Click(object sender, EventArgs e)
        {
            OrderListPresenter.MissedOrderSearchView();
        }

        /// <summary>
        /// Prints split logistics labels. An abandoned order in the selection, a null selection or
        /// an empty selection each stops the handler before printing.
        /// </summary>
        private void tsPrintSplitLogistics_Click(object sender, EventArgs e)
        {
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<Bill_order> withSortOrder = new List<Bill_order>();
            IList<Bill_order> selectedOrder = GetSelectedOrderWithSort(false, true, false, ref withSortOrder);
            if (selectedOrder==null)
            {
                return;
            }
            if (selectedOrder.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The buyer-message setting is re-read for every order. Its default is "true".
            // showBuyerMessage is called at most once, for the first order that has either a buyer
            // message or a remark.
            bool bShowBuyerMessage;
            foreach (var item in selectedOrder)
            {
                bShowBuyerMessage = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
                if (!string.IsNullOrEmpty(item.Buyermessage) || !string.IsNullOrEmpty(item.Orderremark))
                {
                    if (bShowBuyerMessage)
                    {
                        OrderListPresenter.showBuyerMessage();
                        break;
                    }
                }
            }
            // Only the first unpaid order (State 0) triggers the prompt. Any answer but Yes
            // cancels the whole print, and Yes skips checking the remaining orders.
            foreach (Bill_order order in selectedOrder)
            {
                if (order.State == 0)
                {
                    if (DialogResult.Yes != DevExpress.XtraEditors.XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                    {
                        return;
                    }
                    break;
                }
            }
            
            // After printing, the orders are reloaded by order code so the grid can show the
            // logistics data the print produced.
            OrderListPresenter.PrintSplitLogistics(selectedOrder);
            IList<string> orderCodes = new List<string>();
            foreach (Bill_order item in selectedOrder)
            {
                orderCodes.Add(item.Ordercode);
            }

            if (orderCodes != null && orderCodes.Count > 0)
            {
                int dgvRowIndex;
                IList<Bill_order> orders = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
                // For each grid row, the reloaded orders are searched for a matching colOrderId.
                // The cost grows with rows times orders, and the break stops at the first match.
                for (dgvRowIndex = 0; dgvRowIndex < dgvOrderList.Rows.Count; dgvRowIndex++)
                {
                    foreach (Bill_order item in orders)
                    {
                        int orderId = DataConvert.ToInt(dgvOrderList.Rows[dgvRowIndex].Cells["colOrderId"].Value);
                        if (orderId == item.Id)
                        {                            
                            // Each cell write is guarded by _allColumns because these columns may
                            // be absent from the current grid layout.
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                dgvOrderList.Rows[dgvRowIndex].Cells["logisticsCompany"].Value = item.Logisticscompany;
                            }
                            if (_allColumns.Contains("logisticsNo"))
                            {
                                dgvOrderList.Rows[dgvRowIndex].Cells["logisticsNo"].Value = item.Logisticsno;
                            }
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                dgvOrderList.Rows[dgvRowIndex].Cells["isLogisticsPrinted"].Value = item.Islogisticsprinted == 0 ? "未打印" : "已打印";
                            }
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                // An unset print time formats as a year-0001 string. For example,
                                // DateTime.MinValue gives "0001-01-01 00:00:00", which contains
                                // "0001" and is shown as an empty cell.
                                dgvOrderList.Rows[dgvRowIndex].Cells["logisticsPrintTime"].Value =
                                    item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            // Row colouring applies only while the pending-print filter is active.
                            // "ALL" colours the whole row, "SingleFirst" colours the first cell,
                            // and "SinglePrint" or an empty setting colours only the
                            // isLogisticsPrinted cell. Any other value leaves colours unchanged.
                            // Pink marks unprinted orders and green marks printed ones.
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == (int)OrderStats.待打印)
                            {
                                //获取待打印行背景配置
                                string selectConfig = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                //处理待打印行背景                               
                                if (selectConfig == "ALL")
                                {
                                    if (item.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[dgvRowIndex].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[dgvRowIndex].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (selectConfig == "SingleFirst")
                                {
                                    if (item.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[dgvRowIndex].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[dgvRowIndex].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (selectConfig == "SinglePrint" || string.IsNullOrEmpty(selectConfig))
                                {
                                    //默认为订单打印标识列
                                    if (_allColumns.Contains("isLogisticsPrinted"))
                                    {
                                        if (item.Islogisticsprinted == 0)
                                        {
                                            dgvOrderList.Rows[dgvRowIndex].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            dgvOrderList.Rows[dgvRowIndex].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                    }
                                }
                            }
                            // Replaces the row's Tag with the reloaded order object, so the row
                            // carries the order's state after printing.
                            dgvOrderList.Rows[dgvRowIndex].Tag = item;
                            break;
                        }                        
                    }                    
                }
            }
        }

        /// <summary>
        /// Clicking the main part of the delete split button closes the tooltip view instead of
        /// deleting. toolStripSplitBtDelete_ButtonClick handles the delete itself.
        /// </summary>
        private void toolStripSplitBtDelete_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CloseTooltipView();
        }

        /// <summary>
        /// Fills the order and history counts by reference. It then places the tooltip just below
        /// tsMain, shifted left from tsMain's right edge by the widths of tsdSysSetting and the
        /// delete split button, in screen coordinates.
        /// </summary>
        public void ShowTooltip()
        {
            int orderCount = 0;
            int historyCount = 0;
            OrderListPresenter.GetBillOrderHistoryCount(ref orderCount, ref historyCount);
            Point point = this.PointToScreen(tsMain.Location);
            int pointY = point.Y + tsMain.Height;
            int pointX = point.X + tsMain.Width - tsdSysSetting.Width - toolStripSplitBtDelete.Width;
            Point searchPoint = new Point(pointX, pointY);
            OrderListPresenter.TooltipViewShow(searchPoint,orderCount,historyCount);
        }

        private void btSortSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderSort();
        }

        private void ToolStripMenuItemUinteSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderUnite();
        }
        /// <summary>
        /// Moves back only when pages exist and the current page is above 1. The page label is
        /// built after SearchData returns. For example, with 3 pages on page 2 the view moves to
        /// page 1 and Prev is disabled.
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (_pageCount > 0 && _pageNum > 1)
            {
                btnNext.Enabled = true;
                _pageNum--;
                _isTurnPage = true;
                SearchData();
                lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
                if (_pageNum <= 1)
                {
                    btnPrev.Enabled = false;
                }
            }
        }

        
        /// <summary>
        /// Moves forward only while the current page is below _pageCount, and Prev becomes
        /// available again. For example, with 3 pages on page 2 the view moves to page 3 and Next
        /// is disabled.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (_pageCount > 0 && _pageNum < _pageCount)
            {
                btnPrev.Enabled = true;
                _pageNum++;
                _isTurnPage = true;
                SearchData();
                lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
                if (_pageNum >= _pageCount)
                {
                    btnNext.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Blocks every key except numeric characters and backspace (char 8). char.IsNumber also
        /// accepts numeric characters from other scripts, which the jump handler then has to
        /// handle.
        /// </summary>
        private void txtPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            //8为删除键
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Ignores empty input, input that fails the optional-sign-plus-digits pattern, and a page
        /// equal to the current one.
        /// </summary>
        private void btnturn_Click(object sender, EventArgs e)
        {
            string pageNum = txtPage.Text.Trim();
            //为空或者不是数字
            if (string.IsNullOrEmpty(pageNum) ||
                !Regex.IsMatch(pageNum, @"^[+-]?\d*$") || DataConvert.ToInt(pageNum) == _pageNum)
            {
                return;
            }
            // The target is clamped to a page range. For example, with 5 pages "0" becomes page 1
            // with Prev disabled, and "9" becomes page 5 with Next disabled. The input box is
            // cleared after the jump.
            if (DataConvert.ToInt(pageNum) <= 1)
            {
                _pageNum = 1;
                btnPrev.Enabled = false;
                btnNext.Enabled = true;
            }
            else if (DataConvert.ToInt(pageNum) >= _pageCount)
            {
                _pageNum = _pageCount;
                btnNext.Enabled = false;
                btnPrev.Enabled = true;
            }
            else
            {
                _pageNum = DataConvert.ToInt(pageNum);
                btnNext.Enabled = true;
                btnPrev.Enabled = true;
            }
            _isTurnPage = true;
            SearchData();
            lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
            txtPage.Text = "";
        }

        /// <summary>
        /// Re-queries only when the page-size dialog returns OK. The new size is not read here.
        /// </summary>
        private void btnResetPageSize_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter.OnStartPageSizeView()==DialogResult.OK)
            {
                SearchData();
            }
        }

        /// <summary>
        /// 初试化页面数据，
        /// </summary>
        public void InitPage(bool endable)
        {
            //可以另外单独设置窗体读取并设置，这里直接写默认值
            _pageSize = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "BBPage", "BBPageCount", ""));
            // A stored BBPageCount that converts to 0 causes 2000 to be written back to the config
            // and used as the page size.
            if (_pageSize == 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "BBPage", "BBPageCount", "2000");
                _pageSize = 2000;
            }
            // Resets to page 1 of zero pages. endable controls Next, Jump and the page box, and
            // Prev always starts disabled because the view is on the first page.
            txtPage.Text = "";
            lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize + "条订单,总共0条订单";
            _orderCount = 0;
            _pageCount = 0;
            _pageNum = 1;
            btnNext.Enabled = endable;
            btnPrev.Enabled = false;
            btnturn.Enabled = endable;
            txtPage.Enabled = endable;
        }
        /// <summary>
        /// Sets all four paging controls to one state. Passing true therefore enables Prev even
        /// when the view is on page 1.
        /// </summary>
        public void SetPageEnable(bool enable)
        {
            btnNext.Enabled = enable;
            btnPrev.Enabled = enable;
            btnturn.Enabled = enable;
            txtPage.Enabled = enable;
        }

        /// <summary>
        /// Updates the selection count label, then moves it so its right edge lines up with the
        /// grid's right edge. The label's Width is read after its Text changes.
        /// </summary>
        private void SetDataGridViewSelectedCount()
        {
            int selectRowCount = dgvOrderList.SelectedRows.Count;
            lblSelectCount.Text = "当前选中 " + selectRowCount + " 条订单";
            int rightX = dgvOrderList.Location.X + dgvOrderList.Width;
            lblSelectCount.Location = new Point(rightX - lblSelectCount.Width, lblSelectCount.Location.Y);
        }

        private void tsExpressTransferSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowExperessTransferSet();
        }

        private void tsSetSFAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowSFSet();
        }

        private void tsWaybillCount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowWaybillCount();
        }

        /// <summary>
        /// Creates supply-chain orders for the selected rows. The carrier check runs only when the
        /// grid has a logisticsCompany column. Each row that fails a check overwrites checkError,
        /// so only the last failure is shown, and any failure stops the handler before the
        /// presenter call.
        /// </summary>
        private void tsCreateGYLOrder_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count<=0)
            {
                XtraMessageBox.Show("请选择需要创建的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            string checkError = string.Empty;
            IList<int> orderIds = new List<int>();
            foreach (DataGridViewRow item in dgvOrderList.SelectedRows)
            {
                //1.是不是汇通快递，
                if(dgvOrderList.Columns.Contains("logisticsCompany") && !DataConvert.ToString(item.Cells["logisticsCompany"].Value).Contains("汇通"))
                {
                    checkError = "当前订单中包含有非百世快递的订单，无法创建百世供应链订单！";
                }
                //2.是否打印
                if (string.IsNullOrEmpty(DataConvert.ToString(item.Cells["collogisticsNo"].Value)))
                {
                    checkError = "当前订单没有运单号，无法创建百世供应链订单！";
                }
                orderIds.Add(DataConvert.ToInt(item.Cells["colOrderId"].Value));
            }
            if(!string.IsNullOrEmpty(checkError))
            {
                XtraMessageBox.Show(checkError, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            // An empty string from CreateBSOrder means success. Any other text is shown to the
            // user as the error.
            string errMsg = OrderListPresenter.CreateBSOrder(orderIds);
            if (string.IsNullOrEmpty(errMsg))
            {
                XtraMessageBox.Show("创建百世供应链订单成功", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                XtraMessageBox.Show(errMsg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
