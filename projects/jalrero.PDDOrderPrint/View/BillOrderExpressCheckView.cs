/*
 * Shows a window where a batch of orders gets its courier tracking state refreshed through the
 * presenter, is filtered by that state, and can then be shipped. InitView must be called first: it
 * stores the order list and starts a one-shot timer whose tick runs UpdateExpressMessage, which
 * refreshes states, rebuilds the state filter and refills the grid. Both combo boxes lead to
 * LoadDatagridView, which filters the master _orderList and hands the subset to InitDgv. The send
 * button collects eligible selected rows, drops after-sale orders and passes the rest to the
 * presenter, which reports back through InitialView, SetProgress and RefreshOrderView. IsSendItem,
 * shared by the send, cancel and closing paths, decides whether stopping needs confirmation.
 */
using DevExpress.XtraEditors;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.Common;

namespace jalrero.PDDOrderPrint.View
{
    public partial class BillOrderExpressCheckView : XtraForm
    {
        /// <summary>
        /// Set true when orders are handed to the presenter and cleared by RefreshOrderView; while
        /// true, Cancel and closing the window ask before calling Presenter.StopSend.
        /// </summary>
        public bool IsSendItem = false;
        /// <summary>
        /// Created and started in InitView, stopped on its first tick so it triggers the tracking
        /// refresh only once, and disposed when the form closes.
        /// </summary>
        private Timer _timer;
        #region 属性

        public IBillOrderExpressCheckPresenter Presenter { get; set; }
        /// <summary>
        /// Master list of orders for this window. Filtering never shrinks it; only the delete link
        /// removes entries, and UpdateExpressMessage replaces it.
        /// </summary>
        private IList<Bill_order> _orderList = new List<Bill_order>(); //所有的订单

        #endregion 属性

        #region 构造函数

        public BillOrderExpressCheckView()
        {
            InitializeComponent();

            this.Icon = ToolServer.ToolBoxIcon;
        }

        #endregion 构造函数

        #region 接口函数

        /// <summary>
        /// Must run after Presenter is set, because the timer tick calls into it. Sending and state
        /// filtering stay disabled until UpdateExpressMessage gets an empty message back.
        /// </summary>
        public void InitView(IList<Bill_order> orderList)
        {
            this.dgvOrders.AddCheckBoxColumn();
            this.dgvOrders.CheckBoxColumnVisible = true;
            _orderList = orderList;
            // Binding this combo can already fill the grid with every order, because its handler
            // calls LoadDatagridView while cmbExpressState has no data source and so a null
            // SelectedValue.
            InitcmbCommittedDeliveryTime();
            this.cmbExpressState.Enabled = false;
            this.btnSend.Enabled = false;
            this.renrafenProgressBar.Visible = false;
            this.lblMes1.Visible = false;
            this.lblMessage.Visible = false;
            //初始化是否自动查询物流状态
            this.chkAutoCheck.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDExpressCheck", "AutoCheck", "false"));
            // The WinForms Timer keeps its default 100 ms interval here, so the first tracking
            // refresh runs on the UI thread shortly after the form starts processing messages, not
            // inside InitView.
            _timer = new Timer();
            _timer.Tick += _timer_Tick;
            _timer.Start();
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Stopping before the refresh makes the timer one-shot; later refreshes come only from
            // the refresh button.
            _timer.Stop();
            UpdateExpressMessage(_orderList);
        }

        /// <summary>
        /// 订单加载到界面上
        /// </summary>
        /// <param name="orderList"></param>
        public void InitDgv(IList<Bill_order> orderList)
        {
            // Rows are rebuilt from scratch on every call, so the grid reflects just the list
            // passed in, and send results shown earlier in the state and Errors cells are lost.
            dgvOrders.Rows.Clear();
            int rowIndex = 0;
            if (orderList != null && orderList.Count > 0)
            {
                // Hours from the committed delivery combo, added to the base time below; for
                // example 48 turns a 10:00 base time into 10:00 two days later.
                var deliveryTime = DataConvert.ToInt(cmbCommittedDeliveryTime.SelectedValue);
                foreach (Bill_order order in orderList)
                {
                    rowIndex = dgvOrders.Rows.Add();
                    DataGridViewRow dr = dgvOrders.Rows[rowIndex];
                    dr.Cells["orderId"].Value = order.Id;
                    dr.Cells["shopId"].Value = order.Shopid;
                    dr.Cells["orderCode"].Value = order.Ordercode;
                    //网店
                    var sysShop = ToolServer.ShopData.GetShopById(order.Shopid);
                    if (sysShop != null)
                    {
                        dr.Cells["shop"].Value = sysShop.Name;
                    }
                    var commitDeliveryTime = string.Empty;
                    // An unset GroupTime is DateTime.MinValue, which formats with year 0001; in
                    // that case the deadline is computed from Tradetime instead.
                    if (!order.GroupTime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                    {
                        commitDeliveryTime = order.GroupTime.AddHours(deliveryTime).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        commitDeliveryTime = order.Tradetime.AddHours(deliveryTime).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    dr.Cells["CommittedDeliveryTime"].Value = commitDeliveryTime;

                    dr.Cells["receiverName"].Value = order.Receivername;
                    dr.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 1 ? "已打印" : "未打印";
                    dr.Cells["logisticsNo"].Value = order.Logisticsno;
                    //物流状态
                    if (order.ExpressState > -1)
                    {
                        // A known tracking state (0 or above) gets a pale red cell; -1 gets solid
                        // red and, below, makes the row not shippable.
                        dr.Cells["ExrepressState"].Style.BackColor = Color.FromArgb(241, 186, 186);
                    }
                    else
                    {
                        dr.Cells["ExrepressState"].Style.BackColor = Color.Red;
                    }

                    //在途的三个状态
                    if (order.ExpressState == 0 || order.ExpressState == 7 || order.ExpressState == 8)
                    {
                        // For states 0, 7 and 8 the cell shows the order's ExpressMessage text
                        // instead of a state name.
                        dr.Cells["ExrepressState"].Value = order.ExpressMessage;
                    }
                    else//其他的枚举
                    {
                        dr.Cells["ExrepressState"].Value = LogisticsStateGetter.GetLogisticsStateByInt(order.ExpressState);
                    }
                    //物流公司
                    dr.Cells["logisticsCompany"].Value = this.Presenter.GetLogisticsCompanyName(order.Logisticscompanyid);
                    dr.Cells["logisticsCompanyId"].Value = order.Logisticscompanyid;
                    //发货状态 发货状态先设置可发
                    if (order.ExpressState > -1)
                    {
                        // The state text doubles as the eligibility flag: btnSend_Click skips rows
                        // whose state cell reads "不可发货", so this text must stay in step with that
                        // check.
                        dr.Cells["state"].Value = "可发货";
                        //发货状态单元格的默认背景颜色与行的默认背景颜色相同
                        dr.Cells["state"].Style.BackColor = dr.DefaultCellStyle.BackColor;
                    }
                    else
                    {
                        dr.Cells["state"].Value = "不可发货";
                        dr.Cells["state"].Style.BackColor = Color.Red;
                    }

                    // stateId holds the order's own state; only rows where it is 1 are sent, and
                    // RefreshOrderView sets it to 2 after a successful send so the row is not sent
                    // twice.
                    dr.Cells["stateId"].Value = order.State;
                    dr.Cells["logisticsType"].Value = order.Logisticstype;
                    dr.Cells["del"].Value = "删除";
                    // The delete link uses this reference to remove the same object from
                    // _orderList.
                    dr.Tag = order;
                }
                this.dgvOrders.SortRowHeaderIndex();
                // Every row starts selected, so pressing send without changing the selection ships
                // all eligible rows shown.
                this.dgvOrders.SelectAll();
            }
        }

        /// <summary>
        /// Entries appear only for states present in stateList, in a fixed order, after the "全部"
        /// entry whose value -2 means no filter; for example stateList {3, -1} yields 全部, 无物流信息,
        /// 签收.
        /// </summary>
        public void InitcmbExpressState(IList<int> stateList)
        {
            IList<Bean> dataSource = new List<Bean>();
            Bean st = new Bean() { Name = "全部", Value = "-2" };
            dataSource.Add(st);
            if (stateList != null && stateList.Count > 0)
            {
                if (stateList.Contains(-1))
                {
                    Bean otherStateBean = new Bean() { Name = "无物流信息", Value = "-1" };
                    dataSource.Add(otherStateBean);
                }
                if (stateList.Contains(0))
                {
                    Bean fouteState = new Bean() { Name = "在途(1条信息)", Value = "0" };
                    dataSource.Add(fouteState);
                }
                if (stateList.Contains(7))
                {
                    Bean fouteState2 = new Bean() { Name = "在途(2条信息)", Value = "7" };
                    dataSource.Add(fouteState2);
                }
                if (stateList.Contains(8))
                {
                    Bean fouteState2 = new Bean() { Name = "在途(>=3条信息)", Value = "8" };
                    dataSource.Add(fouteState2);
                }
                if (stateList.Contains(1))
                {
                    Bean collectState = new Bean() { Name = "揽件", Value = "1" };
                    dataSource.Add(collectState);
                }
                if (stateList.Contains(2))
                {
                    Bean hardState = new Bean() { Name = "疑难", Value = "2" };
                    dataSource.Add(hardState);
                }
                if (stateList.Contains(3))
                {
                    Bean signState = new Bean() { Name = "签收", Value = "3" };
                    dataSource.Add(signState);
                }
                if (stateList.Contains(4))
                {
                    Bean qsState = new Bean() { Name = "退签或异常签收", Value = "4" };
                    dataSource.Add(qsState);
                }
                if (stateList.Contains(5))
                {
                    Bean deliveryState = new Bean() { Name = "派件", Value = "5" };
                    dataSource.Add(deliveryState);
                }
                if (stateList.Contains(6))
                {
                    Bean returnState = new Bean() { Name = "退回", Value = "6" };
                    dataSource.Add(returnState);
                }
            }
            // The handler is detached while rebinding so swapping the data source does not run
            // LoadDatagridView; callers refill the grid themselves afterwards.
            cmbExpressState.SelectedIndexChanged -= cmbExpressState_SelectedIndexChanged;
            // Binding an empty list first clears the old items and selection before the new list
            // is attached.
            cmbExpressState.DataSource = new List<Bean>();
            cmbExpressState.DataSource = dataSource;
            cmbExpressState.DisplayMember = "Name";
            cmbExpressState.ValueMember = "Value";
            cmbExpressState.SelectedIndexChanged += cmbExpressState_SelectedIndexChanged;
        }

        /// <summary>
        /// Offers four fixed hour windows and restores the user's saved choice, defaulting to 48
        /// when none is stored.
        /// </summary>
        public void InitcmbCommittedDeliveryTime()
        {
            IList<Bean> dataSource = new List<Bean>();
            Bean bean24 = new Bean { Name = "24小时内", Value = "24" };
            dataSource.Add(bean24);
            Bean bean48 = new Bean { Name = "48小时内", Value = "48" };
            dataSource.Add(bean48);
            Bean bean120 = new Bean { Name = "120小时内", Value = "120" };
            dataSource.Add(bean120);
            Bean bean168 = new Bean { Name = "168小时内", Value = "168" };
            dataSource.Add(bean168);

            cmbCommittedDeliveryTime.SelectedIndexChanged -= cmbCommittedDeliveryTime_SelectedIndexChanged;
            cmbCommittedDeliveryTime.DataSource = new List<Bean>();
            cmbCommittedDeliveryTime.DataSource = dataSource;
            cmbCommittedDeliveryTime.DisplayMember = "Name";
            cmbCommittedDeliveryTime.ValueMember = "Value";
            var value = DataConvert.ToString(ToolServer.ConfigData.GetUserConfig("AppConfig",
                                                                                 "PDDExpressCheck",
                                                                                 "PddDeliveryTime", ""));
            if (string.IsNullOrEmpty(value))
            {
                value = "48";
            }
            // Because the handler is reattached before the saved value is applied, a value other
            // than the first entry (24) changes the index and refreshes the grid through
            // LoadDatagridView; a saved 24 leaves the grid untouched until the next refresh.
            cmbCommittedDeliveryTime.SelectedIndexChanged += cmbCommittedDeliveryTime_SelectedIndexChanged;
            cmbCommittedDeliveryTime.SelectedValue = value;
        }

        #endregion 接口函数

        #region 业务逻辑

        /// <summary>
        /// The presenter refreshes tracking data on the orders and reports the states it found
        /// through listState; an empty message means success. The filter combo and grid are rebuilt
        /// either way.
        /// </summary>
        private void UpdateExpressMessage(IList<Bill_order> orderList)
        {
            IList<int> listState = new List<int>();
            var message = Presenter.UpdateOrdersExpressMessage(orderList, ref listState);
            if (string.IsNullOrEmpty(message))
            {
                cmbExpressState.Enabled = true;
                this.btnSend.Enabled = true;
            }
            else
            {
                XtraMessageBox.Show(message);
            }

            // Keeps the refreshed list as the master list used by filters and by the delete link.
            _orderList = orderList;
            InitcmbExpressState(listState);
            InitDgv(_orderList);
        }

        /// <summary>
        /// cmb选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbExpressState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-filters the master list by the chosen tracking state.
            this.LoadDatagridView();
        }

        /// <summary>
        /// 开始上传时调用，初始化UI控件的一些值
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            // Cancel stays disabled while progress is shown; RefreshOrderView enables it again.
            btnCancel.Enabled = false;
            this.renrafenProgressBar.Show();
            this.renrafenProgressBar.Visible = true;
            this.lblMes1.Visible = true;
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 正在上传时调用，刷新UI控件的显示
        /// </summary>
        /// <param name="curValue"></param>
        public void SetProgress(int curValue, string progressInfo)
        {
            // Mirrors the progress text into lblMes1, which stays visible after the bar is hidden.
            this.renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
            lblMes1.Text = progressInfo;
        }

        #endregion 业务逻辑

        #region 事件

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While a send is in progress, Cancel only asks the presenter to stop and keeps the
            // window open; otherwise it closes the window, which runs the closing handler below.
            if (IsSendItem)
            {
                if (XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Presenter.StopSend();
                }
            }
            else
            {
                this.Close();
            }
        }

        private void BillOrderExpressCheckView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsSendItem)
            {
                if (XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Presenter.StopSend();
                }
                else
                {
                    // Setting Cancel keeps the window open; the lines after this block run whether
                    // or not closing is cancelled.
                    e.Cancel = true;
                }
            }
            if (_timer != null)
            {
                _timer.Dispose();
            }
            // Saves the selected hour window so InitcmbCommittedDeliveryTime restores it next
            // time.
            var value = DataConvert.ToString(cmbCommittedDeliveryTime.SelectedValue);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDExpressCheck",
                                                "PddDeliveryTime", value);
        }

        /// <summary>
        /// 发货
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (dgvOrders.Rows.Count <= 0)
            {
                return;
            }
            IList<Bill_order> selectedOrders = new List<Bill_order>();
            Bill_order order = null;
            // Only rows that are selected, still in state 1 and not marked "不可发货" are collected;
            // each is rebuilt as a new Bill_order from the hidden cell values rather than taken
            // from the row's Tag.
            foreach (DataGridViewRow dr in dgvOrders.Rows)
            {
                //select&&未发货&&可发货
                if (dr.Selected && DataConvert.ToInt(dr.Cells["stateId"].Value) == 1 && Convert.ToString(dr.Cells["state"].Value) != "不可发货")
                {
                    int shopId = DataConvert.ToInt(dr.Cells["shopId"].Value);
                    string orderCode = dr.Cells["orderCode"].Value.ToString();
                    int logisticsCompanyId = DataConvert.ToInt(dr.Cells["logisticsCompanyId"].Value);
                    int orderId = DataConvert.ToInt(dr.Cells["orderId"].Value.ToString());
                    int logisticsType = DataConvert.ToInt(dr.Cells["logisticsType"].Value.ToString());
                    order = new Bill_order();
                    order.Id = orderId;
                    order.Shopid = shopId;
                    order.Ordercode = orderCode;
                    order.Logisticscompanyid = logisticsCompanyId;
                    order.Logisticstype = logisticsType;
                    order.Logisticsno = DataConvert.ToString(dr.Cells["logisticsNo"].Value);
                    // A single row without a waybill number or courier company aborts the whole
                    // send, including rows already collected.
                    if (string.IsNullOrEmpty(order.Logisticsno)
                        || order.Logisticscompanyid <= 0)
                    {
                        XtraMessageBox.Show("订单编号" + orderCode + "没有设置物流公司或运单号，无法发货，请先设置", "操作提示");
                        return;
                    }
                    //检查运单号是否符合快递公司规则
                    if (!LogisticNoTool.CheckLogisticsNo(order.Logisticscompanyid, order.Logisticsno))
                    {
                        // A waybill number that fails the courier's format check is kept only if
                        // the user confirms; answering No cancels the entire batch.
                        if (MessageBox.Show("订单编号" + order.Ordercode + "的运单号不符合快递公司规则,是否继续发货", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    selectedOrders.Add(order);
                }
            }
            //如果有售后订单还没有处理完成，不可以发货
            var listSendState = new List<SendItemStateEntity>();
            // Removes after-sale orders from selectedOrders and records a failure entry for each
            // in listSendState, which RefreshOrderView then shows in the grid.
            this.GetAfterSaleOrders(ref selectedOrders, ref listSendState);
            if ((selectedOrders != null) && (selectedOrders.Count > 0))
            {
                this.btnSend.Enabled = false;
                IsSendItem = true;
                Presenter.SendItem(selectedOrders);
                lblMessage.Visible = true;
                // The count is taken against the full master list, including orders hidden by the
                // current filter; for example 10 orders with 7 sent reports 3 not eligible.
                lblMessage.Text = "总共" + _orderList.Count.ToString() + "条订单,其中" + (_orderList.Count - selectedOrders.Count).ToString() + "条不符合发货";
            }

            // Runs even when nothing was sent, so after-sale rejections still appear; it also
            // clears IsSendItem.
            RefreshOrderView(listSendState);
        }

        /// <summary>
        /// 过滤还未处理完成的订单
        /// </summary>
        /// <param name="selectedOrders"></param>
        private void GetAfterSaleOrders(ref IList<Bill_order> selectedOrders, ref List<SendItemStateEntity> listSendState)
        { 
            // The presenter decides which of the collected orders are after-sale.
            var tmpAfterSalOrders = Presenter.GetAfterSaleOrders(selectedOrders);
            ////选择的订单中是否存在售后订单，如果存在将此部分订单去除，不可选择发货
            if ((tmpAfterSalOrders != null) && (tmpAfterSalOrders.Count > 0))
            {
                foreach (var order in tmpAfterSalOrders)
                {
                    // Contains and Remove use Bill_order equality, so an order is filtered only if
                    // the presenter's returned object matches a freshly built one by that
                    // equality.
                    if (selectedOrders.Contains(order))
                    {
                        var tmpState = new SendItemStateEntity();
                        tmpState.orderId = order.Id;
                        tmpState.Success = false;
                        tmpState.Errors = "售后订单不可发货";
                        listSendState.Add(tmpState);
                        selectedOrders.Remove(order);
                    } 
                }

                // Shown whenever the presenter returns any after-sale orders, even if none matched
                // the selection.
                XtraMessageBox.Show("选择的订单中包含有售后订单，将会被自动过滤。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 刷新订单界面，并根据发货的结果将结果显示到界面上
        /// </summary>
        /// <param name="listSendState"></param>
        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            // Clearing the flag here means that once this returns, Cancel and closing no longer
            // ask for confirmation.
            IsSendItem = false;
            this.renrafenProgressBar.Visible = false;
            this.lblMes1.Visible = true;
            this.dgvOrders.Columns["Errors"].Visible = true;
            // Each result is matched to rows by the hidden orderId, scanning every row per result;
            // results for orders not in the grid are ignored.
            foreach (var state in listSendState)
            {
                foreach (DataGridViewRow dr in dgvOrders.Rows)
                {
                    if (DataConvert.ToInt(dr.Cells["orderId"].Value) == state.orderId)
                    {
                        if (state.Success)
                        {
                            dr.Cells["state"].Value = "发货成功";
                            // Moving stateId off 1 keeps this row out of any later send; any
                            // single success also disables the send button.
                            dr.Cells["stateId"].Value = 2;
                            this.btnSend.Enabled = false;
                        }
                        else
                        {
                            dr.Cells["state"].Value = "发货失败";
                            dr.Cells["state"].Style.ForeColor = Color.Red;
                            dr.Cells["Errors"].Value = state.Errors;
                            dr.Cells["Errors"].Style.ForeColor = Color.Red;
                        }
                    }
                }
            }
            btnCancel.Enabled = true;
        }

        public void ShowMessage(string message)
        {
            XtraMessageBox.Show(message);
        }

        private void chkAutoChange_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the same refresh as the startup timer, against the master list including orders
        /// hidden by the filter.
        /// </summary>
        private void btRefresh_Click(object sender, EventArgs e)
        {
            UpdateExpressMessage(_orderList);
        }

        private void dgvOrders_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on the row header (column index -1) and the column headers (row index -1) are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // Only a plain left click deletes: Shift or Control held alone suppresses it, so
            // extending a selection does not remove a row.
            if (e.Button == MouseButtons.Left && ModifierKeys != Keys.Shift && ModifierKeys != Keys.Control)
            {
                if (dgvOrders.Columns[e.ColumnIndex].Name == "del")
                {
                    var order = dgvOrders.Rows[e.RowIndex].Tag as Bill_order;
                    // Removing from the master list keeps the order from reappearing when a filter
                    // or refresh rebuilds the grid.
                    if (_orderList.Contains(order))
                    {
                        _orderList.Remove(order);
                    }
                    this.dgvOrders.Rows.RemoveAt(e.RowIndex);
                }
            }
        }

        /// <summary>
        /// Joins the non-empty waybill numbers of the selected rows with commas, in SelectedRows
        /// order; for example rows A, empty, B yield "A,B". The clipboard is left unchanged when
        /// nothing is collected.
        /// </summary>
        private void 复制运单号ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var text = string.Empty;

            if (dgvOrders.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvOrders.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dr.Cells["logisticsNo"].Value)))
                    {
                        text += dr.Cells["logisticsNo"].Value.ToString() + ",";
                    }
                }
            }
            if (!string.IsNullOrEmpty(text.TrimEnd(new char[] { ',' })))
            {
                Clipboard.SetText(text.TrimEnd(new char[] { ',' }));
            }
        }

        /// <summary>
        /// Same as the waybill copy, but for order codes.
        /// </summary>
        private void 复制订单编号ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var text = string.Empty;

            if (dgvOrders.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvOrders.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dr.Cells["orderCode"].Value)))
                    {
                        text += dr.Cells["orderCode"].Value.ToString() + ",";
                    }
                }
            }
            if (!string.IsNullOrEmpty(text.TrimEnd(new char[] { ',' })))
            {
                Clipboard.SetText(text.TrimEnd(new char[] { ',' }));
            }
        }

        /// <summary>
        /// Changing the hour window rebuilds the grid so the deadline column is recomputed, keeping
        /// the current tracking filter.
        /// </summary>
        private void cmbCommittedDeliveryTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.LoadDatagridView();
        }

        /// <summary>
        /// A null SelectedValue (state combo not yet bound) and -2 both show every order; any other
        /// value keeps only orders whose ExpressState equals it, for example 3 shows only orders in
        /// state 3.
        /// </summary>
        private void LoadDatagridView()
        {
            if (cmbExpressState.SelectedValue != null)
            {
                var state = DataConvert.ToInt(cmbExpressState.SelectedValue);
                if (state == -2)
                {
                    InitDgv(_orderList);
                    return;
                }
                IList<Bill_order> listOrder = new List<Bill_order>();
                if ((_orderList != null) && (_orderList.Count > 0))
                {
                    foreach (Bill_order order in _orderList)
                    {
                        if (order.ExpressState == state)
                        {
                            listOrder.Add(order);
                        }
                    }
                }
                this.InitDgv(listOrder);
            }
            else
            {
                InitDgv(_orderList);
            }
        }
        #endregion 事件

        /// <summary>
        /// checkbox事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAutoCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Persists the checkbox choice; InitView reads it back from the same setting.
            if (chkAutoCheck.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDExpressCheck",
                                                    "AutoCheck", "true");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDExpressCheck",
                                                    "AutoCheck", "false");
            }
        }
    }
}
