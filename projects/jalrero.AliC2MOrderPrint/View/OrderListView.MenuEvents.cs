/*
 * Handles the order-list toolbar and menu commands: deleting, printing waybills and pick-up slips,
 * sending SMS, paging and express tracking. Most handlers first collect the selected orders from
 * the grid or from GetSelectCode, check them and ask the user to confirm where needed. They then
 * pass the work to OrderListPresenter. Several handlers afterwards reload the affected orders and
 * write the new values back into matching grid rows, matching on the colOrderId cell. Paging keeps
 * its state in _pageNum, _pageCount, _pageSize and _orderCount and enables or disables the
 * navigation buttons to match. Each page change sets _isTurnPage before it calls SearchData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

using Renrafen.CommonUtil;

using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.Controls;

using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.OrderCommon.Common.StaticCommonMethod;
using DevExpress.XtraEditors;
using System.Text.RegularExpressions;
using System.Drawing;
using jalrero.Common;
using jalrero.OrderCommon.Common;

namespace jalrero.AliC2MOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        private void toolStripSplitBtDelete_ButtonClick_1(object sender, EventArgs e)
        {
            // Collects the codes of selected orders that are waiting to ship and already have a
            // printed waybill, so the user can be warned before those waybill numbers are lost.
            StringBuilder stringBuilder = new StringBuilder();

            IList<int> selectOrders = GetSelectCode();
            // A null selection ends the handler without any prompt or deletion.
            if (selectOrders == null)
            {
                return;
            }

            foreach (Bill_order order in OrderListPresenter.GetOrderListByIds(selectOrders))
            {
                // Only orders that match both conditions are listed; orders that match one or
                // neither are deleted without a warning.
                if (order.State == (int)OrderStateConfig.WillSent && order.Islogisticsprinted == 1)
                {
                    stringBuilder.Append(order.Ordercode + ",");
                }
            }
            // Each code is appended with a trailing comma, so for codes A1 and B2 the builder
            // holds "A1,B2," and Trim gives "A1,B2".
            var orderCodes = stringBuilder.ToString().Trim(',');
            // A non-empty list means at least one printed but unsent order is selected, so
            // deletion needs a Yes answer; answering No deletes nothing and logs nothing.
            if (!string.IsNullOrEmpty(orderCodes))
            {
                if (XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(selectOrders);
                    // Only this branch logs the affected order codes; the branch without a warning
                    // logs just the time.
                    Log.WriteLog("阿里巴巴平台：手动删除订单，操作时间：" + DateTime.Now + ",删除的订单编号:" + orderCodes);
                }
            }
            else
            {
                OrderListPresenter.OnBatchDeleteOrder(selectOrders);
                Log.WriteLog("阿里巴巴平台：手动删除订单，操作时间：" + DateTime.Now);
            }
        }
        /// <summary>
        /// 一键删除订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemDeleteOrders_Click(object sender, EventArgs e)
        {
            // Deletes the order list by the shop chosen in cmbShop rather than by the grid
            // selection.
            int selectShopId = DataConvert.ToInt(cmbShop.SelectedValue);
            OrderListPresenter.OnBatchDeleteOrderList(selectShopId);
        }

        private void tsSetDGVBackColor_Click(object sender, EventArgs e)
        {
            SetDGVBackColorView viewSet = new SetDGVBackColorView();
            // setRdb is called before the dialog is shown.
            viewSet.setRdb();
            if (viewSet.ShowDialog() == DialogResult.OK)
            {
                // Runs only after the dialog returns OK.
                if (DataConvert.ToInt(cmbOrderState.SelectedValue) == (int)OrderStateSearchConfig.AllOrder)
                {
                    //如果是全部订单的情况下才刷新，避免其他订单列表的刷新
                    SearchData();
                }
            }
        }

        private void tsPrintedLogisticsNo_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowLogisticsNoCount(51);
        }

        private void tsManageSpDeliveryInfo_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageSpDelivery();
        }

        private void ToolsStripSmsSend_Click(object sender, EventArgs e)
        {
            // Loads each selected id from the presenter so the SMS gets full order records instead
            // of grid values.
            IList<Bill_order> orders = new List<Bill_order>();
            IList<int> selectedOrderCodes = GetSelectCode();
            // Stops without a message when nothing is selected; the message below covers the case
            // where ids were selected but none loaded.
            if (selectedOrderCodes == null || selectedOrderCodes.Count < 1)
            {
                return;
            }

            foreach (int orderid in selectedOrderCodes)
            {
                Bill_order orde = OrderListPresenter.GetBillOrderById(orderid);
                // Ids the presenter cannot resolve are skipped, so the SMS may go to fewer orders
                // than were selected.
                if (orde != null)
                {
                    orders.Add(orde);
                }
            }

            if (orders == null || orders.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return;
            }

            //1、发货短信 2、催促短信 3、交易评价  0、普通短信
            OrderListPresenter.SendSmsMessage(orders, 2);
        }

        private void toolStripTradeRate_Click(object sender, EventArgs e)
        {
            // Builds the order list the same way as the reminder SMS handler; only the message
            // type passed at the end differs.
            IList<Bill_order> orders = new List<Bill_order>();
            IList<int> selectedOrderCodes = GetSelectCode();
            if (selectedOrderCodes == null || selectedOrderCodes.Count < 1)
            {
                return;
            }

            foreach (int orderid in selectedOrderCodes)
            {
                Bill_order orde = OrderListPresenter.GetBillOrderById(orderid);
                if (orde != null)
                {
                    orders.Add(orde);
                }
            }
            // Reached when ids were selected but none of them resolved to an order.
            if (orders == null || orders.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return;
            }

            //1、发货短信 2、催促短信 3、交易评价  0、普通短信
            OrderListPresenter.SendSmsMessage(orders, 3);
        }

        private void btnSearchMissedOrder_Click(object sender, EventArgs e)
        {
            OrderListPresenter.MissedOrderSearchView();
        }


        public void SetUniteView(Dictionary<string, string> dicUnite, bool unite)
        {
            // Replaces both stored values on each call; nothing here copies or merges the
            // dictionary.
            _isUnite = unite;
            _dicUnite = dicUnite;
        }

        private void toolStripSplitBtDelete_Click(object sender, EventArgs e)
        {
            // The plain Click on the split button only closes the tooltip view; the delete itself
            // runs from the ButtonClick handler.
            OrderListPresenter.CloseTooltipView();
        }

        /// <summary>
        /// 初始化页码信息
        /// </summary>
        /// <param name="endable"></param>
        public void InitPage(bool endable)
        {
            // Reads the page size from user config; when the stored value converts to 0 a default
            // of 2000 is written back and used, so later calls read 2000.
            _pageSize = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "IxvonexPage", "IxvonexPageCount", ""));
            if (_pageSize == 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "IxvonexPage", "IxvonexPageCount", "" + 2000);
                _pageSize = 2000;
            }

            // Resets the counters to an empty result: no orders, no pages and page 1 as the
            // current page.
            txtPage.Text = "";
            lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize + "条订单,总共0条订单";
            _orderCount = 0;
            _pageCount = 0;
            _pageNum = 1;
            // Previous is always disabled on page 1; next, jump and the page box follow the
            // endable flag.
            btnNext.Enabled = endable;
            btnPrev.Enabled = false;
            btnturn.Enabled = endable;
            txtPage.Enabled = endable;

        }
        /// <summary>
        /// Sets all four paging controls together, unlike the page-turn handlers, which set
        /// previous and next separately.
        /// </summary>
        public void SetPageEnable(bool enable)
        {
            btnNext.Enabled = enable;
            btnPrev.Enabled = enable;
            btnturn.Enabled = enable;
            txtPage.Enabled = enable;

        }
        //批量打印运单和商品清单
        private void tsPrintSplitLogistics_Click(object sender, EventArgs e)
        {
            // Clears the bottom-sheet flag before a batch print, the same flag tsPrintBottomSheet
            // sets to true only around its own print.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");

            // Aborts the whole batch if any selected order is voided, rather than printing only
            // the valid ones.
            if (DecideOrderContainsAbandonOrder() == true)
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            IList<Bill_order> orders = new List<Bill_order>();
            // Only the keys of the returned dictionary are used; the values are ignored here.
            Dictionary<IList<Bill_order>, IList<Bill_order>> ookk = GetSelectedOrderWithSort(true, false, false);
            if (ookk == null)
            {
                return;
            }
            // The loop leaves orders set to the key of the last entry; an empty dictionary leaves
            // the empty list, which the count check below reports.
            foreach (var item in ookk)
            {
                orders = item.Key;
            }

            if (orders == null)
            {
                return;
            }

            if (orders.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Asks once, at the first unpaid order found; Yes breaks out and prints all orders,
            // unpaid ones included, and No cancels the whole print.
            foreach (Bill_order item in orders)
            {
                if (item.State == (int)OrderStateConfig.NotPay)
                {
                    if (DialogResult.Yes != XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                    {
                        return;
                    }

                    break;
                }
            }

            OrderListPresenter.PrintSplitLogistics(orders);

            List<string> tids = new List<string>();
            // Order codes are collected so the orders can be reloaded after printing and show
            // their updated waybill fields.
            foreach (Bill_order itemm in orders)
            {
                tids.Add(itemm.Ordercode);
            }

            if (tids != null && tids.Count > 0)
            {
                IList<Bill_order> allOrders = OrderListPresenter.GetOrderListByOrderCodes(tids);
                //格式化到涉及订单界面
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order itemorder in allOrders)
                    {
                        if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == itemorder.Id)
                        {
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = itemorder.Logisticscompany;
                            }
                            if (_allColumns.Contains("logisticsNo"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsNo"].Value = itemorder.Logisticsno;
                            }
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = (itemorder.Islogisticsprinted == (int)LogisticsPrinted.NotPrinted ? "未打印" : "已打印");
                            }
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                // A DateTime left at its default value formats with year 0001, so
                                // such a print time is shown as a blank cell instead of a real
                                // timestamp.
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = (itemorder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : itemorder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss"));
                            }
                            if (_allColumns.Contains("printCount"))
                            {
                                dgvOrderList.Rows[i].Cells["printCount"].Value = itemorder.PrintCount;
                            }

                            // Colour marking is only redone when the list filter is AllOrder,
                            // matching the refresh rule in tsSetDGVBackColor_Click.
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == (int)OrderStateSearchConfig.AllOrder)
                            {
                                // The stored setting chooses what gets coloured: ALL colours the
                                // whole row, SingleFirst colours the first cell, and SinglePrint
                                // or an empty value colours only the print-status cell if that
                                // column exists.
                                string bakBackColor = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                if (bakBackColor == "ALL")
                                {
                                    if (itemorder.Islogisticsprinted == (int)LogisticsPrinted.NotPrinted)
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (bakBackColor == "SingleFirst")
                                {
                                    if (itemorder.Islogisticsprinted == (int)LogisticsPrinted.NotPrinted)
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (bakBackColor == "SinglePrint" || string.IsNullOrEmpty(bakBackColor))
                                {
                                    if (_allColumns.Contains("isLogisticsPrinted"))
                                    {
                                        if (itemorder.Islogisticsprinted == (int)LogisticsPrinted.NotPrinted)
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


                            // The row tag is replaced with the reloaded order so later handlers
                            // that read Tag see the post-print state; break stops at the first
                            // match for this row.
                            dgvOrderList.Rows[i].Tag = itemorder;
                            break;
                        }
                    }
                }
            }
        }

        //设置订单拆分排序
        private void btSortSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderSort();
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            // Does nothing on page 1 or when no pages are loaded; going from page 2 to 1 disables
            // previous after the reload.
            if (_pageCount > 0 && _pageNum > 1)
            {
                // Moving back always leaves a later page, so next is re-enabled.
                btnNext.Enabled = true;
                _pageNum--;

                // _isTurnPage is set before SearchData so that search runs as a page turn; the
                // label is rebuilt after it using the counters as they stand after the search.
                _isTurnPage = true;
                SearchData();
                lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
                if (_pageNum <= 1)
                {
                    btnPrev.Enabled = false;
                }
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Example: with _pageNum 2 and _pageCount 3 this moves to page 3, reloads and then
            // disables next because 3 >= 3.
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

        private void txtPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char.IsNumber also accepts other Unicode numeric characters; (char)8 is backspace,
            // which stays allowed so the user can erase input.
            if (!Char.IsNumber(e.KeyChar) && (e.KeyChar != (char)8))    //如果不是数字键  
            {
                e.Handled = true;
            }

        }
        /// <summary>
        /// 跳转页码，1，判断TXT是否为空 2，判断TXT文本是否为数字 3，如果为数字，当TXT文本数字等于当前页码不进行跳转 4，如果输入的不等于当前页码，跳转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnturn_Click(object sender, EventArgs e)
        {
            string textStr = txtPage.Text.Trim();
            // Returns silently for empty text, text that is not an optional sign followed by
            // digits, or the page already shown.
            if (string.IsNullOrEmpty(textStr) || !Regex.IsMatch(textStr, @"^[+-]?\d*$") || DataConvert.ToInt(textStr) == _pageNum)
            {
                return;
            }

            // Out-of-range input is clamped: 0 or negative numbers go to page 1, and numbers at or
            // above _pageCount go to the last page, so 9 with 5 pages opens page 5.
            if (DataConvert.ToInt(textStr) <= 1)
            {
                _pageNum = 1;
                btnPrev.Enabled = false;
                btnNext.Enabled = true;
            }
            else if (DataConvert.ToInt(textStr) >= _pageCount)
            {
                _pageNum = _pageCount;
                btnNext.Enabled = false;
                btnPrev.Enabled = true;
            }
            else
            {
                _pageNum = DataConvert.ToInt(textStr);
                btnNext.Enabled = true;
                btnPrev.Enabled = true;
            }
            // After the target page is set, the page turn follows the same sequence as the
            // previous and next buttons, then the input box is cleared.
            _isTurnPage = true;
            SearchData();
            lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
            txtPage.Text = "";
        }

        private void btnResetPageSize_Click(object sender, EventArgs e)
        {
            // Reloads the list only when the page-size dialog returns OK, so a cancelled dialog
            // keeps the current page.
            if (OrderListPresenter.OnStartPageSizeView() == DialogResult.OK)
            {
                //重新加载数据
                SearchData();
            }
        }

        private void ToolStripMenuItemUniteSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderUnite();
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

        private void tsCreateGYLOrder_Click(object sender, EventArgs e)
        {
            // Works directly on the grid's selected rows rather than GetSelectCode, and stops when
            // none are selected.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要创建的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            string errmsg = string.Empty;
            IList<int> orders = new List<int>();
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                // The carrier check runs only if the grid has a logisticsCompany column; a row
                // fails when that cell does not contain the required carrier name.
                if (dgvOrderList.Columns.Contains("logisticsCompany") && !DataConvert.ToString(row.Cells["logisticsCompany"].Value).Contains("汇通"))
                {
                    errmsg = "当前订单中包含有非百世快递的订单，无法创建百世供应链订单！";
                }
                // Each failing check overwrites errmsg, so the text shown is from the last failure
                // found, and any failure cancels creation for every selected row.
                if (string.IsNullOrEmpty(DataConvert.ToString(row.Cells["collogisticsNo"].Value)))
                {
                    errmsg = "当前订单没有运单号，无法创建百世供应链订单！";
                }
                orders.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
            }
            if (!string.IsNullOrEmpty(errmsg))
            {
                XtraMessageBox.Show(errmsg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            // The presenter returns an empty string on success; any other text is shown to the
            // user as the result.
            string msg = OrderListPresenter.CreateBSOrder(orders);
            if (string.IsNullOrEmpty(msg))
            {
                XtraMessageBox.Show("创建百世供应链订单成功", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                XtraMessageBox.Show(msg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        private void tsPrintBillOfLoading_Click(object sender, EventArgs e)
        {
            // Same voided-order guard as the batch waybill print.
            if (DecideOrderContainsAbandonOrder() == true)
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            IList<Bill_order> orders = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> ookk = GetSelectedOrderWithSort(true, false, false);
            if (ookk == null)
            {
                return;
            }
            foreach (var item in ookk)
            {
                orders = item.Key;
            }
            IList<Bill_order> ordersPrinted = new List<Bill_order>();
            // The result is compared with the full selection; a different count means some orders
            // already have a printed pick-up slip, and the user must confirm before going on.
            ordersPrinted = BillOfLoadingNotPrented(orders);
            if (orders.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Answering No cancels; Yes prints all selected orders, reprinting those already
            // printed.
            if (orders.Count != ordersPrinted.Count)
            {
                if (DialogResult.No == XtraMessageBox.Show("所选订单包含已打印过提货单的订单，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                {
                    return;
                }
            }

            OrderListPresenter.BillOfLoading(orders);
            List<string> tids = new List<string>();
            foreach (Bill_order itemm in orders)
            {
                tids.Add(itemm.Ordercode);
            }
            // After printing, the orders are reloaded and only the pick-up-slip status column is
            // refreshed, and only if that column is shown.
            IList<Bill_order> allOrders = OrderListPresenter.GetOrderListByOrderCodes(tids);
            //格式化到涉及订单界面
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                foreach (Bill_order itemorder in allOrders)
                {
                    if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == itemorder.Id)
                    {
                        if (_allColumns.Contains("isBillOfLoadingPrinted"))
                        {
                            dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value = (itemorder.IsBillOfLoadingPrinted == (int)BillOfLoadingPrintState.NotPrinted ? "未打印" : "已打印");
                        }
                    }
                }
            }


        }

        private void tsdPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }

        private void tsTMSInfoSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowTMSSetView();
        }

        public void OnStartPreferetialView(int secondTime)
        {
            // Each call creates and starts a new timer and stores it in _timerStartPreferential;
            // for secondTime 5 the interval is 5000 ms.
            _timerStartPreferential = new Timer();
            _timerStartPreferential.Interval = secondTime * 1000;
            _timerStartPreferential.Tick += new EventHandler(_timerStartPreferential_Tick);
            _timerStartPreferential.Start();
        }

        void _timerStartPreferential_Tick(object sender, EventArgs e)
        {
            // Stopping on the first tick makes the timer fire once, so the preferential view opens
            // a single time per start.
            _timerStartPreferential.Stop();
            OrderListPresenter.OnStartPreferentialView();
        }
        /// <summary>
        /// 获取发货优惠信息
        /// </summary>
        /// <returns></returns>
        public Image GetPreferentialImage()
        {
            // Returns a fixed image from the project resources; no order data is involved.
            return Properties.Resources.阿里巴巴活动1;
        }

        private void tsShipSorting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowShipSorting(51);
        }

        private void tsSetJDCode_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowJDCodeView();
        }
        /// <summary>
        /// 打印小单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintBottomSheet_Click(object sender, EventArgs e)
        {
            // Needs a current row; the order id is read from that row's colOrderId cell, not from
            // the multi-row selection.
            if (dgvOrderList.CurrentRow == null)
            {
                return;
            }
            // The bottom-sheet flag is set to true only while the print view is shown and is set
            // back to false as soon as the view call returns.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "true");

            int orderid = DataConvert.ToInt(dgvOrderList.CurrentRow.Cells["colOrderId"].Value.ToString());
            Bill_order order = OrderListPresenter.GetOrder(orderid);
            OrderListPresenter.ShowPrintBottomSheetView(order);

            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");

        }

        private void tsKdnServiceSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowKdnServiceView();
        }


        private void tsPrintCantSendLogistics_Click(object sender, EventArgs e)
        {
            // Sets the _isPringCantSend field before starting the shared batch waybill print
            // routine.
            _isPringCantSend = true;
            BatchPrintLogistics();
        }

        /// <summary>
        /// 删除和导出订单信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolsDeleteAndExPort_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            //获取选择的单据ID
            IList<int> ids = new List<int>();
            // Walks every row and keeps the selected ones, so the ids come in grid order rather
            // than selection order.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    ids.Add(DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value));
                }
            }

            // The second argument is true on this delete-and-export path.
            OrderListPresenter.ShowExportView(ids, true);
        }

        private void 订单数据迁移ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowBackUpHistorySearchView();
        }

        /// <summary>
        /// 物流追踪按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSearchExpress_Click(object sender, EventArgs e)
        {
            // The dialog's BtState picks the action: 0 runs the waybill check for orders in state
            // 1, and any other value runs tracking for orders in other states.
            OnStartButtonView ExpressView = new OnStartButtonView(false);
            ExpressView.ShowDialog();
            if (ExpressView.BtState == 0)
            {
                ExpressCheck();
            }
            else
            {
                ExpressSearch();
            }
        }

        private void ExpressCheck()
        {

            // Uses the order stored in each selected row's Tag, so rows without a tagged order are
            // skipped.
            IList<Bill_order> bill_orderList = new List<Bill_order>();

            Bill_order order = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {

                    order = dgvOrderList.Rows[i].Tag as Bill_order;

                    // Keeps only orders with state 1 and a non-empty waybill number.
                    if (order != null && order.State == 1 && !string.IsNullOrEmpty(order.Logisticsno))
                    {
                        bill_orderList.Add(order);
                    }
                }
            }
            if (bill_orderList == null || bill_orderList.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要检测物流的订单（待发货且已打印的订单）");
                return;
            }
            // A batch over 500 orders is refused outright instead of being split.
            if (bill_orderList.Count > 500)
            {
                XtraMessageBox.Show("每次最多只能选择500条订单,请重新选择！");
                return;
            }
            #region 通过物流接口验证物流单号是否为正确
            // After the presenter updates delivery data, rows whose id matches a checked order are
            // selected again.
            OrderListPresenter.UpdateOrderDeliveryMessage(bill_orderList);

            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                foreach (var itemorder in bill_orderList)
                {
                    if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == itemorder.Id)
                    {
                        dgvOrderList.Rows[i].Selected = true;
                    }
                }
            }
            #endregion

        }

        private void ExpressSearch()
        {

            IList<Bill_order> bill_orderList = new List<Bill_order>();

            Bill_order order = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {

                    order = dgvOrderList.Rows[i].Tag as Bill_order;

                    // The mirror of ExpressCheck's filter: state other than 1 with a non-empty
                    // waybill number, under the same 500-order limit.
                    if (order != null && order.State != 1 && !string.IsNullOrEmpty(order.Logisticsno))
                    {
                        bill_orderList.Add(order);
                    }
                }
            }
            if (bill_orderList == null || bill_orderList.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要追踪物流的订单（已发货且存在运单号的订单）");
                return;
            }
            if (bill_orderList.Count > 500)
            {
                XtraMessageBox.Show("每次最多只能选择500条订单,请重新选择！");
                return;
            }
            #region 通过物流接口验证物流单号是否为正确
            // Unlike ExpressCheck, the grid selection is not touched afterwards.
            OrderListPresenter.OnStartExpressSearch(bill_orderList);
            #endregion
        }
        /// <summary>
        /// 诸葛物流查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsExpressCheck_Click(object sender, EventArgs e)
        {
            // Opens the same choice dialog as tsSearchExpress but with true; BtState 0 calls
            // ZhuzhuExpressUpdate and any other value calls ZhuzhuExpressQuery.
            OnStartButtonView ExpressView = new OnStartButtonView(true);
            ExpressView.ShowDialog();
            if (ExpressView.BtState == 0)
            {
                ZhuzhuExpressUpdate();
            }
            else
            {
                ZhuzhuExpressQuery();
            }
        }
    }

}
