/*
 * Handles the toolbar and menu actions of the order list and its paging controls. Most handlers
 * read the selected orders through GetSelectedOrderWithSort, GetSelectCode or the grid itself.
 * They test those orders against a series of rules and stop with a message box at the first
 * failure, then hand what is left to OrderListPresenter, which does the work. The two print
 * handlers then reload the printed orders by order code and write the new values back into the
 * matching grid rows. Paging keeps _pageNum, _pageCount, _pageSize and _orderCount in fields, and
 * each of the three page-turn handlers sets _isTurnPage before calling SearchData and rebuilds the
 * page label afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.OrderCommon.Common.Enum;
using jalrero.OrderPrint.DbEntity;


namespace jalrero.OrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region Event

        #region 取消电子面单操作
        /// <summary>
        /// 取消电子面单操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsCancelMailNo_Click(object sender, EventArgs e)
        {
            // Each flag is overwritten by the loop that follows it, and each loop breaks on the
            // first offending order, so only that order decides the outcome.
            bool oneIsSFTMS = true;     //是否一笔都不包含中通和顺丰的订单:默认不能一笔都不包含
            bool oneIsPrint = true;     //是否选中的订单都是已打印电子面单:默认可以都已打印电子面单
            bool oneIsJDPrint = false;  //是否选中的订单中包含普通打印的订单
            IList<Bill_order> payOrderList = new List<Bill_order>();
            // A null result ends the handler with no message, while an empty list passes every
            // check below and still reaches the confirmation and the presenter call.
            IList<Bill_order> selectOrderList = GetSelectedOrderWithSort(false, true, false, ref payOrderList);
            if (selectOrderList == null)
            {
                return;
            }
            //是否都已打印电子面单判断
            foreach (Bill_order item in selectOrderList)
            {
                // An order with no waybill number has no electronic slip to cancel, so a single
                // such order blocks the whole batch.
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    oneIsPrint = false;
                    break;
                }
                else
                {
                    oneIsPrint = true;
                }
            }
            if (!oneIsPrint)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }
            foreach (Bill_order item in selectOrderList)
            {
                // This test runs only once every order has a waybill number; an empty
                // PrintedShopId text is what the message below calls ordinary printing rather than
                // electronic-slip printing.
                if ((string.IsNullOrEmpty(item.PrintedShopId.ToString())))
                {
                    oneIsJDPrint = true;
                    break;
                }
                else
                {
                    oneIsJDPrint = false;
                }
            }
            if (oneIsJDPrint)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }
            //是否一笔都不包含中通和顺丰的订单判断
            foreach (Bill_order item in selectOrderList)
            {
                // The template name is matched against two carrier names as substrings; a hit on
                // either rejects the batch, since the message says those outlets cannot take
                // numbers back.
                if (item.Logisticsprinttmpname.Contains("中通") || item.Logisticsprinttmpname.Contains("顺丰"))
                {
                    oneIsSFTMS = false;
                    break;
                }
            }
            if (!oneIsSFTMS)
            {
                XtraMessageBox.Show("已选订单中包含有中通或顺丰网点打印的订单（中通和顺丰网点暂不支持回收单号操作），请重新选择！");
                return;
            }
            // Cancelling is the last step and needs an explicit OK; choosing Cancel returns with
            // nothing changed.
            if (XtraMessageBox.Show("确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {                
                return;
            }
            // The whole checked list goes to the presenter in a single call.
            OrderListPresenter.CancelMailNo(selectOrderList);
        }
        #endregion

        #region 删除订单
        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripSplitBtDelete_ButtonClick(object sender, EventArgs e)
        {
            IList<int> rowIds = GetSelectCode();
            StringBuilder abortOrderStr = new StringBuilder();
            // A null id list means there is nothing to delete and ends the handler before any
            // lookup.
            if (rowIds == null)
            {
                return;
            }

            // The ids are reloaded as orders only to find those that would lose a waybill number;
            // the deletion itself is still done by id.
            IList<Bill_order> delOrders = OrderListPresenter.GetOrderListByIds(rowIds);
            foreach (Bill_order delItem in delOrders)
            {
                // State 1 together with a printed waybill is what the prompt calls printed but not
                // shipped; the codes of these orders are collected with a comma after each.
                if (delItem.State == 1 && delItem.Islogisticsprinted == (int)LogisticsPrintedEnum.Yes)
                {
                    abortOrderStr.Append(delItem.Ordercode + ",");
                }
            }
            // Trim removes the separators at the ends, so codes A1 and B2 turn "A1,B2," into
            // "A1,B2"; an empty string means no such order was found.
            string delOrderCode = abortOrderStr.ToString().Trim(',');
            if (!string.IsNullOrEmpty(delOrderCode))
            {
                // Answering No deletes nothing, while Yes deletes every selected row, including
                // the printed ones, and logs their codes.
                if (XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(rowIds);
                    
                    Log.WriteLog("淘宝天猫平台：手动删除订单，操作时间：" + DateTime.Now.ToString() + ",删除的订单编号:" + delOrderCode);
                }
            }
            else
            {
                // With no printed-but-unshipped order among them, the rows are deleted without
                // confirmation and the log line carries only the time.
                OrderListPresenter.OnBatchDeleteOrder(rowIds);
                
                Log.WriteLog("淘宝天猫平台：手动删除订单，操作时间：" + DateTime.Now.ToString());
            }

        }

        /// <summary>
        /// 菜单--删除此店铺订单
        /// </summary>
        private void ToolStripMenuItemOrderDelete_Click(object sender, EventArgs e)
        {

            // Deletes by the shop chosen in cmbShop rather than by the grid selection, and asks
            // nothing here before calling the presenter.
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            OrderListPresenter.OnBatchDeleteOrderList(shopId);
        }
        #endregion

        #region 更新订单物流公司
        /// <summary>
        ///  更新订单物流公司
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripmUpdateLogi_Click(object sender, EventArgs e)
        {
            // GetOrderList filters the selection, so an empty list can mean that nothing was
            // selected or that no selected order has State 2.
            IList<Bill_order> list = GetOrderList();
            if (list == null || list.Count <= 0)
            {
                MessageBox.Show("请选择已发货的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The conditions in the prompt are only shown to the user; this handler checks nothing
            // beyond the State 2 filter.
            if (MessageBox.Show("使用本功能条件：\r\n1、必须是已发货订单，自己联系发货的必须24小时内才可修改；在线下单的，必须下单后物流公司未揽收成功前才可修改； \r\n2、自己联系只能切换为自己联系的公司，在线下单也只能切换为在线下单的物流公司。\r\n请在重新发货前，先确认物流公司及运单号已经进行了更新。\r\n\r\n是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                OrderListPresenter.UpdateLogisticsInfo(list);
            }
        }
        /// <summary>
        /// 获取选中订单
        /// </summary>
        /// <returns></returns>
        private IList<Bill_order> GetOrderList()
        {
            IList<Bill_order> orderList = new List<Bill_order>();
            // Walks every grid row and reloads each selected one by its order code, so the
            // returned objects come from stored data, not from grid cells.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int dbId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string dbOrderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    Bill_order dbOrder = OrderListPresenter.GetBillOrder(dbOrderCode);
                    // Rows whose order is not found or whose State is not 2 are dropped without
                    // notice.
                    if (dbOrder != null && dbOrder.State == 2)
                    {
                        orderList.Add(dbOrder);
                    }
                }
            }
            return orderList;
        }
        #endregion

        #region “已打印运单数量”Event
        /// <summary>
        /// “已打印运单数量”Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintedLogisticsNo_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowLogisticsNoCount(1);
        }
        #endregion

        #region 短信发送菜单处理
        /// <summary>
        /// “短信发送”Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripSmsSend_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orderList = new List<Bill_order>();
            // Ids come from GetSelectCode and are looked up one at a time; ids with no stored
            // order are skipped.
            IList<int> idList = GetSelectCode();
            if (idList == null || idList.Count < 1)
            {
                return;
            }
            foreach (int orderId in idList)
            {
                Bill_order order = OrderListPresenter.GetBillOrderById(orderId);
                if (order != null)
                {
                    orderList.Add(order);
                }
            }
            // The list is never null at this point; the count test catches the case where none of
            // the selected ids resolved to an order.
            if (orderList == null || orderList.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return;
            }
            OrderListPresenter.SendSmsMessage(orderList, 2);
        }
        #endregion


        #region Method


        /// <summary>
        /// 设置组合视图显示
        /// </summary>
        /// <params name="unite"></params>
        public void SetUniteView(Dictionary<string, string> dicUnite, bool unite)
        {
            // Only stores the grouping flag and dictionary and refreshes nothing, so the values
            // take effect wherever _isUnite and _dicUnite are read later.
            _isUnite = unite;
            _dicUnite = dicUnite;
        }

        #endregion

        #region 订单查找窗口按钮
        /// <summary>
        /// 订单查找窗口按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearchMissedOrder_Click(object sender, EventArgs e)
        {
            OrderListPresenter.MissedOrderSearchView();
        }
        #endregion

        /// <summary>
        /// 订单分快递打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintSplitLogistics_Click(object sender, EventArgs e)
        {
            //标记底单单独打印还是合并打印
            //合并打印
            ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");
            //判断选中订单中是否包含有已作废订单
            bool abortOrder = DecideOrderContainsAbandonOrder();
            // The bottom-sheet flag has already been written as "false" before this check, so it
            // stays in combined mode even if printing stops here.
            if (abortOrder)
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> payOrderList = new List<Bill_order>();
            // The arguments differ from those of the cancel handler; _orderListNoMs is inspected
            // right after this call returns.
            IList<Bill_order> selectOrderList = GetSelectedOrderWithSort(true, false, false, ref payOrderList);
            if (_orderListNoMs != null && _orderListNoMs.Count > 0)
            {
                // This warning comes before the null check, so it can appear even when the
                // selection comes back null.
                XtraMessageBox.Show("选择的订单中存在收货信息不全的订单将会自动过滤，请注意查看！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Null and empty are told apart: null returns silently, while an empty list gets a
            // prompt.
            if (selectOrderList == null)
            {
                return; //用户主动退出 直接返回
            }
            if (selectOrderList.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            foreach (Bill_order item in selectOrderList)
            {
                // The setting is converted for each order; when it is true, the first order with a
                // buyer message or a remark opens the presenter's message view once, and the loop
                // stops.
                bool isMsg = DataConvert.ToBoolean(ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));

                if ((!string.IsNullOrEmpty(item.Buyermessage) || !string.IsNullOrEmpty(item.Orderremark)) && isMsg)
                {
                    OrderListPresenter.showBuyerMessage();
                    break;

                }
            }

            foreach (Bill_order item in selectOrderList)
            {
                // Only the first order with State 0 (unpaid, per the prompt) raises the question.
                // Yes breaks out and keeps every order, including other unpaid ones; No falls to
                // the else-if, which sees State 0 again and abandons the print.
                if (item.State == 0
                    && DialogResult.Yes == XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    break;
                }
                else if (item.State == 0)
                {
                    return;
                }
            }
            bool payCanPrint = false;
            bool noPayCanPrint = false;
            IList<Bill_order> theSameOrderList = new List<Bill_order>();//非天猫直送的订单
            // Splits the orders by the TmallDelivery flag: 1 sets payCanPrint, and any other value
            // sets noPayCanPrint and keeps the order in theSameOrderList.
            foreach (Bill_order item in selectOrderList)
            {
                if (item.TmallDelivery == 1)
                {
                    payCanPrint = true;
                }
                else
                {
                    noPayCanPrint = true;
                    theSameOrderList.Add(item);
                }
            }
            // Filtering happens only in a mixed batch. With flags 1, 0, 0 the two flag-0 orders
            // are printed and the flag-1 order is dropped; a batch made only of flag-1 orders
            // prints unchanged.
            if (payCanPrint && noPayCanPrint)
            {
                XtraMessageBox.Show("选择的订单中包含天猫直送订单，为避免出现问题将自动过滤此类型订单，请稍后选择全部直送订单进行打印。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                selectOrderList = theSameOrderList;
            }
            // After printing, the orders are fetched again by code so that the grid shows their
            // current stored values instead of the pre-print objects.
            OrderListPresenter.PrintSplitLogistics(selectOrderList);

            IList<string> codeList = new List<string>();
            foreach (Bill_order itemBill in selectOrderList)
            {
                codeList.Add(itemBill.Ordercode);
            }
            if (codeList != null && codeList.Count > 0)
            {
                IList<Bill_order> Order2List = OrderListPresenter.GetOrderListByOrderCodes(codeList);
                // Every grid row is compared with every reloaded order by id, and the break stops
                // at the first match, so each row is updated at most once.
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order item in Order2List)
                    {
                        if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == item.Id)
                        {
                            // Each cell is written only if its column name is in _allColumns,
                            // which keeps the DataGridView indexer from being asked for a column
                            // that is not there.
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = item.Logisticscompany;
                            }
                            if (_allColumns.Contains("logisticsNo"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsNo"].Value = item.Logisticsno;
                            }
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                // An Islogisticsprinted value of 0 shows the not-printed text, and
                                // any other value shows the printed text.
                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = item.Islogisticsprinted == 0 ? "未打印" : "已打印";
                            }
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                // A DateTime that was never set formats with year 0001, so that
                                // text is shown as an empty cell.
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            if (_allColumns.Contains("printCount"))
                            {
                                dgvOrderList.Rows[i].Cells["printCount"].Value = item.PrintCount;
                            }
                            // Colours are refreshed only while cmbOrderState holds the value 0; in
                            // other views the row keeps its existing colours.
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                            {

                                // The style comes from user config. "ALL" colours the whole row,
                                // "SingleFirst" only the first cell, and "SinglePrint" or an empty
                                // value only the print-status cell, which needs that column to
                                // exist; any other value changes no colour.
                                string dgvBackStyle = ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                if (dgvBackStyle == "ALL")
                                {
                                    if (item.Islogisticsprinted == (int)LogisticsPrintedEnum.No)//没打印
                                    {
                                        //改变整行的颜色
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        //改变整行的颜色
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (dgvBackStyle == "SingleFirst")
                                {
                                    if (item.Islogisticsprinted == (int)LogisticsPrintedEnum.No)//没打印
                                    {
                                        //改变首列的颜色
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        //改变首列的颜色
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (dgvBackStyle == "SinglePrint" || string.IsNullOrEmpty(dgvBackStyle))
                                {
                                    if (_allColumns.Contains("isLogisticsPrinted"))
                                    {
                                        if (item.Islogisticsprinted == (int)LogisticsPrintedEnum.No)//没打印
                                        {
                                            //改变打印状态列的颜色
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            //改变打印状态列的颜色
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                    }
                                }
                            }
                            // The row's Tag is replaced with the reloaded order, so later readers
                            // of Tag see the state after printing.
                            dgvOrderList.Rows[i].Tag = item;
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region 订单列表翻页功能
        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            // Pages are 1-based. Nothing happens before _pageCount is above zero or when already
            // on page 1; for example, on page 2 of 5, Prev goes to page 1 and then disables
            // itself, while Next is re-enabled.
            if (_pageCount > 0 && _pageNum > 1)
            {
                btnNext.Enabled = true;
                _pageNum -= 1;
                // _isTurnPage and the new _pageNum are both set before SearchData runs, and the
                // label is built after it returns from whatever _pageCount and _orderCount hold
                // then.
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
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Mirrors btnPrev_Click: on page 4 of 5, Next moves to page 5 and disables itself, and
            // Prev is re-enabled.
            if (_pageCount > 0 && _pageNum < _pageCount)
            {
                btnPrev.Enabled = true;
                _pageNum += 1;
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
        /// 页码输入控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and code 8 (backspace) reach the text box; char.IsNumber also accepts
            // non-ASCII numeric characters, and the jump handler tests the text again with a
            // regular expression.
            if (!char.IsNumber(e.KeyChar) && (int)(e.KeyChar) != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 页码定位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnturn_Click(object sender, EventArgs e)
        {
            string turnPage = txtPage.Text.Trim();
            // The pattern allows an optional sign followed by digits; empty text, a non-matching
            // value or the page already shown ends the handler with no search.
            if (string.IsNullOrEmpty(turnPage) || !Regex.IsMatch(turnPage, @"^[+-]?\d*$") || DataConvert.ToInt(turnPage) == _pageNum)
            {
                return;
            }
            // Out-of-range input is clamped rather than rejected: with 5 pages, "0" or "-3" goes
            // to page 1 and "9" goes to page 5, and the buttons are set to match the edge reached.
            if (DataConvert.ToInt(turnPage) <= 1)
            {
                _pageNum = 1;
                btnPrev.Enabled = false;
                btnNext.Enabled = true;
            }
            else if (DataConvert.ToInt(turnPage) >= _pageCount)
            {
                _pageNum = _pageCount;
                btnNext.Enabled = false;
                btnPrev.Enabled = true;
            }
            else
            {
                // A page strictly between 1 and _pageCount leaves both directions open.
                _pageNum = DataConvert.ToInt(turnPage);
                btnNext.Enabled = true;
                btnPrev.Enabled = true;
            }
            _isTurnPage = true;
            SearchData();
            lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
            // The box is cleared after the jump, so the same number can be typed again.
            txtPage.Text = "";
        }

        /// <summary>
        /// 重新设置每页显示条数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnResetPageSize_Click(object sender, EventArgs e)
        {
            // Only an OK from the page-size dialog starts a new search; _pageNum is left as it
            // was.
            if (OrderListPresenter.OnStartPageSizeView() == DialogResult.OK)
            {
                SearchData();
            }
        }
        #endregion

        /// <summary>
        /// 显示订单状态列表是的页码格式
        /// </summary>
        public void InitPage(bool endable)
        {
            // The page size is read from user config; when it converts to 0, the value 2000 is
            // written back and used, so the next call finds a stored value.
            _pageSize = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "TaobaoPage", "TaobaoPageCount", ""));
            if (_pageSize == 0)
            {
                ConfigData.SetUserConfig("AppConfig", "TaobaoPage", "TaobaoPageCount", "2000");
                _pageSize = 2000;

            }

            txtPage.Text = "";
            // Resets the paging state to an empty first page. Counts go to 0 and the page to 1,
            // Prev is disabled because page 1 has no predecessor, and Next and the jump controls
            // follow the argument.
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
        /// 页数可写控制
        /// </summary>
        public void SetPageEnable(bool enable)
        {
            // All four controls get the same value, Prev included even on page 1; unlike the page
            // handlers, this does not look at the current page.
            btnNext.Enabled = enable;
            btnPrev.Enabled = enable;
            btnturn.Enabled = enable;
            txtPage.Enabled = enable;
        }

        /// <summary>
        /// 关闭错误提示灯
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripSplitBtDelete_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CloseTooltipView();
        }
        /// <summary>
        /// 订单排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSortSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderSort();
        }
        /// <summary>
        /// 商品组合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemUniteSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderUnite();
        }
        /// <summary>
        /// 运单转存设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsExpressTransferSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowExperessTransferSet();

        }
        #region 顺丰账号设置
        /// <summary>
        /// 顺丰账号设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSetSFAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowSFSet();

        }
        #endregion
        #region 运单数量
        /// <summary>
        /// 运单数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsWaybillCount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowWaybillCount();
        }
        #endregion

        #region 调用百世供应链接口推送数据
        /// <summary>
        /// 调用百世供应链接口推送数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsCreateGYLOrder_Click(object sender, EventArgs e)
        {
            // Reads the grid's SelectedRows directly rather than going through the shared
            // selection helpers.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要创建的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            string logiComMsg = string.Empty;
            IList<int> idList = new List<int>();

            foreach (DataGridViewRow item in this.dgvOrderList.SelectedRows)
            {
                // Each row is checked for a carrier name in its company cell, only if that column
                // exists, and for a waybill number. A later failing row overwrites an earlier
                // message, so only one reason is shown, and any reason blocks the whole batch.
                if (this.dgvOrderList.Columns.Contains("logisticsCompany"))
                {
                    if (!DataConvert.ToString(item.Cells["logisticsCompany"].Value).Contains("汇通"))
                    {
                        logiComMsg = "当前订单中包含有非百世快递的订单，无法创建百世供应链订单！";
                    }
                }
                if (string.IsNullOrEmpty(DataConvert.ToString(item.Cells["collogisticsNo"].Value)))
                {
                    logiComMsg = "当前订单没有运单号，无法创建百世供应链订单！";
                }
                // Ids are collected for every row, failing or not, but they are used only when no
                // message was set.
                idList.Add(DataConvert.ToInt(item.Cells["colOrderId"].Value));
            }
            if (!string.IsNullOrEmpty(logiComMsg))
            {
                XtraMessageBox.Show(logiComMsg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            // An empty string from the presenter is treated as success; any other text is shown as
            // the reason for failure.
            string msg = OrderListPresenter.CreateBSOrder(idList);
            if (string.IsNullOrEmpty(msg))
            {
                XtraMessageBox.Show("创建百世供应链订单成功", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            else
            {
                XtraMessageBox.Show(msg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region 批量打印发货单
        /// <summary>
        /// 批量打印发货单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsdPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }
        #endregion

        #region 打印提货单
        /// <summary>
        /// 打印提货单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintBillOfLoading_Click(object sender, EventArgs e)
        {
            //判断选中订单中是否包含有已作废订单
            bool abortOrder = DecideOrderContainsAbandonOrder();
            // Same abandoned-order guard as the split-logistics print, but this handler does not
            // touch the bottom-sheet flag.
            if (abortOrder)
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> payOrderList = new List<Bill_order>();
            // Same selection call as the split-logistics print; here too the missing-information
            // warning appears before the null check.
            IList<Bill_order> selectOrderList = GetSelectedOrderWithSort(true, false, false, ref payOrderList);
            if (_orderListNoMs != null && _orderListNoMs.Count > 0)
            {
                XtraMessageBox.Show("选择的订单中存在收货信息不全的订单将会自动过滤，请注意查看！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            if (selectOrderList == null)
            {
                return; //用户主动退出 直接返回
            }
            //去掉已打印的
            IList<Bill_order> selectOrderNoPrinted = new List<Bill_order>();
            // BillOfLoadingNotPrented returns the orders whose bill of loading is not yet printed.
            // Comparing the two counts shows whether any selected order was already printed: 5
            // selected and 3 unprinted leads to the confirmation.
            selectOrderNoPrinted = BillOfLoadingNotPrented(selectOrderList);
            if (selectOrderList.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (selectOrderList.Count != selectOrderNoPrinted.Count && DialogResult.No == XtraMessageBox.Show("所选订单包含已打印过提货单的订单，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
            {
                return;
            }
            // Once the user agrees, the full selection is printed, already-printed orders
            // included.
            OrderListPresenter.BillOfLoading(selectOrderList);
            IList<string> codeList = new List<string>();
            foreach (Bill_order itemBill in selectOrderList)
            {
                codeList.Add(itemBill.Ordercode);
            }
            IList<Bill_order> Order2List = OrderListPresenter.GetOrderListByOrderCodes(codeList);
            // Unlike the split-logistics refresh, there is no break after a match, and only the
            // bill-of-loading status cell is updated.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                foreach (Bill_order item in Order2List)
                {
                    if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == item.Id)
                    {
                        if (_allColumns.Contains("isBillOfLoadingPrinted"))
                        {
                            dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value = item.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                        }
                    }
                }
            }
        }
        #endregion


        #region 订单发货排序
        /// <summary>
        /// 订单发货排序设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsShipSorting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowShipSorting(1);
        }

        #endregion

        #region 京东地址代码设置
        /// <summary>
        /// 京东地址代码设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSetJDCode_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowJDCodeView();
        }
        #endregion

        #region 单独打印底单
        /// <summary>
        /// 单独打印底单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintBottomSheet_Click(object sender, EventArgs e)
        {
            // Works on the grid's current row only, not on the multi-row selection.
            if (dgvOrderList.CurrentRow == null)
            {
                return;
            }
            //标记底单单独打印还是合并打印
            ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "true");
            //获取当前行的订单Id

            int selectOrderId = DataConvert.ToInt(dgvOrderList.CurrentRow.Cells["colOrderId"].Value.ToString());
            Bill_order selectOrder = OrderListPresenter.GetOrder(selectOrderId);
            // The bottom-sheet flag is "true" only while ShowPrintBottomSheetView runs and is set
            // back to "false" after it returns.
            OrderListPresenter.ShowPrintBottomSheetView(selectOrder);
            //将底单合并打印设置为不显示
            ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");
        }
        #endregion

        #region 快递服务维护
        /// <summary>
        /// 快递服务维护
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsKdnServiceSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowKdnServiceView();
        }
        #endregion

        #region 重新获取京东新的面单代码
        /// <summary>
        /// 重新获取京东新的面单代码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsGetJDNewCode_Click(object sender, EventArgs e)
        {
            // Three gates run in order: every template name must contain one carrier name, every
            // order needs a waybill number, and no order may have an empty PrintedShopId text. The
            // first failure shows its message and stops the handler.
            bool emailNoNotEmpty = true;
            bool oneIsPrint = false;
            bool selectIsJD = true;
            IList<Bill_order> payOrderList = new List<Bill_order>();
            IList<Bill_order> selectOrderList = GetSelectedOrderWithSort(false, true, false, ref payOrderList);
            if (selectOrderList == null)
            {
                return;
            }
            foreach (Bill_order item in selectOrderList)
            {
                if (!item.Logisticsprinttmpname.Contains("京东"))
                {
                    selectIsJD = false;
                    break;
                }
            }
            if (!selectIsJD)
            {
                XtraMessageBox.Show("已选中订单中包含非京东快递的订单，请重新选择！");
                return;
            }

            foreach (Bill_order item in selectOrderList)
            {
                // Waybill numbers are checked only after every order has passed the carrier-name
                // test.
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    emailNoNotEmpty = false;
                    break;
                }
                else
                {
                    emailNoNotEmpty = true;
                }
            }
            if (!emailNoNotEmpty)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单重新获取单号操作！");
                return;
            }
            foreach (Bill_order item in selectOrderList)
            {
                if ((string.IsNullOrEmpty(item.PrintedShopId.ToString())))
                {
                    oneIsPrint = true;
                    break;
                }
                else
                {
                    oneIsPrint = false;
                }
            }
            if (oneIsPrint)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单重新获取单号操作！");
                return;
            }
            // The presenter gets the whole list only after OK.
            if (XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {

                return;
            }
            OrderListPresenter.GetNewJDCode(selectOrderList);
        
        }
        #endregion

        #region "手机，表单隐藏"

        /// <summary>
        /// 从左至右保留长度，隐藏指定长度后面的字符
        /// <param name="value">需要处理字符串</param>
        /// <param name="startLen">左起</param>
        /// <param name="endLen">右起</param>
        ///<param name="specialChar">指定的替换字符</param>
        /// </summary>
        /// <returns></returns>
        private string ReplaceWithSpecialChar(string value, int startLen, int endLen, char specialChar)
        {
            try
            {
                // Values that are empty or already contain an asterisk come back untouched, apart
                // from quote removal, so masking a value twice changes nothing.
                if (!string.IsNullOrEmpty(value) && !value.Contains(@"*"))
                {
                    // A single character has no middle to hide, so an asterisk is appended
                    // instead: "x" becomes "x*".
                    if (value.Length > 1)
                    {
                        // length is the number of middle characters to hide: "abcdefgh" with
                        // startLen 2 and endLen 3 gives 3, producing "ab***fgh". When startLen +
                        // endLen is at least the value's length, nothing is masked.
                        int length = value.Length - startLen - endLen;
                        if (length > 0)
                        {
                            string repString = value.Substring(startLen, length);//要被替换的字符
                            string newRepString = string.Empty;
                            for (int i = 0; i < repString.Length; i++)
                            {
                                newRepString += specialChar;
                            }
                            if (repString.Length > 0)
                            {
                                // Only the middle part at startLen is masked.
                                value = value.Substring(0, startLen) + newRepString + value.Substring(startLen + repString.Length);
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
                // An exception from the Substring calls is logged, and the value falls through
                // unchanged.
                Renrafen.CommonUtil.Log.WriteLog("转换字符*失败，原因：" + ex);
            }
            // Single quotes are removed from every result, masked or not.
            return value.Replace("'", "");
        }

        #endregion
    }
}
