/*
 * Lets the user check the courier status of a batch of orders and then ship the ones that qualify,
 * working through an IBillOrderExpressCheckPresenter that the caller assigns. InitView stores the
 * orders and starts a timer whose first tick asks the presenter to refresh their courier data;
 * UpdateExpressMessage then rebuilds the status filter and the grid. Both drop-downs route through
 * LoadDatagridView, which narrows _orderList by status and redraws the grid with InitDgv. The send
 * button gathers the eligible selected rows into new order objects and hands them to the
 * presenter, and RefreshOrderView writes the per-order results back into the grid. IsSendItem
 * stays true while a send is running and makes cancelling or closing ask before calling StopSend.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.AliC2MOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.AliC2MOrderPrint.DbEntity;

namespace jalrero.AliC2MOrderPrint.View
{
    public partial class BillOrderExpressCheckView : DevExpress.XtraEditors.XtraForm
    {
        public BillOrderExpressCheckView()
        {
            InitializeComponent();
            // The icon comes from the shared tool server so this window matches the rest of the
            // toolbox.
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Must be set before InitView runs, because the timer tick and InitDgv call into it
        /// without a null check.
        /// </summary>
        public IBillOrderExpressCheckPresenter Presenter { get; set; }
        /// <summary>
        /// Set true by btnSend_Click and back to false by RefreshOrderView; btnCancel_Click and
        /// FormClosing read it to decide whether a send has to be stopped.
        /// </summary>
        public bool IsSendItem = false;
        /// <summary>
        /// 显示的订单列表
        /// </summary>
        private IList<Bill_order> _orderList = new List<Bill_order>();
        /// <summary>
        /// Used as a one-shot delay: its handler stops it on the first tick, so the courier query
        /// runs once after InitView returns.
        /// </summary>
        private Timer _timer;

        public void InitView(IList<Bill_order> orderList)
        {
            // The check box column is added here rather than in the designer, so InitView must run
            // once before the grid is filled.
            dgvOrders.AddCheckBoxColumn();
            dgvOrders.CheckBoxColumnVisible = true;
            // _orderList is assigned before the delivery-time combo is set up, because changing
            // that combo's selection redraws the grid from _orderList.
            _orderList = orderList;
            InitcmbCommittedDeliveryTime();
            // Filtering and sending stay disabled until UpdateExpressMessage gets a successful
            // courier refresh.
            cmbExpressState.Enabled = false;
        
            btnSend.Enabled = false;
            renrafenProgressBar.Visible = false;
            this.lblMes1.Visible = false;
            lblMessage.Visible = false;
            // Reads the stored auto-check flag, which defaults to "false"; setting Checked here
            // also raises chkAutoCheck_CheckedChanged, which writes the same value back.
            chkAutoCheck.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "AliExpressCheck", "AutoCheck", "false"));
            _timer = new Timer();
            // No Interval is set, so the WinForms default of 100 ms applies.
            _timer.Tick += new EventHandler(_timer_Tick);
            _timer.Start();
        }

        void _timer_Tick(object sender, EventArgs e)
        {
            // Stopped first so this handler runs once, even if the presenter call below takes
            // longer than the interval.
            _timer.Stop();
            UpdateExpressMessage(_orderList);
        }

        /// <summary>
        /// 初始化订单dgv
        /// </summary>
        public void InitDgv(IList<Bill_order> orderList)
        {
            // The grid is always rebuilt from scratch, so any per-row text written earlier by
            // RefreshOrderView is lost on every redraw.
            dgvOrders.Rows.Clear();
            int rowIndex = 0;
            if (orderList != null && orderList.Count > 0)
            {
                // The selected combo value is a number of hours, such as 24, 48, 120 or 168.
                int addHour = DataConvert.ToInt(cmbCommittedDeliveryTime.SelectedValue);
                DataGridViewRow newRow;
                foreach (var order in orderList)
                {
                    rowIndex = dgvOrders.Rows.Add();
                    newRow = dgvOrders.Rows[rowIndex];
                    newRow.Cells["orderId"].Value = order.Id;
                    newRow.Cells["shopId"].Value = order.Shopid;
                    newRow.Cells["orderCode"].Value = order.Ordercode;
                    var shopEntity = ToolServer.ShopData.GetShopById(order.Shopid);
                    if (shopEntity != null)
                    {
                        newRow.Cells["shop"].Value = shopEntity.Name;
                    }
                    var time = string.Empty;
                    // The promised ship time is trade time plus the chosen window; a trade at
                    // 10:00 with 48 selected shows 10:00 two days later.
                    var timeResult = order.Tradetime.AddHours(addHour);
                    time = timeResult.ToString("yyyy-MM-dd HH:mm:ss");
                    newRow.Cells["CommittedDeliveryTime"].Value = time;
                    newRow.Cells["receiverName"].Value = order.Receivername;
                    newRow.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 1 ? "已打印" : "未打印";
                    newRow.Cells["logisticsNo"].Value = order.Logisticsno;
                    // ExpressState -1 marks an order with no courier data: its status cell is
                    // painted solid red, while any known state gets a pale red.
                    if (order.ExpressState > -1)
                    {
                        newRow.Cells["ExrepressState"].Style.BackColor = Color.FromArgb(241, 186, 186);
                    }
                    else
                    {
                        newRow.Cells["ExrepressState"].Style.BackColor = Color.Red;
                    }
                    // For the three in-transit states the cell shows the courier's own message
                    // text; any other state is turned into a label by LogisticsStateGetter.
                    if (order.ExpressState == (int)LogisticsState.Travel1 || order.ExpressState == (int)LogisticsState.Travel2 || order.ExpressState == (int)LogisticsState.Travel3)
                    {
                        newRow.Cells["ExrepressState"].Value =  order.ExpressMessage;
                    }
                    else
                    {
                        newRow.Cells["ExrepressState"].Value = LogisticsStateGetter.GetLogisticsStateByInt(order.ExpressState);
                    }
                    newRow.Cells["logisticsCompany"].Value = this.Presenter.GetLogisticsCompanyName(order.Logisticscompanyid);
                    newRow.Cells["logisticsCompanyId"].Value = order.Logisticscompanyid;
                    // The same -1 test decides shippability; btnSend_Click later skips rows whose
                    // state text is "不可发货".
                    if (order.ExpressState > -1)
                    {
                        newRow.Cells["state"].Value = "可发货";
                        newRow.Cells["state"].Style.BackColor = newRow.DefaultCellStyle.BackColor;
                    }
                    else
                    {
                        newRow.Cells["state"].Value = "不可发货";
                        newRow.Cells["state"].Style.BackColor = Color.Red;
                    }
                    newRow.Cells["stateId"].Value = order.State;                    
                    newRow.Cells["logisticsType"].Value = order.Logisticstype;                   
                    newRow.Cells["del"].Value = "删除";
                    // The original order object is kept on the row so the delete handler can
                    // remove that exact instance from _orderList.
                    newRow.Tag = order;
                }
                //记录和获取排序下标
                dgvOrders.SortRowHeaderIndex();
                // Every row starts selected, so a click on send ships all eligible rows unless the
                // user narrows the selection.
                dgvOrders.SelectAll();
            }
        }

        /// <summary>
        /// 初始化cmbExpressState
        /// </summary>
        /// <param name="stateList"></param>
        public void InitcmbExpressState(IList<int> stateList)
        {
            // Builds a filter list that has "全部" with the sentinel -2 first, followed by only the
            // states that occur in stateList, in a fixed order.
            IList<Bean> beanList = new List<Bean>();
                Bean emptyBean = new Bean();
                emptyBean.Name = "全部";
                emptyBean.Value = "-2";
                beanList.Add(emptyBean);
            if (stateList != null && stateList.Count>0)
            {
                // -1 is the no-courier-data state that InitDgv paints red.
                if (stateList.Contains(-1))
                {
                Bean bean = new Bean();
                bean.Name = "无物流信息";
                bean.Value = "-1";
                beanList.Add(bean);
                }
                if (stateList.Contains((int)LogisticsState.Travel1))
                {
                    Bean bean = new Bean();
                    bean.Name = "在途(1条信息)";
                    bean.Value = ((int)LogisticsState.Travel1).ToString();
                    beanList.Add(bean);
 
                }
                if (stateList.Contains((int)LogisticsState.Travel2))
                {
                    Bean bean = new Bean();
                    bean.Name = "在途(2条信息)";
                    bean.Value = ((int)LogisticsState.Travel2).ToString();
                    beanList.Add(bean);
 
                }
                if (stateList.Contains((int)LogisticsState.Travel3))
                {

                    Bean bean = new Bean();
                    bean.Name = "在途(>=3条信息)";
                    bean.Value = ((int)LogisticsState.Travel3).ToString();
                    beanList.Add(bean);
                }
                if (stateList.Contains((int)LogisticsState.Gathre))
                {
                    Bean bean = new Bean();
                    bean.Name = "揽件";
                    bean.Value = ((int)LogisticsState.Gathre).ToString();
                    beanList.Add(bean);
                }
                if (stateList.Contains((int)LogisticsState.Doubt))
                {
                    Bean bean = new Bean();
                    bean.Name = "疑难";
                    bean.Value = ((int)LogisticsState.Doubt).ToString();
                    beanList.Add(bean);
                }
                if (stateList.Contains((int)LogisticsState.Signin))
                {
                    Bean bean = new Bean();
                    bean.Name = "签收";
                    bean.Value = ((int)LogisticsState.Signin).ToString();
                    beanList.Add(bean);

                }
                if (stateList.Contains((int)LogisticsState.Signin_exception))
                {
                    Bean bean = new Bean();
                    bean.Name = "退签或异常签收";
                    bean.Value = ((int)LogisticsState.Signin_exception).ToString();
                    beanList.Add(bean);

                }
                if (stateList.Contains((int)LogisticsState.Send))
                {
                    Bean bean = new Bean();
                    bean.Name = "派件";
                    bean.Value = ((int)LogisticsState.Send).ToString();
                    beanList.Add(bean);

                }
                if (stateList.Contains((int)LogisticsState.Send_Retrace))
                {
                    Bean bean = new Bean();
                    bean.Name = "退回";
                    bean.Value = ((int)LogisticsState.Send_Retrace).ToString();
                    beanList.Add(bean);

                }
            }
            // The handler is detached so rebinding does not trigger a grid reload;
            // UpdateExpressMessage redraws the grid itself right after this call.
            this.cmbExpressState.SelectedIndexChanged -= new System.EventHandler(this.cmbExpressState_SelectedIndexChanged);

            // Binding an empty list first forces the combo to drop its old items before the new
            // list is bound, even when the two lists hold the same states.
            cmbExpressState.DataSource = new List<Bean>();
            cmbExpressState.DataSource = beanList;
            cmbExpressState.DisplayMember = "Name";
            cmbExpressState.ValueMember = "Value";
            // After rebinding, "全部" is the current item, so the next redraw shows every order.
            this.cmbExpressState.SelectedIndexChanged += new EventHandler(cmbExpressState_SelectedIndexChanged);
        }

        /// <summary>
        /// 初始化承诺发货时间下拉框
        /// </summary>
        public void InitcmbCommittedDeliveryTime()
        {
            // Each value is a window in hours that InitDgv adds to the trade time.
            IList<Bean> beanList = new List<Bean>();
            Bean bean1 = new Bean();
            bean1.Name = "24小时内";
            bean1.Value = "24";
            beanList.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = "48小时内";
            bean2.Value = "48";
            beanList.Add(bean2);

            Bean bean3 = new Bean();
            bean3.Name = "120小时内";
            bean3.Value = "120";
            beanList.Add(bean3);

            Bean bean4 = new Bean();
            bean4.Name = "168小时内";
            bean4.Value = "168";
            beanList.Add(bean4);

            this.cmbCommittedDeliveryTime.SelectedIndexChanged -= new System.EventHandler(this.cmbCommittedDeliveryTime_SelectedIndexChanged);

            cmbCommittedDeliveryTime.DataSource = new List<Bean>();
            cmbCommittedDeliveryTime.DataSource = beanList;
            cmbCommittedDeliveryTime.DisplayMember = "Name";
            cmbCommittedDeliveryTime.ValueMember = "Value";
            // The window last saved by FormClosing is restored here; "48" is used when nothing has
            // been stored.
            var configTime = DataConvert.ToString(ToolServer.ConfigData.GetUserConfig("AppConfig", "AliExpressCheck", "AliDeliveryTime", ""));
            if (string.IsNullOrEmpty(configTime))
            {
                configTime = "48";
            }
            // The handler is re-attached before the saved value is applied, so a selection change
            // here reaches LoadDatagridView and redraws the grid with that window.
            this.cmbCommittedDeliveryTime.SelectedIndexChanged += new EventHandler(this.cmbCommittedDeliveryTime_SelectedIndexChanged);
            cmbCommittedDeliveryTime.SelectedValue = configTime;
        }

        /// <summary>
        /// 更新物流信息
        /// </summary>
        /// <param name="orderList"></param>
        private void UpdateExpressMessage(IList<Bill_order> orderList)
        {
            IList<int> stateList = new List<int>();
            // The presenter fills stateList through ref with the states found, and returns an
            // empty string on success or an error text to show.
            var result = this.Presenter.UpdateOrdersExpressMessage(orderList,ref stateList);
            if (string.IsNullOrEmpty(result))
            {
                cmbExpressState.Enabled = true;
                btnSend.Enabled = true;
            }
            else
            {
                // On failure the message is shown, but the filter and grid are still rebuilt from
                // whatever stateList holds.
                XtraMessageBox.Show(result);
            }
            _orderList = orderList;
            // The filter is rebuilt before the grid so that the grid is drawn under the reset "全部"
            // selection.
            InitcmbExpressState(stateList);
            InitDgv(_orderList);

        }

        private void cmbExpressState_SelectedIndexChanged(object sender, EventArgs e)
        {

            LoadDatagridView();
        }

        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="taskInfo">任务名称</param>
        /// <param name="maxValue">最大刻度</param>
        /// <param name="minValue">最小刻度</param>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            // Cancel stays disabled while progress is shown; RefreshOrderView enables it again.
            btnCancel.Enabled = false;
            renrafenProgressBar.Show();
            renrafenProgressBar.Visible = true;
            lblMes1.Visible = true;
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 设置进度条进度
        /// </summary>
        /// <param name="curValue">当前刻度</param>
        /// <param name="progressInfo">描述信息</param>
        public void SetProgress(int curValue, string progressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
            // The progress text is also mirrored into the label below the bar.
            lblMes1.Text = progressInfo;
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // During a send the button only asks to stop it through the presenter and leaves the
            // form open.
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
                    // Declining the prompt keeps the form open while the send goes on.
                    e.Cancel = true;
                }
            }
            if (_timer != null)
            {
                _timer.Dispose();
            }
            // The chosen window is stored in the user config so InitcmbCommittedDeliveryTime can
            // restore it the next time the form opens.
            var time = DataConvert.ToString(cmbCommittedDeliveryTime.SelectedValue);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "AliExpressCheck", "AliDeliveryTime", time);

        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if(dgvOrders.Rows.Count<=0)
            {
                return;
            }
            IList<Bill_order> sendOrderList = new List<Bill_order>();
            Bill_order sendOrder = null;
            // A row is sent only if it is selected, its stored state equals OrderState.AddOrder,
            // and it was not marked "不可发货" in InitDgv.
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                if (row.Selected && DataConvert.ToInt(row.Cells["stateId"].Value) == (int)OrderState.AddOrder
                     && Convert.ToString(row.Cells["state"].Value) != "不可发货")
                {
                    var shopId = DataConvert.ToInt(row.Cells["shopId"].Value);
                    var orderCode = row.Cells["orderCode"].Value.ToString();
                    var logisticsCompanyId = DataConvert.ToInt(row.Cells["logisticsCompanyId"].Value);
                    // The order is rebuilt from cell values instead of the row Tag, so only these
                    // columns reach the presenter.
                    var orderId = DataConvert.ToInt(row.Cells["orderId"].Value.ToString());
                    var logisticsType = DataConvert.ToInt(row.Cells["logisticsType"].Value.ToString());
                    sendOrder = new Bill_order();
                    sendOrder.Id = orderId;
                    sendOrder.Shopid = shopId;
                    sendOrder.Ordercode = orderCode;
                    sendOrder.Logisticscompanyid = logisticsCompanyId;
                    sendOrder.Logisticstype = logisticsType;
                    sendOrder.Logisticsno = DataConvert.ToString(row.Cells["logisticsNo"].Value);
                    // One order with no tracking number or no company id stops the whole batch,
                    // and nothing is sent.
                    if (string.IsNullOrEmpty(sendOrder.Logisticsno) || sendOrder.Logisticscompanyid <= 0)
                    {
                        XtraMessageBox.Show("订单编号" + orderCode + "没有设置物流公司或运单号，无法发货，请先设置", "操作提示");
                        return;
                    }
                    // A number that fails the company's format check can still be sent if the user
                    // answers Yes; answering No cancels the whole batch.
                    if (!jalrero.AliC2MOrderPrint.Common.LogisticNoTool.CheckLogisticsNo(sendOrder.Logisticscompanyid, sendOrder.Logisticsno))
                    {
                        if (MessageBox.Show("订单编号" + sendOrder.Ordercode + "的运单号不符合快递公司规则,是否继续发货", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    sendOrderList.Add(sendOrder);
                }

            }
            List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();
            if (sendOrderList != null && sendOrderList.Count > 0)
            {
                this.btnSend.Enabled = false;
                // The flag is raised before SendItem is called so that a cancel or close during
                // the send prompts the user.
                this.IsSendItem = true;
                this.Presenter.SendItem(sendOrderList);
                lblMessage.Visible = true;
                // The shortfall is counted against the whole _orderList, not only the rows shown;
                // with 5 orders and 3 sent it reports 2 as ineligible.
                lblMessage.Text = "总共" + _orderList.Count.ToString() + "条订单,其中" + (_orderList.Count - sendOrderList.Count).ToString() + "条不符合发货";
            }

            // The list passed here is empty, so this call updates no rows; it only clears the send
            // flag, hides the bar and enables cancel.
            this.RefreshOrderView(listSendState);
        }

        /// <summary>
        /// 刷新订单显示列表界面
        /// </summary>
        /// <param name="listSendState">发货状态列表</param>
        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            // Called with per-order send results; each result is matched to rows by orderId, and
            // rows with no matching result are left unchanged.
            this.IsSendItem = false;
            renrafenProgressBar.Visible = false;
            this.lblMes1.Visible = true;
            dgvOrders.Columns["Errors"].Visible = true;
            foreach (SendItemStateEntity item in listSendState)
            {
                foreach (DataGridViewRow row in dgvOrders.Rows)
                {
                    if (DataConvert.ToInt(row.Cells["orderId"].Value) == item.orderId)
                    {
                        if (item.Success)
                        {
                            row.Cells["state"].Value = "发货成功";
                            row.Cells["stateId"].Value = (int)OrderState.AddOrder;
                            // A single success is enough to disable the send button.
                            this.btnSend.Enabled = false;
                        }
                        else
                        {
                            row.Cells["state"].Value = "发货失败";
                            row.Cells["state"].Style.ForeColor = Color.Red;
                            // The error text goes into the Errors column, which this method makes
                            // visible.
                            row.Cells["Errors"].Value = item.Errors;
                            row.Cells["Errors"].Style.ForeColor = Color.Red;
                        }
                    }

                }
            }

            btnCancel.Enabled = true;
        }

        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="message">消息内容</param>
        public void ShowMessage(string message)
        {
            XtraMessageBox.Show(message);
        }

        private void chkAutoChange_CheckedChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 刷新物流状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btRefresh_Click(object sender, EventArgs e)
        {
            UpdateExpressMessage(_orderList);
        }

        private void dgvOrders_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A negative index means a header was clicked, which has no row or column to act on.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // Only a left click without Shift or Control held on its own deletes, so selecting
            // with those keys in the delete column does not remove rows.
            if (e.Button == MouseButtons.Left && Control.ModifierKeys != Keys.Shift && Control.ModifierKeys != Keys.Control)
            {
                if (dgvOrders.Columns[e.ColumnIndex].Name == "del")
                {
                    var order = dgvOrders.Rows[e.RowIndex].Tag as Bill_order;
                    // The order is removed from _orderList by reference, so later filters, courier
                    // refreshes and send counts no longer include it.
                    if (_orderList.Contains(order))
                    {
                        _orderList.Remove(order);
                    }
                    dgvOrders.Rows.RemoveAt(e.RowIndex);
                }
            }
        }
        private void 复制运单号ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Joins the non-empty tracking numbers of the selected rows with commas; rows "A" and
            // "B" give "A,B".
            var logisticsNo = string.Empty;

            if (dgvOrders.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvOrders.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(row.Cells["logisticsNo"].Value)))
                    {
                        logisticsNo = logisticsNo + row.Cells["logisticsNo"].Value?.ToString() + ","; 
                    }                
                }
            }
            // The clipboard is left unchanged when no selected row has a tracking number.
            if (!string.IsNullOrEmpty(logisticsNo.TrimEnd(',')))
            { 
                Clipboard.SetText( logisticsNo.TrimEnd(','));
            }
        }

        private void 复制订单编号ToolStripMenuItem_Click(object sender, EventArgs e)
        {                
            // Same as copying tracking numbers, but order codes are joined with semicolons.
            var orderCode = string.Empty;

            if (dgvOrders.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvOrders.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(row.Cells["orderCode"].Value)))
                    {
                        orderCode = orderCode + row.Cells["orderCode"].Value?.ToString() + ";";
                    }                
                }
            }
            if (!string.IsNullOrEmpty(orderCode.TrimEnd(';')))
            { 
                Clipboard.SetText( orderCode.TrimEnd(';'));
            }

        }
        /// <summary>
        /// 承诺发货时间改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbCommittedDeliveryTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the window redraws the grid under the current status filter, so the
            // promised ship times are recomputed.
            LoadDatagridView();
        }
        /// <summary>
        /// 根据物流状态加载物流状态列表
        /// </summary>
        private void LoadDatagridView()
        {
            // SelectedValue is null until InitcmbExpressState has bound the combo; in that case,
            // as with -2, every order is shown.
            if (cmbExpressState.SelectedValue != null)
            {
                var expressState = DataConvert.ToInt(cmbExpressState.SelectedValue);
                if (expressState == -2)
                {
                    InitDgv(_orderList);
                }
                else
                {
                    // A new list is filtered by exact state match, so _orderList itself is never
                    // narrowed.
                    IList<Bill_order> orderList = new List<Bill_order>();
                    if (_orderList != null && _orderList.Count > 0)
                    {
                        foreach (var order in _orderList)
                        {
                            if (order.ExpressState == expressState)
                            {
                                orderList.Add(order);
                            }
                        }
                    }
                    InitDgv(orderList);
                }
            }
            else
            {
                InitDgv(_orderList);
            }
        }

        /// <summary>
        /// Saves the flag as the string "true" or "false" under the same key that InitView reads.
        /// </summary>
        private void chkAutoCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAutoCheck.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "AliExpressCheck", "AutoCheck", "true");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "AliExpressCheck", "AutoCheck", "false");
            }
        }
    }
}
