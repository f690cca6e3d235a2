/*
 * A user control that collects the conditions for an order query: a time window and a set of
 * order-state checkboxes. Init binds the range choices to cobDateTime, and each selection makes
 * cobDateTime_SelectedIndexChanged fill dtStartTime and dtEndTime relative to TaobaoTime.
 * GetConditionValue then reads those pickers and checkboxes into an OrderConditionEntity. Check
 * only compares the two pickers, and GetConditionValue does not repeat that check. The "all" box
 * and the single-state boxes keep each other in step through their CheckedChanged handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using static jalrero.BBOrderPrint.Common.Taobao;
using jalrero.BBOrderPrint.DbEntity.ViewEntity;
using DevExpress.XtraEditors;

namespace jalrero.BBOrderPrint.View
{
    public partial class OrderConditionView : XtraUserControl
    {
        private IPresenter.IOrderConditionPrensernter _prensernter;
        
        public OrderConditionView()
        {
            InitializeComponent();
            // InitializeComponent has to run first, because Init binds to cobDateTime, which is
            // created there. Setting SelectedIndex in Init also fires the handler that
            // InitializeComponent wired, so the pickers are filled as soon as the control is
            // built.
            Init();
        }

        public IPresenter.IOrderConditionPrensernter Prensernter
        {
            get { return _prensernter; }
            set { _prensernter = value; }
        }

        public void Init()
        {
            // Clearing the old binding first means a later call to Init replaces the list rather
            // than binding on top of it.
            cobDateTime.DataSource = null;

            // Each Bean pairs a label with a day count stored as a string. The switch in
            // cobDateTime_SelectedIndexChanged matches these exact strings, so any new entry needs
            // a matching case there; "0" means a custom range.
            IList<Bean> mList = new List<Bean>();
            mList.Add(new Bean("最后 1 天", "1"));
            mList.Add(new Bean("最近 3 天", "3"));
            mList.Add(new Bean("最近 7 天", "7"));
            mList.Add(new Bean("最近 14 天", "14"));
            mList.Add(new Bean("最近 1 个月", "30"));
            mList.Add(new Bean("最近 2 个月", "60"));
            mList.Add(new Bean("最近 3 个月", "90"));
            mList.Add(new Bean("自定义时间", "0"));

            this.cobDateTime.DataSource = mList;
            this.cobDateTime.DisplayMember = "Name";
            this.cobDateTime.ValueMember = "Value";
            // Index 1 is the "3" entry, which makes the default window three days.
            this.cobDateTime.SelectedIndex = 1;
        }

        public bool Check()
        {
            // The comparison is strict, so a start equal to the end passes.
            if (this.dtEndTime.Value < this.dtStartTime.Value)
            {
                MessageBox.Show("下单结束时间应该比开始时间大", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        public OrderConditionEntity GetConditionValue(int sysId)
        {
            OrderConditionEntity mEntity = new OrderConditionEntity();
            mEntity.CreateOrUpdate = "Create";
            mEntity.StartTime = DataConvert.ToDateTime(this.dtStartTime.Value);
            // 如果时间已超过淘宝时间，则使用当前淘宝时间作为结束时间
            DateTime mDt = this.dtEndTime.Value;
            // Only the calendar date is compared with TaobaoTime, not the time of day. On or past
            // that date, the end becomes the current marketplace time.
            if (mDt.Date >= TaobaoTime.Date)
            {
                mEntity.EndTime = TaobaoTime;
            }
            else
            {
                mEntity.EndTime = DataConvert.ToDateTime(this.dtEndTime.Value);
            }

            // Each checked state adds its code followed by ';', and the trailing ';' is trimmed
            // off. For example, "待发货" plus "交易成功" gives "1;3;", which becomes "1;3".
            // chkWaitPayMoney adds no code here.
            if (!this.chkAll.Checked)
            {
                if (this.chkWaitSendGoods.Checked)
                {
                    mEntity.State += "1;";
                }
                if (this.chkWaitReceiving.Checked)
                {
                    mEntity.State += "2;";
                }
                if (chkFinished.Checked)
                {
                    mEntity.State += "3;";
                }
                if (chkCanceled.Checked)
                {
                    mEntity.State += "4;";
                }

                mEntity.State = mEntity.State.Trim(';');
            }
            else
            {
                // "0" stands for every state when the "all" box is checked.
                mEntity.State = "0";
            }
            return mEntity;
        }

        #region

        private void cobDateTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Because ValueMember is "Value", SelectedValue is the chosen Bean's day-count string.
            string mStr = DataConvert.ToString(cobDateTime.SelectedValue);
            switch (mStr)
            {
                case "1":
                    {
                        // Formatting with a fixed "00:00:00" and parsing the text back cuts the
                        // start down to midnight. The start is therefore the beginning of the day
                        // before TaobaoTime, and the end is TaobaoTime itself. Preset ranges lock
                        // both pickers.
                        this.dtStartTime.Value = DataConvert.ToDateTime(TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd 00:00:00"));
                        this.dtEndTime.Value = TaobaoTime;
                        this.dtStartTime.Enabled = false;
                        this.dtEndTime.Enabled = false;
                        break;
                    }
                case "3":
                    {
                        this.dtStartTime.Value = DataConvert.ToDateTime(TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd 00:00:00"));
                        this.dtEndTime.Value = TaobaoTime;
                        this.dtStartTime.Enabled = false;
                        this.dtEndTime.Enabled = false;
                        break;
                    }
                case "7":
                    {
                        this.dtStartTime.Value = DataConvert.ToDateTime(TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd 00:00:00"));
                        this.dtEndTime.Value = TaobaoTime;
                        this.dtStartTime.Enabled = false;
                        this.dtEndTime.Enabled = false;
                        break;
                    }
                case "14":
                    {
                        this.dtStartTime.Value = DataConvert.ToDateTime(TaobaoTime.AddDays(-14).ToString("yyyy-MM-dd 00:00:00"));
                        this.dtEndTime.Value = TaobaoTime;
                        this.dtStartTime.Enabled = false;
                        this.dtEndTime.Enabled = false;
                        break;
                    }
                case "30":
                    {
                        // Unlike the other entries, "30" steps back 29 days. The window is
                        // therefore the 29 previous days plus today, while "60" and "90" go back
                        // by calendar months.
                        this.dtStartTime.Value = DataConvert.ToDateTime(TaobaoTime.AddDays(-29).ToString("yyyy-MM-dd 00:00:00"));
                        this.dtEndTime.Value = TaobaoTime;
                        this.dtStartTime.Enabled = false;
                        this.dtEndTime.Enabled = false;
                        break;
                    }
                case "60":
                    {
                        this.dtStartTime.Value = DataConvert.ToDateTime(TaobaoTime.AddMonths(-2).ToString("yyyy-MM-dd 00:00:00"));
                        this.dtEndTime.Value = TaobaoTime;
                        this.dtStartTime.Enabled = false;
                        this.dtEndTime.Enabled = false;
                        break;
                    }
                case "90":
                    {
                        this.dtStartTime.Value = DataConvert.ToDateTime(TaobaoTime.AddMonths(-3).ToString("yyyy-MM-dd 00:00:00"));
                        this.dtEndTime.Value = TaobaoTime;
                        this.dtStartTime.Enabled = false;
                        this.dtEndTime.Enabled = false;
                        break;
                    }
                case "0":
                    {
                        // The custom entry only unlocks the pickers and keeps whatever values the
                        // previous selection left in them.
                        this.dtStartTime.Enabled = true;
                        this.dtEndTime.Enabled = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// All five state boxes share this handler. "All" stays checked only while every one of
        /// them is checked, including the hidden chkWaitPayMoney, and unchecking any one of them
        /// clears it.
        /// </summary>
        private void chkWaitPayMoney_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkWaitReceiving.Checked && this.chkWaitSendGoods.Checked && this.chkFinished.Checked && this.chkCanceled.Checked && this.chkWaitPayMoney.Checked)
            {
                this.chkAll.Checked = true;
            }
            else
            {
                this.chkAll.Checked = false;
            }
        }

        public void DisableOrEnableControls(bool enable)
        {
            if (enable)
            {
                // Calling the combo handler again with null arguments reapplies the selected
                // range. Preset windows are refreshed from TaobaoTime, and the pickers get back
                // their locked or unlocked state.
                this.cobDateTime_SelectedIndexChanged(null, null);
            }
            this.chkAll.Enabled = enable;
            this.chkWaitPayMoney.Enabled = enable;
            this.chkWaitReceiving.Enabled = enable;
            this.chkWaitSendGoods.Enabled = enable;
            this.chkFinished.Enabled = enable;
            this.chkCanceled.Enabled = enable;
            this.cobDateTime.Enabled = enable;
        }

        #endregion

        /// <summary>
        /// Only checking "all" cascades down; unchecking it leaves the state boxes as they are.
        /// While the boxes are being set, each one that changes fires the shared handler, which can
        /// briefly uncheck "all". The last box to change sees all five checked and sets "all" back
        /// on, so the final state stays consistent.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkAll.Checked)
            {
                this.chkWaitPayMoney.Checked = true;
                this.chkWaitReceiving.Checked = true;
                this.chkWaitSendGoods.Checked = true;
                this.chkFinished.Checked = true;
                this.chkCanceled.Checked = true;
            }
        }
    }
}
