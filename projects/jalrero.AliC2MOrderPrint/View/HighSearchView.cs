/*
 * Builds and reads an advanced order search dialog. The caller fills the drop-downs through the
 * Init methods, each of which rebinds a list of Name/Value beans and preselects a sentinel value.
 * The constructor fills the province, city and district cascade and a panel of province check
 * boxes, coloured by groups read from user config. The three time combos and the print-time combo
 * enable their start/end pickers and prefill a range from ToolServer.Taobao.TaobaoTime. On OK,
 * Check compares the enabled ranges and keeps the dialog open if any is reversed. GetAllCondition
 * then packs every control's value into one OrderListHighSearchConditionEntity.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.AliC2MOrderPrint.View
{
    /// <summary>
    /// 高级查询窗口
    /// </summary>
    public partial class HighSearchView : XtraForm
    {

        /// <summary>
        /// Palette for the province groups in setProvincePanel. Each group gets a random entry, so
        /// two groups can end up with the same colour.
        /// </summary>
        private List<Color> color = new List<Color> { Color.Blue, Color.Red, Color.Green, Color.GreenYellow, Color.Orange, Color.OrangeRed, Color.Purple, Color.RoyalBlue, Color.Pink, Color.PowderBlue };
        /// <summary>
        /// 构造函数
        /// </summary>
        public HighSearchView()
        {
            // Must run first, because BindPro and setProvincePanel fill the cb_p and flpProvince
            // controls it creates. Binding cb_p fires cb_p_SelectedIndexChanged, which cascades
            // into the city and district combos.
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            BindPro();
            setProvincePanel();
        }

        /// <summary>
        /// 初始化网店列表
        /// </summary>
        public void InitcmbShop(IList<Renrafen.CommonUtil.BeanWithImg> shopListImg)
        {
            // A null list leaves the current binding untouched, and so do all the Init methods
            // below.
            if (shopListImg != null)
            {
                // Clearing DataSource before assigning it makes the combo rebind even when it gets
                // the same list instance again. The same pattern repeats in every Init method.
                cmbShop.DataSource = null;
                cmbShop.DataSource = shopListImg;
                // Unlike the other combos, the shop combo starts on its first entry rather than on
                // a sentinel value, since its Display/ValueMember come from the designer.
                cmbShop.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 初始化交易类型
        /// </summary>
        public void InitcmbPayType(IList<Bean> payTypeList) {
            if (payTypeList != null)
            {
                cmbPayType.DataSource = null;
                cmbPayType.DataSource = payTypeList;
                cmbPayType.DisplayMember = "Name";
                cmbPayType.ValueMember = "Value";
                // The "-1" value is looked up in the caller's list; if no bean carries it, the
                // selection stays where binding left it.
                cmbPayType.SelectedValue = "-1";
            }
        }

        /// <summary>
        /// 初始化订单状态
        /// </summary>
        public void InitcmbOrderState(IList<Bean> orderStateList)
        {
            if (orderStateList != null)
            {
                cmbOrderState.DataSource = null;
                cmbOrderState.DataSource = orderStateList;
                cmbOrderState.DisplayMember = "Name";
                cmbOrderState.ValueMember = "Value";
                cmbOrderState.SelectedValue = "-1";
            }
        }

        /// <summary>
        /// 初始化退款状态
        /// </summary>
        public void InitcmbRefundState(IList<Bean> refundStateList)
        {
            if (refundStateList != null)
            {
                cmbRefundState.DataSource = null;
                cmbRefundState.DataSource = refundStateList;
                cmbRefundState.DisplayMember = "Name";
                cmbRefundState.ValueMember = "Value";
                // The refund combo defaults to "-2" rather than "-1", so the caller's refund list
                // must contain a bean with that value for the default to apply.
                cmbRefundState.SelectedValue = "-2";
            }
        }
        /// <summary>
        /// 初始化提单打印状态
        /// </summary>
        public void InitcmbBillOfLoading(IList<Bean> BillOfLoadingPrintStateList)
        {
            if (BillOfLoadingPrintStateList != null)
            {
                cmbBillOfLoading.DataSource = null;
                cmbBillOfLoading.DataSource = BillOfLoadingPrintStateList;
                cmbBillOfLoading.DisplayMember = "Name";
                cmbBillOfLoading.ValueMember = "Value";
                cmbBillOfLoading.SelectedValue = "-1";
            }
        }



        /// <summary>
        /// 初始化快递发货状态
        /// </summary>
        public void InitcmbExpressPrintState(IList<Bean> expressPrintStateList)
        {
            if (expressPrintStateList != null)
            {
                cmbExpressPrintState.DataSource = null;
                cmbExpressPrintState.DataSource = expressPrintStateList;
                cmbExpressPrintState.DisplayMember = "Name";
                cmbExpressPrintState.ValueMember = "Value";
                cmbExpressPrintState.SelectedValue = "-1";
            }
        }

        /// <summary>
        /// 初始化发货状态
        /// </summary>
        public void InitcmbSendPrintState(IList<Bean> sendPrintStateList)
        {
            if (sendPrintStateList != null)
            {
                cmbSendPrintState.DataSource = null;
                cmbSendPrintState.DataSource = sendPrintStateList;
                cmbSendPrintState.DisplayMember = "Name";
                cmbSendPrintState.ValueMember = "Value";
                cmbSendPrintState.SelectedValue = "-1";
            }
        }

        /// <summary>
        /// 初始化评价状态
        /// </summary>
        public void InitcmbEvaluateState(IList<Bean> evaluateStateList)
        {
            if (evaluateStateList != null)
            {
                cmbEvaluateState.DataSource = null;
                cmbEvaluateState.DataSource = evaluateStateList;
                cmbEvaluateState.DisplayMember = "Name";
                cmbEvaluateState.ValueMember = "Value";
                cmbEvaluateState.SelectedValue = "-1";
            }
        }
        #region 初始化编辑的时间 下拉列表
        /// <summary>
        ///  初始化订单时间
        /// </summary>
        /// <param name="OrderTimeList"></param>
        public void InitcmbOrderTime(IList<Bean> OrderTimeList)
        {
            if (OrderTimeList != null)
            {
                cmbOrderTime.DataSource = null;
                cmbOrderTime.DataSource = OrderTimeList;
                cmbOrderTime.DisplayMember = "Name";
                cmbOrderTime.ValueMember = "Value";
                cmbOrderTime.SelectedValue = "-1";
            }
            // These two assignments sit outside the null check, so the order-time pickers are
            // reset to the current TaobaoTime even when no list is passed.
            orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime;
            orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
        }

        /// <summary>
        /// 初始化付款时间
        /// </summary>
        /// <param name="PayTimeList"></param>
        public void InitcmbPayTime(IList<Bean> PayTimeList)
        {
            if (PayTimeList != null)
            {
                cmbPayTime.DataSource = null;
                cmbPayTime.DataSource = PayTimeList;
                cmbPayTime.DisplayMember = "Name";
                cmbPayTime.ValueMember = "Value";
                cmbPayTime.SelectedValue = "-1";
                // The pay pickers are reset only when a list is supplied. The order-time method
                // above resets its pickers either way.
                payStartTimepick.Value = ToolServer.Taobao.TaobaoTime;
                payEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
            }
        }
        /// <summary>
        /// 初始化发货时间
        /// </summary>
        /// <param name="sendGoodsTime"></param>
        public void InitcmbSendGoodsTime(IList<Bean> sendGoodsTime)
        {
            if (sendGoodsTime != null)
            {
                cmbSendTime.DataSource = null;
                cmbSendTime.DataSource = sendGoodsTime;
                cmbSendTime.DisplayMember = "Name";
                cmbSendTime.ValueMember = "Value";
                cmbSendTime.SelectedValue = "-1";
                sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime;
                sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
            }
        }


        #endregion

        /// <summary>
        /// 初始化订单类型列表
        /// </summary>
        /// <param name="orderType"></param>
        public void InitcmbOrderType(IList<Bean> orderType)
        {
            if (orderType != null)
            {
                cmbOrderType.DataSource = null;
                cmbOrderType.DataSource = orderType;
                cmbOrderType.DisplayMember = "Name";
                cmbOrderType.ValueMember = "Value";
                cmbOrderType.SelectedValue = "-1";
                // The value is assigned twice; the second assignment just sets the same sentinel
                // again.
                cmbOrderType.SelectedValue = "-1";
            }
        }
        /// <summary>
        /// 初始化备注颜色列表
        /// </summary>
        /// <param name="remarkColors"></param>
        public void InitcmbRemarkColor(IList<Bean> remarkColors)
        {
            if (remarkColors != null)
            {
                cmbRemarkColor.DataSource = null;
                cmbRemarkColor.DataSource = remarkColors;
                cmbRemarkColor.DisplayMember = "Name";
                cmbRemarkColor.ValueMember = "Value";
                cmbRemarkColor.SelectedValue = "-1";
            }
        }

        /// <summary>
        /// 取出允许的条件
        /// </summary>
        public OrderListHighSearchConditionEntity GetAllCondition()
        {
            // Reads every control at the moment it is called, so it reflects whatever the user
            // left in the dialog. It does not re-run Check.
            OrderListHighSearchConditionEntity model = new OrderListHighSearchConditionEntity();
            // Each state combo's SelectedValue is turned into a string and then into an int by
            // DataConvert. A "-1" sentinel therefore reaches the entity as -1.
            model.shopId = DataConvert.ToInt(cmbShop.SelectedValue.ToString());
            model.payType = DataConvert.ToInt(cmbPayType.SelectedValue.ToString());
            model.orderState = DataConvert.ToInt(cmbOrderState.SelectedValue.ToString());
            model.refundState = DataConvert.ToInt(cmbRefundState.SelectedValue.ToString());
            model.expressPrintState = DataConvert.ToInt(cmbExpressPrintState.SelectedValue.ToString());
            model.sendPrintState = DataConvert.ToInt(cmbSendPrintState.SelectedValue.ToString());
            model.evaluateState = DataConvert.ToInt(cmbEvaluateState.SelectedValue.ToString());
            model.orderType = DataConvert.ToInt(cmbOrderType.SelectedValue.ToString());
            model.billOfLoading = DataConvert.ToInt(cmbBillOfLoading.SelectedValue.ToString());
            // The address filter is hierarchical. City is read only when a real province is
            // chosen, and district only when a real city is chosen. The appended "未选择" entry has
            // Id -1, which counts as not chosen.
            if (cb_p.SelectedValue != null && Convert.ToInt32(cb_p.SelectedValue) != -1)
            {
                string p = cb_p.Text.Trim();
                // Strips one trailing "省" so the stored province is the bare name; for example
                // "X省" becomes "X". Names without that suffix are kept whole.
                if (p.Substring(p.Length - 1, 1) == "省")
                {
                    p = p.Substring(0, p.Length - 1);
                }
                model.addressProvince = p;
                if (cb_city.SelectedValue != null && Convert.ToInt32(cb_city.SelectedValue) != -1)
                {
                    string s = cb_city.Text.Trim();
                    // Likewise drops a single trailing "市" from the city name.
                    if (s.Substring(s.Length - 1, 1) == "市")
                    {
                        s = s.Substring(0, s.Length - 1);
                    }
                    model.addressCity = s;
                    if (cb_d.SelectedValue != null && Convert.ToInt32(cb_d.SelectedValue) != -1)
                    {
                        string t = cb_d.Text.Trim();
                        // For the district, either a trailing "区" or a trailing "县" is removed,
                        // only the last character and only once.
                        if (t.Substring(t.Length - 1, 1) == "区" || t.Substring(t.Length - 1, 1) == "县")
                        {
                            t = t.Substring(0, t.Length - 1);
                        }
                        model.addressDistrict = t;
                    }
                }
            }
            // Remark colour is read after the address block; its order relative to the other
            // fields does not matter, since each field is independent.
            model.remarkColor = DataConvert.ToInt(cmbRemarkColor.SelectedValue.ToString());
            //基本信息
            model.orderCode = txtOrderCode.Text.Trim();
            model.buyerNick = txtBuyerNick.Text.Trim();
            model.productName = txtProductName.Text.Trim();
            model.productCode = txtProductCode.Text.Trim();
            model.receiverName = txtReceiver.Text.Trim();
            model.receiverPhone = txtReceiverPhone.Text.Trim();
            model.receiverAddress = txtReceiverAddress.Text.Trim();
            model.buyerMessage = txtBuyerMessage.Text.Trim();
            model.TradeCode = txtTradeCode.Text.Trim();
            model.paypalAccount = txtPaypalAccount.Text.Trim();
            model.logisticsNo = txtLogisticsNo.Text.Trim();
            model.sellerRemark = txtSellerRemark.Text.Trim();
            //时间条件
            model.orderTimeState = DataConvert.ToInt(cmbOrderTime.SelectedValue);
            model.orderStartTime = DataConvert.ToDateTime(orderStartTimepick.Text);
            model.orderEndTime = DataConvert.ToDateTime(orderEndTimepick.Text);
            model.payTimeState = DataConvert.ToInt(cmbPayTime.SelectedValue);
            model.payStartTime = DataConvert.ToDateTime(payStartTimepick.Text);
            model.payEndTime = DataConvert.ToDateTime(payEndTimepick.Text);
            model.sendtTimeState = DataConvert.ToInt(cmbSendTime.SelectedValue);
            model.sendStartTime = DataConvert.ToDateTime(sendStartTimepick.Text);
            model.sendEndTime = DataConvert.ToDateTime(sendEndTimepick.Text);
            // printTimeState is only -1 or 1; the actual window travels in printStartTime and
            // printEndTime below.
            if (DataConvert.ToString(cmbPrintTime.SelectedValue) == "未选择")
            {
                model.printTimeState = -1;
            }
            else
            {
                model.printTimeState = 1;
            }
            model.printStartTime = DataConvert.ToDateTime(printStartTimepick.Text);
            model.printEndTime = DataConvert.ToDateTime(printEndTimepick.Text);

            // Collects every ticked province check box into one comma-separated string. Ticking
            // two gives "A,B", and ticking none leaves an empty string.
            string province="";
            foreach (Control c in flpProvince.Controls)
            {
                // The panel also holds the clear button, so non-CheckBox controls are skipped by
                // this cast.
                CheckBox cb = c as CheckBox;
                if (cb != null)
                {
                    if (cb.Checked)
                    {
                          string t=c.Text.Trim();
                          // The seven regions tested here are reduced to their short name whenever
                          // it appears anywhere in the label. The checks run in this order and the
                          // first match wins.
                          if (t.IndexOf("澳门") >= 0)
                          {
                              t = "澳门";
                          }
                          else if (t.IndexOf("香港") >= 0)
                          {
                              t = "香港";
                          }
                          else if (t.IndexOf("内蒙古") >= 0)
                          {
                              t = "内蒙古";
                          }
                          else if (t.IndexOf("广西") >= 0)
                          {
                              t = "广西";
                          }
                          else if (t.IndexOf("西藏") >= 0)
                          {
                              t = "西藏";
                          }
                          else if (t.IndexOf("新疆") >= 0)
                          {
                              t = "新疆";
                          }
                          else if (t.IndexOf("宁夏") >= 0)
                          {
                              t = "宁夏";
                          }
                          else
                          {
                              // Every other label has all "省" characters removed, not just a
                              // trailing one as in the cb_p handling above.
                              t = t.Replace("省", "");
                          }
                        province += t + ",";
                    }
                }
            }
            // Removes the comma left after the last name; Trim(',') would also strip any commas at
            // the start.
            province = province.Trim(',');
            model.Province = province;
            
            return model;
        }
        /// <summary>
        /// 选择下单时间
        /// </summary>
        private void cmbOrderTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is treated as "no order-time filter" and disables both pickers, which also
            // exempts this range from Check.
            if (cmbOrderTime.SelectedIndex == 0)
            {
                orderStartTimepick.Enabled = false;
                orderEndTimepick.Enabled = false;
            }
            else
            {
                orderStartTimepick.Enabled = true;
                orderEndTimepick.Enabled = true;
                // The selected value is read as a day count. Values below 30 go back that many
                // days from TaobaoTime; for example 7 gives a start of now minus 7 days and an end
                // of now.
                int days = DataConvert.ToInt(cmbOrderTime.SelectedValue);
                if (days < 30)//最近几天
                {
                    orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(0 - days);
                    orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (days == 30)
                {
                    // 30 is handled as one calendar month back via AddMonths(-1), so the span
                    // follows month lengths rather than being exactly 30 days.
                    orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-1);
                    orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (days == 90)//最近三个月
                {
                    // 90 is three calendar months back. Any other value of 30 or more, such as 60,
                    // enables the pickers but keeps their previous values.
                    orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-3);
                    orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
            }
        }

        /// <summary>
        /// 选择付款时间
        /// </summary>
        private void cmbPayTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rules as the order-time handler: index 0 disables the pay pickers, and the
            // value picks days back, one month or three months.
            if (cmbPayTime.SelectedIndex == 0)
            {
                payStartTimepick.Enabled = false;
                payEndTimepick.Enabled = false;
            }
            else
            {
                payStartTimepick.Enabled = true;
                payEndTimepick.Enabled = true;
                int days = DataConvert.ToInt(cmbPayTime.SelectedValue);
                if (days < 30) //最近几天
                {
                    payStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(0 - days);
                    payEndTimepick.Value = ToolServer.Taobao.TaobaoTime;

                }
                else if (days == 30)
                {
                    payStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-1);
                    payEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (days == 90)//最近三个月
                {
                    payStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-3);
                    payEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
            }
        }

        /// <summary>
        /// 选择发货时间
        /// </summary>
        private void cmbSendTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same scheme again for the send-time pickers.
            if (cmbSendTime.SelectedIndex == 0)
            {
                sendStartTimepick.Enabled = false;
                sendEndTimepick.Enabled = false;
            }
            else
            {
                sendStartTimepick.Enabled = true;
                sendEndTimepick.Enabled = true;
                int days = DataConvert.ToInt(cmbSendTime.SelectedValue);
                if (days < 30) //最近几天
                {
                    sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(0 - days);
                    sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (days == 30)
                {
                    sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-1);
                    sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (days == 90)//最近三个月
                {
                    sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-3);
                    sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Marks the result as Cancel and then closes the form explicitly.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 确定
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // On failure DialogResult is set to None, so the modal dialog stays open after the
            // message and the input can be corrected.
            if (Check())
            {
                // Check has already passed, so the OK result lets the modal dialog close.
                this.DialogResult = DialogResult.OK;
                return;
            }
            this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// 检查时间控件
        /// </summary>
        /// <returns></returns>
        private bool Check()
        {
            // Collects every reversed range before reporting, so one message covers all three
            // pairs. Equal start and end pass, because only strictly earlier ends fail.
            bool result = true;
            // A range is compared only while its end picker is enabled. The designer leaves
            // orderEndTimepick enabled, so the order range is checked from the start until
            // cmbOrderTime is moved to index 0.
            if (orderEndTimepick.Enabled && orderEndTimepick.Value < orderStartTimepick.Value)
            {
                result = false;
            }
            if (payEndTimepick.Enabled && payEndTimepick.Value < payStartTimepick.Value)
            {
                result = false;
            }
            // The print-time pickers are not compared here; only the order, pay and send ranges
            // are.
            if (sendEndTimepick.Enabled && sendEndTimepick.Value < sendStartTimepick.Value)
            {
                result = false;
            }

            if (!result)
            {
                XtraMessageBox.Show("时间条件中的开始时间应小于结束时间", "提示",
                                 MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
            return result;
        }

        #region 省市级联
        /// <summary>
        /// 绑定省
        /// </summary>
        private void BindPro()
        {
            // Unbinding first means an empty or null lookup leaves cb_p with no items at all
            // rather than an old list.
            cb_p.DataSource = null;
            Renrafen.ToolBox.DbEntity.Sys_sysDistrict sysdistrict = new Renrafen.ToolBox.DbEntity.Sys_sysDistrict();
            // Sentinel entry meaning "no province". Its Id of -1 is what cb_p_SelectedIndexChanged
            // and GetAllCondition treat as unset.
            sysdistrict.Id = -1;
            sysdistrict.District = "未选择";

            IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> list= ToolServer.BaseData.GetDistrictByParentId(1, 0);
            if (list == null || list.Count < 1)
            {
                return;
            }
            // The sentinel is appended to the end of the list returned by the lookup, so it
            // appears last in the drop-down, not first.
            list.Add(sysdistrict);
            cb_p.ValueMember = "Id";
            cb_p.DisplayMember = "District";
            // Value and display members are set before DataSource so the items bind with Id and
            // District from the outset.
            cb_p.DataSource = list;
            // Selecting the sentinel runs the cascade handler with -1, which leaves cb_city
            // unbound.
            cb_p.SelectedValue = -1;
        }

        /// <summary>
        /// 绑定城市
        /// </summary>
        private void BindCity(int districtId)
        {
            cb_city.DataSource = null;

            Renrafen.ToolBox.DbEntity.Sys_sysDistrict sysdistrict = new Renrafen.ToolBox.DbEntity.Sys_sysDistrict();
            sysdistrict.Id = -1;
            sysdistrict.District = "未选择";

            // Loads the children of the chosen province id. An empty result returns early with
            // cb_city already cleared.
            IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> list= ToolServer.BaseData.GetDistrictByParentId(1, districtId);
            if (list == null || list.Count < 1)
            {
                return;
            }
            list.Add(sysdistrict);
            cb_city.ValueMember = "Id";
            cb_city.DisplayMember = "District";
            cb_city.DataSource = list;
            // Preselecting -1 triggers cb_city_SelectedIndexChanged, which clears the district
            // combo for the new province.
            cb_city.SelectedValue = -1;
        }

        /// <summary>
        /// 绑定区县
        /// </summary>
        private void BindD(int districtId)
        {
            cb_d.DataSource = null;

            Renrafen.ToolBox.DbEntity.Sys_sysDistrict sysdistrict = new Renrafen.ToolBox.DbEntity.Sys_sysDistrict();
            sysdistrict.Id = -1;
            sysdistrict.District = "未选择";

            // Same lookup, one level down, keyed by the chosen city id.
            IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> list= ToolServer.BaseData.GetDistrictByParentId(1, districtId);
            if (list == null || list.Count < 1)
            {
                return;
            }
            list.Add(sysdistrict);
            cb_d.ValueMember = "Id";
            cb_d.DisplayMember = "District";
            cb_d.DataSource = list;
            cb_d.SelectedValue = -1;
        }

        /// <summary>
        /// 选择省级下拉框事件
        /// </summary>
        private void cb_p_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only positive ids load children, so the -1 sentinel or a missing value (converted by
            // DataConvert) clears the city list instead.
            int districtid = DataConvert.ToInt(cb_p.SelectedValue);
            if (districtid > 0)
            {
                BindCity(districtid);
            }
            else
            {
                cb_city.DataSource = null;
            }
        }
        /// <summary>
        /// 选择市级下拉框
        /// </summary>
        private void cb_city_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirrors the province handler for the district level.
            int districtid = DataConvert.ToInt(cb_city.SelectedValue);
            if (districtid > 0)
            {
                BindD(districtid);
            }
            else
            {
                cb_d.DataSource = null;
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the province check boxes from the address lookup and colours them by the user's
        /// saved groups. The clear button is added last.
        /// </summary>
        private void setProvincePanel()
        {
            flpProvince.Controls.Clear();
            IList<Renrafen.ToolBox.DbEntity.Sys_sysAddress> list=ToolServer.BaseData.GetAddressBySysIdAndParentId(1, 0);
            // The saved value is a ';'-separated list of groups, each group a ','-separated list
            // of name fragments. The config key is the same one that btnClear_Click blanks out.
            string defaultProvince=ToolServer.ConfigData.GetUserConfig("AppConfig", "AliDefaultProvince", "AliDefaultProvince", "");

            //分组
            string[] strs = defaultProvince.Split(';');
            Dictionary<string, Color> dic = new Dictionary<string, Color>();
            Random r = new Random();
            foreach (string s in strs)
            {
                // Duplicate and empty groups are skipped, so each distinct group gets exactly one
                // colour.
                if (!dic.ContainsKey(s)&&!string.IsNullOrEmpty(s))
                {
                    // r.Next(color.Count) picks an index from 0 to 9, so colours differ between
                    // openings of the dialog.
                    dic.Add(s, color[r.Next(color.Count)]);
                }
            }

            foreach (var i in list)
            {
                CheckBox cb = new CheckBox();
                cb.Width = 65;
                cb.Text = i.Address;
                // The address Id is kept in Tag, though GetAllCondition uses only the label text.
                cb.Tag = i.Id;

                
                //染色
                foreach (string s in dic.Keys)
                {
                    // isBreak stays true while no fragment of this group matches. Setting it false
                    // stops the outer loop, so a box takes the colour of the first matching group
                    // in the dictionary's order.
                    bool isBreak = true;
                    foreach (var ss in s.Split(','))
                    {
                        // Matching is by substring, so a fragment such as "广" colours every label
                        // that contains that character.
                        if (!string.IsNullOrEmpty(ss)&&cb.Text.IndexOf(ss)>=0)
                        {
                            cb.ForeColor = dic[s];
                            isBreak = false;
                            break;
                        }
                    }
                    if (!isBreak) { break; }
                }
                
                
                flpProvince.Controls.Add(cb);
            }


            // The clear button lives inside the same flow panel, which is why GetAllCondition
            // filters the controls by type.
            Button b = new Button();
            b.Width = 120;
            b.Text = "清除省份选择缓存";
            b.Click += new EventHandler(btnClear_Click);
            flpProvince.Controls.Add(b);
        }

        /// <summary>
        /// 初始化快递单打印时间列表
        /// </summary>
        public void InitCmbPrintTime() {

            // Builds the list from the saved comma-separated print times, framed by "未选择" first
            // and "自定义" last. Empty entries from doubled commas are dropped.
            cmbPrintTime.DataSource = null;
            string aliPrintTime = ToolServer.ConfigData.GetUserConfig("AppConfig", "ALiPrintTime", "ALiPrintTime", "");
            
            string[] strArr = aliPrintTime.Split(',');
            IList<string> list = new List<string>();
            list.Add("未选择");
            foreach(string s in strArr ){
                if (!string.IsNullOrEmpty(s))
                {
                    list.Add(s);
                }
            }
            list.Add("自定义");
            // The list is plain strings with no ValueMember, so the handler below compares
            // SelectedItem text.
            cmbPrintTime.DataSource = list;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Blanks the saved province groups and rebuilds the panel, which drops all colouring
            // and any ticks the user had made.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "AliDefaultProvince", "AliDefaultProvince", "");
            flpProvince.Controls.Clear();
            setProvincePanel();
        }

        private void cmbPrintTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "未选择" disables both print pickers; any other choice enables them.
            if (DataConvert.ToString(cmbPrintTime.SelectedItem) == "未选择")
            {
                printStartTimepick.Enabled = false;
                printEndTimepick.Enabled = false;
            }
            else {
                printStartTimepick.Enabled = true;
                printEndTimepick.Enabled = true;
                if (DataConvert.ToString(cmbPrintTime.SelectedItem) == "自定义")
                {
                    // "自定义" presets a one-day window ending at the current TaobaoTime, which the
                    // user can then edit.
                    printStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(-1);
                    printEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else {

                    // Other entries are parsed as timestamps. A parsed time T yields a 40-second
                    // window from T minus 20 s to T plus 20 s. An entry that DataConvert cannot
                    // parse gives MinValue and leaves the pickers unchanged.
                    DateTime dt=DataConvert.ToDateTime(cmbPrintTime.SelectedItem);
                    if (dt != DateTime.MinValue)
                    {
                        printStartTimepick.Value = dt.AddSeconds(-20);
                        printEndTimepick.Value = dt.AddSeconds(20);
                    }
                }
            }
        }

        
    }
}
