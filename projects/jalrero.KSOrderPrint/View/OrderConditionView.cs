/*
 * Collects order search conditions from the user: a set of order-status check boxes and a
 * creation-time range picked from day-count presets or entered by hand. Construction runs Init,
 * which binds the presets and selects one, and the combo box's change handler then fills and locks
 * the two date pickers. Before searching, a caller runs Check and then GetConditionValue, which
 * turns the current control state into an OrderConditionEntity. The 全部 box and the six status
 * boxes keep each other in step through their CheckedChanged handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.KSOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using jalrero.KSOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using jalrero.KSOrderPrint.DbEntity;

namespace jalrero.KSOrderPrint.View
{
    /// <summary>
    /// 订单搜索条件界面控件
    /// </summary>
    public partial class OrderConditionView : DevExpress.XtraEditors.XtraUserControl
    {
        private IOrderConditionPrensernter _prensernter = null;

        
        public OrderConditionView()
        {
            InitializeComponent();

            // Init must follow InitializeComponent, because it binds the combo box the designer
            // creates.
            Init();
        }

        /// <summary>
        /// 订单状态控件 操作类
        /// </summary>
        public IOrderConditionPrensernter Prensernter
        { 
            get
            {
                return _prensernter;
            }
            set
            { 
                _prensernter = value;
            }
        }

        #region 初始化订单搜索控件

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Binding the list replaces the three items the designer put into the combo box;
            // clearing DataSource first lets the method be called again and rebind.
            cobDateTime.DataSource = null;
            IList<Bean> list = new List<Bean>();
            list.Add(new Bean("最后 1 天", "1"));
            list.Add(new Bean("最近 3 天", "3"));
            list.Add(new Bean("最近 7 天", "7"));
            list.Add(new Bean("最近 14 天", "14"));
            list.Add(new Bean("最近 1 个月", "30"));
            list.Add(new Bean("最近 2 个月", "60"));
            list.Add(new Bean("最近 3 个月", "90"));
            // Each Value is a day count that cobDateTime_SelectedIndexChanged matches as a string;
            // "0" means the user enters the range by hand.
            list.Add(new Bean("自定义时间", "0"));

            cobDateTime.DataSource = list;
            cobDateTime.DisplayMember = "Name";
            cobDateTime.ValueMember = "Value";

            // Setting the index raises SelectedIndexChanged, so the control opens on the 3-day
            // preset with both pickers filled and locked.
            cobDateTime.SelectedIndex = 1;
        }       

        /// <summary>
        /// 检测时间输入是否合法
        /// </summary>
        /// <returns>检测结果:true:合法,false:不合法</returns>
        public bool Check()
        {
            // Equal start and end times pass; only an end earlier than the start is rejected,
            // after a message box tells the user.
            if (dtEndTime.Value < dtStartTime.Value)
            {
                MessageBox.Show("成交结束时间应该比开始时间大", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 得到搜索订单的条件
        /// </summary>
        /// <returns>订单条件实例</returns>
        public OrderConditionEntity GetConditionValue(int sysId)
        {
            OrderConditionEntity conditionEntity = new OrderConditionEntity();
            conditionEntity.CreateOrUpdate = "Create";

            conditionEntity.StartTime = DataConvert.ToDateTime(dtStartTime.Value);
            // The end time is capped at ToolServer.Taobao.TaobaoTime, so a picker set later than
            // that clock still yields an end no later than it.
            if (dtEndTime.Value > ToolServer.Taobao.TaobaoTime)
            {
                conditionEntity.EndTime = ToolServer.Taobao.TaobaoTime;
            }
            else
            {
                conditionEntity.EndTime = DataConvert.ToDateTime(dtEndTime.Value);
            }
            // State collects one code per checked box, each followed by a semicolon, in a fixed
            // order; for example 待发货 and 已收货 checked gives "3;5;". When sysId differs from
            // SysHelper.CurrSysId and 全部 is unchecked, nothing is appended.
            if (!chkAll.Checked)
            {
                if (sysId == SysHelper.CurrSysId)
                {
                    if (chkWaitPayMoney.Checked)
                    {
                        conditionEntity.State += "2;";
                    }
                    if (chkWaitSendGoods.Checked)
                    {
                        conditionEntity.State += "3;";
                    }
                    if (chkWaitReceiving.Checked)
                    {
                        conditionEntity.State += "4;";
                    }
                    if (chkReceived.Checked)
                    {
                        conditionEntity.State += "5;";
                    }
                    if (chkFinished.Checked)
                    {
                        conditionEntity.State += "6;";
                    }
                    if (chkCanceled.Checked)
                    {
                        conditionEntity.State += "7;";
                    }                                        
                }                                         
            }
            else
            {
                conditionEntity.State = "1;";               
            }
            // Runs after the branches above, so six checked boxes give "1;" even when sysId
            // differs from SysHelper.CurrSysId.
            if (chkWaitPayMoney.Checked && chkWaitSendGoods.Checked && chkWaitReceiving.Checked && chkReceived.Checked && chkFinished.Checked && chkCanceled.Checked)
            {
                conditionEntity.State = "1;";
            }

            return conditionEntity;
        }

        /// <summary>
        /// 日期选择下拉列表改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cobDateTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each preset sets the start to midnight of the day N days or months before
            // TaobaoTime, by formatting with a 00:00:00 time and parsing back, and the end to
            // TaobaoTime itself; if TaobaoTime is the 15th at 14:30, "7" gives the 8th at 00:00:00
            // through the 15th at 14:30. The month presets use AddMonths, so "30" is one calendar
            // month rather than 30 days.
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
                // Custom range: the pickers are unlocked and keep the values they last held. Any
                // other value leaves them unchanged.
                case "0":
                    this.dtStartTime.Enabled = true;
                    this.dtEndTime.Enabled = true;
                    break;
            }
        }

        #endregion

        /// <summary>
        /// 待付款状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkWaitPayMoney_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by all six status boxes; keeps 全部 checked exactly when all six are checked.
            if (chkCanceled.Checked && chkFinished.Checked && chkWaitPayMoney.Checked && chkWaitReceiving.Checked && chkWaitSendGoods.Checked
                && chkReceived.Checked)
            {
                chkAll.Checked = true;
            }
            else
            {
                chkAll.Checked = false;
            }
        }

        /// <summary>
        /// 功能: 控制控件状态
        /// </summary>
        /// <param name="enable"></param>
        public void DisableOrEnableControls(bool enable)
        {
            if (enable)
            {
                // Re-running the preset handler on enable refreshes the range against the current
                // TaobaoTime and restores the pickers' locked or unlocked state; the pickers are
                // not in the list below, so disabling leaves their Enabled state as it was.
                cobDateTime_SelectedIndexChanged(null, null);
            }
           
            chkAll.Enabled = enable;
            chkWaitPayMoney.Enabled = enable;
            chkWaitReceiving.Enabled = enable;
            chkReceived.Enabled = enable;
            chkWaitSendGoods.Enabled = enable;
            chkFinished.Enabled = enable;
            chkCanceled.Enabled = enable;
            cobDateTime.Enabled = enable;
        }

        /// <summary>
        /// 全部状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Only checking 全部 changes the others; unchecking it leaves them as they are. Each box
            // set here fires chkWaitPayMoney_CheckedChanged, which clears 全部 while some box is
            // still unchecked and sets it again once the last one is checked, so 全部 ends checked.
            if (chkAll.Checked)
            {
                chkWaitPayMoney.Checked = true;
                chkWaitReceiving.Checked = true;
                chkReceived.Checked = true;
                chkWaitSendGoods.Checked = true;
                chkFinished.Checked = true;
                chkCanceled.Checked = true;
            }
        }  
    }
}
