/*
 * Shows a list of orders with their courier tracking state and flags late, returned or problem
 * shipments against three hour thresholds the user picks. InitView fills the grid from the orders,
 * loads saved settings and starts a timer that runs one search shortly afterwards. SearchExpress
 * sends orders and thresholds to the Presenter and stores the returned tracking records in
 * _expressDataList. From then on the grid is rebuilt from those records, filtered by the
 * abnormal-state combo box. On close, the thresholds are saved back to the user config keys they
 * were loaded from, and the presenter is stopped.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;

namespace jalrero.PDDOrderPrint.View
{
    /// <summary>
    /// 拼多多订单物流信息查询视图
    /// </summary>
    public partial class BillOrderExpressSearchView : DevExpress.XtraEditors.XtraForm
    {
        //订单集合
        private IList<Bill_order> _orderList;
        /// <summary>
        /// 物流数据集
        /// </summary>
        private IList<ExpressMessageData> _expressDataList;
        /// <summary>
        /// 计时器
        /// </summary>
        private Timer _timer;

        #region Properties

        /// <summary>
        /// Must be assigned before InitView, because filling the grid calls
        /// Presenter.GetLogisticsCompanyName for every row.
        /// </summary>
        public IBillOrderExpressSearchPresenter Presenter { get; set; }

        #endregion

        #region 构造函数和初始化

        public BillOrderExpressSearchView()
        {
            // The icon is set after InitializeComponent, so the shared toolbox icon replaces
            // whatever the designer set.
            InitializeComponent();

            this.Icon = ToolServer.ToolBoxIcon;
        }
        /// <summary>
        /// Call order matters here: the filter combo is bound before the grid is filled from
        /// orderList, because its change handler rebuilds the grid from _expressDataList and would
        /// clear the rows otherwise. Setting chkAutoSearch.Checked to a loaded true value raises
        /// chkAutoCheck_CheckedChanged, which shows its notice and writes "true" back.
        /// </summary>
        public void InitView(IList<Bill_order> orderList)
        {
            chkAutoSearch.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDExpressSearch", "AutoSearch", "false"));
            this.dgvOrders.AddCheckBoxColumn();
            this.dgvOrders.CheckBoxColumnVisible = true;
            this.InitCmbExpressUnusualState();
            this.InitCmb1();
            this.InitCmb2();
            this.InitCmb3();
            this.InitDgvOrders(orderList);

            this._orderList = orderList;
            // No Interval is set, so the WinForms default of 100 ms applies. _timer_Tick stops the
            // timer on its first tick, which makes this a single automatic search once the form
            // has shown.
            this._timer = new Timer();
            this._timer.Tick += _timer_Tick;
            this._timer.Start();
        }

        /// <summary>
        /// Hour threshold for an order that was shipped but has no tracking info, offered as eight
        /// fixed choices from 12 to 120. The choice is passed to SearchExpress as noExpressTime.
        /// </summary>
        private void InitCmb1()
        {
            IList<Bean> allBeans = new List<Bean>();
            Bean bean1 = new Bean();//Bean只用来放名称和值
            bean1.Name = "12";
            bean1.Value = "12";
            allBeans.Add(bean1);

            Bean b2 = new Bean();
            b2.Name = "24";
            b2.Value = "24";
            allBeans.Add(b2);

            Bean b3 = new Bean();
            b3.Name = "36";
            b3.Value = "36";
            allBeans.Add(b3);

            Bean b4 = new Bean();
            b4.Name = "48";
            b4.Value = "48";
            allBeans.Add(b4);

            Bean b5 = new Bean();
            b5.Name = "60";
            b5.Value = "60";
            allBeans.Add(b5);
            Bean b6 = new Bean();
            b6.Name = "72";
            b6.Value = "72";
            allBeans.Add(b6);
            Bean b7 = new Bean();
            b7.Name = "96";
            b7.Value = "96";
            allBeans.Add(b7);
            Bean b8 = new Bean();
            b8.Name = "120";
            b8.Value = "120";
            allBeans.Add(b8);


            // The list is cleared with an empty DataSource before the real one is bound.
            this.cmb1.DataSource = new List<Bean>();
            this.cmb1.DataSource = allBeans;
            this.cmb1.DisplayMember = "Name";
            this.cmb1.ValueMember = "Value";
            // Restores the value saved under NoExpressTime in the form's FormClosing handler. An
            // empty or missing setting falls back to "24". The match works because SelectedValue
            // is compared with the string Bean.Value entries.
            string timeInterVal = DataConvert.ToString(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDExpressSearch", "NoExpressTime", ""));
            if (string.IsNullOrEmpty(timeInterVal))
            {
                timeInterVal = "24";
            }
            this.cmb1.SelectedValue = timeInterVal;
        }
        /// <summary>
        /// Hour threshold for a parcel that was picked up but not signed for, counted from the
        /// first tracking entry. It uses the same choices as cmb1, is persisted under NoReceiveTime
        /// and defaults to "48".
        /// </summary>
        private void InitCmb2()
        {
            IList<Bean> allBeans = new List<Bean>();
            Bean bean1 = new Bean();//Bean只用来放名称和值
            bean1.Name = "12";
            bean1.Value = "12";
            allBeans.Add(bean1);

            Bean b2 = new Bean();
            b2.Name = "24";
            b2.Value = "24";
            allBeans.Add(b2);

            Bean b3 = new Bean();
            b3.Name = "36";
            b3.Value = "36";
            allBeans.Add(b3);

            Bean b4 = new Bean();
            b4.Name = "48";
            b4.Value = "48";
            allBeans.Add(b4);

            Bean b5 = new Bean();
            b5.Name = "60";
            b5.Value = "60";
            allBeans.Add(b5);
            Bean b6 = new Bean();
            b6.Name = "72";
            b6.Value = "72";
            allBeans.Add(b6);
            Bean b7 = new Bean();
            b7.Name = "96";
            b7.Value = "96";
            allBeans.Add(b7);
            Bean b8 = new Bean();
            b8.Name = "120";
            b8.Value = "120";
            allBeans.Add(b8);


            this.cmb2.DataSource = new List<Bean>();
            this.cmb2.DataSource = allBeans;
            this.cmb2.DisplayMember = "Name";
            this.cmb2.ValueMember = "Value";
            string timeInterVal = DataConvert.ToString(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDExpressSearch", "NoReceiveTime", ""));
            if (string.IsNullOrEmpty(timeInterVal))
            {
                timeInterVal = "48";
            }
            this.cmb2.SelectedValue = timeInterVal;
        }
        /// <summary>
        /// Hour threshold for tracking info that has not changed, counted from the last tracking
        /// entry. It uses the same choices, is persisted under NoChangeTime and defaults to "24".
        /// </summary>
        private void InitCmb3()
        {
            IList<Bean> allBeans = new List<Bean>();
            Bean bean1 = new Bean();//Bean只用来放名称和值
            bean1.Name = "12";
            bean1.Value = "12";
            allBeans.Add(bean1);

            Bean b2 = new Bean();
            b2.Name = "24";
            b2.Value = "24";
            allBeans.Add(b2);

            Bean b3 = new Bean();
            b3.Name = "36";
            b3.Value = "36";
            allBeans.Add(b3);

            Bean b4 = new Bean();
            b4.Name = "48";
            b4.Value = "48";
            allBeans.Add(b4);

            Bean b5 = new Bean();
            b5.Name = "60";
            b5.Value = "60";
            allBeans.Add(b5);
            Bean b6 = new Bean();
            b6.Name = "72";
            b6.Value = "72";
            allBeans.Add(b6);
            Bean b7 = new Bean();
            b7.Name = "96";
            b7.Value = "96";
            allBeans.Add(b7);
            Bean b8 = new Bean();
            b8.Name = "120";
            b8.Value = "120";
            allBeans.Add(b8);


            this.cmb3.DataSource = new List<Bean>();
            this.cmb3.DataSource = allBeans;
            this.cmb3.DisplayMember = "Name";
            this.cmb3.ValueMember = "Value";
            string timeInterVal = DataConvert.ToString(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDExpressSearch", "NoChangeTime", ""));
            if (string.IsNullOrEmpty(timeInterVal))
            {
                timeInterVal = "24";
            }
            this.cmb3.SelectedValue = timeInterVal;
        }

        /// <summary>
        /// The timer is stopped before searching, so the search runs once rather than on every
        /// tick.
        /// </summary>
        void _timer_Tick(object sender, EventArgs e)
        {
            this._timer.Stop();
            this.SearchExpress();
        }

        /// <summary>
        /// 初始化订单数据集(从订单数据)
        /// </summary>
        private void InitDgvOrders(IList<Bill_order> orderList)
        {
            // Fills the grid straight from the orders before any tracking search. The
            // abnormal-state cell gets the raw order.State value, not a translated label. row.Tag
            // keeps the source order.
            this.dgvOrders.Rows.Clear();
            int index = 0;
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order order in orderList)
                {
                    //初始化界面数据
                    index = this.dgvOrders.Rows.Add();
                    DataGridViewRow row = this.dgvOrders.Rows[index];

                    row.Cells["shopId"].Value = order.Shopid;
                    row.Cells["orderCode"].Value = order.Ordercode;
                    Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                    // If no shop matches the id, the shop cell is left empty instead of failing.
                    if (shop != null)
                    {
                        row.Cells["shop"].Value = shop.Name;
                    }
                    row.Cells["logisticsCompany"].Value = Presenter.GetLogisticsCompanyName(order.Logisticscompanyid);
                    row.Cells["logisticsNo"].Value = order.Logisticsno;

                    row.Cells["ExpressState"].Value = LogisticsStateGetter.GetLogisticsStateByInt(order.ExpressState);

                    row.Cells["logisticsCompanyId"].Value = order.Logisticscompanyid;
                    row.Cells["ExpressUnusaulState"].Value = order.State;
                    row.Cells["ExpressMessage"].Value = order.ExpressMessage;

                    row.Tag = order;
                }
                // Row numbering and select-all happen only when there is at least one order. An
                // empty or null list leaves the grid cleared.
                this.dgvOrders.SortRowHeaderIndex();

                this.dgvOrders.SelectAll();
            }
        }

        /// <summary>
        /// 初始化订单数据集（从物流数据）
        /// </summary>
        private void InitDgvOrders()
        {
            // Rebuilds the grid from the latest search results. It is called after every search
            // and on every filter change. If no search has returned data yet, the grid is simply
            // left empty.
            this.dgvOrders.Rows.Clear();

            int index = 0;
            if (this._expressDataList != null && this._expressDataList.Count > 0)
            {
                // -1 is the "all" entry of the filter combo; any other value keeps only records
                // with that exact ExpressUnusualState.
                int selectValue = DataConvert.ToInt(this.cmbExpressUnusualState.SelectedValue);

                foreach (ExpressMessageData data in this._expressDataList)
                {
                    if (selectValue == -1 || data.ExpressUnusualState == selectValue)
                    {
                        //初始化界面数据
                        index = this.dgvOrders.Rows.Add();
                        DataGridViewRow row = this.dgvOrders.Rows[index];

                        row.Cells["shopId"].Value = data.Shopid;
                        row.Cells["orderCode"].Value = data.Ordercode;

                        Sys_shop shop = ToolServer.ShopData.GetShopById(data.Shopid);
                        if (shop != null)
                        {
                            row.Cells["shop"].Value = shop.Name;
                        }
                        row.Cells["logisticsCompany"].Value = Presenter.GetLogisticsCompanyName(data.Logisticscompanyid);
                        row.Cells["logisticsNo"].Value = data.Logisticsno;

                        row.Cells["ExpressState"].Value = jalrero.PDDOrderPrint.DbEntity.LogisticsStateGetter.GetLogisticsStateByInt(data.ExpressState);

                        row.Cells["logisticsCompanyId"].Value = data.Logisticscompanyid;
                        row.Cells["ExpressUnusaulState"].Value = jalrero.PDDOrderPrint.DbEntity.LogisticsUnusualStateGetter.GetLogisticsUnusualStateByInt(data.ExpressUnusualState);
                        // Any state other than 0, which is the normal-parcel entry of the filter,
                        // is highlighted with a pink background.
                        if (data.ExpressUnusualState != 0)
                        {
                            row.Cells["ExpressUnusaulState"].Style.BackColor = Color.FromArgb(241, 186, 186);
                        }

                        // Only the first tracking message is shown inline. The "查看详情" link text is
                        // set only when messages exist, and dgvOrders_CellMouseDown relies on that
                        // exact text to open the full list.
                        if (data.MessageList != null && data.MessageList.Count > 0)
                        {
                            row.Cells["ExpressMessage"].Value = data.MessageList[0];

                            row.Cells["search"].Value = "查看详情";
                        }
                    }


                }
                this.dgvOrders.SortRowHeaderIndex();
            }
        }

        /// <summary>
        /// 初始化异常状态下拉框
        /// </summary>
        private void InitCmbExpressUnusualState()
        {
            // Filter values run from -1 (all) through 0 to 3, matching the ExpressUnusualState
            // codes tested in InitDgvOrders().
            IList<Bean> allBeans = new List<Bean>();
            Bean allBean = new Bean();//Bean只用来放名称和值
            allBean.Name = "全部";
            allBean.Value = "-1";
            allBeans.Add(allBean);

            Bean bean1 = new Bean();//Bean只用来放名称和值
            bean1.Name = "正常件";
            bean1.Value = "0";
            allBeans.Add(bean1);

            Bean bean2 = new Bean();//Bean只用来放名称和值
            bean2.Name = "异常件";
            bean2.Value = "1";
            allBeans.Add(bean2);

            Bean bean3 = new Bean();//Bean只用来放名称和值
            bean3.Name = "退回件";
            bean3.Value = "2";
            allBeans.Add(bean3);

            Bean bean4 = new Bean();//Bean只用来放名称和值
            bean4.Name = "疑难件";
            bean4.Value = "3";
            allBeans.Add(bean4);

            // The handler is detached while binding, because changing DataSource raises
            // SelectedIndexChanged, and that would rebuild the grid mid-initialisation.
            this.cmbExpressUnusualState.SelectedIndexChanged -= cmbExpressUnusualState_SelectedIndexChanged;
            this.cmbExpressUnusualState.DataSource = new List<Bean>();
            this.cmbExpressUnusualState.DataSource = allBeans;
            this.cmbExpressUnusualState.DisplayMember = "Name";
            this.cmbExpressUnusualState.ValueMember = "Value";
            this.cmbExpressUnusualState.SelectedIndexChanged += cmbExpressUnusualState_SelectedIndexChanged;

            // Starts on "all", so the first automatic search queries every order.
            this.cmbExpressUnusualState.SelectedValue = "-1";
        }
        #endregion

        #region 事件

        private void cmb1_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void cmb2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cmb3_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 切换物流异常状态
        /// </summary>
        private void cmbExpressUnusualState_SelectedIndexChanged(object sender, EventArgs e)
        {
            
                // Only re-filters the records already in memory; it does not query the presenter
                // again.
                this.InitDgvOrders();
            
        }

        /// <summary>
        /// 查询物流信息
        /// </summary>
        private void btRefresh_Click(object sender, EventArgs e)
        {
            this.SearchExpress();
        }

        /// <summary>
        /// Reads the three hour thresholds from the combos. DataConvert.ToInt is applied to the
        /// string values such as "24".
        /// </summary>
        private void SearchExpress()
        {
            string message = string.Empty;
            int noExpressTime =DataConvert.ToInt(cmb1.SelectedValue);
            int noReceiveTime = DataConvert.ToInt(cmb2.SelectedValue);
            int noChangeTime = DataConvert.ToInt(cmb3.SelectedValue);

            // With "all" selected, every order is re-queried and _expressDataList is replaced
            // completely.
            if (DataConvert.ToInt(cmbExpressUnusualState.SelectedValue)==-1)
            {
                this._expressDataList = Presenter.SearchExpressMessage(this._orderList, noExpressTime, noReceiveTime, noChangeTime, ref message);
            }
            else
            {
               
                // With a specific filter, only the orders whose rows are visible under that filter
                // are re-queried. Each row is mapped back to its order by order code. The cast
                // expects _orderList to be a List<Bill_order>.
                IList<Bill_order> orders=new List<Bill_order> ();
                foreach (DataGridViewRow row in dgvOrders.Rows)
                {
                    string orderCode = DataConvert.ToString(row.Cells["orderCode"].Value);

                    if (!string.IsNullOrEmpty(orderCode))
                    {
                       Bill_order order = (this._orderList as List<Bill_order>).Find(p => p.Ordercode == orderCode);
                       if (order != null)
                       {
                           orders.Add(order);
                       }
                    }
                }

                IList<ExpressMessageData> expressDatas=null;
                expressDatas=Presenter.SearchExpressMessage(orders, noExpressTime, noReceiveTime, noChangeTime,  ref message);
                //更新当前的异常订单集
                if (expressDatas != null && expressDatas.Count > 0)
                {
                    // Merges partial results into the earlier all-orders results. A returned
                    // record replaces the stored one with the same order code and is appended at
                    // the end. A returned record with no stored counterpart is dropped. For
                    // example, with filter 1 showing three rows, those three are re-queried; any
                    // that now come back as state 0 disappear from the view after the rebuild
                    // below.
                    foreach (ExpressMessageData temp in expressDatas)
                    {
                        ExpressMessageData m = (this._expressDataList as List<ExpressMessageData>).Find(p => p.Ordercode == temp.Ordercode);
                        if (m != null)
                        {
                            this._expressDataList.Remove(m);
                            this._expressDataList.Add(temp);
                        }
                    }
                }
             }


            this.InitDgvOrders();

            // The presenter reports problems through the ref message; it is shown only after the
            // grid has been rebuilt.
            if (!string.IsNullOrEmpty(message))
            {
                XtraMessageBox.Show(message);
            }
        }
        /// <summary>
        /// Only left clicks on real cells count; header clicks (index -1) are ignored.
        /// </summary>
        private void dgvOrders_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0) return;

            // This is a reference comparison. It matches because InitDgvOrders() stored the same
            // string literal in the cell, so any other value, even with equal text, would not open
            // the details.
            if (this.dgvOrders.Columns[e.ColumnIndex].Name == "search"
              && this.dgvOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == (object)"查看详情")
            {
                string orderCode = DataConvert.ToString(this.dgvOrders.Rows[e.RowIndex].Cells["orderCode"].Value);
                if (this._expressDataList != null && this._expressDataList.Count > 0)
                {
                    IList<string> messageList = new List<string>();
                    // The first record with the clicked order code supplies the messages. Each
                    // message goes on its own line in the popup, which is titled with the order
                    // code.
                    foreach (ExpressMessageData data in this._expressDataList)
                    {
                        if (data.Ordercode == orderCode)
                        {
                            messageList = data.MessageList;
                            break;
                        }
                    }

                    if (messageList != null && messageList.Count > 0)
                    {
                        StringBuilder mbstr = new StringBuilder();
                        foreach (string s in messageList)
                        {
                            mbstr.Append(s+"\r\n");
                        }

                        XtraMessageBox.Show(mbstr.ToString(), "订单:" + orderCode + "物流信息详情");
                    }
                }
            }
        }

        /// <summary>
        /// Joins the tracking numbers of all selected rows with commas, skipping empty cells. For
        /// example, the rows "A", "" and "B" build "A,B,", which is trimmed to "A,B".
        /// </summary>
        private void 复制运单号ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string orderStr = string.Empty;
            if (dgvOrders.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvOrders.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(row.Cells["logisticsNo"].Value)))
                    {
                        orderStr = orderStr + row.Cells["logisticsNo"].Value?.ToString() + ",";
                    }
                }
            }

            // The clipboard is written only when something was collected, because
            // Clipboard.SetText rejects an empty string.
            if (!string.IsNullOrEmpty(orderStr.TrimEnd(',')))
            {
                Clipboard.SetText(orderStr.TrimEnd(','));
            }
        }
        /// <summary>
        /// Same as the tracking-number copy, but it collects the orderCode column.
        /// </summary>
        private void 复制订单编号ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string orderStr = string.Empty;
            if (dgvOrders.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvOrders.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(row.Cells["orderCode"].Value)))
                    {
                        orderStr = orderStr + row.Cells["orderCode"].Value?.ToString() + ",";
                    }
                }
            }

            if (!string.IsNullOrEmpty(orderStr.TrimEnd(',')))
            {
                Clipboard.SetText(orderStr.TrimEnd(','));
            }
        }

        #endregion

        private void BillOrderExpressSearchView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the three thresholds under the keys that InitCmb1, InitCmb2 and InitCmb3 read
            // on the next open.
            string timeInterVal = DataConvert.ToString(cmb1.SelectedValue);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDExpressSearch", "NoExpressTime", timeInterVal);

            timeInterVal = DataConvert.ToString(cmb2.SelectedValue);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDExpressSearch", "NoReceiveTime", timeInterVal);

            timeInterVal = DataConvert.ToString(cmb3.SelectedValue);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDExpressSearch", "NoChangeTime", timeInterVal);

            // Presenter.Stop is called last, after the settings are saved.
            Presenter.Stop();
        }

        /// <summary>
        /// The designer creates this checkbox hidden and disabled, so in practice only the
        /// assignment in InitView raises this handler. Each change is saved immediately as "true"
        /// or "false" under the AutoSearch key.
        /// </summary>
        private void chkAutoCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAutoSearch.Checked)
            {
                XtraMessageBox.Show("启动自动检测物流状态的功能之后，将会根据设置好的异常条件进行物流信息的异常判断，\r\n并在右下角提示异常件的订单数量和具体的订单编号", "提示");
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDExpressSearch", "AutoSearch", "true");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDExpressSearch", "AutoSearch", "false");
            }
        }
    }
}
