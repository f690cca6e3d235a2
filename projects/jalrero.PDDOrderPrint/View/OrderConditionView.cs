/*
 * Builds the order-query filter: status checkboxes plus a time range, turned into an
 * OrderConditionEntity. The constructor runs Init, which hides the pay and finished boxes, binds
 * the preset ranges to the combo and selects one; that selection runs
 * cobDateTime_SelectedIndexChanged, which fills the date pickers. The status boxes share one
 * handler that keeps chkAll in step with the three visible boxes, and chkAll's own handler checks
 * every box. Callers are expected to run Check before GetConditionValue, and
 * DisableOrEnableControls locks or unlocks the filter.
 */
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using jalrero.PDDOrderPrint.IPresenter;
using System;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;

namespace jalrero.PDDOrderPrint.View
{
    public partial class OrderConditionView : DevExpress.XtraEditors.XtraUserControl
    {
        private IOrderConditionPrensernter _prensernter;

        public IOrderConditionPrensernter Prensernter
        {
            get { return _prensernter; }
            set { _prensernter = value; }
        }

        public OrderConditionView()
        {
            // InitializeComponent must run before Init, because Init uses the controls it creates.
            InitializeComponent();
            Init();
        }


        public void Init()
        {
            chkAll.Visible = true;
            chkWaitPayMoney.Visible = false;
            chkWaitSendGoods.Visible = true;
            chkWaitReceiving.Visible = true;
            chkFinished.Visible = false;
            chkCanceled.Visible = true;
            // The designer starts chkWaitPayMoney checked. Each uncheck here raises the shared
            // handler, which recomputes chkAll.
            chkWaitPayMoney.Checked = false;
            chkWaitReceiving.Checked = false;
            this.cobDateTime.DataSource = null;
            IList<Bean> listSource = new List<Bean>();
            listSource.Add(new Bean("最后 1 天", "1"));
            listSource.Add(new Bean("最近 3 天", "3"));
            listSource.Add(new Bean("最近 7 天", "7"));
            listSource.Add(new Bean("最近 14 天", "14"));
            listSource.Add(new Bean("最近 1 个月", "30"));
            // Value "0" is the only preset that makes the date pickers editable. Every other value
            // is a number of days or months back.
            listSource.Add(new Bean("自定义时间", "0"));
            this.cobDateTime.DataSource = listSource;
            this.cobDateTime.DisplayMember = "Name";
            this.cobDateTime.ValueMember = "Value";
            // Index 1 is the 3-day preset. Changing the selection raises SelectedIndexChanged, so
            // the pickers are filled here without a separate call.
            this.cobDateTime.SelectedIndex = 1;
        }


        /// <summary>
        /// 检查查询条件是否有效
        /// </summary>
        /// <returns></returns>
        public bool Check()
        {
            // The date check runs first, so a bad range is reported even when no status is chosen.
            if (this.dtEndTime.Value < this.dtStartTime.Value)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("更新结束时间应该比开始时间大", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // Only chkAll and the three visible status boxes count. The hidden pay and finished
            // boxes are ignored here.
            if (!this.chkAll.Checked && !this.chkCanceled.Checked
                && !this.chkWaitReceiving.Checked && !this.chkWaitSendGoods.Checked)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("当前未选择订单状态，必须选择一种订单状态", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Re-checking a default status raises the shared handler, so chkAll is recomputed
                // as well. The method still returns false, so the caller has to run it again.
                this.chkWaitSendGoods.Checked = true;
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取订单查询条件
        /// </summary>
        /// <returns></returns>
        public OrderConditionEntity GetConditionValue(Int32 sysId)
        {
            OrderConditionEntity orderCondition = new OrderConditionEntity();
            orderCondition.CreateOrUpdate = "Update";
            orderCondition.StartTime = DataConvert.ToDateTime(this.dtStartTime.Value);

            // The end time is capped at the server time from ToolServer.Taobao.TaobaoTime, so a
            // picker set in the future is never sent as is.
            if (this.dtEndTime.Value >= Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime)
            {
                orderCondition.EndTime = (Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime);
            }
            else
            {
                orderCondition.EndTime = DataConvert.ToDateTime(this.dtEndTime.Value);
            }
            // chkAll overrides the individual boxes and sends "5" for both fields. Otherwise State
            // is built from the chosen boxes.
            if (!this.chkAll.Checked)
            {
                if (this.chkWaitSendGoods.Checked)
                {
                    orderCondition.State += "1";
                }
                if (this.chkWaitReceiving.Checked)
                {
                    // The ";" separator is added only when State already has text. Both boxes give
                    // "1;2;3", and chkWaitReceiving alone gives "2;3".
                    orderCondition.State += (String.IsNullOrEmpty(orderCondition.State) ? "" : ";") + "2;3";
                }
                // RefundState is always set in this branch. chkCanceled gives "2;3;4", and any
                // other choice gives "1".
                if (this.chkCanceled.Checked)
                {
                    orderCondition.RefundState = "2;3;4";
                }
                else
                {
                    orderCondition.RefundState = "1";
                }
            }
            else
            {
                orderCondition.State = "5";
                orderCondition.RefundState = "5";
            }

            return orderCondition;
        }

        private void cobDateTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each preset sets the start to midnight N days (or months) before the server time and
            // the end to the server time itself, then locks both pickers. For example, with "3"
            // and a server time of 15:20 on day D, the range runs from 00:00:00 on day D-3 to
            // 15:20 on day D.
            switch (DataConvert.ToString(this.cobDateTime.SelectedValue))
            {
                case "1":
                    this.dtStartTime.Value = DataConvert.ToDateTime((Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime).AddDays(-1).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "3":
                    this.dtStartTime.Value = DataConvert.ToDateTime((Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime).AddDays(-3).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "7":
                    this.dtStartTime.Value = DataConvert.ToDateTime((Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime).AddDays(-7).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "14":
                    this.dtStartTime.Value = DataConvert.ToDateTime((Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime).AddDays(-14).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "30":
                    this.dtStartTime.Value = DataConvert.ToDateTime((Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime).AddMonths(-1).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "60":
                    this.dtStartTime.Value = DataConvert.ToDateTime((Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime).AddMonths(-2).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "90":
                    this.dtStartTime.Value = DataConvert.ToDateTime((Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime).AddMonths(-3).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "0":
                    this.dtStartTime.Enabled = true;
                    this.dtEndTime.Enabled = true;
                    break;

            }
        }

        private void chkWaitPayMoney_CheckedChanged(object sender, EventArgs e)
        {
            // chkAll tracks only the three visible boxes. Clearing any one of them clears chkAll,
            // and checking all three sets it.
            if (this.chkWaitReceiving.Checked && this.chkWaitSendGoods.Checked && this.chkCanceled.Checked)
            {
                this.chkAll.Checked = true;
            }
            else
            {
                this.chkAll.Checked = false;
            }
        }

        public void DisableOrEnableControls(Boolean enable)
        {
            if (enable)
            {
                // Re-running the combo handler moves a preset range up to the current server time.
                // It also restores the pickers' Enabled state, since this method never sets the
                // pickers itself.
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

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Only checking chkAll has an effect, and unchecking it leaves the boxes as they are.
            // Each assignment below raises the shared handler, so chkAll is set again once all
            // three visible boxes are checked.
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
