/*
 * Builds an advanced order search dialog and turns the user's choices into one
 * OrderListHighSearchConditionEntity. The constructor fills only the province/city/district
 * cascade and the province checkbox panel. Every other combo box is filled only through the public
 * Init methods, and these must run before GetAllCondition, which calls ToString on their
 * SelectedValue. The time combos, the print-time combo and the address combos drive picker
 * enablement and child lists through their SelectedIndexChanged handlers. btnOK_Click validates
 * through Check, then sets DialogResult OK. GetAllCondition then reads every control, so it is
 * meant to be called after the dialog has returned OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.OrderPrint.View
{
    public partial class HighSearchView : XtraForm
    {
        /// <summary>
        /// Ten colors for the province panel. setProvincePanel gives each configured province group
        /// one of these at random, so two groups can end up with the same color.
        /// </summary>
        List<Color> color = new List<Color> { Color.Blue, Color.Red, Color.Green, Color.GreenYellow, Color.Orange, Color.OrangeRed, Color.Purple, Color.RoyalBlue, Color.Pink, Color.PowderBlue };
        /// <summary>
        /// The order matters. InitializeComponent must create cb_p and flpProvince before BindPro
        /// and setProvincePanel fill them.
        /// </summary>
        public HighSearchView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            BindPro();
            setProvincePanel();
        }


        /// <summary>
        /// Rebinds the shop list with images. Clearing DataSource first drops any earlier binding.
        /// SelectedIndex = 0 then picks the first shop, so the list is expected to hold at least
        /// one entry.
        /// </summary>
        public void InitcmbShop(IList<BeanWithImg> shopListImg)
        {
            if (shopListImg != null)
            {
                cmbShop.DataSource = null;
                cmbShop.DataSource = shopListImg;
                cmbShop.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Each InitcmbXxx method follows the same pattern. A null list leaves the combo as it is.
        /// Otherwise the method unbinds, rebinds, sets Name/Value as the display and value members,
        /// and preselects the entry whose Value is "-1".
        /// </summary>
        public void InitcmbPayType(IList<Bean> payTypeList)
        {
            if (payTypeList != null)
            {
                cmbPayType.DataSource = null;
                cmbPayType.DataSource = payTypeList;
                cmbPayType.DisplayMember = "Name";
                cmbPayType.ValueMember = "Value";
                cmbPayType.SelectedValue = "-1";
            }
        }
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
        /// Unlike its sibling methods, this one preselects the entry whose Value is "-2", so the
        /// refund list must contain such an entry.
        /// </summary>
        public void InitcmbRefundState(IList<Bean> refundStateList)
        {
            if (refundStateList != null)
            {
                cmbRefundState.DataSource = null;
                cmbRefundState.DataSource = refundStateList;
                cmbRefundState.DisplayMember = "Name";
                cmbRefundState.ValueMember = "Value";
                cmbRefundState.SelectedValue = "-2";
            }
        }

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

        /// <summary>
        /// The order pickers are reset to ToolServer.Taobao.TaobaoTime even when the list is null.
        /// The pay and send versions below reset their pickers only inside the null check.
        /// </summary>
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
            // Binding DataSource and SelectedValue above can raise
            // cmbOrderTime_SelectedIndexChanged, which may move the pickers. These two lines set
            // both ends back to the same instant afterwards.
            orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime;
            orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
        }

        public void InitcmbPayTime(IList<Bean> PayTimeList)
        {
            if (PayTimeList != null)
            {
                cmbPayTime.DataSource = null;
                cmbPayTime.DataSource = PayTimeList;
                cmbPayTime.DisplayMember = "Name";
                cmbPayTime.ValueMember = "Value";
                cmbPayTime.SelectedValue = "-1";
                payStartTimepick.Value = ToolServer.Taobao.TaobaoTime;
                payEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
            }
        }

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
        /// Builds a fixed list of searchable fields. The first entry has an empty name and Value
        /// "-1", meaning that no field is chosen.
        /// </summary>
        public void InitcmbInfoName()
        {
            IList<Bean> nameList = new List<Bean>();
            nameList.Add(new Bean("", "-1"));
            nameList.Add(new Bean("订单编号", "orderCode"));
            nameList.Add(new Bean("买家昵称", "buyerNick"));
            nameList.Add(new Bean("商品名称", "productName"));
            nameList.Add(new Bean("商家编码", "productCode"));
            nameList.Add(new Bean("收货人名称", "receiverName"));
            nameList.Add(new Bean("收货人联系方式", "receiverPhone"));
            nameList.Add(new Bean("收货人地址", "receiverAddress"));
            nameList.Add(new Bean("交易号", "TradeCode"));
            nameList.Add(new Bean("运单号", "logisticsNo"));
            nameList.Add(new Bean("支付宝/财付通", "paypalAccount"));
            nameList.Add(new Bean("买家留言", "buyerMessage"));
            nameList.Add(new Bean("卖家留言", "sellerRemark"));

            cmbInfoName.DataSource = null;
            cmbInfoName.DataSource = nameList;
            cmbInfoName.DisplayMember = "Name";
            cmbInfoName.ValueMember = "Value";
            // Restores the field value that btnOK_Click last saved under the same config section
            // and keys. An empty stored value falls back to the blank "-1" entry.
            string c = ToolServer.ConfigData.GetUserConfig("AppConfig", "HighSearchConditionName", "HighSearchConditionNameValue", "");
            if (string.IsNullOrEmpty(c))
            {
                cmbInfoName.SelectedValue = "-1";
            }
            else
                cmbInfoName.SelectedValue = c;



        }
        /// <summary>
        /// 获取所有查询条件
        /// </summary>
        /// <returns></returns>
        public OrderListHighSearchConditionEntity GetAllCondition()
        {
            // Copies every filter into a new entity. Numeric combos go through DataConvert.ToInt
            // on their selected Value, so each of those combos must already be bound, or ToString
            // on a null SelectedValue fails.
            OrderListHighSearchConditionEntity conditionEntity = new OrderListHighSearchConditionEntity();
            conditionEntity.shopId = DataConvert.ToInt(cmbShop.SelectedValue.ToString());
            conditionEntity.payType = DataConvert.ToInt(cmbPayType.SelectedValue.ToString());
            conditionEntity.orderState = DataConvert.ToInt(cmbOrderState.SelectedValue.ToString());
            conditionEntity.refundState = DataConvert.ToInt(cmbRefundState.SelectedValue.ToString());
            conditionEntity.expressPrintState = DataConvert.ToInt(cmbExpressPrintState.SelectedValue.ToString());
            conditionEntity.sendPrintState = DataConvert.ToInt(cmbSendPrintState.SelectedValue.ToString());
            conditionEntity.evaluateState = DataConvert.ToInt(cmbEvaluateState.SelectedValue.ToString());
            conditionEntity.billOfLoading = DataConvert.ToInt(cmbBillOfLoading.SelectedValue.ToString());

            string province, city, district, scanSearch, selectInfoValue, Province;
            // The address filter is hierarchical. A city is read only when a province is chosen,
            // and a district only when a city is chosen. The "未选择" placeholder has Id -1, so it
            // counts as no choice at that level.
            if (cb_p.SelectedValue != null && Convert.ToInt32(cb_p.SelectedValue) != -1)
            {
                province = cb_p.Text.Trim();
                // Drops one trailing province suffix character, so "浙江省" becomes "浙江". The code
                // assumes the text is not empty, because Substring(Length - 1) needs at least one
                // character.
                if (province.Substring(province.Length - 1, 1) == "省")
                {
                    province = province.Substring(0, province.Length - 1);
                }
                conditionEntity.addressProvince = province;

                if (cb_city.SelectedValue != null && Convert.ToInt32(cb_city.SelectedValue) != -1)
                {
                    city = cb_city.Text.Trim();
                    // Drops a trailing city suffix in the same way: "杭州市" becomes "杭州".
                    if (city.Substring(city.Length - 1, 1) == "市")
                    {
                        city = city.Substring(0, city.Length - 1);
                    }
                    conditionEntity.addressCity = city;

                    if (cb_d.SelectedValue != null && Convert.ToInt32(cb_d.SelectedValue) != -1)
                    {
                        district = cb_d.Text.Trim();
                        // Districts lose either of two suffix characters, so "西湖区" becomes "西湖"
                        // and a name ending in "县" is trimmed the same way.
                        if (district.Substring(district.Length - 1, 1) == "区" || district.Substring(district.Length - 1, 1) == "县")
                        {
                            district = district.Substring(0, district.Length - 1);
                        }
                        conditionEntity.addressDistrict = district;
                    }
                }
            }
            conditionEntity.remarkColor = DataConvert.ToInt(cmbRemarkColor.SelectedValue.ToString());
            selectInfoValue = txbInfoValue.Text.Trim();
            // Routes the single free-text value to one entity field, chosen by the combo's display
            // text rather than its Value. The blank "-1" entry has empty text and reaches default,
            // so any typed value is dropped. Check blocks that case before OK.
            string strName = cmbInfoName.Text;
            switch (strName)
            {
                case "订单编号":
                    conditionEntity.orderCode = selectInfoValue;
                    break;
                case "买家昵称":
                    conditionEntity.buyerNick = selectInfoValue;
                    break;
                case "商品名称":
                    conditionEntity.productName = selectInfoValue;
                    break;
                case "商家编码":
                    conditionEntity.productCode = selectInfoValue;
                    break;
                case "收货人名称":
                    conditionEntity.receiverName = selectInfoValue;
                    break;
                case "收货人联系方式":
                    conditionEntity.receiverPhone = selectInfoValue;
                    break;
                case "收货人地址":
                    conditionEntity.receiverAddress = selectInfoValue;
                    break;
                case "买家留言":
                    conditionEntity.buyerMessage = selectInfoValue;
                    break;
                case "交易号":
                    conditionEntity.TradeCode = selectInfoValue;
                    break;
                case "支付宝/财付通":
                    conditionEntity.paypalAccount = selectInfoValue;
                    break;
                case "运单号":
                    conditionEntity.logisticsNo = selectInfoValue;
                    break;
                case "卖家留言":
                    conditionEntity.sellerRemark = selectInfoValue;
                    break;
                default:
                    break;
            }
            // Each scanned code sits on its own line in the multiline box. Turning CRLF into
            // commas makes "A\r\nB" become "A,B". A lone "\n" is left unchanged.
            scanSearch = txbScanText.Text.Trim();
            conditionEntity.scanSearch = scanSearch.Replace("\r\n", ",");

           //时间查询条件
            conditionEntity.orderTimeState = DataConvert.ToInt(cmbOrderTime.SelectedValue);
            // Dates are re-parsed from the picker Text, whose custom format "yyyy-MM-dd HH:mm:ss"
            // keeps seconds. The dates are filled in even when the pickers are disabled, so the
            // matching *TimeState value is what says whether a range applies.
            conditionEntity.orderStartTime = DataConvert.ToDateTime(orderStartTimepick.Text);
            conditionEntity.orderEndTime = DataConvert.ToDateTime(orderEndTimepick.Text);
            conditionEntity.payTimeState = DataConvert.ToInt(cmbPayTime.SelectedValue);
            conditionEntity.payStartTime = DataConvert.ToDateTime(payStartTimepick.Text);
            conditionEntity.payEndTime = DataConvert.ToDateTime(payEndTimepick.Text);
            conditionEntity.sendtTimeState = DataConvert.ToInt(cmbSendTime.SelectedValue);
            conditionEntity.sendStartTime = DataConvert.ToDateTime(sendStartTimepick.Text);
            conditionEntity.sendEndTime = DataConvert.ToDateTime(sendEndTimepick.Text);
            //快递单打印时间
            if (DataConvert.ToString(cmbPrintTime.SelectedValue) == "未选择")
            {
                // SelectedValue of this string-bound combo is the string itself. "未选择" maps to -1,
                // and any preset time or "自定义" maps to 1.
                conditionEntity.printTimeState = -1;
            }
            else
            {
                conditionEntity.printTimeState = 1;
            }

            conditionEntity.printStartTime = DataConvert.ToDateTime(printStartTimepick.Text);
            conditionEntity.printEndTime = DataConvert.ToDateTime(printEndTimepick.Text);
             // Joins the short names of all checked province boxes into one comma list. For
             // example, checking "广东省" and "浙江省" yields "广东,浙江" once the trailing comma is
             // trimmed.
             Province = "";
            foreach (Control c in flpProvince.Controls)
            {
                // flpProvince also holds the clear button, so only CheckBox controls are
                // considered.
                if (c as CheckBox != null && ((CheckBox)c).Checked)
                {
                    string value = c.Text.Trim();
                    // Region names that do not end in "省" are cut down to their core name by
                    // substring match, so "内蒙古自治区" becomes "内蒙古". Every other name only loses "省".
                    if (value.IndexOf("澳门") >= 0)
                    {
                        value = "澳门";
                    }
                    else if (value.IndexOf("香港") >= 0)
                    {
                        value = "香港";
                    }
                    else if (value.IndexOf("内蒙古") >= 0)
                    {
                        value = "内蒙古";
                    }
                    else if (value.IndexOf("广西") >= 0)
                    {
                        value = "广西";
                    }
                    else if (value.IndexOf("西藏") >= 0)
                    {
                        value = "西藏";
                    }
                    else if (value.IndexOf("新疆") >= 0)
                    {
                        value = "新疆";
                    }
                    else if (value.IndexOf("宁夏") >= 0)
                    {
                        value = "宁夏";
                    }
                    else
                    {
                        value = value.Replace("省", "");
                    }

                    Province += value + ",";
                }
            }
            Province = Province.Trim(',');
            conditionEntity.Province = Province;


            return conditionEntity;
        }

        /// <summary>
        /// The three time-range handlers share the same rule. Index 0 disables both pickers, and
        /// any other choice enables them. The selected Value is read as a day count measured back
        /// from ToolServer.Taobao.TaobaoTime.
        /// </summary>
        private void cmbOrderTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbOrderTime.SelectedIndex == 0)
            {
                orderStartTimepick.Enabled = false;
                orderEndTimepick.Enabled = false;
                return;
            }
            orderStartTimepick.Enabled = true;
            orderEndTimepick.Enabled = true;
            int day = DataConvert.ToInt(cmbOrderTime.SelectedValue);
            // Below 30 the count is exact days: 7 sets the start seven days back and the end to
            // now. Exactly 30 and 90 use calendar months (one and three). Any other value of 30 or
            // more leaves the enabled pickers at their current dates.
            if (day < 30)
            {
                orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(0 - day);
                orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
            }
            else if (day == 30)
            {
                orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-1);
                orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
            }
            else if (day == 90)
            {
                orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-3);
                orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
            }
        }

        private void cmbPayTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPayTime.SelectedIndex == 0)
            {
                payStartTimepick.Enabled = false;
                payEndTimepick.Enabled = false;
                return;
            }
            payStartTimepick.Enabled = true;
            payEndTimepick.Enabled = true;
            int day = DataConvert.ToInt(cmbPayTime.SelectedValue);
            if (day < 30)
            {
                payStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(0 - day);
                payEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
            }
            else if (day == 30)
            {
                payStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-1);
                payEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
            }
            else if (day == 90)
            {
                payStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-3);
                payEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
            }
        }

        private void cmbSendTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSendTime.SelectedIndex == 0)
            {
                sendStartTimepick.Enabled = false;
                sendEndTimepick.Enabled = false;
                return;
            }
            sendStartTimepick.Enabled = true;
            sendEndTimepick.Enabled = true;
            int day = DataConvert.ToInt(cmbSendTime.SelectedValue);
            if (day < 30)
            {
                sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(0 - day);
                sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
            }
            else if (day == 30)
            {
                sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-1);
                sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
            }
            else if (day == 90)
            {
                sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-3);
                sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
            }
        }

        /// <summary>
        /// Setting DialogResult alone would close a modal form. The explicit Close also covers the
        /// form when it is shown modeless.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// DialogResult is set only when Check passes, so a failed check keeps the dialog open for
        /// correction. The chosen field name is saved for InitcmbInfoName to restore next time.
        /// cmbInfoName must be bound, because ToString is called on its SelectedValue.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Check())
            {
                this.DialogResult = DialogResult.OK;

                ToolServer.ConfigData.SetUserConfig("AppConfig", "HighSearchConditionName", "HighSearchConditionNameValue", cmbInfoName.SelectedValue.ToString());
            }
        }

        private bool Check()
        {
            // Only ranges whose end picker is enabled are compared. An end equal to the start is
            // accepted, and only an end earlier than the start fails. All three pairs are checked
            // before one message is shown.
            bool timesValid = true;
            if (orderEndTimepick.Enabled)
            {
                if (orderEndTimepick.Value < orderStartTimepick.Value)
                {
                    timesValid = false;
                }
            }
            if (payEndTimepick.Enabled)
            {
                if (payEndTimepick.Value < payStartTimepick.Value)
                {
                    timesValid = false;
                }
            }
            if (sendEndTimepick.Enabled)
            {
                if (sendEndTimepick.Value < sendStartTimepick.Value)
                {
                    timesValid = false;
                }
            }
            if (!timesValid)
            {
                XtraMessageBox.Show("时间条件中的开始时间应小于结束时间", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // Typing a value without picking a field name would be silently ignored by
            // GetAllCondition's switch, so this check stops it here.
            if (string.IsNullOrEmpty(cmbInfoName.Text) && !string.IsNullOrEmpty(txbInfoValue.Text))
            {
                XtraMessageBox.Show("请选择要查询的条件名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        #region 收货人省市区加载

        /// <summary>
        /// Loads the top-level districts (parent 0) and appends a "未选择" placeholder with Id -1 at
        /// the end of the returned list, then selects it. A null or empty result returns early and
        /// leaves cb_p unbound.
        /// </summary>
        private void BindPro()
        {
            cb_p.DataSource = null;
            Sys_sysDistrict ditem = new Sys_sysDistrict();
            ditem.Id = -1;
            ditem.District = "未选择";

            IList<Sys_sysDistrict> plist = ToolServer.BaseData.GetDistrictByParentId(1, 0);
            if (plist == null || plist.Count < 1)
            {
                return;
            }
            plist.Add(ditem);
            // ValueMember and DisplayMember are set before DataSource. That way, when binding
            // raises cb_p_SelectedIndexChanged, SelectedValue is already the Id that the handler
            // reads.
            cb_p.ValueMember = "Id";
            cb_p.DisplayMember = "District";
            cb_p.DataSource = plist;
            cb_p.SelectedValue = -1;
        }

        /// <summary>
        /// Same pattern as BindPro, using the chosen province Id as the parent. When no child rows
        /// exist, cb_city stays unbound, and GetAllCondition then sees a null SelectedValue and
        /// skips the city.
        /// </summary>
        private void BindCity(int districtId)
        {
            cb_city.DataSource = null;
            Sys_sysDistrict ditem = new Sys_sysDistrict();
            ditem.Id = -1;
            ditem.District = "未选择";

            IList<Sys_sysDistrict> clist = ToolServer.BaseData.GetDistrictByParentId(1, districtId);
            if (clist == null || clist.Count < 1)
            {
                return;
            }
            clist.Add(ditem);
            cb_city.ValueMember = "Id";
            cb_city.DisplayMember = "District";
            cb_city.DataSource = clist;
            cb_city.SelectedValue = -1;
        }

        /// <summary>
        /// Loads the districts under the chosen city. It follows the same placeholder and
        /// early-return rules as BindCity.
        /// </summary>
        private void BindD(int districtId)
        {
            cb_d.DataSource = null;
            Sys_sysDistrict ditem = new Sys_sysDistrict();
            ditem.Id = -1;
            ditem.District = "未选择";

            IList<Sys_sysDistrict> dlist = ToolServer.BaseData.GetDistrictByParentId(1, districtId);
            if (dlist == null || dlist.Count < 1)
            {
                return;
            }
            dlist.Add(ditem);
            cb_d.ValueMember = "Id";
            cb_d.DisplayMember = "District";
            cb_d.DataSource = dlist;
            cb_d.SelectedValue = -1;
        }

        /// <summary>
        /// Only a positive Id loads child cities. The -1 placeholder or an unbound value
        /// (DataConvert result not above 0) clears the city list instead, so the city list never
        /// shows cities of a province that is no longer selected.
        /// </summary>
        private void cb_p_SelectedIndexChanged(object sender, EventArgs e)
        {
            int pid = DataConvert.ToInt(cb_p.SelectedValue);
            if (pid > 0)
            {
                BindCity(pid);
            }
            else
            {
                cb_city.DataSource = null;
            }
        }

        /// <summary>
        /// Mirrors cb_p_SelectedIndexChanged one level down, loading or clearing the district list.
        /// </summary>
        private void cb_city_SelectedIndexChanged(object sender, EventArgs e)
        {
            int cid = DataConvert.ToInt(cb_city.SelectedValue);
            if (cid > 0)
            {
                BindD(cid);
            }
            else
            {
                cb_d.DataSource = null;
            }
        }

        #endregion

        #region 收货人省份加载
        /// <summary>
        /// 设置收货人省份面板
        /// </summary>
        private void setProvincePanel()
        {
            // Rebuilds the panel from scratch, so any checked states are lost on every call.
            flpProvince.Controls.Clear();
            IList<Sys_sysAddress> addressList = ToolServer.BaseData.GetAddressBySysIdAndParentId(1, 0);
            // TBDefaultProvince holds groups separated by ';', and each group may list names
            // separated by ','. Blank groups and repeated groups are skipped, and each remaining
            // group gets one random color.
            string[] provinceDefaultBG = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBDefaultProvince", "TBDefaultProvince", "").Split(';');
            Dictionary<string, Color> dicPro = new Dictionary<string, Color>();
            Random r = new Random();
            foreach (string p in provinceDefaultBG)
            {
                if (!dicPro.ContainsKey(p) && !string.IsNullOrEmpty(p))
                {
                    dicPro.Add(p, color[r.Next(color.Count)]);
                }
            }
            foreach (Sys_sysAddress address in addressList)
            {
                CheckBox chk = new CheckBox();
                chk.Width = 65;
                chk.Text = address.Address;
                chk.Tag = address.Id;
                // The first group with any name found inside the checkbox text sets the ForeColor.
                // For example, with "广东,广西;浙江", a box "广西壮族自治区" takes the first group's color, and
                // the scan of later groups stops.
                foreach (string str in dicPro.Keys)
                {
                    bool noGroupMatched = true;
                    foreach (string s in str.Split(','))
                    {
                        if (!string.IsNullOrEmpty(s) && chk.Text.IndexOf(s) >= 0)
                        {
                            chk.ForeColor = dicPro[str];
                            noGroupMatched = false;
                            break;
                        }
                    }
                    if (!noGroupMatched)
                    {
                        break;
                    }
                }
                flpProvince.Controls.Add(chk);
            }
            // The clear button is added last, so it always follows the province checkboxes in the
            // flow layout.
            Button btnClear = new Button();
            btnClear.Width = 120;
            btnClear.Text = "清除省份选择缓存";
            btnClear.Click += new EventHandler(btnClear_Click);
            flpProvince.Controls.Add(btnClear);
        }
        /// <summary>
        /// Fills the print-time combo with plain strings. "未选择" comes first, then each non-empty
        /// comma-separated entry from TBPrintTime, then "自定义" last. No ValueMember is set, so
        /// SelectedValue equals the item text, which GetAllCondition relies on.
        /// </summary>
        public void InitCmbPrintTime()
        {
            cmbPrintTime.DataSource = null;
            string[] printTime = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBPrintTime", "TBPrintTime", "").Split(',');
            IList<string> list = new List<string>();
            list.Add("未选择");
            foreach (string time in printTime)
            {
                if (!string.IsNullOrEmpty(time))
                {
                    list.Add(time);
                }
            }
            list.Add("自定义");
            cmbPrintTime.DataSource = list;
        }

        /// <summary>
        /// Wipes the stored province groups and rebuilds the panel, so every box returns to the
        /// default color and all boxes are unchecked.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "TBDefaultProvince", "TBDefaultProvince", "");
            flpProvince.Controls.Clear();
            this.setProvincePanel();
        }
              #endregion

        private void cmbPrintTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "未选择" disables both print pickers, and GetAllCondition then reports printTimeState
            // -1.
            if (DataConvert.ToString(cmbPrintTime.SelectedItem) == "未选择")
            {
                printStartTimepick.Enabled = false;
                printEndTimepick.Enabled = false;
                return;
            }
            printStartTimepick.Enabled = true;
            printEndTimepick.Enabled = true;
            // "自定义" presets a one-day window ending at ToolServer.Taobao.TaobaoTime and leaves the
            // pickers enabled for manual editing.
            if (DataConvert.ToString(cmbPrintTime.SelectedItem) == "自定义")
            {
                printStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(-1);
                printEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                return;
            }
            // Any other entry is parsed as a stored print time T and turned into a 40-second
            // window from T−20s to T+20s. Text that DataConvert cannot parse gives MinValue, and
            // the pickers keep their previous dates.
            DateTime dt = DataConvert.ToDateTime(cmbPrintTime.SelectedItem);
            if (dt != DateTime.MinValue)
            {
                printStartTimepick.Value = dt.AddSeconds(-20);
                printEndTimepick.Value = dt.AddSeconds(20);
            }
           
         
        }
    }
}
