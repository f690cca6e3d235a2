/*
 * Toolbar, grid and paging handlers for the order list view. Most actions follow one path:
 * GetSelectedOrderWithSort collects the selected orders, the handler checks them and asks the user
 * to confirm, and then it calls OrderListPresenter. Which presenter call runs is chosen by the
 * CaiNiaoPrintType user setting. Split printing then reloads the printed orders and patches their
 * grid rows in place, recolouring them when the state filter is 3. Paging shares _pageNum,
 * _pageCount, _pageSize and _orderCount with SearchData, and each page change updates these fields
 * before it calls SearchData.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using jalrero.DbEntity;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using jalrero.KSOrderPrint.DbEntity;
using System.Text.RegularExpressions;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.Tool;
using jalrero.KSOrderPrint.Common;
using jalrero.OrderCommon.Common;
using DevExpress.XtraEditors;
namespace jalrero.KSOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        //显示配置界面
        #region 配置

        /// <summary>
        /// 取消电子面单号
        /// </summary>
        private void tsCancelWaybillCode_Click(object sender, EventArgs e)
        {
            // Three flags, each set by its own scan below, run in order: every order must have a
            // waybill number, no order may be a plain print, and no order may use a
            // network-account template.
            bool isSelectedOrderPaperprint = true;
            bool isPrint = false;
            bool isPrintDzmdByNetWork = false;

            //获取当前选中的所有订单
            IList<Bill_order> abandonOrderList = new List<Bill_order>();
            // A null result means the selection was rejected, so the handler stops quietly.
            // abandonOrderList is filled through ref but is not used further in this handler.
            IList<Bill_order> getOrderList = GetSelectedOrderWithSort(false, true, false, ref abandonOrderList);
            if (getOrderList == null)
            {
                return;
            }

            // Stops at the first order without a logistics number. The flag only stays true if
            // every order has one.
            foreach (var item in getOrderList)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    isSelectedOrderPaperprint = false;
                    break;
                }
                isSelectedOrderPaperprint = true;
            }
            //如果没有打印电子面单则给出消息提示
            if (!isSelectedOrderPaperprint)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }

            foreach (var item in getOrderList)
            {
                // An order counts as a plain print when the string form of PrintedShopId is empty.
                // One such order blocks the whole batch.
                if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                {
                    isPrint = true;
                    break;
                }
                isPrint = false;
            }
            //如果包含有普通打印订单则给出消息提示
            if (isPrint)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }

            foreach (var item in getOrderList)
            {
                // Templates whose name contains 网点账号 have their own cancel action, so any one of
                // them sends the user there instead.
                if (item.Logisticsprinttmpname.Contains("网点账号"))
                {
                    isPrintDzmdByNetWork = true;
                    break;
                }
            }

            //如果是网点账号电子面单，给出提示消息
            if (isPrintDzmdByNetWork)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！");
                return;
            }

            // The prompt warns that cancels are counted. Choosing Cancel aborts before any
            // presenter call.
            if (DevExpress.XtraEditors.XtraMessageBox.Show("取消的电子面单号次数达到限制时将不再能进行取消" + Environment.NewLine + "确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            // The print mode defaults to ByShop when the setting is missing. A value other than
            // the three branches below makes no call and shows no message.
            string printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            //按店铺打印
            if (printType == "ByShop")
            {
                OrderListPresenter.Cancel(getOrderList);
            }
            else if (printType == "ByAccount")//按用户账号打印
            {
                OrderListPresenter.TMSDisCard(getOrderList);//调用回收单号接口
            }
            else if (printType == "ByJdAlpha")//按京东平台自有单打印
            {
                MessageBox.Show("京东平台自有打印不支持回收单号！");
            }
        }

        private void tsDefaultProvince_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowDefaultProvince();
        }

        private void tsGetNewWaybillCode_Click(object sender, EventArgs e)
        {
            // Runs the same selection and checks as the cancel handler, except that
            // network-account templates are allowed. They are remembered here and change which
            // presenter call runs.
            bool isSelectedOrderPaperprint = true;//是否被选中的订单是打印电子面单
            bool isPrint = false;


            //获取当前选中的所有订单
            IList<Bill_order> abandonOrderList = new List<Bill_order>();
            IList<Bill_order> getOrderList = GetSelectedOrderWithSort(false, true, false, ref abandonOrderList);
            if (getOrderList == null)
            {
                return;
            }

            bool isPrintDzmdByNetwork = false;//是否是网点账号电子面单

            // isPrintDzmdByNetwork becomes true as soon as one selected order's template name
            // contains 网点账号.
            foreach (Bill_order order in getOrderList)
            {
                if (order.Logisticsprinttmpname.Contains("网点账号"))
                {
                    isPrintDzmdByNetwork = true;//是否是电子面单网点打印  
                    break;
                }
            }


            foreach (var item in getOrderList)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    isSelectedOrderPaperprint = false;
                    break;
                }
                isSelectedOrderPaperprint = true;
            }
            //如果没有打印电子面单则给出消息提示
            if (!isSelectedOrderPaperprint)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单重新获取单号操作！");
                return;
            }


            foreach (var item in getOrderList)
            {
                if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                {
                    isPrint = true;
                    break;
                }
                isPrint = false;
            }
            //如果包含有普通打印订单则给出消息提示
            if (isPrint)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单重新获取单号操作！");
                return;
            }



            if (DevExpress.XtraEditors.XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }


            //获取退货订单和丢弃订单的源订单信息
            IList<IList<Bill_order>> refOrders = GetRefOrders(getOrderList, abandonOrderList);
            getOrderList = refOrders[0];
            abandonOrderList = refOrders[1];

            string printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            //按店铺打印，或网点账号打印
            if ((printType == "ByShop" || printType == "ByKdn") || isPrintDzmdByNetwork)
            {
                OrderListPresenter.GetNewDzmdCode(getOrderList);
            }
            else if (printType == "ByAccount")//按用户账号打印
            {
                OrderListPresenter.TMSNewWaybillGet(getOrderList);//直接调用重新获取面单号
            }
            else if (printType == "ByPDD")
            {
                OrderListPresenter.PddWaybillNewGet(getOrderList, false);//重新获取单号
            }
            else if (printType == "ByNotPDD")
            {
                OrderListPresenter.PddWaybillNewGet(getOrderList, true);//重新获取单号
            }

            // Log type 8 is written whenever the user confirmed, even if no branch above matched
            // the print mode.
            OrderListPresenter.PrintLog(getOrderList, "8");
        }

        private void tsSetDzmdAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ModifyKdInfo();
        }

        private void tsCancelMailNo_Click(object sender, EventArgs e)
        {
            // Recycles waybill numbers. It applies the same waybill and plain-print checks as the
            // cancel handler, and it also rejects templates for the two carriers named in the
            // check below.
            bool isSelectedOrderPaperprint = true;//是否被选中的订单是打印电子面单
            bool isPrint = false;
            // Despite its name, isZhongtong stays true only while no selected template name
            // contains either carrier name. Finding one sets it to false and blocks the action.
            bool isZhongtong = true;

            //获取当前选中的所有订单
            IList<Bill_order> abandonOrderList = new List<Bill_order>();
            IList<Bill_order> getOrderList = GetSelectedOrderWithSort(false, true, false, ref abandonOrderList);
            if (getOrderList == null)
            {
                return;
            }

            foreach (var item in getOrderList)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    isSelectedOrderPaperprint = false;
                    break;
                }
                isSelectedOrderPaperprint = true;
            }
            //如果没有打印电子面单则给出消息提示
            if (!isSelectedOrderPaperprint)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }


            foreach (var item in getOrderList)
            {
                if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                {
                    isPrint = true;
                    break;
                }
                isPrint = false;
            }
            //如果包含有普通打印订单则给出消息提示
            if (isPrint)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }

            foreach (var item in getOrderList)
            {
                if (item.Logisticsprinttmpname.Contains("中通") || item.Logisticsprinttmpname.Contains("顺丰"))
                {
                    isZhongtong = false;
                    break;
                }
            }

            if (!isZhongtong)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选订单中包含有中通或顺丰网点打印的订单（中通和顺丰网点暂不支持回收单号操作），请重新选择！");
                return;
            }

            if (DevExpress.XtraEditors.XtraMessageBox.Show("确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }

            OrderListPresenter.CancelMailNo(getOrderList);
        }

        /// <summary>
        /// Deletes the checked orders. State 1 orders that already have a printed logistics label
        /// trigger a confirmation first, because deleting them loses their waybill number.
        /// </summary>
        private void toolStripSplitBtDelete_ButtonClick(object sender, EventArgs e)
        {
            IList<int> addInPrintListOrderIds = GetSelectCode();
            StringBuilder msg = new StringBuilder();
            // A null id list means nothing usable was selected.
            if (addInPrintListOrderIds == null)
            {
                return;
            }
            // Orders are reloaded by id so their State and Islogisticsprinted flags are current.
            // For example, codes A1 and A2 that are both State 1 and printed produce "A1,A2" after
            // the trailing comma is trimmed.
            IList<Bill_order> orders = OrderListPresenter.GetOrderListByIds(addInPrintListOrderIds);
            foreach (Bill_order order in orders)
            {
                if (order.State == 1 && order.Islogisticsprinted == 1)
                {
                    msg.Append(order.Ordercode + ",");
                }
            }
            string msgStr = msg.ToString().Trim(',');
            if (!string.IsNullOrEmpty(msgStr))
            {
                DialogResult dr = XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                // Answering No leaves every order in place. Only Yes deletes them, writes log type
                // 10 and records the affected order codes.
                if (dr == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(addInPrintListOrderIds);
                    OrderListPresenter.PrintLog(orders, "10");
                    Log.WriteLog("快手平台" + "：手动删除订单，操作时间：" + DateTime.Now.ToString() + ",删除的订单编号:" + msgStr);
                    return;
                }
            }
            else
            {
                // No printed-but-unshipped order was found, so deletion runs without asking and
                // the log line carries no order codes.
                OrderListPresenter.OnBatchDeleteOrder(addInPrintListOrderIds);
                OrderListPresenter.PrintLog(orders, "10");
                Log.WriteLog("快手平台" + "：手动删除订单，操作时间：" + DateTime.Now.ToString());
            }
        }

        private void ToolStripMenuItemDeleteOrders_Click(object sender, EventArgs e)
        {
            // Deletes by the shop chosen in cmbShop, not by the grid selection.
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);

            OrderListPresenter.OnBatchDeleteOrderList(shopId);

        }
        private void tsSetDGVBackColor_Click(object sender, EventArgs e)
        {
            SetDGVBackColorView dlg = new SetDGVBackColorView();
            dlg.setRdb();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Only state filter 3 uses the row colouring, so the grid is only re-queried when
                // that filter is active.
                if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 3)
                {
                    SearchData();
                }
            }
        }
        /// <summary>
        /// Saves inline edits in the product grid. Column colProductShortName writes a short-name
        /// record, and column colSellProp writes the sell property of one product line.
        /// </summary>
        private void dgvOrderProduct_CellEndEdit_1(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report negative indexes and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }
            DataGridView dgv = sender as DataGridView;
            if (dgv.Columns[e.ColumnIndex].Name == "colProductShortName")
            {
                // The abandoned check reads isDelete from the first selected order row, which is
                // the order whose products are shown. A non-empty edit on such an order is wiped,
                // while clearing the cell is allowed.
                if (dgvOrderList.SelectedRows.Count > 0 && DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1 && !string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dgv[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                    return;
                }
                // Copies EditedFormattedValue into Value so the saved text matches what the user
                // typed.
                dgv[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                // The short name is keyed by the product's online key, name, code and shop, not by
                // this order line.
                Bill_itemShortName orderProduct = new Bill_itemShortName();
                orderProduct.Itemshortname = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                orderProduct.Onlinekey = DataConvert.ToString(dgv["colOnlineKey", e.RowIndex].Value);
                orderProduct.Itemname = DataConvert.ToString(dgv["colProductName", e.RowIndex].Value);
                orderProduct.Code = DataConvert.ToString(dgv["colProductCode", e.RowIndex].Value);
                orderProduct.Shopid = DataConvert.ToInt(dgv["colShopId", e.RowIndex].Value);
                OrderListPresenter.SaveProductShortName(orderProduct);
            }
            if (dgv.Columns[e.ColumnIndex].Name == "colSellProp")
            {
                if (dgvOrderList.SelectedRows.Count > 0 && DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1 && !string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dgv[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                    return;
                }
                dgv[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                Bill_orderProduct orderProduct = new Bill_orderProduct();
                // The sell property is saved against the single order-product row identified by
                // colId.
                orderProduct.Id = DataConvert.ToInt(dgv["colId", e.RowIndex].Value);
                orderProduct.Productsellproperty = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                OrderListPresenter.SaveProductDetail(orderProduct);
            }
        }

        private void tsPrintedLogisticsNo_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowLogisticsNoCount(SysHelper.CurrSysId);
        }

        private void toolStripSmsSend_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = new List<Bill_order>();
            IList<int> addInToListOrderIds = GetSelectCode();
            if (addInToListOrderIds == null || addInToListOrderIds.Count < 1)
            {
                return;
            }

            // Each id is loaded separately and ids that return null are skipped, so the list can
            // end up empty even when ids were selected.
            foreach (int orderId in addInToListOrderIds)
            {
                Bill_order order = OrderListPresenter.GetBillOrderById(orderId);
                if (order != null)
                {
                    orders.Add(order);
                }
            }
            if (orders == null || orders.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return;
            }

            // Passes the fixed value 2 to SendSmsMessage.
            OrderListPresenter.SendSmsMessage(orders, 2);
        }

        /// <summary>
        /// 设置为当前操作视图控件
        /// </summary>
        /// <param name="dicUnite">已合并订单的订单编号</param>
        public void SetUniteView(Dictionary<string, string> dicUnite, bool unite)
        {
            // Both values are only stored here for use by other code of this class.
            _isUnite = unite;
            _dicUnite = dicUnite;
        }



        private void btnSearchMissedOrder_Click(object sender, EventArgs e)
        {
            OrderListPresenter.MissedOrderSearchView();
        }

        /// <summary>
        /// 拆分打印
        /// </summary>
        private void tsPrintSplitLogistics_Click(object sender, EventArgs e)
        {
            // Checks the grid for abandoned orders before collecting the selection, so any
            // abandoned order blocks split printing.
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //获取当前选中的订单集合
            IList<Bill_order> abandonOrderList = new List<Bill_order>();
            IList<Bill_order> getOrderList = GetSelectedOrderWithSort(false, true, false, ref abandonOrderList);
            if (getOrderList == null)
            {
                return;
            }
            if (getOrderList.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The buyer-message window opens at most once. It opens if any order has a buyer
            // message or a remark and the SetBuyerMessage setting is true, which is its default.
            foreach (Bill_order order in getOrderList)
            {
                // This setting is read again on each loop pass until the first match.
                bool isCanShowBuyerMessage = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
                if ((!string.IsNullOrEmpty(order.Buyermessage) || !string.IsNullOrEmpty(order.Orderremark)) && isCanShowBuyerMessage)
                {
                    OrderListPresenter.showBuyerMessage();
                    break;
                }
            }
            foreach (var order in getOrderList)
            {
                // State 10 orders are unpaid. One confirmation covers the whole batch, and
                // answering No cancels the printing.
                if (order.State == 10)
                {
                    if (DialogResult.Yes != XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                    {
                        return;
                    }

                    break;
                }
            }
            //获取退货订单和丢弃订单的源订单信息
            IList<IList<Bill_order>> refOrders = GetRefOrders(getOrderList, abandonOrderList);
            getOrderList = refOrders[0];
            abandonOrderList = refOrders[1];

            OrderListPresenter.PrintSplitLogistics(getOrderList);

            OrderListPresenter.PrintLog(getOrderList, "8");//打印日志

            // Collects the codes of the printed orders so they can be reloaded with their new
            // waybill data for the grid refresh below.
            IList<string> isPrintSplitOrderCodes = new List<string>();
            foreach (Bill_order order in getOrderList)
            {
                isPrintSplitOrderCodes.Add(order.Ordercode);
            }

            if (isPrintSplitOrderCodes != null && isPrintSplitOrderCodes.Count > 0)
            {

                //获取已经打印打印之后的订单
                IList<Bill_order> isPrintedOrders = OrderListPresenter.GetOrderListByOrderCodes(isPrintSplitOrderCodes);
                //遍历当前结果集中的所有行数据
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order order in isPrintedOrders)
                    {
                        //定位需要更新的订单物流信息
                        if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == order.Id)
                        {
                            //将订单的物流信息表格的公司显示、物流编号显示、物流打印(已打印、发印)显示、打印时间显示、打印次数显示重新赋值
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
                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 0) ? "未打印" : "已打印";
                            }
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                // An unset print time formats as year 0001, for example 0001-01-01
                                // 00:00:00, and is shown blank. Only the year part has four digits
                                // in a row, so real dates are never blanked.
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = (order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss"));
                            }
                            if (_allColumns.Contains("printCount"))
                            {
                                dgvOrderList.Rows[i].Cells["printCount"].Value = order.PrintCount;
                            }
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 3)
                            {
                                // DGVBackColor selects the colouring: ALL colours the whole row,
                                // SingleFirst colours the first cell, and SinglePrint or an empty
                                // value colours the printed-status cell. Pink marks unprinted
                                // orders and green marks printed ones.
                                string dgvBackColor = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                if (dgvBackColor == "ALL")
                                {
                                    if (order.Islogisticsprinted == 0)
                                    {
                                        this.dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        this.dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (dgvBackColor == "SingleFirst")
                                {
                                    if (order.Islogisticsprinted == 0)
                                    {
                                        this.dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        this.dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (dgvBackColor == "SinglePrint" || string.IsNullOrEmpty(dgvBackColor))
                                {
                                    if (_allColumns.Contains("isLogisticsPrinted"))
                                    {
                                        if (order.Islogisticsprinted == 0)
                                        {
                                            this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);

                                        }
                                    }
                                }

                            }

                            // The row's Tag is replaced with the freshly loaded order, so later
                            // actions read the updated logistics fields. The break moves on to the
                            // next row.
                            dgvOrderList.Rows[i].Tag = order;
                            break;
                        }
                    }
                }
            }
        }

        private void toolStripSplitBtDelete_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CloseTooltipView();
        }
        /// <summary>
        /// Shows the history tooltip under the right end of the toolbar, next to the settings and
        /// delete buttons, with the two day counts the presenter returns through ref.
        /// </summary>
        public void ShowTooltip()
        {
            int historydayCount = 0;
            int aheadday = 0;
            OrderListPresenter.GetBillOrderHistoryCount(ref historydayCount, ref aheadday);
            //物流转换设置菜单显示位置
            Point formLayoutPoint = base.PointToScreen(tsMain.Location);
            int upunItemY = formLayoutPoint.Y + tsMain.Height;
            int upunItemX = formLayoutPoint.X + tsMain.Width - tsdSysSetting.Width - toolStripSplitBtDelete.Width;

            Point parentPoint = new Point(upunItemX, upunItemY);
            OrderListPresenter.TooltipViewShow(parentPoint, historydayCount, aheadday);
        }
        #region 排序步骤设置
        private void btSortSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderSort();
        }
        #endregion

        private void ToolStripMenuItemUinteSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderUnite();
        }
        #endregion

        #region 分页
        /// <summary>
        /// 上一页
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            // _pageCount is 0 before any search has run, so the page buttons do nothing until
            // then.
            if (_pageCount > 0)
            {
                if (_pageNum > 1)
                {
                    btnNext.Enabled = true;
                    // The page number must be changed before SearchData runs, because the query
                    // reads _pageNum. _isTurnPage marks the search as a page turn rather than a
                    // new query.
                    _pageNum -= 1;
                    _isTurnPage = true;
                    SearchData();
                    // The label is built after SearchData so it shows the counts that search has
                    // just refreshed.
                    lblPageMessage.Text = "共" + _pageCount.ToString() + "页,当前第" + _pageNum.ToString() + "页,每页显示" + _pageSize.ToString() + "条订单,总共" + _orderCount.ToString() + "条订单";
                    if (_pageNum <= 1)
                    {
                        btnPrev.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// 下一页
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (_pageCount > 0)
            {
                if (_pageNum < _pageCount)
                {
                    btnPrev.Enabled = true;
                    _pageNum += 1;
                    _isTurnPage = true;
                    SearchData();
                    lblPageMessage.Text = "共" + _pageCount.ToString() + "页,当前第" + _pageNum.ToString() + "页,每页显示" + _pageSize.ToString() + "条订单,总共" + _orderCount.ToString() + "条订单";
                    if (_pageNum >= _pageCount)
                    {
                        btnNext.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// 输入框输入内容限定在0~9
        /// </summary>
        private void txtPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows only characters that Char.IsNumber accepts, plus backspace (char 8). Every
            // other key press is swallowed.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 跳页
        /// </summary>
        private void btnturn_Click(object sender, EventArgs e)
        {
            string result = txtPage.Text.Trim();
            // Acts only on an optional sign followed by digits, and only when the target differs
            // from the current page.
            if (!string.IsNullOrEmpty(result) && Regex.IsMatch(result, "^[+-]?\\d*$") && DataConvert.ToInt(result) != _pageNum)
            {
                // Out-of-range targets are clamped. With 5 pages, input 0 goes to page 1 and
                // disables Prev, input 9 goes to page 5 and disables Next, and input 3 enables
                // both buttons.
                if (DataConvert.ToInt(result) <= 1)
                {
                    _pageNum = 1;
                    btnPrev.Enabled = false;
                    btnNext.Enabled = true;
                }
                else if (DataConvert.ToInt(result) >= _pageCount)
                {
                    _pageNum = _pageCount;
                    btnNext.Enabled = false;
                    btnPrev.Enabled = true;
                }
                else
                {
                    _pageNum = DataConvert.ToInt(result);
                    btnNext.Enabled = true;
                    btnPrev.Enabled = true;
                }
                _isTurnPage = true;
                SearchData();
                lblPageMessage.Text = "共" + _pageCount.ToString() + "页,当前第" + _pageNum.ToString() + "页,每页显示" + _pageSize.ToString() + "条订单,总共" + _orderCount.ToString() + "条订单";
                // The box is cleared only after a jump has run. Rejected input stays in the box.
                txtPage.Text = "";
            }
        }
        /// <summary>
        /// 重设每页订单数
        /// </summary>
        private void btnResetPageSize_Click(object sender, EventArgs e)
        {
            // The page-size dialog saves the new size elsewhere, and SearchData only runs when the
            // dialog returns OK.
            if (OrderListPresenter.OnStartPageSizeView() == DialogResult.OK)
            {
                SearchData();
            }
        }
        /// <summary>
        /// 初始化分页
        /// </summary>
        /// <param name="endable">sybtnlast按钮 txt框 按钮 是否可用</param>
        public void InitPage(bool endable)
        {
            // A missing or zero KSPageCount setting is replaced by 2000, which is saved back to
            // the config so later reads find it.
            _pageSize = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "KSPage", "KSPageCount", ""));
            if (_pageSize == 0)//如果没读到每页的配置文件,则默认为2000
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "KSPage", "KSPageCount", "2000");
                _pageSize = 2000;
            }

            txtPage.Text = "";
            lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize.ToString() + "条订单,总共0条订单";
            // Resets to page 1 of 0. Prev is always disabled here, while Next, the jump button and
            // the page box follow the endable flag.
            _orderCount = 0; _pageCount = 0; _pageNum = 1;
            btnNext.Enabled = endable;
            btnPrev.Enabled = false;
            btnturn.Enabled = endable;
            txtPage.Enabled = endable;
        }
        /// <summary>
        /// Unlike InitPage, this also sets the Prev button's state.
        /// </summary>
        public void SetPageEnable(bool enable)
        {
            btnNext.Enabled = enable;
            btnPrev.Enabled = enable;
            btnturn.Enabled = enable;
            txtPage.Enabled = enable;
        }
        #endregion

        #region 已选中消息
        /// <summary>
        /// 已选中消息显示
        /// </summary>
        private void SetDataGridViewSelectedCount()
        {
            // Shows the selected-row count and right-aligns the label with the grid's right edge.
            // For example, a grid at X 10 with width 800 and a label 120 wide puts the label at X
            // 690.
            int count = dgvOrderList.SelectedRows.Count;
            lblSelectCount.Text = "当前选中 " + count.ToString() + " 条订单";

            //获取订单列表的最后一个控件的位置
            int locationEnd = dgvOrderList.Location.X + dgvOrderList.Width;

            //移动显示位置
            lblSelectCount.Location = new Point(locationEnd - lblSelectCount.Width, lblSelectCount.Location.Y);
        }

        #endregion




        #region 电子面单配置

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

        #endregion

        #region 百世供应链
        /// <summary>
        /// 手动创建百世供应链订单
        /// </summary>
        private void tsCreateGYLOrder_Click(object sender, EventArgs e)
        {
            // Checks every selected row before creating anything. Any row whose logistics company
            // lacks 汇通, or that has no waybill number, blocks the whole request.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要创建的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            string message = string.Empty;
            IList<int> orderIds = new List<int>();
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                // The company check is skipped when the logisticsCompany column is not displayed.
                if (dgvOrderList.Columns.Contains("logisticsCompany")
                    && !DataConvert.ToString(row.Cells["logisticsCompany"].Value).Contains("汇通"))
                {
                    // Each failing check overwrites message, so only the text of the last failure
                    // found is shown.
                    message = "当前订单中包含有非百世快递的订单，无法创建百世供应链订单！";
                }
                if (string.IsNullOrEmpty(DataConvert.ToString(row.Cells["collogisticsNo"].Value)))
                {
                    message = "当前订单没有运单号，无法创建百世供应链订单！";
                }

                orderIds.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
            }
            if (!string.IsNullOrEmpty(message))
            {
                XtraMessageBox.Show(message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            // An empty string from CreateBSOrder means success. Any other text is an error and is
            // shown to the user as it is.
            string errorMessage = OrderListPresenter.CreateBSOrder(orderIds);
            if (string.IsNullOrEmpty(errorMessage))
            {
                XtraMessageBox.Show("创建百世供应链订单成功", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            else
            {
                XtraMessageBox.Show(errorMessage, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        /// <summary>
        /// 统一打印发货清单（快递）
        /// </summary>
        private void tsdPrintDelivery_Click(object sender, EventArgs e)
        {
            // Prints delivery lists for the selection through BatchPrintDelivery.
            BatchPrintDelivery();
        }
        /// <summary>
        /// 显示错误消息
        /// </summary>
        /// <param name="msg"></param>
        public void ShowErrorMsg(string msg)
        {
            // Lets the presenter show an error without an owner window or a caption.
            DevExpress.XtraEditors.XtraMessageBox.Show(msg);
        }
    }
}
