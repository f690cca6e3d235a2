/*
 * Handles the order list's toolbar, menu and paging buttons, mostly by collecting the selected
 * orders and handing them to OrderListPresenter. The print handlers run in three stages. They
 * first check the selection and prompt the user, then call the presenter to print. Finally they
 * reload the printed orders by order code and write the new print state back into the matching
 * rows of dgvOrderList. The paging handlers share the fields _pageNum, _pageCount, _pageSize and
 * _orderCount, set _isTurnPage, and then call SearchData before updating the page label and the
 * Prev/Next buttons. The file also holds a string-masking helper, handlers that copy each contact
 * text box's Tag back into its Text, and a nested IMContext that picks an icon and a launch
 * address from a shop's Sysid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.View.Properties;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.YZOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region 短信发送

        /// <summary>
        /// Sends an SMS for the selected orders. Each id from GetSelectCode is loaded one at a
        /// time, and ids that return null are skipped. If nothing is selected, the method returns
        /// without a message. If ids were selected but none could be loaded, it shows the "select
        /// an order" prompt instead.
        /// </summary>
        private void toolStripSmsSend_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = new List<Bill_order>();
            IList<int> orderIds = GetSelectCode();
            if (orderIds == null || orderIds.Count < 1)
            {
                return;
            }
            Bill_order order;
            foreach (int orderId in orderIds)
            {
                order = OrderListPresenter.GetBillOrderById(orderId);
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
            OrderListPresenter.SendSmsMessage(orders, 2);
        }

        #endregion

        #region 联合设置

        /// <summary>
        /// 设置订单联合信息
        /// </summary>
        public void SetUniteView(Dictionary<string, string> dicUnite, bool Unite)
        {
            // Only stores the two values on the control; nothing is refreshed here.
            _isUnite = Unite;
            _dicUnite = dicUnite;
        }

        #endregion

        #region Tooltip提示按钮

        /// <summary>
        /// 显示Tool提示图片
        /// </summary>
        public void ShowTooltip()
        {
            // Both counters start at zero and are filled by the presenter through ref before they
            // are shown.
            int noReadCount = 0, taobaoMessageOrderCount = 0;

            OrderListPresenter.GetBillOrderHistoryCount(ref noReadCount, ref taobaoMessageOrderCount);

            // The tooltip is anchored just below the toolbar, at its right end, moved left by the
            // widths of the two rightmost items. Example: toolbar at screen X 100 with width 800,
            // item widths 60 and 40, gives X = 100 + 800 - 60 - 40 = 800.
            Point pOrigion = PointToScreen(tsMain.Location);
            int Y = pOrigion.Y + tsMain.Height;
            int X = pOrigion.X + tsMain.Width - tsdSysSetting.Width - toolStripSplitBtDelete.Width;
            Point tooltipLocation = new Point(X, Y);

            OrderListPresenter.TooltipViewShow(tooltipLocation, noReadCount, taobaoMessageOrderCount);
        }

        #endregion

        #region 菜单设置按钮Click

        private void btSortSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderSort();
        }

        private void ToolStripMenuItemUniteSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderUnite();
        }

        private void tsExpressTransferSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowExperessTransferSet();
        }

        #endregion

        #region 菜单功能按钮Click
        private void btnSearchMissedOrder_Click(object sender, EventArgs e)
        {
            OrderListPresenter.MissedOrderSearchView();
        }

        /// <summary>
        /// 菜单的订单分单快递打印的按钮
        /// </summary>
        private void tsPrintSplitLogistics_Click(object sender, EventArgs e)
        {
            // Voided orders block the whole print, even if only one of the selected orders is
            // voided.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<Bill_order> isNotMusterOrderList = new List<Bill_order>();

            // A null result means selection was cancelled or failed, and the method returns
            // silently. An empty list means nothing is selected, and a prompt is shown.
            IList<Bill_order> selectedOrders = GetSelectedOrderWithSort(false, true, false, ref isNotMusterOrderList);

            if (selectedOrders == null)
            {
                return;
            }
            if (selectedOrders.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The buyer-message notice is shown at most once per print, because of the break. It
            // is shown only when the user config option is on and at least one order has a buyer
            // message or remark.
            foreach (Bill_order order in selectedOrders)
            {
                bool isPrintBuyerMessages = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
                //如果打印快递面单存在买家留言，提示信息
                if (!string.IsNullOrEmpty(order.Buyermessage) || !string.IsNullOrEmpty(order.Orderremark))
                {
                    if (isPrintBuyerMessages)
                    {
                        OrderListPresenter.showBuyerMessage();
                        break;
                    }
                }
            }

            // The first unpaid order (State 0) triggers a single Yes/No prompt. Yes stops checking
            // the rest and prints all orders, unpaid ones included. No cancels the whole print.
            foreach (Bill_order order in selectedOrders)
            {
                //存在未付款订单，提示确认
                if (order.State == 0)
                {
                    if (DialogResult.Yes == XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                    {
                        break;
                    }
                    else
                    {
                        return;
                    }
                }
            }
                   
            OrderListPresenter.PrintSplitLogistics(selectedOrders);

            //创建一个快速检索的订单码列表
            IList<string> splitorderCodes = new List<string>();

            // Orders are re-read by code after printing so the grid shows the logistics company,
            // number and print flags as saved by the print.
            foreach (Bill_order item in selectedOrders)
            {
                splitorderCodes.Add(item.Ordercode);
            }

            if (splitorderCodes != null && splitorderCodes.Count > 0)
            {
                //从数据库中查找订单
                IList<Bill_order> fullOrders = OrderListPresenter.GetOrderListByOrderCodes(splitorderCodes);

                // Each row is matched to a refreshed order by the id in colOrderId. The inner
                // break stops at the first match, so every row is updated at most once. The cost
                // grows with rows times printed orders.
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order curOrder in fullOrders)
                    {
                        int curOrderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                        if (curOrderId == curOrder.Id)
                        {
                            // Each cell is written only when its column exists in _allColumns, so
                            // hidden or removed columns do not cause a lookup by a missing name.
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = curOrder.Logisticscompany;
                            }
                            if (_allColumns.Contains("logisticsNo"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsNo"].Value = curOrder.Logisticsno;
                            }
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = curOrder.Islogisticsprinted == 0 ? "未打印" : "已打印";
                            }
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                // A print time whose formatted text contains "0001" (the default
                                // DateTime year) is shown as blank rather than as a real date.
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = curOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : curOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            //如果打印成功，则标注已打印的列为特殊颜色
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                            {
                                //获取打印的格式
                                string formatPrint = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                // The highlight style comes from user config. "ALL" colours the
                                // whole row, "SingleFirst" colours only the first cell, and
                                // "SinglePrint", an empty value or a missing value colours the
                                // isLogisticsPrinted cell. Any other value leaves colours
                                // unchanged. Highlighting happens only when the state filter's
                                // selected value is 0.
                                switch (formatPrint)
                                {
                                    case "ALL":
                                        //全部
                                        if (curOrder.Islogisticsprinted == 0)
                                        {
                                            dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                        break;
                                    case "SingleFirst":
                                        //闪亮第一列
                                        if (curOrder.Islogisticsprinted == 0)
                                        {
                                            dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                        break;
                                    case "SinglePrint":
                                    case "":
                                    case null:
                                        //闪亮打印列
                                        if (_allColumns.Contains("isLogisticsPrinted"))
                                        {
                                            if (curOrder.Islogisticsprinted == 0)
                                            {
                                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                            }
                                            else
                                            {
                                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                            }
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }

                            // The row's Tag is replaced with the refreshed order, so later code
                            // reading Tag sees the post-print data.
                            dgvOrderList.Rows[i].Tag = curOrder;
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

        /// <summary>
        /// 查询快递公司Branch设置
        /// </summary>
        private void tsSetSFAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowSFSet();
        }

        private void tsCreateGYLOrder_Click(object sender, EventArgs e)
        {
            // Works on the grid's selected rows directly, not on GetSelectCode.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要创建的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            string info = string.Empty;
            IList<int> orderIds = new List<int>();
            // Every row is checked and every id is collected. If several rows fail, info keeps
            // only the last message set, and the missing-number check runs after the company
            // check. Any message aborts the call before the presenter is reached.
            foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
            {
                // The company check is skipped when the grid has no logisticsCompany column. A row
                // then fails this check when its company text lacks the fixed substring in the
                // condition.
                if (dgvOrderList.Columns.Contains("logisticsCompany") && !DataConvert.ToString(dr.Cells["logisticsCompany"].Value).Contains("汇通"))
                {
                    info = "当前订单中包含有非百世快递的订单，无法创建百世供应链订单！";
                }
                if (string.IsNullOrEmpty(DataConvert.ToString(dr.Cells["collogisticsNo"].Value)))
                {
                    info = "当前订单没有运单号，无法创建百世供应链订单！";
                }
                orderIds.Add(DataConvert.ToInt(dr.Cells["colOrderId"].Value));
            }

            if (!string.IsNullOrEmpty(info))
            {
                XtraMessageBox.Show(info, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            // An empty or null result string means success; any other text is shown to the user as
            // the error.
            string result = OrderListPresenter.CreateBSOrder(orderIds);

            if (string.IsNullOrEmpty(result))
            {
                XtraMessageBox.Show("创建百世供应链订单成功", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                XtraMessageBox.Show(result, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }

        }

        private void tsWaybillCount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowWaybillCount();
        }

        private void tsdPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }

        /// <summary>
        /// 点击事件将会把订单，设置成已打印提货单状态
        /// </summary>
        private void tsPrintBillOfLoading_Click(object sender, EventArgs e)
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            //创建已被打印过提货单的订单列表
            IList<Bill_order> billOrderNotPrented = new List<Bill_order>();

            // The first argument here is true, unlike the logistics print, which passes false
            // first. The ref list is filled by GetSelectedOrderWithSort.
            IList<Bill_order> selectedOrders = GetSelectedOrderWithSort(true, false, false, ref billOrderNotPrented);

            if (selectedOrders == null)
            {
                return;
            }

            //创建一个快速检索的订单码列表
            IList<string> orderCodes = new List<string>();

            IList<Bill_order> selectedOrdersNotPrented = new List<Bill_order>();

            // Comparing the two counts detects whether any selected order has already had its bill
            // of loading printed. If the counts differ, the user must confirm before anything is
            // printed.
            selectedOrdersNotPrented = BillOfLoadingNotPrented(selectedOrders);

            if (selectedOrders.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else if (selectedOrders.Count != selectedOrdersNotPrented.Count)
            {
                if (DialogResult.No == XtraMessageBox.Show("所选订单包含已打印过提货单的订单，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                {
                    return;
                }
            }

            OrderListPresenter.BillOfLoading(selectedOrders);

            foreach (Bill_order item in selectedOrders)
            {
                orderCodes.Add(item.Ordercode);
            }

            if (orderCodes != null && orderCodes.Count > 0)
            {
                //从数据库中查找订单
                IList<Bill_order> orders = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);

                // Unlike the logistics print refresh, only the isBillOfLoadingPrinted cell is
                // updated. The inner loop does not break on a match, so every refreshed order is
                // compared against every row.
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order curOrder in orders)
                    {
                        int curOrderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                        if (curOrderId == curOrder.Id)
                        {
                            if (_allColumns.Contains("isBillOfLoadingPrinted"))
                            {
                                dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value = curOrder.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 速递易配置按钮单击事件
        /// </summary>
        private void tsTMSInfoSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowTMSSetView();
        }
        /// <summary>
        /// 快递鸟服务按钮单击事件
        /// </summary>
        private void tsKdnServiceSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowKdnServiceView();
        }

        #endregion

        #region 页码按钮Click

        /// <summary>
        /// 上一页
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            // Nothing happens while _pageCount is 0, that is, before any search has produced
            // pages. The page number drops only while it is above 1.
            if (_pageCount > 0)
            {
                if (_pageNum > 1)
                {
                    btnNext.Enabled = true;
                    _pageNum--;
                    // The flag is set before SearchData so the search runs as a page turn for the
                    // new _pageNum. The label is built after SearchData returns. Example: going
                    // back from page 2 of 5 lands on page 1, which disables Prev.
                    _isTurnPage = true;
                    SearchData();
                    lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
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
                // Next moves forward only while _pageNum is below _pageCount. Reaching the last
                // page disables Next, and any move forward re-enables Prev.
                if (_pageNum < _pageCount)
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
        }

        /// <summary>
        /// 跳转
        /// </summary>
        private void btnturn_Click(object sender, EventArgs e)
        {

            string text = txtPage.Text.Trim();

            if (string.IsNullOrEmpty(text)) return;
            // The pattern accepts an optional sign followed by digits only. Anything else, such as
            // letters or spaces inside the text, is ignored without a message.
            if (!System.Text.RegularExpressions.Regex.IsMatch(text, @"^[+-]?\d*$"))
            {
                return;
            }

            // Asking for the current page does nothing.
            if (DataConvert.ToInt(text) == _pageNum) return;

            // Out-of-range input is clamped rather than rejected. Values up to 1 go to page 1, and
            // values at or above _pageCount go to the last page. Example: with 5 pages, "9" goes
            // to page 5 and disables Next.
            if (DataConvert.ToInt(text) <= 1)
            {
                _pageNum = 1;
                btnPrev.Enabled = false;
                btnNext.Enabled = true;
            }
            else if (DataConvert.ToInt(text) >= _pageCount)
            {
                _pageNum = _pageCount;
                btnNext.Enabled = false;
                btnPrev.Enabled = true;
            }
            else
            {
                _pageNum = DataConvert.ToInt(text);
                btnNext.Enabled = true;
                btnPrev.Enabled = true;
            }

            _isTurnPage = true;
            SearchData();
            lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
            // The box is cleared after each jump, so the same number can be typed again.
            txtPage.Text = "";
        }

        /// <summary>
        /// 设置分页
        /// </summary>
        private void btnResetPageSize_Click(object sender, EventArgs e)
        {
            // The list is searched again only when the page-size dialog is confirmed with OK.
            if (OrderListPresenter.OnStartPageSizeView() == DialogResult.OK)
            {
                SearchData();
            }
        }
        #endregion

        #region 分页相关函数
        /// <summary>
        /// 限定输入数字
        /// </summary>
        private void txtPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (char 8) are accepted from the keyboard. Text pasted into
            // the box is checked later by the regex in btnturn_Click.
            if ((!Char.IsNumber(e.KeyChar)) && (e.KeyChar != (char)8))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 初始化分页
        /// </summary>
        /// <param name="endable">btn使能</param>
        public void InitPage(bool endable)
        {
            // If the configured page size converts to 0, the default of 2000 is written back to
            // user config and used, so later calls read 2000.
            _pageSize = DataConvert.ToInt((Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "YZPage", "YZPageCount", "")));
            if (_pageSize == 0)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "YZPage", "YZPageCount", "2000");
                _pageSize = 2000;
            }
            txtPage.Text = "";
            lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize + "条订单,总共0条订单";
            _orderCount = 0;
            _pageCount = 0;
            // Resetting to page 1 with zero pages is why Prev always starts disabled, whatever the
            // argument is.
            _pageNum = 1;
            btnNext.Enabled = endable;
            btnPrev.Enabled = false;
            btnturn.Enabled = endable;
            txtPage.Enabled = endable;
        }

        /// <summary>
        /// 设置分页的按钮使能
        /// </summary>
        /// <param name="enable"></param>
        public void SetPageEnable(bool enable)
        {
            // Prev and Next are both set to the same value whatever the current page is; the
            // paging handlers adjust them again after the next move.
            btnNext.Enabled = enable;
            btnPrev.Enabled = enable;
            btnturn.Enabled = enable;
            txtPage.Enabled = enable;
        }
        #endregion


        #region 菜单独立功能

        /// <summary>
        /// 获取售后订单
        /// </summary>
        private void GetAfterSaleOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            string message = string.Empty;
            IList<Bill_order> aftersaleOrder = new List<Bill_order>();
            // The message is filled by the presenter through ref. Any message that lacks the "data
            // does not exist" text is treated as a failure and stops filtering, and both lists are
            // left unchanged.
            aftersaleOrder = OrderListPresenter.GetAfterSaleOrders(selectedOrders, ref message);
            if (!string.IsNullOrEmpty(message) && !message.Contains("数据不存在"))
            {
                XtraMessageBox.Show("过滤售后订单失败，原因：" + message + "。请先按提示进行更改后再行打印", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (aftersaleOrder != null && aftersaleOrder.Count > 0)
            {
                // Both lists are modified in place, so the caller's list objects lose the
                // after-sale orders. Removal uses List Contains/Remove on each returned order.
                foreach (Bill_order order in aftersaleOrder)
                {
                    if (selectedOrders.Contains(order))
                    {
                        selectedOrders.Remove(order);
                    }
                    if (selectedOrdersNotPrented.Contains(order))
                    {
                        selectedOrdersNotPrented.Remove(order);
                    }
                }

                XtraMessageBox.Show("选择的订单中包含有售后订单，将会被自动过滤。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region 打印退款单

        private void tsPrintRefundOrder_Click(object sender, EventArgs e)
        {
            // Sets the refund flag and then reuses the normal batch logistics print.
            _isPringRefund = true;
            BatchPrintLogistics();
        }

        #endregion

        #region 查询物流跟踪状态

        private void tsBatchCheckOrderDelivery_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = new List<Bill_order>();
            // Each order sent for the tracking check is built from the grid's cells, carrying only
            // code, shop id and payment state. It is not loaded from the database.
            foreach (DataGridViewRow dr in dgvOrderList.Rows)
            {
                if (dr.Selected)
                {
                    Bill_order order = new Bill_order();
                    order.Ordercode = DataConvert.ToString(dr.Cells["orderCode"].Value);//订单号
                    order.Shopid = DataConvert.ToInt(dr.Cells["colOrderShopId"].Value);//店铺Id
                    order.State = DataConvert.ToInt(dr.Cells["colSate"].Value);//付款状态
                    orders.Add(order);
                }
            }
            if (orders.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return;
            }


            OrderListPresenter.OnCheckOrderStatus(orders);

        }
        #endregion

        #region 开始有赞活动
        /// <summary>
        /// 定时开始有赞活动
        /// </summary>
        public void OnStartPreferetialView(int secondTime)
        {
            // Each call creates a new Timer and replaces the field. The interval is in
            // milliseconds, so a secondTime of 30 gives 30000.
            _timerStartPreferential = new Timer();
            _timerStartPreferential.Interval = secondTime * 1000;
            _timerStartPreferential.Tick += new EventHandler(_timerStartPreferential_Tick);
            _timerStartPreferential.Start();
        }

        /// <summary>
        /// 计时到，打开有赞活动页面
        /// </summary>
        private void _timerStartPreferential_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first makes it fire only once per OnStartPreferetialView call.
            _timerStartPreferential.Stop();
            OrderListPresenter.OnStartPreferentialView();
        }
        #endregion

        #region 活动页面图片

        /// <summary>
        /// 获取有赞活动页面图片
        /// </summary>
        /// <returns></returns>
        public Image GetPreferentialImage()
        {
            return Resources.有赞活动;
        }
        #endregion

        #region 点击订单配置按钮

        private void tsNotPddInfoSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowNotPddSetView();
        }
        #endregion

        #region 点击电子面单共享按钮
        private void tsWaybillShare_Click(object sender, EventArgs e)
        {
            // A result of 0 opens the share list view; any other value opens the be-shared view.
            int result = OrderListPresenter.ShowShareView();
            if (result == 0)
            {
                OrderListPresenter.ShowShareListView();
            }
            else
            {
                OrderListPresenter.ShowBeSharedView();
            }
        }
        #endregion
        /// <summary>
        /// 修复dgv报错BUG，调回默认值
        /// </summary>
        private void dgvOrderProduct_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Negative indexes refer to header cells, which have no value to reset.
            if (e.RowIndex < 0) { return; }

            if (e.ColumnIndex < 0) { return; }

            Image changeColumn = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(22, false);

            // The failed cell's value is replaced with the system image; if no image is returned,
            // the cell is left as is.
            if (changeColumn != null)
            {
                ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Value = changeColumn;
            }
        }

        #region 自定义保护字符

        /// <summary>
        /// 使用指定的字符替换原有字符中的来完成脱敏;
        /// </summary>
        /// <param name="value">需要脱敏的字符串</param>
        /// <param name="startLen">为0时表示添加在左边</param>
        /// <param name="endLen">为0时表示添加在右边</param>
        /// <param name="specialChar">显示字符，默认为*</param>
        /// <returns></returns>
        private static string ReplaceWithSpecialChar(string value, int startLen, int endLen, char specialChar)
        {
            try
            {
                // Values that are null, empty or already contain '*' are not masked again. A
                // single-character value gets '*' appended instead of replaced.
                if (!string.IsNullOrEmpty(value) && !value.Contains("*"))
                {
                    if (value.Length > 1)
                    {
                        // The middle part between the kept start and end is replaced character by
                        // character. Example: "13812345678" with startLen 3 and endLen 4 gives
                        // replaceCounts 4 and the result "138****5678". If startLen plus endLen
                        // exceeds the length, replaceCounts is negative and the value is left
                        // unmasked.
                        int replaceCounts = value.Length - startLen - endLen;
                        if (replaceCounts >= 0)
                        {
                            string replaceStr = value.Substring(startLen, replaceCounts);
                            string replacedStrs = string.Empty;
                            for (int i = 0; i < replaceStr.Length; i++)
                            {
                                replacedStrs += specialChar;
                            }

                            if (replaceStr.Length > 0)
                            {
                                value = value.Substring(0, startLen) + replacedStrs + value.Substring(startLen + replaceCounts);
                            }

                        }
                    }
                    else
                    {
                        value += "*";
                    }
                }

            }
            catch (Exception ex)
            {
                // Substring errors, for example a negative startLen, are logged and the value is
                // returned as it was before masking.
                Renrafen.CommonUtil.Log.WriteLog("转换字符*失败，原因：" + ex);
            }

            // The result always has single quotes removed, whether or not it was masked.
            return value == null ? null : value.Replace("'", "");
        }
        #endregion

        private void btnShowPhone_Click(object sender, EventArgs e)
        {
            // Each of these four handlers copies the Tag of all four contact boxes into their
            // Text, so any one button reveals every field. Every Tag must be non-null, or ToString
            // throws.
            txtCellPhone.Text = this.txtCellPhone.Tag.ToString();
            txtReceiver.Text = this.txtReceiver.Tag.ToString();
            txtStreetAddress.Text = this.txtStreetAddress.Tag.ToString();
            txtPhone.Text = this.txtPhone.Tag.ToString();
        }

        private void btnShowMobile_Click(object sender, EventArgs e)
        {
            txtCellPhone.Text = this.txtCellPhone.Tag.ToString();
            txtReceiver.Text = this.txtReceiver.Tag.ToString();
            txtStreetAddress.Text = this.txtStreetAddress.Tag.ToString();
            txtPhone.Text = this.txtPhone.Tag.ToString();
        }

        private void btnShowName_Click(object sender, EventArgs e)
        {
            txtCellPhone.Text = this.txtCellPhone.Tag.ToString();
            txtReceiver.Text = this.txtReceiver.Tag.ToString();
            txtStreetAddress.Text = this.txtStreetAddress.Tag.ToString();
            txtPhone.Text = this.txtPhone.Tag.ToString();
        }

        private void btnShowAdress_Click(object sender, EventArgs e)
        {
            txtCellPhone.Text = this.txtCellPhone.Tag.ToString();
            txtReceiver.Text = this.txtReceiver.Tag.ToString();
            txtStreetAddress.Text = this.txtStreetAddress.Tag.ToString();
            txtPhone.Text = this.txtPhone.Tag.ToString();
        }

        /// <summary>
        /// IM操作
        /// </summary>
        public class IMContext
        {
            /// <summary>
            /// im holds the account placed into the launch address; sysId stays 0 when the shop
            /// lookup returns null.
            /// </summary>
            private string im;
            private int sysId;

            public IMContext(int shopid, string imAccount)
            {
                this.im = imAccount;
                var shopInfo = ToolServer.ShopData.GetShopById(shopid);
                if (shopInfo != null)
                {
                    this.sysId = shopInfo.Sysid;
                }
            }

            /// <summary>
            /// 根据不同的平台获取对应的IM按钮图片
            /// </summary>
            /// <returns></returns>
            public Bitmap GetBitmap()
            {
                // Sysid 1 and 7 both return the ww resource and 2 returns qq. Any other value,
                // including 0 for an unknown shop, returns a blank 1x1 bitmap.
                switch (this.sysId)
                {
                    case 1:
                        return Resources.ww;
                    case 7:
                        return Resources.ww;
                    case 2:
                        return Resources.qq;
                    case 3:
                        return new Bitmap(1, 1);
                    default:
                        return new Bitmap(1, 1);
                }
            }

            /// <summary>
            /// 开启IM
            /// </summary>
            public void StartIM()
            {
                try
                {
                    string url = null;
                    // Only Sysid 1, 2 and 7 have an address template; any other value returns
                    // without opening anything or showing a message.
                    switch (this.sysId)
                    {
                        case 1:
                            url = @"http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";
                            break;
                        case 2:
                            url = @"tencent://Message/?Uin={u}&websiteName=q-zone.qq.com&Menu=yes";
                            break;
                        case 7:
                            url = @"http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";
                            break;
                    }
                    if (url == null)
                    {
                        return;
                    }
                    // The {u} placeholder in the template is replaced with the stored IM account
                    // before the address is opened.
                    url = url.Replace("{u}", im);

                    OpenUrlUseDefaultBrowser(url);
                }
                catch (Exception)
                {

                    // Any failure while opening shows a generic message, or a message specific to
                    // the platform when Sysid is 1 or 2. The exception itself is not logged.
                    var message = "启动IM工具失败，请确认您已经安装了相关IM程序。";
                    if (this.sysId == 1)
                    {
                        message = "启动阿里旺旺失败，请确认您已经安装了阿里旺旺程序。";
                    }
                    else if (this.sysId == 2)
                    {
                        message = "启动QQ失败，请确认您已经安装了QQ程序。";
                    }

                    System.Windows.Forms.MessageBox.Show(message, "系统提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }

            }
        }
    }
}
