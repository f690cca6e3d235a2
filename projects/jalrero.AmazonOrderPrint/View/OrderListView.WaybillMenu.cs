/*
 * Handles the order grid's waybill-related toolbar and menu events: confirming receipt, cancelling
 * or re-fetching electronic waybill numbers, deleting orders, sending messages, printing waybills
 * for a chosen set of orders, and creating a logistics-side order. Most handlers gather the
 * selection from dgvOrderList.SelectedRows, GetSelectCode or GetSelectedOrderWithSort, reject it
 * with a message box when it fails a check, and otherwise pass it to OrderListPresenter.
 * SetUniteView stores the unite flag and map, and sortingByShop reads that flag to decide whether
 * to sort. User config values (CaiNiaoPrintType, SetBuyerMessage, DGVBackColor) choose which
 * presenter call runs or how rows are colored, and _allColumns limits which grid cells are
 * refreshed after printing.
 */
using OrderState = jalrero.AmazonOrderPrint.DbEntity.OrderState;
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Web.Configuration;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.Tool;
using Jalrero.OrderCommon.Common;
using jalrero.Frame;
using jalrero.UserManager.Common;
using Renrafen.ToolBox.Common.ECode.BarcodePdf417;
using Renrafen.ToolBox.Common.ECode.SuningCode;
using Renrafen.ToolBox.Controls;
using Renrafen.Shop;
using KdnElectronicBillApi;
using Renrafen.CommonUtil;
using jalrero.AmazonOrderPrint.View.Noweigth;
using jalrero.AmazonOrderPrint.View.RuleSetting;
using jalrero.AmazonOrderPrint.View.Set;
using FadeInForm;
using static Renrafen.ToolBox.Tool.ToolServer;
using Jalrero.OrderCommon.Express;
using Jalrero.OrderCommon.Model;
using Renrafen.Model;
using Renrafen.MonologQueue;
using Renrafen.CommonUtil.SmsSend;
using jalrero.Common;
using RenrafenCommonUtil;
using AxGrproXLib;
using GrproXLib;
using jalrero.AmazonOrderPrint.Common;
using System.Xml.Serialization;
using jalrero.AmazonOrderPrint.View.TransitWayBill.Forms;

namespace jalrero.AmazonOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// 按店铺的排序
        /// </summary>
        public void sortingByShop()
        {
            // Returns early when the grid has no shop column, because Sort needs an existing
            // column object.
            if (dgvOrderList.Columns["colShop"] == null)
                return;

            // Sorts by shop only while unite mode is off; with _isUnite true the current row order
            // is kept.
            if (_isUnite == false)
                dgvOrderList.Sort(dgvOrderList.Columns["colShop"], ListSortDirection.Ascending);
        }

        private void dgvOrderList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The saved record is keyed by the column's HeaderText rather than its Name, so the
            // stored width follows the visible caption.
            int width = e.Column.Width;
            string colName = e.Column.HeaderText;
            Bill_column model = new Bill_column();
            model.Columnname = colName;
            model.Width = width;
            OrderListPresenter.UpdateBillColumn(model);

        }

        private void lkTalkWithSeller_Click(object sender, EventArgs e)
        {
            // The trimmed order code box text is used as is; whatever the user typed, including
            // several codes, ends up in one query parameter.
            string orderIds = txtOrderCode.Text.Trim();
           
            // The order code is concatenated onto the end of a fixed query string with no URL
            // encoding.
            string url = "https://mai.amazon.cn/gp/help/contact/contact.html?ie=UTF8&buyerID=BUYER_ID_PLACEHOLDER&marketplaceID=AAHKV2X7AFYLW&orderID=" + orderIds;

            UrlUtil.OpenUrlUseDefaultBrowser(url);

        }

        #region 事件

        private void tsbConfirmInvoice_Click(object sender, EventArgs e)
        {
            this.ConfirmReceipt();
        }

   

        private void ConfirmReceipt()
        {
            // The voided-order check runs first, so a selection that contains any voided order is
            // rejected before its states are read.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            int state;
            int orderId;
            IList<int> selectCode = new List<int>();
            // Counts selected rows that are not in the Delivered state; those rows are skipped but
            // the count is still passed to the presenter. Example: 5 rows selected, 2 delivered
            // gives selectCode with 2 ids and weixiugaiCount 3.
            int weixiugaiCount = 0;
            if (this.dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in this.dgvOrderList.SelectedRows)
                {
                    state = DataConvert.ToInt(dr.Cells["colSate"].Value);
                    // Only Delivered orders are collected; every other state falls into the skip
                    // branch.
                    if (state != Convert.ToInt32(OrderState.Delivered))
                    {
                        weixiugaiCount++;
                        continue;
                    }//已发货状态
                    orderId = DataConvert.ToInt(dr.Cells["colOrderId"].Value);
                    selectCode.Add(orderId);
                }
            }
            else
            {
                // With no rows selected the list stays empty, which triggers the prompt below.
                selectCode = new List<int>();
            }
            // Also reached when rows are selected but none of them is Delivered, so the presenter
            // is never called with an empty list.
            if (selectCode.Count == 0)
            {
                XtraMessageBox.Show("请选择需要确认发票的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            
            this.OrderListPresenter.OnConfirmReceipt(weixiugaiCount, selectCode);
        }


        private void tsCanDzmdManage_Click(object sender, EventArgs e)
        {
            this.OrderListPresenter.CanDzmdManage();
        }

        /// <summary>
        /// 找出未打印拣货单的运单条码订单
        /// </summary>
        /// <param name="selectList"></param>
        /// <returns></returns>
        private IList<Bill_order> BillOfLoadingNotPrented(IList<Bill_order> selectList)
        {
            // Keeps the input order and returns only entries whose IsBillOfLoadingPrinted is 0; an
            // empty input gives an empty list.
            IList<Bill_order> billList = new List<Bill_order>();
            for (int i = 0; i < selectList.Count; i++)
            {
                if (selectList[i].IsBillOfLoadingPrinted == 0)
                {
                    billList.Add(selectList[i]);
                }
            }
            return billList;
        }

        #endregion

        private void tsCancelWaybillCode_Click(object sender, EventArgs e)
        {
            // tag, tagIsNotLogistics and tagIsNotWD each record the result of one validation pass
            // below; any failing pass stops the handler before the confirmation box.
            bool tag = true;
            bool tagIsNotLogistics = false;
            bool tagIsNotWD = false;
            IList<Bill_order> showOrder = new List<Bill_order>();
            // The arguments (false, true) are the reverse of those the split print handler uses;
            // only the dictionary key lists are used here.
            Dictionary<IList<Bill_order>, IList<Bill_order>> dirOrders = GetSelectedOrderWithSort(false, true);
            if (dirOrders != null)
            {
                // If the dictionary has several entries, each pass overwrites showOrder, so the
                // key of the last enumerated entry wins. Everything after this loop runs only when
                // dirOrders is not null.
                foreach (var kv in dirOrders)
                {
                    showOrder = kv.Key;
                }

            if (showOrder == null)
                return;
            // tag becomes false as soon as one order has no Logisticsno; an empty showOrder leaves
            // tag true and goes on to the confirmation.
            foreach (var n in showOrder)
            {
                if (string.IsNullOrEmpty(n.Logisticsno))
                {
                    tag = false;
                    break;
                }
                else
                {
                    tag = true;
                }
            }
            if (!tag)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }
            //判断是否有普通订单，取消电子面单号时不让选中的订单中有未打印过的订单
            foreach (var n in showOrder)
            {
                // Flags an order whose PrintedShopId gives an empty string, and the handler treats
                // that as an order that was not printed as an electronic waybill.
                if (string.IsNullOrEmpty(n.PrintedShopId.ToString()))
                {
                    tagIsNotLogistics = true;
                    break;
                }
                else
                {
                    tagIsNotLogistics = false;
                }
            }
            if (tagIsNotLogistics)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }
            //判断是否有网点账号电子面单打印的订单
            foreach (var n in showOrder )
            {
                // Orders whose print template name contains the branch-account marker are refused
                // here, and the message points the user to the separate branch-account cancel
                // action.
                if (n.Logisticsprinttmpname.Contains("网点账号"))
                {
                    tagIsNotWD = true;
                    break;
                }
            }
            if (tagIsNotWD)
            {
                XtraMessageBox.Show("已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！");
                return;
            }
            // The user must confirm with OK; Cancel leaves all orders untouched.
            DialogResult dr = XtraMessageBox.Show("取消的电子面单号次数达到限制时将不再能进行取消" + Environment.NewLine + "确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.Cancel)
                return;
            //获得订单运单单号打印方式（默认按店铺云打印）
            string shopType = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            if (shopType=="ByShop")
            {
                this.OrderListPresenter.Cancel(showOrder);
            }
            else
            {
                this.OrderListPresenter.TMSDisCard(showOrder);
            }
            }

        }

        /// <summary>
        /// 显示请求失败
        /// </summary>
        public void ShowErrorMsg(string msg)
        {
            XtraMessageBox.Show(msg);
        }
        private void tsDefaultProvince_Click(object sender, EventArgs e)
        {
            this.OrderListPresenter.ShowDefaultProvince();
        }
        /// <summary>
        /// 重新获取新的条码
        /// </summary>
        private void tsGetNewWaybillCode_Click(object sender, EventArgs e)
        {
            bool tag = true;
            bool tagIsNotLogistics = false;
            IList<Bill_order> showOrder = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> dirOrders = GetSelectedOrderWithSort(false, true);
            if (dirOrders != null)
            {
                foreach (var kv in dirOrders)
                {
                    showOrder = kv.Key;
                }

            if (showOrder == null)
                return;
            //判断是否网点账号
            bool isWd = false;
            // isWd turns true if even one selected order uses a branch-account template, and that
            // single order then routes the whole batch.
            foreach (var n in showOrder )
            {
                if (n.Logisticsprinttmpname.Contains("网点账号"))
                {
                    isWd = true;
                    break;
                }
            }
            // Every selected order must already carry a waybill number, because a new number
            // replaces an existing one.
            foreach (var n in showOrder)
            {
                if (string.IsNullOrEmpty(n.Logisticsno))
                {
                    tag = false;
                    break;
                }
                else
                {
                    tag = true;
                }
            }
            if (!tag)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单重新获取单号操作！");
                return;
            }
            //判断是否有普通订单，重新获得电子面单号时不让选中的订单中有未打印过的订单
            foreach (var n in showOrder)
            {
                if (string.IsNullOrEmpty(n.PrintedShopId.ToString()))
                {
                    tagIsNotLogistics = true;
                    break;
                }
                else
                {
                    tagIsNotLogistics = false;
                }
            }
            if (tagIsNotLogistics)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单重新获取单号操作！");
                return;
            }
            DialogResult dr = XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.Cancel)
                return;
            string shopType = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            //按店铺、快递鸟或网点账号打印时直接重新获取单号
                if (shopType == "ByShop" || shopType== "ByKdn" || isWd == true)
                {
                    this.OrderListPresenter.GetNewDzmdCode(showOrder);
                }
                else
                {
                    this.OrderListPresenter.TMSNewWaybillGet(showOrder);
                }
            }
        }
        //修改电子面单账号信息
        private void tsSetDzmdAccount_Click(object sender, EventArgs e)
        {
            
            OrderListPresenter.ModifyKdInfo();
        }
        /// <summary>
        /// 取消运单号
        /// </summary>
        private void tsCancelMailNo_Click(object sender, EventArgs e)
        {
            // Uses the same waybill-number and print-type checks as the electronic waybill cancel
            // handler. It does not check for branch-account orders, does not read the print-type
            // config, and always ends in CancelMailNo.
            bool tag = true;
            bool tagIsNotLogistics = false;
            IList<Bill_order> showOrder = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> dirOrders = GetSelectedOrderWithSort(false, true);
            if (dirOrders != null)
            {
                foreach (var kv in dirOrders)
                {
                    showOrder = kv.Key;
                }

            if (showOrder == null)
                return;
            // An empty selection leaves tag true and skips straight to the confirmation box.
            foreach (var n in showOrder)
            {
                if (string.IsNullOrEmpty(n.Logisticsno))
                {
                    tag = false;
                    break;
                }
                else
                {
                    tag = true;
                }
            }
            if (!tag)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }
            //判断是否有普通订单，取消运单号时不让选中的订单中有未打印过的订单
            foreach (var n in showOrder)
            {
                if (string.IsNullOrEmpty(n.PrintedShopId.ToString()))
                {
                    tagIsNotLogistics = true;
                    break;
                }
                else
                {
                    tagIsNotLogistics = false;
                }
            }
            if (tagIsNotLogistics)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }
            DialogResult dr = XtraMessageBox.Show("确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.Cancel)
                return;
            // Reached only after the user confirms with OK; the whole showOrder list is passed in
            // one call.
            this.OrderListPresenter.CancelMailNo(showOrder);

            }
        }


        private void toolStripSplitBtDelete_ButtonClick(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            // A null selection ends the handler silently, with no message.
            IList<int> selectInt = GetSelectCode();
            if (selectInt == null)
                return;
            // Orders are reloaded by id so State and Islogisticsprinted come from the presenter,
            // not from the grid cells.
            IList<Bill_order> selectorders = OrderListPresenter.GetOrderListByIds(selectInt);
            foreach (Bill_order order in selectorders)
            {
                // Collects codes of orders in State 1 that already have a printed waybill. These
                // are the orders for which the warning says the waybill number will be lost.
                if (order.State == 1 && order.Islogisticsprinted == 1)//已打印未发货的订单加入提示列表
                {
                    sb.Append(order.Ordercode + ",");
                }
            }
            // Strips the trailing comma left by the loop. Example: "A1,B2," becomes "A1,B2".
            string orderCode = sb.ToString().Trim(',');
            DialogResult dr;
            // The Yes/No prompt appears only when such orders exist; answering No deletes nothing
            // at all, not even the unaffected orders.
            if (!string.IsNullOrEmpty(orderCode))
            {
                dr =
                    XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dr == DialogResult.Yes)
                {
                    this.OrderListPresenter.OnBatchDeleteOrder(selectInt);
                    // The log line lists only the codes of the printed-but-undelivered orders, not
                    // every deleted order.
                    Log.WriteLog("亚马逊平台：手动删除订单，操作时间：" + DateTime.Now + ",删除的订单编号:" + orderCode);
                }
            }
            else
            {
                this.OrderListPresenter.OnBatchDeleteOrder(selectInt);
                Log.WriteLog("亚马逊平台：手动删除订单，操作时间：" + DateTime.Now);
            }

        }


        private void ToolStripMenuItemDelateOrders_Click(object sender, EventArgs e)
        {
            // Deletes by the shop currently chosen in cmbShop, not by the grid selection; the
            // selected value is converted with DataConvert.ToInt.
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            OrderListPresenter.OnBatchDeleteOrderList(shopId);
        }

        private void tsSetDGVBackColor_Click(object sender, EventArgs e)
        {
            SetDGVBackColorView setDGVBackColorView = new SetDGVBackColorView();
            setDGVBackColorView.setRdb();
            if (setDGVBackColorView.ShowDialog() == DialogResult.OK)
            {
                // After OK, the grid is reloaded only when the order-state filter value is 0; with
                // any other filter the new colors appear on the next search.
                if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                {
                    this.SearchData();
                }
            }
        }

      

        private void tsPrintedLogisticsNo_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowLogisticsNoCount(5);
        }

        private void toolStripSmsSend_Click(object sender, EventArgs e)
        {
            IList<Bill_order> showOrder = new List<Bill_order>();
            IList<int> selectInt = GetSelectCode();
            // A null or empty selection returns silently. The prompt below covers the case where
            // ids were selected but none of them loaded an order.
            if (selectInt == null || selectInt.Count < 1)
                return;
            Bill_order order;
            foreach (int orderId in selectInt)
            {
                // Each id is loaded on its own; ids that return null are dropped without notice.
                order = OrderListPresenter.GetBillOrderById(orderId);
                if (order != null)
                {
                    showOrder.Add(order);
                }
            }
            if (showOrder == null || showOrder.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return;
            }
            // The second argument is the only difference from the handler below, which passes 3.
            OrderListPresenter.SendSmsMessage(showOrder, 2);
        }

        private void toolStripTradeRate_Click(object sender, EventArgs e)
        {
            IList<Bill_order> showOrder = new List<Bill_order>();
            IList<int> selectInt = GetSelectCode();
            if (selectInt == null || selectInt.Count < 1)
                return;
            Bill_order order;
            foreach (int orderId in selectInt)
            {
                // Same resolution as the message handler above: ids that load no order are dropped
                // without notice.
                order = OrderListPresenter.GetBillOrderById(orderId);
                if (order != null)
                {
                    showOrder.Add(order);
                }
            }
            if (showOrder == null || showOrder.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return;
            }
            OrderListPresenter.SendSmsMessage(showOrder, 3);
        }

        private void btnSearchMissedOrder_Click(object sender, EventArgs e)
        {
            OrderListPresenter.MissedOrderSearchView();
        }


        public void SetUniteView(Dictionary<string, string> dicUnite, bool unite)
        {
            // Stores the unite flag and map; sortingByShop reads _isUnite.
            this._isUnite = unite;
            this._dicUnite = dicUnite;
        }


        /// <summary>
        /// 打印任选几个订单获取运单单号
        /// </summary>
        private void tsPrintSplitLogistics_Click(object sender, EventArgs e)
        {
            //判断是否有已作废订单
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            IList<Bill_order> showOrder = new List<Bill_order>();
            // Unlike the cancel handlers, this call passes (true, false); showOrder again takes
            // the key of the last dictionary entry, and the rest of the handler runs only when
            // dirOrders is not null.
            Dictionary<IList<Bill_order>, IList<Bill_order>> dirOrders = GetSelectedOrderWithSort(true, false);
            if (dirOrders != null)
            {
                foreach (var kv in dirOrders)
                {
                    showOrder = kv.Key;
                }

            if (showOrder == null)
                return;
            if (showOrder.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            bool tag;
            foreach (Bill_order order in showOrder)
            {
                // The SetBuyerMessage setting, default "true", is read again for every order; the
                // buyer-message view is shown at most once because of the break.
                tag = DataConvert.ToBoolean(ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
                // The prompt is triggered by either a buyer message or an order remark on any
                // order.
                if ((!string.IsNullOrEmpty(order.Buyermessage) || !string.IsNullOrEmpty(order.Orderremark)))
                {
                    if (tag)
                    {
                        OrderListPresenter.showBuyerMessage();
                        break;
                    }
                }
            }
            // Only the first unpaid order raises the question. Yes breaks out and printing
            // continues; any other answer returns before anything is printed.
            foreach (Bill_order order in showOrder)
            {
                if (order.State == (int)OrderState.NonPaymentPrune)
                {
                    if (DialogResult.Yes == XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                    {
                        break;
                    }
                    return;
                }
            }//待打印订单中有未付款订单
            // Printing happens before the grid refresh; the code below only updates rows on
            // screen.
            this.OrderListPresenter.PrintSplitLogistics(showOrder);
            List<string> listOrderCode = new List<string>();
            foreach (Bill_order order in showOrder)
            {
                listOrderCode.Add(order.Ordercode);
            }
            IList<Bill_order> orders;
            // listOrderCode is never empty here, because showOrder was checked to be non-empty
            // above.
            if (listOrderCode != null && listOrderCode.Count > 0)
            {
                // Orders are re-read by code after printing, and their waybill fields are copied
                // into the matching grid rows.
                orders = this.OrderListPresenter.GetOrderListByOrderCodes(listOrderCode);
            }
            else
            {
                return;
            }
            int orderId;
            // Each grid row is compared with every reloaded order by colOrderId against Id. The
            // inner break stops at the first match, so the cost is at most rows times orders.
            for (int rowIndex = 0; rowIndex < dgvOrderList.Rows.Count; rowIndex++)
            {
                foreach (Bill_order order in orders)
                {
                    orderId = DataConvert.ToInt(this.dgvOrderList.Rows[rowIndex].Cells["colOrderId"].Value);
                    if (orderId == order.Id)
                    {
                        // Each cell is written only when its column is present in _allColumns, so
                        // hidden columns are never addressed.
                        if (_allColumns.Contains("logisticsCompany"))//物流公司
                        {
                            this.dgvOrderList.Rows[rowIndex].Cells["logisticsCompany"].Value = order.Logisticscompany;
                        }
                        if (_allColumns.Contains("logisticsNo"))//运单单号
                        {
                            this.dgvOrderList.Rows[rowIndex].Cells["logisticsNo"].Value = order.Logisticsno;
                        }
                        if (_allColumns.Contains("isLogisticsPrinted"))//运单打印
                        {
                            this.dgvOrderList.Rows[rowIndex].Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                        }
                        if (_allColumns.Contains("logisticsPrintTime"))//运单打印时间
                        {
                            // An unset DateTime formats with year 0001 and is shown as blank.
                            // Example: a never-printed order displays "" rather than "0001-01-01
                            // 00:00:00".
                            this.dgvOrderList.Rows[rowIndex].Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        // Recoloring happens only while the state filter equals NonPaymentPrune.
                        if (DataConvert.ToInt(cmbOrderState.SelectedValue) == (int)OrderState.NonPaymentPrune)
                        {
                            // ALL colors the whole row, SingleFirst only the first cell, and
                            // SinglePrint or an empty value only the print-status cell. Any other
                            // value leaves colors unchanged. Unprinted orders get one color and
                            // printed orders another.
                            string dgvColor = ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                            if (dgvColor == "ALL")
                            {
                                if (order.Islogisticsprinted == 0)
                                {
                                    this.dgvOrderList.Rows[rowIndex].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    this.dgvOrderList.Rows[rowIndex].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                }
                            }
                            else if (dgvColor == "SingleFirst")
                            {
                                if (order.Islogisticsprinted == 0)
                                {
                                    this.dgvOrderList.Rows[rowIndex].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    this.dgvOrderList.Rows[rowIndex].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                }
                            }
                            else if (dgvColor == "SinglePrint" || string.IsNullOrEmpty(dgvColor))
                            {
                                if (_allColumns.Contains("isLogisticsPrinted"))//运单打印
                                {
                                    if (order.Islogisticsprinted == 0)
                                    {
                                        this.dgvOrderList.Rows[rowIndex].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        this.dgvOrderList.Rows[rowIndex].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    } 
                                }
                            }
                        }
                        // The row's Tag is replaced with the reloaded order, so later reads of the
                        // Tag see the values from after printing.
                        this.dgvOrderList.Rows[rowIndex].Tag = order;
                        break;
                    }
                }
            }

            }
        }


        /// <summary>
        /// 关闭提示窗口
        /// </summary>
        private void toolStripSplitBtDelete_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CloseTooltipView();
        }
        private void btSortSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderSort();
        }

        private void toolStripMenuItemUniteSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderUnite();
        }

        private void tsExpressTransferSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowExperessTransferSet();
        }
        /// <summary>
        /// 设置丰桥
        /// </summary>
        private void tsSetSFAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowSFSet();
        }
        /// <summary>
        /// 号段管理
        /// </summary>
        private void tsWaybillCount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowWaybillCount();
        }
        /// <summary>
        /// 创建百世供应链新订单
        /// </summary>
        private void tsCreateGYLOrder_Click(object sender, EventArgs e)
        {
            // Works directly on SelectedRows, without the voided-order check or the
            // sorted-selection helper used by the other handlers.
            if (this.dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要创建的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            string ErrorMsg = string.Empty;
            IList<int> selectedOrderIds = new List<int>();
            foreach (DataGridViewRow item in this.dgvOrderList.SelectedRows)
            {
                // The company check runs only when the grid has a logisticsCompany column; rows
                // whose company text lacks the required marker set the error.
                if (dgvOrderList.Columns.Contains("logisticsCompany") && !(DataConvert.ToString(item.Cells["logisticsCompany"].Value).Contains("汇通")))
                {
                    ErrorMsg =  "当前订单中包含有非百世快递的订单，无法创建百世供应链订单！";
                }
                // Each failing check overwrites ErrorMsg, so the message shown comes from the last
                // failing check on the last failing row; every row's id is still collected.
                if (string.IsNullOrEmpty(DataConvert.ToString(item.Cells["collogisticsNo"].Value)))
                {
                    ErrorMsg = "当前订单没有运单号，无法创建百世供应链订单！";
                }
                selectedOrderIds.Add(DataConvert.ToInt(item.Cells["colOrderId"].Value));
            }
            if (!string.IsNullOrEmpty(ErrorMsg))
            {
                XtraMessageBox.Show(ErrorMsg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1); 
                return;
            }
            // An empty return value means success; any other text is shown to the user unchanged.
            string ReturnMsg = OrderListPresenter.CreateBSOrder(selectedOrderIds);//创建物流订单
            if (string.IsNullOrEmpty(ReturnMsg))
            {
                XtraMessageBox.Show("创建百世供应链订单成功", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            XtraMessageBox.Show(ReturnMsg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

    }
}
