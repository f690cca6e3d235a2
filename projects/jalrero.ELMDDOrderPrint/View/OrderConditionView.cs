/*
 * Builds the order search conditions: a row of status checkboxes, and a creation-time row with a
 * preset range combo and start and end pickers. Picking a preset fills and locks the pickers, and
 * the custom entry unlocks them. The status boxes and 全部 keep each other in step. Callers run
 * Check before GetConditionValue, which turns the pickers and boxes into an OrderConditionEntity
 * with a semicolon-joined state code list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.ELMDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using jalrero.ELMDDOrderPrint.DbEntity.ViewEntity;
using System.Collections;
using Renrafen.ToolBox.Tool;

namespace jalrero.ELMDDOrderPrint.View
{
    public partial class OrderConditionView : DevExpress.XtraEditors.XtraUserControl
    {
        private IOrderConditionPrensernter _prensernter;

        public OrderConditionView()
        {
            InitializeComponent();
            
            this.Init();
        }

        public IOrderConditionPrensernter Prensernter
        {
            get { return _prensernter; }
            set { _prensernter = value; }
        }

        /// <summary>
        /// Binds Bean rows to the combo, replacing the designer's items; each Value is the day
        /// count as text that cobDateTime_SelectedIndexChanged matches, and 0 marks the custom
        /// range. Index 1 is the three-day preset, so selecting it fills and locks the pickers
        /// during construction.
        /// </summary>
        public void Init()
        {
            this.cobDateTime.DataSource = null;
            IList lstDateTime=new List<Bean>();
            lstDateTime.Add(new Bean("最后 1 天","1"));
            lstDateTime.Add(new Bean("最近 3 天","3"));
            lstDateTime.Add(new Bean("最近 7 天","7"));
            lstDateTime.Add(new Bean("最近 14 天","14"));
            lstDateTime.Add(new Bean("最近 1 个月","30"));
            lstDateTime.Add(new Bean("最近 2 个月","60"));
            lstDateTime.Add(new Bean("最近 3 个月","90"));
            lstDateTime.Add(new Bean("自定义时间","0"));
    
            this.cobDateTime.DataSource = lstDateTime;
            this.cobDateTime.DisplayMember = "Name";
            this.cobDateTime.ValueMember = "Value";
            this.cobDateTime.SelectedIndex = 1;
        }

        /// <summary>
        /// 校验查询条件是否合理填写 
        /// </summary>
        public bool Check()
        {
            // A range whose end is before its start gets a message box and false; equal times
            // pass.
            if (this.dtEndTime.Value < this.dtStartTime.Value)
            {
                System.Windows.Forms.MessageBox.Show("下单结束时间应该比开始时间大", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取搜索条件对应的订单状态
        /// </summary>
        /// <returns></returns>
        public OrderConditionEntity GetConditionValue(int sysId)
        {
            OrderConditionEntity ordercondition = new OrderConditionEntity();
            ordercondition.CreateOrUpdate = "Create";
            ordercondition.StartTime = DataConvert.ToDateTime(this.dtStartTime.Value);

            // When the chosen end falls on or after the current TaobaoTime day, the end becomes
            // TaobaoTime itself, so picking today or a later day yields the current moment rather
            // than the picker's time.
            if (this.dtEndTime.Value.Date >= ToolServer.Taobao.TaobaoTime.Date)
            {
                ordercondition.EndTime = ToolServer.Taobao.TaobaoTime;
            }
            else
            {
                ordercondition.EndTime = DataConvert.ToDateTime(this.dtEndTime.Value);
            }
            // Each checked box appends its code and a semicolon, and then the trailing semicolon
            // is trimmed. With 待发货 and 交易关闭 checked, the string goes 5; then 5;10; and ends as
            // 5;10.
            if (!this.chkAll.Checked)
            {
                if (this.chkWaitSendGoods.Checked)
                {
                    ordercondition.State = ordercondition.State + "5;";
                }
                if (this.chkFinished.Checked)
                {
                    ordercondition.State = ordercondition.State + "9;";
                }
                if (this.chkCanceled.Checked)
                {
                    ordercondition.State = ordercondition.State + "10;";
                }
                ordercondition.State = ordercondition.State.Trim(';');
            }
            else
            {
                // The fixed list for 全部 also carries 15, a code no checkbox here produces.
                ordercondition.State = "5;9;10;15";
            }

            return ordercondition;
        }

        /// <summary>
        /// The start is midnight of TaobaoTime minus the period: it is formatted with 00:00:00 and
        /// parsed back. The end is TaobaoTime, and both pickers are locked. For preset 3 at 15:20
        /// on day D, the range runs from 00:00 on D-3 to 15:20 on D. The 30, 60 and 90 presets step
        /// back calendar months. Custom (0) only unlocks the pickers and keeps their values, and an
        /// unmatched value changes nothing.
        /// </summary>
        private void cobDateTime_SelectedIndexChanged(object sender, EventArgs e)
        {
           
            switch (DataConvert.ToString(cobDateTime.SelectedValue))
            {
                case "1":
                    this.dtStartTime.Value = DataConvert.ToDateTime(ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = ToolServer.Taobao.TaobaoTime;               
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "3":
                    this.dtStartTime.Value = DataConvert.ToDateTime(ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = ToolServer.Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "7":
                    this.dtStartTime.Value = DataConvert.ToDateTime(ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = ToolServer.Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "14":
                    this.dtStartTime.Value = DataConvert.ToDateTime(ToolServer.Taobao.TaobaoTime.AddDays(-14).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = ToolServer.Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "30":
                    this.dtStartTime.Value = DataConvert.ToDateTime(ToolServer.Taobao.TaobaoTime.AddMonths(-1).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = ToolServer.Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "60":
                    this.dtStartTime.Value = DataConvert.ToDateTime(ToolServer.Taobao.TaobaoTime.AddMonths(-2).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = ToolServer.Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "90":
                    this.dtStartTime.Value = DataConvert.ToDateTime(ToolServer.Taobao.TaobaoTime.AddMonths(-3).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = ToolServer.Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "0":
                    this.dtStartTime.Enabled = true;
                    this.dtEndTime.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// This handler is shared by all five status boxes. 全部 is set only when every one of them
        /// is checked, including the hidden 已发货 and 待付款 boxes, and is cleared otherwise.
        /// </summary>
        private void chkWaitPayMoney_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkWaitReceiving.Checked == true && chkWaitSendGoods.Checked == true && chkFinished.Checked == true
                && chkCanceled.Checked == true && chkWaitPayMoney.Checked == true )
            {
                chkAll.Checked = true;
            }
            else
            {
                chkAll.Checked = false;
            }
        }

        /// <summary>
        ///  设置UI控件Enable状态
        /// </summary>
        /// <param name="enable">Enable状态</param>
        public void DisableOrEnableControls(bool enable)
        {
            if (enable)
            {
                // Re-running the combo handler restores the pickers' locked or unlocked state for
                // the current preset; disabling leaves the pickers' enablement as it is.
                cobDateTime_SelectedIndexChanged(null, null);
            }
            this.chkAll.Enabled = enable;
            this.chkWaitPayMoney.Enabled = enable;
            this.chkWaitReceiving.Enabled = enable;
            this.chkWaitSendGoods.Enabled = enable;
            this.chkFinished.Enabled = enable;
            this.chkCanceled.Enabled = enable;
            this.cobDateTime.Enabled = enable;
        }

        /// <summary>
        /// Checking 全部 sets all five boxes, and each change fires chkWaitPayMoney_CheckedChanged.
        /// That handler clears 全部 while a box is still unchecked, and the last box to change
        /// re-checks it, so everything ends checked. Unchecking 全部 leaves the other boxes as they
        /// are.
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
