/*
 * Reads the orders selected in dgvOrderList, checks them against rules on state, logistics type
 * and printing, and passes the ones that qualify to OrderListPresenter for shipping, waybill
 * cancellation, deletion, SMS, logistics updates and combined printing. The batch-ship handlers
 * collect their rows under ExcuteUseProgessBar and return a dictionary with a single entry,
 * mapping the number of rejected rows to the accepted orders; the caller takes that entry apart
 * again before calling OnBatchSendItem. The Bill_order kept in each row's Tag is state shared
 * across the file: the collectors read it, and combined printing replaces it with freshly loaded
 * orders so later reads see current data.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using Renrafen.Db;
using Renrafen.LogisticsPrint;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common;
using Renrafen.LogisticsPrint.LogisticsTemplent;
using Jalrero.OrderCommon.DbEntity;
using jalrero.SnOrderPrint.View;
using jalrero.Tool.Sql;
using Jalrero.OrderCommon.Common.Input;
using Jalrero.OrderCommon.Common.Log;
using Renrafen.ToolBox.Properties;

namespace jalrero.SnOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        //订单列表点击公用发货接口
        private object GetSendGoodsGN(params object[] parms)
        {
            // Counts selected rows that carry a Bill_order but fail the state or logistics-type
            // check. Duplicates and rows without a Bill_order Tag are not counted.
            int mCount = 0;
            IList<Bill_order> filterList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> dic = new Dictionary<int, IList<Bill_order>>();
            Bill_order order = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    // The row's Tag is the order object itself, so the State written below changes
                    // the same instance that is later handed on. Rows whose Tag is not a
                    // Bill_order are skipped without being counted.
                    order = dgvOrderList.Rows[i].Tag as Bill_order;
                    if (order != null)
                    {
                        // State is refreshed from the grid's state cell before the check, so the
                        // decision follows what the grid shows rather than the value stored when
                        // the Tag was set.
                        order.State = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colSate"].Value);
                        // An order is accepted only if its state is YFK and its logistics type is
                        // None. Anything else counts as rejected.
                        if (order.State != (int)(OrderStatus.YFK) || order.Logisticstype != (int)LogisticsType.None)
                        {
                            mCount++;
                            continue;
                        }
                        else
                        {
                            //过滤重复项
                            var temp = filterList as List<Bill_order>;
                            // Order codes are compared, so a second selected row with the same
                            // Ordercode is dropped without being added to the rejected count.
                            if ((temp.Find(p => p.Ordercode == order.Ordercode)) == null)
                            {
                                filterList.Add(order);
                            }
                        }
                    }
                }
            }

            if (filterList != null)
            {
                // The dictionary always holds exactly one entry keyed by the rejected count. For
                // example, five selected rows with two rejections give {2: [three orders]}.
                dic.Add(mCount, filterList);
            }

            return dic;

        }
        /// <summary>
        /// Batch shipping for orders with logistics type BSQ. It differs from the other batch
        /// handlers in that the collected result goes through GetAfterSaleOrders under a second
        /// progress step, and that step's returned dictionary is what gets sent.
        /// </summary>
        private void BatchSendGoodsSNBSQ()
        {
            // If any selected order is abandoned, the whole batch is refused before any rows are
            // read.
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            int mCount = 0;
            IList<Bill_order> list = new List<Bill_order>();
            //加载数据时的进度条
            Dictionary<int, IList<Bill_order>> result = ExcuteUseProgessBar.Excute("加载数据", new ExcuteDelegate(GetSendGoodsSNBSQ)) as Dictionary<int, IList<Bill_order>>;
            //检测订单是否为售后订单
            result = ExcuteUseProgessBar.Excute("检测订单状态", new ExcuteDelegate(GetAfterSaleOrders), result) as Dictionary<int, IList<Bill_order>>;
            // The cast gives null when the progress runner returns something other than this
            // dictionary type. In that case nothing is sent to the presenter.
            if (result != null)
            {
                // The loop keeps the last pair. Because the collectors add at most one entry, this
                // is simply that entry. An empty dictionary leaves mCount at 0 and the list empty,
                // and the presenter is still called.
                foreach (KeyValuePair<int, IList<Bill_order>> kp in result)
                {
                    mCount = kp.Key;
                    list = kp.Value;
                }
                OrderListPresenter.OnBatchSendItem(mCount, list);
            }
        }
        /// <summary>
        /// Same collection as the None-type collector, except only orders whose logistics type is
        /// BSQ are accepted.
        /// </summary>
        private object GetSendGoodsSNBSQ(params object[] parms)
        {
            int mCount = 0;
            IList<Bill_order> filterList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> dic = new Dictionary<int, IList<Bill_order>>();
            Bill_order order = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    order = dgvOrderList.Rows[i].Tag as Bill_order;
                    if (order != null)
                    {
                        order.State = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colSate"].Value);
                        // Rejected when the state is not YFK or the logistics type is anything
                        // other than BSQ.
                        if (order.State != (int)(OrderStatus.YFK) || order.Logisticstype != (int)(LogisticsType.BSQ))
                        {
                            mCount++;
                            continue;
                        }
                        else
                        {
                            //过滤重复项
                            var temp = filterList as List<Bill_order>;
                            if ((temp.Find(p => p.Ordercode == order.Ordercode)) == null)
                            {
                                filterList.Add(order);
                            }
                        }
                    }
                }
            }

            if (filterList != null)
            {
                dic.Add(mCount, filterList);
            }

            return dic;
        }
        /// <summary>
        /// Batch shipping for orders of type SJSNBSQ or SJBNSQ. It loads the rows under one
        /// progress step, with no after-sale check, and forwards the rejected count and the
        /// accepted list.
        /// </summary>
        private void BatchSendGoodsSJBSQ()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            int mCount = 0;
            IList<Bill_order> list = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> result = ExcuteUseProgessBar.Excute("加载数据", new ExcuteDelegate(GetSendGoodsSJBSQ)) as Dictionary<int, IList<Bill_order>>;
            if (result != null)
            {
                foreach (KeyValuePair<int, IList<Bill_order>> kp in result)
                {
                    mCount = kp.Key;
                    list = kp.Value;
                }
                OrderListPresenter.OnBatchSendItem(mCount, list);
            }
        }
        /// <summary>
        /// Collector for the SJSNBSQ / SJBNSQ batch. It uses the same loop, duplicate filter and
        /// single-entry dictionary as the other collectors.
        /// </summary>
        private object GetSendGoodsSJBSQ(params object[] parms)
        {
            int mCount = 0;
            IList<Bill_order> filterList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> dic = new Dictionary<int, IList<Bill_order>>();
            Bill_order order = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    order = dgvOrderList.Rows[i].Tag as Bill_order;
                    if (order != null)
                    {
                        order.State = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colSate"].Value);
                        // Accepted when the state is YFK and the logistics type is one of the two
                        // SJ types. Any other type, or any other state, counts as rejected.
                        if (order.State != (int)(OrderStatus.YFK) || (order.Logisticstype != (int)(LogisticsType.SJSNBSQ) && order.Logisticstype != (int)(LogisticsType.SJBNSQ)))
                        {
                            mCount++;
                            continue;
                        }
                        else
                        {
                            //过滤重复项
                            var temp = filterList as List<Bill_order>;
                            if ((temp.Find(p => p.Ordercode == order.Ordercode)) == null)
                            {
                                filterList.Add(order);
                            }
                        }
                    }
                }
            }

            if (filterList != null)
            {
                dic.Add(mCount, filterList);
            }

            return dic;
        }

        
        /// <summary>
        /// General batch shipping. It uses GetSendGoods, which accepts YFK orders of any logistics
        /// type but only returns them when the selection passes its count check.
        /// </summary>
        private void BatchSendGoods()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            int mCount = 0;
            IList<Bill_order> list = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> result = ExcuteUseProgessBar.Excute("加载数据", new ExcuteDelegate(GetSendGoods)) as Dictionary<int, IList<Bill_order>>;
            if (result != null)
            {
                foreach (KeyValuePair<int, IList<Bill_order>> kp in result)
                {
                    mCount = kp.Key;
                    list = kp.Value;
                }
                OrderListPresenter.OnBatchSendItem(mCount, list);
            }
        }
        /// <summary>
        /// Accepts every YFK order whatever its logistics type. It also tracks how many selected
        /// rows show logistics type None, and returns an empty dictionary unless that number equals
        /// the number of accepted orders.
        /// </summary>
        private object GetSendGoods(params object[] parms)
        {
            int mCount = 0;
            // Starts as the number of selected rows whose logisticsType cell text matches the
            // display text for None. Non-YFK orders of type None are taken back off, so the result
            // should equal the accepted count when every accepted order is of type None.
            int SelorderSum = 0;
            IList<Bill_order> filterList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> dic = new Dictionary<int, IList<Bill_order>>();
            Bill_order order=null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    // This compares the displayed cell text, while the decrement below compares
                    // the order's numeric Logisticstype. Both must agree for the counts to match.
                    if (dgvOrderList.Rows[i].Cells["logisticsType"].Value.ToString() == LogisticsTypeGetter.GetLogisticsType(LogisticsType.None).ToString())
                    {
                        SelorderSum++;
                    }
                    int orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    order = dgvOrderList.Rows[i].Tag as Bill_order;
                   if (order != null)
                    {
                        order.State = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colSate"].Value);
                        if (order.State != (int)(OrderStatus.YFK))
                        {
                            mCount++;
                            // A rejected order of type None was counted above but will not be in
                            // filterList, so it is removed from the tally to keep the comparison
                            // fair.
                            if (order.Logisticstype == (int)LogisticsType.None)
                            {
                                SelorderSum--;
                            }
                            continue;
                        }
                        else
                        {
                            //过滤重复项
                            var temp = filterList as List<Bill_order>;
                            if ((temp.Find(p => p.Ordercode == order.Ordercode)) == null)
                            {
                                filterList.Add(order);
                            }
                        }
                    }
                }
            }
                // Example: three selected None rows, one of them not YFK, give a tally of 3 minus
                // 1 = 2, which equals the two accepted orders, so {1: [2 orders]} is returned. One
                // YFK row of type None plus one YFK row of type BSQ gives a tally of 1 against 2
                // accepted, so the result is empty. Duplicate order codes also cause a mismatch,
                // because the tally counts rows while the list drops repeats.
                if (SelorderSum == filterList.Count && filterList != null)
                {
                    dic.Add(mCount, filterList);
                }
            return dic;
        }

        //批量发货

        private void tsbBatchSendGoods_Click(object sender, EventArgs e)
        {
            BatchSendGoodsGN();
        }
        #region 取消订单电子面单号并回收单号

        /// <summary>
        /// Cancels the electronic waybill numbers of the selected orders. Three checks run first:
        /// every order must have a Logisticsno, none may have empty PrintedShopId text, and no
        /// print template name may contain either of the two courier names listed. Only then is the
        /// user asked to confirm and the orders passed to CancelMailNo.
        /// </summary>
        private void tsCancelMailNo_Click(object sender, EventArgs e)
        {
            bool ISHC = true;
            bool ISDY = false;
            bool IsZTOorSF = true;
            IList<Bill_order> batOrder = new List<Bill_order>();

            // A null return stops the handler without any message. batOrder is passed by ref, but
            // this handler does not read it afterwards.
            IList<Bill_order> orders = GetSelectedOrderWithSort(false, true, false, ref batOrder);
            if (orders != null)
            {
                // Stops at the first order without a logistics number. An empty order list leaves
                // ISHC true and passes this check.
                foreach (var item in orders)
                {
                    if (string.IsNullOrEmpty(item.Logisticsno))
                    {
                        ISHC = false;
                        break;
                    }
                    ISHC = true;
                }
                if (!ISHC)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                    return;
                }

                // The first order whose PrintedShopId text is empty marks the selection as
                // ordinary printing and blocks cancellation.
                foreach (var item in orders)
                {
                    if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                    {
                        ISDY = true;
                        break;
                    }
                    ISDY = false;
                }
                if (ISDY)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                    return;
                }
                foreach (var item in orders)
                {
                    // Template names containing either courier name are refused, because the
                    // message states that number recycling is not supported for those outlets.
                    if (item.Logisticsprinttmpname.Contains("中通") || item.Logisticsprinttmpname.Contains("顺丰"))
                    {
                        IsZTOorSF = false;
                        break;
                    }
                }
                if (!IsZTOorSF)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("已选订单中包含有中通或顺丰网点打印的订单（中通和顺丰网点暂不支持回收单号操作），请重新选择！");
                    return;
                }

                DialogResult dr = DevExpress.XtraEditors.XtraMessageBox.Show("确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.Cancel)
                {
                    return;
                }
                else
                {
                    OrderListPresenter.CancelMailNo(orders);
                }
            }
        }

        
        #endregion
        #region 按SKU拆分订单

        private void tsSplitSingle_Click(object sender, EventArgs e)
        {

        }

        #endregion


        /// <summary>
        /// Deletes the selected orders. If any of them have State 1 and Islogisticsprinted 1, their
        /// codes are listed and the user must confirm first, since the prompt says their waybill
        /// numbers would be lost. Answering No deletes nothing.
        /// </summary>
        private void toolStripSplitBtDelete_ButtonClick(object sender, EventArgs e)
        {
            IList<int> ids = GetSelectCode();
            StringBuilder strWaybill = new StringBuilder();
            // A null id list ends the handler. The delete call itself is not guarded against an
            // empty list.
            if (ids == null)
            {
                return;
            }
            IList<Bill_order> orderList = OrderListPresenter.GetOrderListByIds(ids);
            foreach (var item in orderList)
            {
                if (item.State == 1 && item.Islogisticsprinted == 1)
                {
                    strWaybill.Append(item.Ordercode + ",");
                }
            }
            // Every code gets a trailing comma and the final one is trimmed off. For example,
            // codes A and B become "A,B," and then "A,B".
            string orderCodeStr = strWaybill.ToString().Trim(',');
            if (!string.IsNullOrEmpty(orderCodeStr))
            {
                DialogResult dialog = DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dialog == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(ids);
                    // Only the confirmed path logs the affected order codes. The path without the
                    // warning logs just the time.
                    Log.WriteLog("苏宁平台：手动删除订单，操作时间：" + DateTime.Now + ",删除的订单编号:" + orderCodeStr);
                }
            }
            else
            {
                OrderListPresenter.OnBatchDeleteOrder(ids);
                Log.WriteLog("苏宁平台：手动删除订单，操作时间：" + DateTime.Now);
            }
        }

        private void ToolStripMenuItemDeleteOrders_Click(object sender, EventArgs e)
        {
            // The selected shop value is converted to an int and sent as the scope for bulk
            // deletion.
            int ShopId = DataConvert.ToInt(cmbShop.SelectedValue);

            OrderListPresenter.OnBatchDeleteOrderList(ShopId);
        }

        private void tsSetDGVBackColor_Click(object sender, EventArgs e)
        {
            SetDGVBackColorView setDGVBackColorView = new SetDGVBackColorView();

            setDGVBackColorView.setRdb();

            if (setDGVBackColorView.ShowDialog() == DialogResult.OK)
            {
                // The list is reloaded only when the order-state filter is 0. That is the same
                // condition under which combined printing applies the configured row colours, so
                // the new colour setting shows immediately only in that view.
                if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                {
                    SearchData();
                }
            }


        }

        /// <summary>
        /// Re-reads each selected row's order from the presenter by order code, not from the row
        /// Tag, and keeps only orders whose current state is SENDED. Those orders have their
        /// logistics information updated, otherwise a warning is shown.
        /// </summary>
        private void 发货ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = new List<Bill_order>();
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    Bill_order order = OrderListPresenter.GetBillOrder(orderCode);

                    if (order != null && order.State == (int)(OrderStatus.SENDED))
                    {
                        orders.Add(order);
                    }
                }
            }
            if (orders != null && orders.Count > 0)
            {
                OrderListPresenter.UpdateLogisticsInfo(orders);
            }
            else
            {
                MessageBox.Show("请选择已发货的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #region 统计待打印单号
        private void tsPrintedLogisticsNo_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowLogisticsNoCount((int)LogisticsType.Abnormal);
        }
        #endregion

        #region 发送短信(发货短信和催付短信合并)

        /// <summary>
        /// 发送发货短信
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripSmsSend_Click(object sender, EventArgs e)
        {
            // Selected ids are loaded one at a time through GetBillOrderById. Ids that return null
            // are dropped, and if none remain the user is asked to select orders.
            IList<Bill_order> selectedOrders = new List<Bill_order>();
            IList<int> selectedIds = GetSelectCode();
            if (selectedIds == null || selectedIds.Count < 1)
            {
                return;
            }
            foreach (var id in selectedIds)
            {
                Bill_order order = OrderListPresenter.GetBillOrderById(id);
                if (order != null)
                {
                    selectedOrders.Add(order);
                }
            }
            if (selectedOrders == null || selectedOrders.Count < 1)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return;
            }
            // The second argument, 2, is passed unchanged to the presenter's SMS sender.
            OrderListPresenter.SendSmsMessage(selectedOrders, 2);
        
        }
        #endregion

        /// <summary>
        /// 收件人相同商品相同打印设置
        /// </summary>
        /// <param name="dicUnite">订单合并打印设置</param>
        /// <param name="unite">是否合并打印</param>
        public void SetUniteView(Dictionary<string, string> dicUnite, bool unite)
        {
            // Both values replace the earlier settings. The dictionary is kept as a reference, so
            // later changes made by the caller to that dictionary stay visible here.
            _isUnite = unite;
            _dicUnite = dicUnite;
        }

        #region 确认快件是否流失
        private void btnSearchMissedOrder_Click(object sender, EventArgs e)
        {
            OrderListPresenter.MissedOrderSearchView();
        }
        #endregion

        #region 物流打印

        /// <summary>
        /// 组合物流打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintSplitLogistics_Click(object sender, EventArgs e)
        {
            // Combined logistics printing. It checks the selection, optionally shows buyer
            // messages, asks once about unpaid orders, prints through the presenter, and then
            // refreshes the printed rows in the grid from the database.
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            //只有批量打印，才需要批量获取订单信息
            IList<Bill_order> orders = new List<Bill_order>();
            // Null means stop silently. An empty list produces the "select orders to print" prompt
            // instead.
            IList<Bill_order> eOrders = GetSelectedOrderWithSort(true, false, false, ref orders);
            if (eOrders == null)
            {
                return;
            }
            if (eOrders.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            foreach (Bill_order order in eOrders)
            {
                // The setting is read again on every loop pass and defaults to true. The message
                // view opens at most once, for the first order that has a buyer message or an
                // order remark, and only while the setting is on.
                bool bIsShowBuyMsg = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
                if (!(string.IsNullOrEmpty(order.Buyermessage)) || (!string.IsNullOrEmpty(order.Orderremark)))
                {
                    if (bIsShowBuyMsg)
                    {
                        OrderListPresenter.showBuyerMessage();
                        break;
                    }
                   
                }
            }
            // Only the first unpaid (WFK) order triggers the question. Yes breaks out and prints
            // every selected order, unpaid ones included. No returns before anything is printed.
            foreach (var order in eOrders)
            {
                if (order.State == (int)(OrderStatus.WFK))
                {
                    if (DialogResult.Yes == DevExpress.XtraEditors.XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                    {
                        break;
                    }
                    return;
                }
            }
            // After printing, the orders are reloaded by code so that the grid shows the logistics
            // numbers and print flags the print step stored, instead of the values held before
            // printing.
            OrderListPresenter.PrintSplitLogistics(eOrders);
            //更新订单列表中订单信息为最新(主要为了解决单号事务隔离性带来问题)
            IList<string> orderCodes = new List<string>();
            foreach (Bill_order billOrder in eOrders)
            {
                orderCodes.Add(billOrder.Ordercode);
            }
            if (orderCodes != null && orderCodes.Count > 0)
            {
                IList<Bill_order> listOrder = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
                // For each grid row, this searches the reloaded orders for one with the same id
                // and stops at the first match. Rows with no match are left unchanged.
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (var order in listOrder)
                    {
                        int orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                        if (orderId == order.Id)
                        {
                            // Each cell is written only if its column exists in _allColumns,
                            // because looking up a DataGridView cell by a column name that is not
                            // present throws.
                            if (_allColumns.Contains("logisticsCompany"))
                                dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = order.Logisticscompany;
                            if (_allColumns.Contains("logisticsNo"))
                                dgvOrderList.Rows[i].Cells["logisticsNo"].Value = order.Logisticsno;
                            if (_allColumns.Contains("isLogisticsPrinted"))
                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                            // A default DateTime formats with year 0001. The check turns an unset
                            // print time into an empty cell rather than showing that placeholder
                            // date.
                            if (_allColumns.Contains("logisticsPrintTime"))
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = (order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                            if (_allColumns.Contains("printCount"))
                                dgvOrderList.Rows[i].Cells["printCount"].Value = order.PrintCount;
                            // Colouring runs only while the order-state filter is 0. One colour
                            // marks unprinted orders (Islogisticsprinted 0) and another marks
                            // printed ones.
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                            {
                                string backColor = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                // "ALL" colours the whole row, "SingleFirst" only the first cell,
                                // and "SinglePrint" or an empty setting only the
                                // isLogisticsPrinted cell, and only if that column is present. Any
                                // other value leaves the colours unchanged.
                                if (backColor == "ALL")
                                {
                                    if (order.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (backColor == "SingleFirst")
                                {
                                    if (order.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (backColor == "SinglePrint" || string.IsNullOrEmpty(backColor))
                                {
                                    if (_allColumns.Contains("isLogisticsPrinted"))
                                    {
                                        if (order.Islogisticsprinted == 0)
                                        {
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                    }
                                }
                            }

                            // Replacing the Tag with the reloaded order means later batch-ship
                            // collectors and other Tag readers work with the printed state, not
                            // the stale object.
                            dgvOrderList.Rows[i].Tag = order;
                            break;
                        }
                    }
                }
            }

        }
        #endregion

        #region 不活动tooltip发起鼠标悬浮窗口显示

        private void toolStripSplitBtDelete_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CloseTooltipView();
        }

        /// <summary>
        /// 鼠标悬浮窗口显示
        /// </summary>
        public void ShowTooltip()
        {
            // The presenter fills both counters through ref before the tooltip is shown.
            int mHistoryOrders = 0;
            int mHistoryUnDealOrders = 0;
            OrderListPresenter.GetBillOrderHistoryCount(ref mHistoryOrders, ref mHistoryUnDealOrders);

            // The position is computed in screen coordinates so the tooltip lines up under the
            // toolbar. tsMain's location within this control is converted with PointToScreen.
            Point controlLocation = PointToScreen(tsMain.Location);
            Point screenLocation = new Point();
            int locationY = controlLocation.Y + tsMain.Height;
            // The tooltip sits just below the toolbar, with X pulled left by the widths of the
            // settings and delete buttons. Example: with the toolbar at screen (100, 50), a height
            // of 25, a width of 800, and button widths of 60 and 70, the point is (770, 75).
            int locationX = controlLocation.X + tsMain.Width - tsdSysSetting.Width - toolStripSplitBtDelete.Width;
            screenLocation = new Point(locationX, locationY);

            OrderListPresenter.TooltipViewShow(screenLocation, mHistoryOrders, mHistoryUnDealOrders);
        }

        #endregion

        #region 订单列表排序设置

        private void btSortSetting_Click(object sender, EventArgs e)
        {

            OrderListPresenter.SetBillOrderSort();

        }
        #endregion

        #region 订单拆分合并打印条件设置

        private void ToolStripMenuItemUniteSetting_Click(object sender, EventArgs e)
        {

            OrderListPresenter.SetBillOrderUnite();

        }
        #endregion

        #region 快递单号手动导入工具
        private void tsExpressTransferSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowExperessTransferSet();
        }
        #endregion

        #region 顺丰账号设置
        private void tsSetSFAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowSFSet();
        }
        #endregion
        #region 顺丰电子面单账号设置
        private void tsWaybillCount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowWaybillCount();
        }
        #endregion


       
    }



}
