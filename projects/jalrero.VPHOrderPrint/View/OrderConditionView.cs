/*
 * Builds an order-query filter panel with status checkboxes and a created-time range that is
 * either chosen from preset windows or typed into two pickers. Init loads the presets into the
 * combo box and selects one, and the combo's change handler fills and locks the pickers relative
 * to Taobao.TaobaoTime. Check validates the range on its own; GetConditionValue does not call it.
 * GetConditionValue turns the pickers and checked boxes into an OrderConditionEntity whose State
 * is a semicolon-joined string of codes. The status boxes and chkAll keep each other in sync
 * through their CheckedChanged handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.VPHOrderPrint.IPresenter;
using System.Collections;

namespace jalrero.VPHOrderPrint.View
{
    public partial class OrderConditionView : DevExpress.XtraEditors.XtraUserControl
    {
        public OrderConditionView()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it needs cobDateTime to exist and its
            // SelectedIndexChanged handler to be wired.
            Init();
        }

        private IOrderConditionPrensernter _prensernter;
        public IOrderConditionPrensernter Prensernter
        {
            get { return _prensernter; }
            set { _prensernter = value; }
        }

        public void Init()
        {
            // Binding a DataSource replaces the item list set in the designer; each Bean's Name is
            // shown and its Value (a day count, or "0" for custom) is read by the change handler.
            cobDateTime.DataSource = null;
            IList<Renrafen.CommonUtil.Bean> list = new List<Renrafen.CommonUtil.Bean>();
            list.Add(new Renrafen.CommonUtil.Bean("最后 1 天", "1"));
            list.Add(new Renrafen.CommonUtil.Bean("最近 3 天", "3"));
            list.Add(new Renrafen.CommonUtil.Bean("最近 7 天", "7"));
            list.Add(new Renrafen.CommonUtil.Bean("最近 14 天", "14"));
            list.Add(new Renrafen.CommonUtil.Bean("最近 1 个月", "30"));
            list.Add(new Renrafen.CommonUtil.Bean("最近 2 个月", "60"));
            list.Add(new Renrafen.CommonUtil.Bean("最近 3 个月", "90"));
            list.Add(new Renrafen.CommonUtil.Bean("自定义时间", "0"));
            cobDateTime.DataSource = list;
            cobDateTime.DisplayMember = "Name";
            cobDateTime.ValueMember = "Value";
            // Selects the three-day preset, which through the wired handler fills and disables
            // both pickers.
            cobDateTime.SelectedIndex = 1;
        }

        public bool Check()
        {
            // Equal start and end times pass; only an end earlier than the start shows the message
            // and returns false.
            if (dtEndTime.Value < dtStartTime.Value)
            {
                MessageBox.Show("成交结束时间应该比开始时间大", "提示",MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        public OrderConditionEntity GetConditionValue(int sysId)
        {
            OrderConditionEntity oce = new OrderConditionEntity();
            oce.CreateOrUpdate = "Create";
            oce.StartTime = Renrafen.CommonUtil.DataConvert.ToDateTime(dtStartTime.Value);


            // Any end date on or after the Taobao.TaobaoTime date is replaced by TaobaoTime
            // itself. For example, if the picker shows today at 00:00, the end becomes the current
            // TaobaoTime rather than midnight.
            if (dtEndTime.Value.Date >= Taobao.TaobaoTime.Date)
            {
                oce.EndTime = Taobao.TaobaoTime;
            }
            else
            {
                oce.EndTime = Renrafen.CommonUtil.DataConvert.ToDateTime(dtEndTime.Value);
            }

            // Each checked box appends its code and a ";" to State. For example, the two boxes
            // checked by default give "10;22;". Finished adds two codes, and refund adds "49" with
            // no trailing separator.
            if (!chkAll.Checked)
            {
                if (chkWaitPayMoney.Checked)
                { oce.State = oce.State + "0" + ";"; }
                if (chkWaitSendGoods.Checked)
                { oce.State = oce.State + "10" + ";"; }
                if (chkWaitReceiving.Checked)
                { oce.State = oce.State + "22" + ";"; }
                if (chkFinished.Checked)
                { oce.State = oce.State + "25" + ";" + "60" + ";"; }
                if (chkCanceled.Checked)
                { oce.State = oce.State + "97" + ";"; }
                if (ckbRefund.Checked)
                { oce.State = oce.State + "49"; }
            }
            else
            {
                // With chkAll checked, this fixed list is used and it includes 49 whether or not
                // ckbRefund is checked.
                oce.State = "0;10;22;49;25;60;97";
            }

            return oce;


        }

        private void cobDateTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each preset moves the start to midnight of the day N days, or 1 to 3 months, before
            // TaobaoTime, by formatting with a 00:00:00 time and parsing the result back. Preset
            // "7" therefore starts at 00:00 seven days back and ends at the current TaobaoTime.
            switch (Renrafen.CommonUtil.DataConvert.ToString(cobDateTime.SelectedValue))
            {
                case "1":
                    dtStartTime.Value = Renrafen.CommonUtil.DataConvert.ToDateTime(Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd 00:00:00"));
                    dtEndTime.Value = Taobao.TaobaoTime;
                    dtStartTime.Enabled = false;
                    dtEndTime.Enabled = false;
                    break;
                case "3":
                    dtStartTime.Value = Renrafen.CommonUtil.DataConvert.ToDateTime(Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd 00:00:00"));
                    dtEndTime.Value = Taobao.TaobaoTime;
                    dtStartTime.Enabled = false;
                    dtEndTime.Enabled = false;
                    break;
                case "7":
                    dtStartTime.Value = Renrafen.CommonUtil.DataConvert.ToDateTime(Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd 00:00:00"));
                    dtEndTime.Value = Taobao.TaobaoTime;
                    dtStartTime.Enabled = false;
                    dtEndTime.Enabled = false;
                    break;
                case "14":
                    dtStartTime.Value = Renrafen.CommonUtil.DataConvert.ToDateTime(Taobao.TaobaoTime.AddDays(-14).ToString("yyyy-MM-dd 00:00:00"));
                    dtEndTime.Value = Taobao.TaobaoTime;
                    dtStartTime.Enabled = false;
                    dtEndTime.Enabled = false;
                    break;
                case "30":
                    dtStartTime.Value = Renrafen.CommonUtil.DataConvert.ToDateTime(Taobao.TaobaoTime.AddMonths(-1).ToString("yyyy-MM-dd 00:00:00"));
                    dtEndTime.Value = Taobao.TaobaoTime;
                    dtStartTime.Enabled = false;
                    dtEndTime.Enabled = false;
                    break;
                case "60":
                    dtStartTime.Value = Renrafen.CommonUtil.DataConvert.ToDateTime(Taobao.TaobaoTime.AddMonths(-2).ToString("yyyy-MM-dd 00:00:00"));
                    dtEndTime.Value = Taobao.TaobaoTime;
                    dtStartTime.Enabled = false;
                    dtEndTime.Enabled = false;
                    break;
                case "90":
                    dtStartTime.Value = Renrafen.CommonUtil.DataConvert.ToDateTime(Taobao.TaobaoTime.AddMonths(-3).ToString("yyyy-MM-dd 00:00:00"));
                    dtEndTime.Value = Taobao.TaobaoTime;
                    dtStartTime.Enabled = false;
                    dtEndTime.Enabled = false;
                    break;
                // The custom option only unlocks the pickers and keeps whatever values they
                // already hold.
                case "0":
                    dtStartTime.Enabled = true;
                    dtEndTime.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Shared by the five status boxes but not ckbRefund. chkAll is checked only when all five
        /// are checked, and chkWaitPayMoney is among them even though the designer hides it.
        /// </summary>
        private void chkWaitPayMoney_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCanceled.Checked && chkFinished.Checked && chkWaitPayMoney.Checked && chkWaitReceiving.Checked && chkWaitSendGoods.Checked)
            {
                chkAll.Checked = true;
            }
            else
            {
                chkAll.Checked = false;
            }
        }

        public void DisableOrEnableControls(bool enable) {
            if (enable) {
                // Reapplies the selected preset, refreshing its dates to the current TaobaoTime
                // and restoring the pickers' enabled state. ckbRefund and the pickers are not
                // otherwise changed here.
                cobDateTime_SelectedIndexChanged(null,null);
            }
            chkAll.Enabled = enable;
            chkWaitPayMoney.Enabled = enable;
            chkWaitReceiving.Enabled = enable;
            chkWaitSendGoods.Enabled = enable;
            chkFinished.Enabled = enable;
            chkCanceled.Enabled = enable;
            cobDateTime.Enabled = enable;
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking chkAll leaves the boxes as they are. While the boxes are being set, their
            // shared handler can briefly uncheck chkAll, but the last assignment, with all five
            // checked, checks it again.
            if (chkAll.Checked) {
                chkWaitPayMoney.Checked = true;
                chkWaitReceiving.Checked = true;
                chkWaitSendGoods.Checked = true;
                chkFinished.Checked = true;
                chkCanceled.Checked = true;
            }
        }
    }
}
