/*
 * Handles courier checks and tracking for the selected rows of dgvOrderList, reprints of waybills
 * and bills of loading, batch status checks, exports and menu shortcuts, each handing the work to
 * OrderListPresenter. Most handlers read the selection from the grid, usually from each row's Tag
 * holding a Bill_order, filter it, apply a size cap, then call the presenter. After printing, the
 * print handlers reload the orders by code and rewrite the matching rows' cells and Tag. A
 * WinForms timer started by InitMessageShowView starts a background thread that collects reminder
 * lists into _dicOrderCode and shows them through the UI thread, or otherwise runs the one-time
 * ShowPddUseCaiNiao prompt. DisposeTimer stops both timers and aborts the reminder thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using System.Threading;
using Renrafen.ToolBox.Tool;
using jalrero.MTOrderPrint.View.Properties;

namespace jalrero.MTOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        #region
        /// <summary>
        /// 快递检测事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearchExpress_Click(object sender, EventArgs e)
        {
            // The choice dialog is shown modally with false; after it closes, BtState 0 runs the
            // check path and any other value runs the tracking path.
            OnStartButtonView p = new OnStartButtonView(false);
            p.ShowDialog();

            if (p.BtState == 0)
            {
                ExpressCheck();
            }
            else
            {
                ExpressSearch();
            }
            
        }

        /// <summary>
        /// 快递检测
        /// </summary>
        private void ExpressCheck()
        {
            #region 获取选中的订单信息
            // Only selected rows whose Tag is a Bill_order with State 1 and a non-empty
            // Logisticsno are collected; the filter works on the Tag object, not on the visible
            // cells.
            IList<Bill_order> express = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> batchesOrders = new Dictionary<int, IList<Bill_order>>();
            Bill_order backBill_order = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int id = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    backBill_order = dgvOrderList.Rows[i].Tag as Bill_order;
                    if (backBill_order != null && backBill_order.State == 1 && !string.IsNullOrEmpty(backBill_order.Logisticsno))
                    {
                        express.Add(backBill_order);   
                    }                   
                }
            }
            // An empty result covers both an empty selection and a selection with no qualifying
            // order; a count over 500, e.g. 501 qualifying rows, is rejected outright rather than
            // trimmed.
            if (express == null || express.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要检测物流的订单（待发货且已打印的订单）");
                return;
            }
            if (express.Count > 500)
            {
                XtraMessageBox.Show("每次最多只能选择500条订单,请重新选择！");
                return;
            }

            #endregion
            // The list holds the same Bill_order instances that sit in the rows' Tags.
            OrderListPresenter.UpdateOrderDeliveryMessage(express);


            // Every grid row is compared with every checked order by colOrderId, so the work is
            // rows times orders; matching rows are only set Selected, and nothing is deselected.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)//放在取订单逻辑的后面，因为物流检测完成后可能更新状态为已发货。
            {
                int orderId;
                foreach (var expr in express)
                {
                    orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    if (orderId == expr.Id )//如果为更新状态的订单则选中。
                    {
                        dgvOrderList.Rows[i].Selected = true;
                    }
                }
            }
        }

        private void ExpressSearch()
        {
            #region 获取选中的订单信息
            // Same steps as ExpressCheck with the state test inverted: rows with a State other
            // than 1 and a non-empty Logisticsno qualify, under the same 500 cap.
            IList<Bill_order> express = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> batchesOrders = new Dictionary<int, IList<Bill_order>>();
            Bill_order backBill_order = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int id = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    backBill_order = dgvOrderList.Rows[i].Tag as Bill_order;
                    if (backBill_order != null && backBill_order.State != 1 && !string.IsNullOrEmpty(backBill_order.Logisticsno))
                    {
                        express.Add(backBill_order);   
                    }                   
                }
            }
            if (express == null || express.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要追踪物流的订单（已发货且存在运单号的订单）");
                return;
            }
            if (express.Count > 500)
            {
                XtraMessageBox.Show("每次最多只能选择500条订单,请重新选择！");
                return;
            }
            #endregion
            // Unlike ExpressCheck, no grid reselection follows this presenter call.
            OrderListPresenter.OnStartExpressSearch(express);
        }
        #endregion

        /// <summary>
        /// The first tick fires after 100 ms; _timer_Tick then widens the interval, so later ticks
        /// come far apart.
        /// </summary>
        public void InitMessageShowView()
        {
            _timer = new System.Windows.Forms.Timer();
            _timer.Interval = 100;
            _timer.Tick += _timer_Tick;
            _timer.Start();
        }

        void _timer_Tick(object sender, EventArgs e)
        {
            //为后续异常情况不在做提示
            _timer.Interval = 1000 * 60 * 180;
            ShowMessageView();
        }

        private void ShowMessageView()
        {
            // Each tick creates a new background thread and overwrites _thread, so DisposeTimer
            // can only reach the latest one; IsBackground keeps it from holding the process open
            // on exit.
            _thread = new Thread(StartThread);
            _thread.IsBackground = true;
            _thread.Start();
        }

        private void StartThread(object obj)
        {
            // A fresh dictionary of order-code lists is built, keyed by the fixed integers 3, 1, 7
            // and 8; an entry is added only for a non-null, non-empty list, so the presenter never
            // receives an empty key.
            Dictionary<int, IList<string>> dicOrderCode = new Dictionary<int, IList<string>>();
            try
            {
                IList<string> listCode = OrderListPresenter.GetWaiDeliveryOrders();
                if (listCode != null && listCode.Count > 0)
                {
                    dicOrderCode.Add(3, listCode);
                }
                IList<string> listCode1 = OrderListPresenter.GetNoDeliveryOrder();
                if (listCode1 != null && listCode1.Count > 0)
                {
                    dicOrderCode.Add(1, listCode1);
                }
                IList<string> listCode2 = OrderListPresenter.GetAfterSaleOrdersCode();
                if (listCode2 != null && listCode2.Count > 0)
                {
                    dicOrderCode.Add(7, listCode2);
                }
                // The fourth list is queried only when the user config
                // AppConfig/PDDExpressCheck/AutoCheck converts to true; its default is the string
                // false.
                bool PDDexpresscheck = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDExpressCheck", "AutoCheck", "false"));
                if (PDDexpresscheck)
                {

                    IList<string> listCode3 = OrderListPresenter.GetDeliveryOrdersExpressCheck();
                    if (listCode3 != null && listCode3.Count > 0)
                    {
                        dicOrderCode.Add(8, listCode3);
                    }
                }
                // The finished dictionary is published to _dicOrderCode in one assignment before
                // BeginInvoke, and show reads that field on the UI thread; a later round replaces
                // the reference instead of changing the one already handed over.
                _dicOrderCode = dicOrderCode;

                if (dicOrderCode != null && dicOrderCode.Count > 0)
                {
                    // BeginInvoke queues show on the control's UI thread and returns at once,
                    // because WinForms controls must be touched only from the thread that created
                    // them.
                    MethodInvoker mi = new MethodInvoker(show);
                    this.BeginInvoke(mi); 
                }
                else
                {
                    // With no reminders, the ShowPddUseCaiNiao prompt runs instead, with 0 so it
                    // starts at once, still on this background thread.
                    ShowPddUseCaiNiao(0);
                }
            }
            catch (Exception ex)
            {
                // A failure in any query is logged by its message only, and nothing is shown for
                // this round.
                Log.WriteLog(ex.Message);
            }
            finally
            {
                // Runs on every exit path, including after a logged exception, and ends this
                // worker thread.
                Thread.CurrentThread.Abort();
            }
        }

        private void show()
        {
            // Reads the shared _dicOrderCode that StartThread assigned before queueing this call.
            OrderListPresenter.show(_dicOrderCode, 10);
        }

        #region 拼多多登录菜鸟
        /// <summary>
        /// 显示是否拼多多授权菜鸟
        /// </summary>
        public void ShowPddUseCaiNiao(int time)
        {
            // _isFistIn lets only the first call act; every later call, from any caller, returns
            // without effect. A time of 0 runs StartShowPddUseCaiNiao directly on the calling
            // thread.
            if (_isFistIn)
            {
                _isFistIn = false;
                if (time == 0)
                {
                    StartShowPddUseCaiNiao();
                    return;
                }
                // The delay is time minutes plus 30 seconds, e.g. time 5 gives 5 * 60 * 1000 +
                // 30000 = 330,000 ms.
                _pddUseCaiNiaoTimer.Interval = time == 0 ? 100 : time * 60 * 1000 + 30000;
                // The handler is attached only here, behind _isFistIn, so it is never added twice.
                _pddUseCaiNiaoTimer.Tick += _pddUseCaiNiaoTimer_Tick;
                _pddUseCaiNiaoTimer.Start();
            }
        }

        void _pddUseCaiNiaoTimer_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first turns the delay into a single shot; the prompt then runs on
            // a new background thread so the UI thread is not blocked.
            if (_pddUseCaiNiaoTimer != null)
            {
                _pddUseCaiNiaoTimer.Stop();
            }
            Thread thread = new Thread(StartShowPddUseCaiNiao);
            thread.IsBackground = true;
            thread.Start();
        }
        #endregion

        #region 菜单事件
        /// <summary>
        /// 打印补打(按批次打印)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintSplitLogistics_Click(object sender, EventArgs e)
        {
            // The AppConfig/PrintBottomSheet/BottomSheetValue setting is written as false before
            // any check, so it is reset even when the handler returns early.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");
            #region 作废订单打印订单提示
            // Checked before the selection is gathered, so a single voided order blocks the whole
            // reprint.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            #endregion
            IList<Bill_order> billOrderList = new List<Bill_order>();
            // GetSelectedOrderWithSort returns the sorted selection and also fills billOrderList
            // through ref; a null result returns with no message, while an empty list gets the
            // selection prompt.
            IList<Bill_order> selectedOrderWithSort = GetSelectedOrderWithSort(true, false, false, ref  billOrderList);
            if (selectedOrderWithSort == null)
            {
                return;
            }
            if (selectedOrderWithSort.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            foreach (Bill_order billOrder in selectedOrderWithSort)
            {

                // The setting is read again for each order until the first order that has a buyer
                // message or remark; the presenter's notice is shown at most once, and never when
                // the setting is false (its default is true).
                bool tip = Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
                // True when either Buyermessage or Orderremark is non-empty.
                if (!(string.IsNullOrEmpty(billOrder.Buyermessage) && string.IsNullOrEmpty(billOrder.Orderremark)))
                {
                    if (tip)
                    {
                        OrderListPresenter.showBuyerMessage();
                        break;
                    }
                }
            }
            foreach (Bill_order billOrder in selectedOrderWithSort)
            {
                // The first unpaid order (State 0) raises one Yes/No prompt; any answer but Yes
                // cancels printing, and Yes skips checking the rest.
                if (billOrder.State == 0)
                {
                    if (DialogResult.Yes != XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo,
                                                   MessageBoxIcon.Information))
                        return;
                    break;
                }
            }
            // Both lists go by ref, so the print call and the grid refresh use whatever
            // GetAfterSaleOrders leaves in selectedOrderWithSort.
            GetAfterSaleOrders(ref selectedOrderWithSort, ref billOrderList);
            OrderListPresenter.PrintSplitLogistics(selectedOrderWithSort);
            IList<string> orderCode = new List<string>();
            foreach (Bill_order billOrder in selectedOrderWithSort)
            {
                orderCode.Add(billOrder.Ordercode);
            }

            // The grid is refreshed from orders reloaded by code rather than from the printed
            // objects; an empty code list skips the reload.
            if (orderCode != null && orderCode.Count > 0)
            {
                IList<Bill_order> list = OrderListPresenter.GetOrderListByOrderCodes(orderCode);
                // For each row the reloaded orders are scanned by Id, the first match is applied,
                // and break moves on to the next row; rows that were not printed keep their
                // values.
                for (int index = 0; index < dgvOrderList.Rows.Count; index++)
                {
                    foreach (Bill_order billOrder in list)
                    {
                        int id = DataConvert.ToInt(dgvOrderList.Rows[index].Cells["colOrderId"].Value);
                        if (id == billOrder.Id)
                        {
                            // Each cell is written only if its column name is in _allColumns,
                            // since indexing a missing column by name would throw.
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                dgvOrderList.Rows[index].Cells["logisticsCompany"].Value = billOrder.Logisticscompany;
                            }
                            if (_allColumns.Contains("logisticsNo"))
                            {
                                dgvOrderList.Rows[index].Cells["logisticsNo"].Value = billOrder.Logisticsno;
                            }
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                               dgvOrderList.Rows[index].Cells["isLogisticsPrinted"].Value = billOrder.Islogisticsprinted == 0 ? "未打印" : "已打印";
                            }
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                               // An unset print time formats as 0001-01-01 00:00:00
                               // (DateTime.MinValue), which contains 0001, so it is shown blank; a
                               // real time is shown in full.
                               dgvOrderList.Rows[index].Cells["logisticsPrintTime"].Value = (billOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) == true ? "" : billOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            if (_allColumns.Contains("printCount"))
                            {
                                dgvOrderList.Rows[index].Cells["printCount"].Value = billOrder.PrintCount;
                            }
                            //判断设置是否开，如果开要判断单行还是单个设置
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                            {
                                // Reached only when cmbOrderState's selected value converts to 0.
                                // The DGVBackColor setting picks the scope: ALL colors the whole
                                // row, SingleFirst only the first cell, and SinglePrint or an
                                // empty value only the isLogisticsPrinted cell; any other value
                                // leaves colors unchanged.
                                string v = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                if (v == "ALL")
                                {
                                    if (billOrder.Islogisticsprinted == 0)//如果打印状态是未打印，背景色为红
                                    {
                                        // All three modes use the same pair of colors: the first
                                        // for Islogisticsprinted 0, the second for any other
                                        // value.
                                        dgvOrderList.Rows[index].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[index].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (v == "SingleFirst")
                                {
                                    if (billOrder.Islogisticsprinted == 0)//如果打印状态是未打印，背景色为红
                                    {
                                        dgvOrderList.Rows[index].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[index].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (v == "SinglePrint" || string.IsNullOrEmpty(v))
                                {
                                    if (_allColumns.Contains("isLogisticsPrinted"))
                                    {
                                        if (billOrder.Islogisticsprinted == 0)//如果打印状态是未打印，背景色为红
                                        {
                                            dgvOrderList.Rows[index].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            dgvOrderList.Rows[index].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                    }
                                }
                            }
                            // The row's Tag is replaced with the reloaded order, so later actions
                            // that read Tag, such as the courier checks, see the state after
                            // printing.
                            dgvOrderList.Rows[index].Tag = billOrder;
                            break;
                        }
                    }
                }
            }


        }

        /// <summary>
        /// 删除图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripSplitBtDelete_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CloseTooltipView();
        }

        /// <summary>
        /// 订单列排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderSort();
        }

        /// <summary>
        /// 合单设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemUniteSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderUnite();
        }

        /// <summary>
        /// 数据备份
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemBackUp_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowBackUpHistorySearchView();
        }

        public Image GetPreferentialImage()
        {
            return Resources.萌推活动;
        }

        public void OnStartPreferetialView(int secondTime)
        {
            // Sets up a single delay of secondTime seconds, e.g. 30 gives 30,000 ms;
            // Timer.Interval rejects values below 1, so secondTime must be at least 1. Each call
            // creates a new timer in _timerStartPreferential.
            _timerStartPreferential = new System.Windows.Forms.Timer();
            _timerStartPreferential.Interval = secondTime * 1000;
            _timerStartPreferential.Tick += _timerStartPreferential_Tick;
            _timerStartPreferential.Start();
        }

        void _timerStartPreferential_Tick(object sender, EventArgs e)
        {
            // Stopped first, so the view opens once for each OnStartPreferetialView call.
            _timerStartPreferential.Stop();
            OrderListPresenter.OnStartPreferentialView();
        }


        /// <summary>
        /// 释放Timer资源
        /// </summary>
        public void DisposeTimer()
        {
            // Each timer is stopped, disposed and set to null, so a second call skips it; the
            // reminder thread is aborted only while it is still alive.
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }

            if (_timerStartPreferential != null)
            {
                _timerStartPreferential.Stop();
                _timerStartPreferential.Dispose();
                _timerStartPreferential = null;
            }

            if (_thread != null && _thread.IsAlive)
            {
                _thread.Abort();
            }
        }

        /// <summary>
        /// 漏单搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMissedOrder_Click(object sender, EventArgs e)
        {
            OrderListPresenter.MissedOrderSearchView();
        }


        /// <summary>
        /// 订单导入---从系统文件中把订单导入到订单列表中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbExportIn_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnStartImportOrders();
        }

        /// <summary>
        /// 数据备份与恢复
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 数据迁移ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the same view as the backup menu item.
            OrderListPresenter.ShowBackUpHistorySearchView();
        }

        #endregion

        #region 快递快运单检查
        /// <summary>
        /// 批量检查订单状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBatchCheckOrderDelivery_Click(object sender, EventArgs e)
        {
            // New Bill_order objects are built from the selected rows' cells and carry only the
            // order code, shop id and state; the rows' Tag objects are not used here.
            IList<Bill_order> orderList = new List<Bill_order>();
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                if (row.Selected)
                {
                    Bill_order bOrder = new Bill_order();
                    bOrder.Ordercode = DataConvert.ToString(row.Cells["orderCode"].Value);
                    bOrder.Shopid = DataConvert.ToInt(row.Cells["colOrderShopId"].Value);
                    bOrder.State = DataConvert.ToInt(row.Cells["colSate"].Value);
                    orderList.Add(bOrder);
                }
            }
            if (orderList.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return;
            }
            OrderListPresenter.OnCheckOrderStatus(orderList);
        }

        /// <summary>
        /// 批量设置已发货[待发货改已发货]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 设置订单已发货ToolStripMenuItem1_Click_2(object sender, EventArgs e)
        {
            UpdateOrderDeliveryState(true);
        }

        /// <summary>
        /// 待发货订单导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbExportWaitSendOrder_Click(object sender, EventArgs e)
        {
            // Selection is checked first, then narrowed to rows with a non-empty collogisticsNo
            // cell; when at least one qualifies, the others are dropped without a message.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            IList<int> listOrderId = new List<int>();
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                if (!string.IsNullOrEmpty(DataConvert.ToString(row.Cells["collogisticsNo"].Value)))
                {
                    listOrderId.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                }
            }
            if (listOrderId == null || listOrderId.Count <= 0)
            {
                XtraMessageBox.Show("请确认选择需要导出的订单已打印并且存在运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            OrderListPresenter.ShowWaitSendOrderExportView(listOrderId);
        }

        /// <summary>
        /// 淘宝快麦EDI设置打印图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsExpressTransferSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowExperessTransferSet();
        }

        private void cmbExpressCompany_MouseEnter(object sender, EventArgs e)
        {
            if (_toolTip == null)
            {
                _toolTip = new ToolTip();
            }
            // _toolTip is created lazily and shared with the btExpressCheck hover handlers and
            // both MouseLeave handlers.
            _toolTip.Show("可输入快递公司名称进行快速搜索、选择", cmbExpressCompany);
        }

        #endregion

        /// <summary>
        /// 设置顺丰寄件账号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSetSFAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowSFSet();
        }

        /// <summary>
        /// 电子面单使用详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsWaybillCount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowWaybillCount();
        }

        /// <summary>
        /// 创建百世供应链订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsCreateGYLOrder_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要创建的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            // Every selected row is checked and added to the list; msgError keeps the last failure
            // seen, and within one row a missing waybill number replaces the company message
            // because it is tested second. The company test runs only when the grid has a
            // logisticsCompany column.
            string msgError = string.Empty;
            IList<int> listOrderId = new List<int>();
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                if (dgvOrderList.Columns.Contains("logisticsCompany") && !DataConvert.ToString(row.Cells["logisticsCompany"].Value).Contains("汇通"))
                {
                    msgError = "当前订单中包含有非百世快递的订单，无法创建百世供应链订单！";
                }
                if (string.IsNullOrEmpty(DataConvert.ToString(row.Cells["collogisticsNo"].Value)))
                {
                    msgError = "当前订单没有运单号，无法创建百世供应链订单！";
                }
                listOrderId.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
            }
            if (!string.IsNullOrEmpty(msgError))
            {
                XtraMessageBox.Show(msgError, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            // A null or empty result from CreateBSOrder means success; any other text is shown as
            // the returned message.
            string ress = OrderListPresenter.CreateBSOrder(listOrderId);
            if (string.IsNullOrEmpty(ress))
            {
                XtraMessageBox.Show("创建百世供应链订单成功", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                XtraMessageBox.Show(ress, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 批量使用三联单打印配送清单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsdPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }

        /// <summary>
        /// 提货单补打
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintBillOfLoading_Click(object sender, EventArgs e)
        {
            #region 作废订单打印订单提示
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            #endregion
            IList<Bill_order> listSelectBillOrderPrint = new List<Bill_order>();
            // Same selection call as the waybill reprint: null returns with no message, and
            // listSelectBillOrderPrint is filled through ref.
            IList<Bill_order> listSelectBillOrder = GetSelectedOrderWithSort(true, false, false, ref listSelectBillOrderPrint);
            if (listSelectBillOrder == null)
            {
                return;
            }

            IList<Bill_order> notPrintOrder = new List<Bill_order>();
            // The not-printed subset is computed before the empty check, and its count is compared
            // with the selection; any difference, e.g. 10 selected and 7 not yet printed, means
            // some were already printed and asks whether to continue.
            notPrintOrder = BillOfLoadingNotPrented(listSelectBillOrder);

            if (listSelectBillOrder.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if ((listSelectBillOrder.Count != notPrintOrder.Count) && DialogResult.No == XtraMessageBox.Show("所选订单包含已打印过提货单的订单，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
            {
                return;
            }

            GetAfterSaleOrders(ref listSelectBillOrder, ref listSelectBillOrderPrint);
            OrderListPresenter.BillOfLoading(listSelectBillOrder);
            IList<string> orderCode = new List<string>();
            foreach (Bill_order billOrder in listSelectBillOrder)
            {
                orderCode.Add(billOrder.Ordercode);
            }
            // After printing, only the isBillOfLoadingPrinted cell is refreshed from the reloaded
            // orders; Tag and colors are left as they were.
            IList<Bill_order> list = OrderListPresenter.GetOrderListByOrderCodes(orderCode);
            for (int index = 0; index < dgvOrderList.Rows.Count; index++)
            {
                foreach (Bill_order billOrder in list)
                {
                    int id = DataConvert.ToInt(dgvOrderList.Rows[index].Cells["colOrderId"].Value);
                    if (id == billOrder.Id)
                    {
                        if (_allColumns.Contains("isBillOfLoadingPrinted"))
                        {
                            dgvOrderList.Rows[index].Cells["isBillOfLoadingPrinted"].Value = billOrder.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 订单发货推送信息设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBuyerMessageSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowBuyerMessageSet();
        }

        #region 快捷键保存订单
        protected override bool ProcessKeyPreview(ref Message msg)
        {
            bool flag = false;
            // WParam carries the virtual-key code; masking with Keys.KeyCode strips any modifier
            // bits.
            Keys keys = (Keys)(int)msg.WParam & Keys.KeyCode;
            // 0x0100 is WM_KEYDOWN; ModifierKeys must equal Control exactly, so Ctrl+Shift+S does
            // not save.
            if (msg.Msg == 0x0100 && ModifierKeys == Keys.Control && keys == Keys.S)
            {
                SaveOrder();
                // False is returned on both paths, so the key message still goes on to normal
                // handling after SaveOrder.
                return flag;
            } 
            return flag;
        }
        #endregion

        #region 猪猪快递查询
        private void btExpressCheck_Click(object sender, EventArgs e)
        {
            // Same choice dialog as btnSearchExpress_Click, created with true; BtState 0 submits
            // waybill data and any other value queries tracking.
            OnStartButtonView p = new OnStartButtonView(true);
           
            p.ShowDialog();
            if (p.BtState == 0)
            {
                ZhuzhuExpressUpdate();
            }
            else
            {
                ZhuzhuExpressQuery();
            }
        }
        /// <summary>
        /// 猪猪提交物流信息
        /// </summary>
        private void ZhuzhuExpressUpdate()
        {
            #region 获取选中的订单信息
            IList<Bill_order> express = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> batchesOrders = new Dictionary<int, IList<Bill_order>>();
            Bill_order backBill_order = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int id = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    backBill_order = dgvOrderList.Rows[i].Tag as Bill_order;
                    // A row qualifies when its Tag order has a non-empty Logisticsno and a
                    // Logisticscompanyid above 0; order state is not tested, unlike ExpressCheck,
                    // and the cap here is 10000.
                    if (backBill_order != null && !string.IsNullOrEmpty(backBill_order.Logisticsno)&& backBill_order.Logisticscompanyid >0)
                    {//此处应当根据物流公司和物流单号来查询
                        express.Add(backBill_order);
                    }
                }
            }
            if (express == null || express.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要提交运单号的订单");
                return;
            }
            if (express.Count > 10000)
            {
                XtraMessageBox.Show("每次最多只能选择10000条订单,请重新选择！");
                return;
            }

            #endregion
            OrderListPresenter.OnStartZhuzhuExpressCheck(express);
        }
        /// <summary>
        /// 猪猪查询物流信息
        /// </summary>
        private void ZhuzhuExpressQuery()
        {
            #region 获取选中的订单信息
            IList<Bill_order> express = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> batchesOrders = new Dictionary<int, IList<Bill_order>>();
            Bill_order backBill_order = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int id = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    backBill_order = dgvOrderList.Rows[i].Tag as Bill_order;
                   
                    // Same filter and 10000 cap as ZhuzhuExpressUpdate; only the presenter call
                    // differs.
                    if (backBill_order != null && !string.IsNullOrEmpty(backBill_order.Logisticsno)&& backBill_order.Logisticscompanyid >0)
                    {
                        express.Add(backBill_order);
                    }
                }
            }
            if (express == null || express.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要查询物流信息的订单");
                return;
            }
            if (express.Count > 10000)
            {
                XtraMessageBox.Show("每次最多只能选择10000条订单,请重新选择！");
                return;
            }
            #endregion
            OrderListPresenter.OnStartZhuzhuExpressQurey(express);                
        }
        #endregion
        #region 快递分拣
        private void btnShipSorting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowShipSorting(26);
        }
        #endregion
        #region 订单界面各按钮 鼠标经过事件
        private void btExpressCheck_MouseEnter(object sender, EventArgs e)
        {
            if (_toolTip == null)
            {
                _toolTip = new ToolTip();
            }
            _toolTip.Show("本功能为批量查询物流信息高级版(可大批量更快更准确的查询具体的物流信息),需付费使用。", btExpressCheck);
        }

        private void btExpressCheck_MouseLeave(object sender, EventArgs e)
        {
            // Hides the shared _toolTip, which the MouseEnter handlers create.
            _toolTip.Hide(btExpressCheck);
        }

        private void cmbExpressCompany_MouseLeave(object sender, EventArgs e)
        {
            _toolTip.Hide(cmbExpressCompany);
        }

        private void btnShipSorting_MouseEnter(object sender, EventArgs e)
        {
            // A new ToolTip is created and attached on every hover; ShowAlways lets it appear even
            // when the form is not active.
            ToolTip tt = new ToolTip() { ShowAlways = true };
            tt.SetToolTip(this.btnShipSorting, "快递分拣策略，即可设置快递公司对应的省市区，通过设置的策略，用户可查询每个快递公司对应的订单，从而减少盲区或异常地区的订单打印。");
        }
        #endregion

    }
}
