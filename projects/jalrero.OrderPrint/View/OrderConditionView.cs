/*
 * Query-condition panel for order printing: five order-state checkboxes, a "全部" checkbox and a
 * date-range preset combo driving two DateTimePickers. GetConditionValue turns the on-screen
 * choices into an OrderConditionEntity, mapping each checked box to platform status codes chosen
 * by sysId, and ChangeCheckedControls reverses that by reading SelectState back into checkbox
 * states. The checkbox handlers keep "全部" in step with the five state boxes. The combo handler
 * fills the pickers from Taobao.TaobaoTime, and DisableOrEnableControls re-runs it so presets are
 * recomputed when the panel is re-enabled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using jalrero.OrderPrint.IPresenter;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.OrderPrint.View {
    public partial class OrderConditionView : XtraUserControl {
        // 查询条件视图
        private IOrderConditionPrensernter _prensernter;

        public OrderConditionView() {
            // Must run before Init, because Init binds data to cobDateTime, which
            // InitializeComponent creates.
            InitializeComponent();

            Init();
        }

        public IOrderConditionPrensernter Prensernter { get => _prensernter; set => _prensernter = value; }

        /// <summary>
        /// 控件初始化
        /// </summary>
        public void Init() {
            // Clearing DataSource first lets Init be called again without binding over an existing
            // list.
            this.cobDateTime.DataSource = null;

            // Each Bean pairs a display name with a value string; the value is the key
            // cobDateTime_SelectedIndexChanged switches on, and "0" means custom range.
            IList<Renrafen.CommonUtil.Bean> ConditionList = new List<Renrafen.CommonUtil.Bean>();
            ConditionList.Add(new Renrafen.CommonUtil.Bean("最后 1 天", "1"));
            ConditionList.Add(new Renrafen.CommonUtil.Bean("最近 3 天", "3"));
            ConditionList.Add(new Renrafen.CommonUtil.Bean("最近 7 天", "7"));
            ConditionList.Add(new Renrafen.CommonUtil.Bean("最近 14 天", "14"));
            ConditionList.Add(new Renrafen.CommonUtil.Bean("最近 1 个月", "30"));
            ConditionList.Add(new Renrafen.CommonUtil.Bean("最近 2 个月", "60"));
            ConditionList.Add(new Renrafen.CommonUtil.Bean("最近 3 个月", "90"));
            ConditionList.Add(new Renrafen.CommonUtil.Bean("自定义时间", "0"));

            this.cobDateTime.DataSource = ConditionList;
            this.cobDateTime.DisplayMember = "Name";
            this.cobDateTime.ValueMember = "Value";

            // Index 1 is the "最近 3 天" entry with value "3"; changing the selection fires
            // cobDateTime_SelectedIndexChanged, so the pickers start filled with that range and
            // locked.
            this.cobDateTime.SelectedIndex = 1;
        }

        /// <summary>
        /// 检查查询
        /// </summary>
        /// <returns></returns>
        public bool Check() {
            // Only an end strictly before the start is rejected; equal start and end pass.
            if (this.dtEndTime.Value < this.dtStartTime.Value) {
                MessageBox.Show("成交结束时间应该比开始时间大", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取查询条件的值
        /// </summary>
        /// <returns></returns>
        public DbEntity.ViewEntity.OrderConditionEntity GetConditionValue(int sysId) {
            DbEntity.ViewEntity.OrderConditionEntity orderCondition = new DbEntity.ViewEntity.OrderConditionEntity();
            orderCondition.CreateOrUpdate = "Create";
            orderCondition.StartTime = DataConvert.ToDateTime(this.dtStartTime.Value);
            // The end time is capped at Taobao.TaobaoTime, so a picker set in the future yields
            // the current platform time instead.
            if (this.dtEndTime.Value > Taobao.TaobaoTime) {
                orderCondition.EndTime = Taobao.TaobaoTime;
            } else {
                orderCondition.EndTime = DataConvert.ToDateTime(this.dtEndTime.Value);
            }

            // When "全部" is checked, State is left as the entity's default and only the marker
            // "chkAll" is stored, so no status filter is built.
            if (!this.chkAll.Checked) {
                // 淘宝订单
                if (sysId == 1) {
                    if (this.chkWaitPayMoney.Checked) {
                        orderCondition.State += "WAIT_BUYER_PAY;";
                        // SelectState records which boxes were checked, as control names each
                        // followed by ";", so ChangeCheckedControls can restore them by substring
                        // search.
                        orderCondition.SelectState += "chkWaitPayMoney;";
                    }

                    if (this.chkWaitSendGoods.Checked) {
                        orderCondition.State += "WAIT_SELLER_SEND_GOODS;SELLER_CONSIGNED_PART;";
                        orderCondition.SelectState += "chkWaitSendGoods;";
                    }

                    if (this.chkWaitReceiving.Checked) {
                        orderCondition.State += "WAIT_BUYER_CONFIRM_GOODS;";
                        orderCondition.SelectState += "chkWaitReceiving;";
                    }

                    if (this.chkFinished.Checked) {
                        orderCondition.State += "TRADE_FINISHED;";
                        orderCondition.SelectState += "chkFinished;";
                    }

                    if (this.chkCanceled.Checked) {
                        orderCondition.State += "TRADE_CLOSED;TRADE_CLOSED_BY_TAOBAO";
                        orderCondition.SelectState += "chkCanceled;";
                    }
                }
                //京东订单
                else if (sysId == 2) {
                    if (this.chkWaitPayMoney.Checked) {
                        orderCondition.State += "DS_WAIT_BUYER_PAY;";
                        orderCondition.SelectState += "chkWaitPayMoney;";
                    }

                    if (this.chkWaitSendGoods.Checked) {
                        orderCondition.State += "DS_WAIT_SELLER_DELIVERY;STATE_COD_WAIT_SHIP;";
                        orderCondition.SelectState += "chkWaitSendGoods;";
                    }

                    if (this.chkWaitReceiving.Checked) {
                        orderCondition.State += "DS_WAIT_BUYER_RECEIVE;STATE_COD_SHIP_OK;";
                        orderCondition.SelectState += "chkWaitReceiving;";
                    }

                    if (this.chkFinished.Checked) {
                        orderCondition.State += "DS_DEAL_END_NORMAL;STATE_COD_SUCESS;";
                        orderCondition.SelectState += "chkFinished;";
                    }

                    if (this.chkCanceled.Checked) {
                        orderCondition.State += "DS_DEAL_CANCELLED;STATE_COD_CANCEL";
                        orderCondition.SelectState += "chkCanceled;";
                    }
                }
            } else {
                orderCondition.SelectState = "chkAll";
            }
            // Stores the preset's value string, e.g. "7" or "0", not the display text; it relies
            // on Init having selected an item.
            orderCondition.cobDateTime = this.cobDateTime.SelectedValue.ToString();

            return orderCondition;
        }

        private void cobDateTime_SelectedIndexChanged(object sender, EventArgs e) {
            string cobValue = DataConvert.ToString(this.cobDateTime.SelectedValue);

            switch (cobValue) {
                case "1":
                    // Each preset starts at midnight N days or months before Taobao.TaobaoTime and
                    // ends at that time. Example: at 15:30 on the 10th, "3" gives the 7th at 00:00
                    // through the 10th at 15:30. The "30", "60" and "90" cases use AddMonths, so
                    // they follow calendar months rather than fixed day counts.
                    this.dtStartTime.Value = DataConvert.ToDateTime(Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "3":
                    this.dtStartTime.Value = DataConvert.ToDateTime(Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "7":
                    this.dtStartTime.Value = DataConvert.ToDateTime(Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "14":
                    this.dtStartTime.Value = DataConvert.ToDateTime(Taobao.TaobaoTime.AddDays(-14).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "30":
                    this.dtStartTime.Value = DataConvert.ToDateTime(Taobao.TaobaoTime.AddMonths(-1).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "60":
                    this.dtStartTime.Value = DataConvert.ToDateTime(Taobao.TaobaoTime.AddMonths(-2).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                case "90":
                    this.dtStartTime.Value = DataConvert.ToDateTime(Taobao.TaobaoTime.AddMonths(-3).ToString("yyyy-MM-dd 00:00:00"));
                    this.dtEndTime.Value = Taobao.TaobaoTime;
                    this.dtStartTime.Enabled = false;
                    this.dtEndTime.Enabled = false;
                    break;
                // Custom range only unlocks the pickers and keeps whatever values they already
                // hold.
                case "0":
                    this.dtStartTime.Enabled = true;
                    this.dtEndTime.Enabled = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shared by all five state checkboxes: "全部" is checked exactly when every one of them is
        /// checked. Setting chkAll here fires chkAll_CheckedChanged, which acts only when it
        /// becomes checked.
        /// </summary>
        private void chkWaitPayMoney_CheckedChanged(object sender, EventArgs e) {
            if (this.chkCanceled.Checked
                && this.chkFinished.Checked
                && this.chkWaitPayMoney.Checked
                && this.chkWaitReceiving.Checked
                && this.chkWaitSendGoods.Checked) {
                this.chkAll.Checked = true;
            } else {
                this.chkAll.Checked = false;
            }
        }

        /// <summary>
        /// 设置界面控制可用状态是否同步
        /// </summary>
        /// <param name="enable"></param>
        public void DisableOrEnableControls(bool enable) {
            if (enable) {
                // Re-running the combo handler recomputes preset dates against the current time
                // and re-enables the pickers only for the custom entry; null arguments are fine
                // because the handler ignores them. The pickers themselves are not in the list
                // below, so on disable they keep their current enabled state.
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

        /// <summary>
        /// 还原查询条件
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        public void ChangeCheckedControls(DbEntity.ViewEntity.OrderConditionEntity orderConditionEntity) {
            // Inverse of GetConditionValue: the exact marker "chkAll" checks everything through
            // chkAll_CheckedChanged; otherwise every box is cleared first so checks from an
            // earlier query do not survive.
            if (orderConditionEntity.SelectState == "chkAll") {
                this.chkAll.Checked = true;
            } else {
                this.chkAll.Checked = false;
                this.chkWaitPayMoney.Checked = false;
                this.chkWaitSendGoods.Checked = false;
                this.chkWaitReceiving.Checked = false;
                this.chkFinished.Checked = false;
                this.chkCanceled.Checked = false;

                // Matching includes the trailing ";" because GetConditionValue writes each name
                // with one.
                if (orderConditionEntity.SelectState.Contains("chkWaitPayMoney;")) {
                    this.chkWaitPayMoney.Checked = true;
                }

                if (orderConditionEntity.SelectState.Contains("chkWaitSendGoods;")) {
                    this.chkWaitSendGoods.Checked = true;
                }

                if (orderConditionEntity.SelectState.Contains("chkWaitReceiving;")) {
                    this.chkWaitReceiving.Checked = true;
                }

                if (orderConditionEntity.SelectState.Contains("chkFinished;")) {
                    this.chkFinished.Checked = true;
                }

                if (orderConditionEntity.SelectState.Contains("chkCanceled;")) {
                    this.chkCanceled.Checked = true;
                }
            }

            // Setting SelectedValue fires the combo handler, so a preset range is recomputed from
            // the current time and any saved times are ignored; only the custom entry "0" restores
            // the stored times.
            this.cobDateTime.SelectedValue = orderConditionEntity.cobDateTime;
            if (orderConditionEntity.cobDateTime == "0") {
                // DateTime.MinValue is treated as "no time saved" and leaves that picker
                // unchanged.
                if (orderConditionEntity.StartTime != DateTime.MinValue) {
                    this.dtStartTime.Value = DataConvert.ToDateTime(orderConditionEntity.StartTime);
                }

                if (orderConditionEntity.EndTime != DateTime.MinValue) {
                    this.dtEndTime.Value = DataConvert.ToDateTime(orderConditionEntity.EndTime);
                }
            }
        }

        /// <summary>
        /// 绑定单据状态全部按钮事件
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e) {
            // Unchecking "全部" leaves the five boxes as they are. Checking it sets each box; each
            // change runs chkWaitPayMoney_CheckedChanged, which can briefly uncheck chkAll while
            // some boxes are still false. The last box set then completes the set and checks
            // chkAll again, so the final state has all six checked.
            if (this.chkAll.Checked) {
                this.chkWaitPayMoney.Checked = true;
                this.chkWaitReceiving.Checked = true;
                this.chkWaitSendGoods.Checked = true;
                this.chkFinished.Checked = true;
                this.chkCanceled.Checked = true;
            }
        }

        public bool CheckStatus() {
            // True when at least one state box or "全部" is checked, i.e. the query has some status
            // selection.
            if (this.chkAll.Checked
                || this.chkWaitPayMoney.Checked
                || this.chkWaitReceiving.Checked
                || this.chkWaitSendGoods.Checked
                || this.chkFinished.Checked
                || this.chkCanceled.Checked) {
                return true;
            } else {
                return false;
            }
        }
    }
}
