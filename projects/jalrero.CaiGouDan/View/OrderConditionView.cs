/*
 * Builds the filter panel for downloading purchase orders and turns its settings into an
 * OrderConditionEntity. The constructor runs the designer setup and then Init, which binds the
 * three combo boxes. Picking a date preset in cobDateTime drives the two time pickers through
 * cobDateTime_SelectedIndexChanged. The six status checkboxes share one handler that keeps chkAll
 * in step, while chkAll_CheckedChanged checks them all. A caller can run Check to validate the
 * range, then GetConditionValue to read the selections as semicolon-joined state codes and a time
 * window capped at TaobaoTime.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.CaiGouDan.DbEntity.Enum;
using jalrero.CaiGouDan.DbEntity.ViewEntity;
using jalrero.CaiGouDan.IPresenter;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.CaiGouDan.View
{
    /// <summary>
    /// 筛选条件
    /// </summary>
    public partial class OrderConditionView : XtraUserControl
    {
        private IOrderConditionPrensernter _prensernter;

        /// <summary>
        /// Prensernter
        /// </summary>
        public IOrderConditionPrensernter Prensernter
        {
            get { return _prensernter; }
            set { _prensernter = value; }
        }
        /// <summary>
        /// 窗体加载
        /// </summary>
        public OrderConditionView()
        {
            // InitializeComponent must come first: Init binds controls it creates and relies on
            // cobDateTime's handler, which it wires up.
            InitializeComponent();
            // Because that handler is already wired, the preset selection made in Init fills the
            // time pickers straight away.
            Init();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Any earlier binding is dropped before rebinding, since Init is public and may run
            // more than once.
            cobCreateOrUpdate.DataSource = null;
            IList<Renrafen.CommonUtil.Bean> downloadTypes = new List<Renrafen.CommonUtil.Bean>();
            downloadTypes.Add(new Renrafen.CommonUtil.Bean("按成交时间下载", DownloadTypeEnum.新建时间.ToString()));
            downloadTypes.Add(new Renrafen.CommonUtil.Bean("按更新时间下载", "Update"));
            cobCreateOrUpdate.DataSource = downloadTypes;
            cobCreateOrUpdate.DisplayMember = "Name";
            cobCreateOrUpdate.ValueMember = "Value";
            // Index 1 is the "Update" entry, so downloads default to the update-time mode.
            cobCreateOrUpdate.SelectedIndex = 1;


            cobDateTime.DataSource = null;
            IList<Renrafen.CommonUtil.Bean> dateRanges = new List<Renrafen.CommonUtil.Bean>();

            dateRanges.Add(new Renrafen.CommonUtil.Bean("最后 1 天", "1"));
            dateRanges.Add(new Renrafen.CommonUtil.Bean("最近 3 天", "3"));
            dateRanges.Add(new Renrafen.CommonUtil.Bean("最近 7 天", "7"));
            dateRanges.Add(new Renrafen.CommonUtil.Bean("最近 14 天", "14"));
            dateRanges.Add(new Renrafen.CommonUtil.Bean("最近 1 个月", "30"));
            dateRanges.Add(new Renrafen.CommonUtil.Bean("最近 2 个月", "60"));
            dateRanges.Add(new Renrafen.CommonUtil.Bean("最近 3 个月", "90"));
            // Value "0" is the custom entry; the handler unlocks both pickers for it instead of
            // setting them.
            dateRanges.Add(new Renrafen.CommonUtil.Bean("自定义时间", "0"));
            cobDateTime.DataSource = dateRanges;
            cobDateTime.DisplayMember = "Name";
            cobDateTime.ValueMember = "Value";
            // Changing to index 1 raises SelectedIndexChanged with value "3", so the control opens
            // on a locked range from midnight three days before TaobaoTime up to TaobaoTime.
            cobDateTime.SelectedIndex = 1;

            #region 订单类型
            cobTradeType.DataSource = GetTradeType();
            cobTradeType.DisplayMember = "Name";
            cobTradeType.ValueMember = "Value";
            // Index 0 is the "全部" entry, whose value "-1" becomes TradeType -1 in
            // GetConditionValue.
            cobTradeType.SelectedIndex = 0;
            #endregion 
        }

        /// <summary>
        /// 交易类型
        /// </summary>
        /// <returns></returns>
        private IList<Renrafen.CommonUtil.Bean> GetTradeType()
        {
            // Values are strings so GetConditionValue can convert the selected one with
            // DataConvert.ToInt: "-1" for all, "1" for sell orders, "0" for buy orders; the
            // display names come from TradeTypeGetter.
            IList<Renrafen.CommonUtil.Bean> list=new List<Renrafen.CommonUtil.Bean>();
            var all=new Renrafen.CommonUtil.Bean();
            all.Name="全部";
            all.Value = "-1";
            list.Add(all);
            var sellOrder = new Renrafen.CommonUtil.Bean();
            sellOrder.Name=TradeTypeGetter.GetTradeTypeByEnum(TradeTypeEnum.SellOrder);
            sellOrder.Value= 1.ToString();
            list.Add(sellOrder);
            var buyOrder = new Renrafen.CommonUtil.Bean();
            buyOrder.Name = TradeTypeGetter.GetTradeTypeByEnum(TradeTypeEnum.BuyOrder);
            buyOrder.Value = 0.ToString();
            list.Add(buyOrder);
            return list;
        }

        /// <summary>
        /// 检查
        /// </summary>
        /// <returns></returns>
        public bool Check()
        {
            // Only the order of the two pickers is checked, so an equal start and end passes. On
            // failure the user sees a message box and the caller gets false.
            if (dtEndTime.Value < dtStartTime.Value)
            {

                MessageBox.Show("成交结束时间应该比开始时间大", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取当前选中的订单状态
        /// </summary>
        /// <returns></returns>
        public OrderConditionEntity GetConditionValue(int sysId)
        {
            OrderConditionEntity order = new OrderConditionEntity();
            // The value is always "新建时间" (DownloadTypeEnum, as the download service compares it) or "Update", taken from the list bound in Init.
            order.CreateOrUpdate = cobCreateOrUpdate.SelectedValue.ToString();
            // The selected string becomes an int, for example "0" gives 0 for buy orders.
            order.TradeType = DataConvert.ToInt(cobTradeType.SelectedValue);
            order.StartTime = DataConvert.ToDateTime(dtStartTime.Value);
            DateTime dt = dtEndTime.Value;

            // Only dates are compared, so any end on or after TaobaoTime's day, even a later hour
            // that same day, is replaced by TaobaoTime itself and the window never reaches past
            // it. An end on an earlier day keeps the picker's exact time.
            if (dt.Date >= TaobaoTime.Date)
            {
                order.EndTime = TaobaoTime;
            }
            else
            {
                order.EndTime = DataConvert.ToDateTime(dtEndTime.Value);
            }

            //下载所有状态
            if (!chkAll.Checked)
            {
                // With chkAll checked this block is skipped, and State and DealerState keep
                // whatever the entity starts with. Otherwise each checked box appends its codes
                // with a trailing ";", for example 待发货 plus 采购完成 gives State
                // "WAIT_SELLER_SEND_GOODS;TRADE_FINISHED;" and DealerState "7;9;".
                if (chkWaitPayMoney.Checked)
                {
                    order.State += "WAIT_BUYER_PAY" + ";";
                    // This one box maps to five DealerState codes, 1 through 5.
                    order.DealerState += "1" + ";" + "2" + ";" + "3" + ";" + "4" + ";" + "5" + ";";
                }
                if (chkWaitSendGoods.Checked)
                {
                    order.State += "WAIT_SELLER_SEND_GOODS" + ";";
                    order.DealerState += "7" + ";";
                }
                if (chkWaitReceiving.Checked)
                {
                    // 已发货 covers two State codes but only one DealerState code.
                    order.State += "WAIT_BUYER_CONFIRM_GOODS" + ";" + "WAIT_SELLER_CONFIRM_PAY" + ";";
                    order.DealerState += "8" + ";";
                }
                if (chkFinished.Checked)
                {
                    order.State += "TRADE_FINISHED" + ";";
                    order.DealerState += "9" + ";";
                }
                if (chkCanceled.Checked)
                {
                    order.State += "TRADE_CLOSED" + ";";
                    order.DealerState += "10" + "";
                }
                if (chkRefunding.Checked)
                {
                    // 退款中 adds a State code only; no DealerState code is appended for it.
                    order.State += "TRADE_REFUNDING";
                }
            }
            return order;
        }

        /// <summary>
        /// 时间段选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cobDateTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each preset sets the start to midnight of the offset day by formatting TaobaoTime's
            // date with a zero time and parsing it back, sets the end to TaobaoTime, and locks
            // both pickers. A value that matches no case changes nothing.
            switch (DataConvert.ToString(cobDateTime.SelectedValue))
            {
                case "1":
                    // For example, "1" starts at midnight of the day before TaobaoTime, so the
                    // range spans the whole previous day plus the current day so far.
                    dtStartTime.Value = DataConvert.ToDateTime(TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd 00:00:00"));
                    dtEndTime.Value = TaobaoTime;
                    dtStartTime.Enabled = false;
                    dtEndTime.Enabled = false;
                    break;
                case "3":
                    dtStartTime.Value = DataConvert.ToDateTime(TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd 00:00:00"));
                    dtEndTime.Value = TaobaoTime;
                    dtStartTime.Enabled = false;
                    dtEndTime.Enabled = false;
                    break;
                case "7":
                    dtStartTime.Value = DataConvert.ToDateTime(TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd 00:00:00"));
                    dtEndTime.Value = TaobaoTime;
                    dtStartTime.Enabled = false;
                    dtEndTime.Enabled = false;
                    break;
                case "14":
                    dtStartTime.Value = DataConvert.ToDateTime(TaobaoTime.AddDays(-14).ToString("yyyy-MM-dd 00:00:00"));
                    dtEndTime.Value = TaobaoTime;
                    dtStartTime.Enabled = false;
                    dtEndTime.Enabled = false;
                    break;
                case "30":
                    // The month presets use AddMonths, so "30" means one calendar month back,
                    // which is not always thirty days.
                    dtStartTime.Value = DataConvert.ToDateTime(TaobaoTime.AddMonths(-1).ToString("yyyy-MM-dd 00:00:00"));
                    dtEndTime.Value = TaobaoTime;
                    dtStartTime.Enabled = false;
                    dtEndTime.Enabled = false;
                    break;
                case "60":
                    dtStartTime.Value = DataConvert.ToDateTime(TaobaoTime.AddMonths(-2).ToString("yyyy-MM-dd 00:00:00"));
                    dtEndTime.Value = TaobaoTime;
                    dtStartTime.Enabled = false;
                    dtEndTime.Enabled = false;
                    break;
                case "90":
                    dtStartTime.Value = DataConvert.ToDateTime(TaobaoTime.AddMonths(-3).ToString("yyyy-MM-dd 00:00:00"));
                    dtEndTime.Value = TaobaoTime;
                    dtStartTime.Enabled = false;
                    dtEndTime.Enabled = false;
                    break;
                case "0":
                    // The custom entry keeps the current values and only unlocks the pickers for
                    // editing.
                    dtStartTime.Enabled = true;
                    dtEndTime.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// 全部状态选择时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkWaitPayMoney_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is shared by all six status boxes: chkAll is checked only when every
            // one of them is, and any unchecked box clears it.
            if (chkCanceled.Checked && chkFinished.Checked && chkWaitPayMoney.Checked && chkWaitReceiving.Checked && chkWaitSendGoods.Checked && chkRefunding.Checked)
            {
                chkAll.Checked = true;
                return;
            }
            // Clearing chkAll here does not uncheck the boxes, because chkAll_CheckedChanged acts
            // only when chkAll becomes checked.
            chkAll.Checked = false;
        }

        /// <summary>
        /// 启用禁用
        /// </summary>
        /// <param name="enable"></param>
        public void DisableOrEnableControls(bool enable)
        {
            // On enable, the preset handler runs again, which refreshes the range to the current
            // TaobaoTime and sets the pickers' enabled state to match the preset. Null is passed
            // because the handler never reads its sender or args. This method does not disable the
            // time pickers itself.
            if (enable) cobDateTime_SelectedIndexChanged(null, null);
            chkAll.Enabled = enable;
            chkWaitPayMoney.Enabled = enable;
            chkWaitReceiving.Enabled = enable;
            chkWaitSendGoods.Enabled = enable;
            chkFinished.Enabled = enable;
            chkCanceled.Enabled = enable;
            cobDateTime.Enabled = enable;
            chkRefunding.Enabled = enable;
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Checking each box fires the shared handler, which may clear chkAll until the last
            // box is set. The final box sees all six checked and sets chkAll back to checked.
            if (chkAll.Checked)
            {
                chkWaitPayMoney.Checked = true;
                chkWaitReceiving.Checked = true;
                chkWaitSendGoods.Checked = true;
                chkFinished.Checked = true;
                chkCanceled.Checked = true;
                chkRefunding.Checked = true;
            }
        }
    }
}
