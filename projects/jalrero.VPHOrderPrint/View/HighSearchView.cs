/*
 * Collects advanced order-search criteria into one dialog: a shop, four print or order state
 * lists, a cascading province, city and district picker, several free-text fields, three time
 * ranges, and a panel of province checkboxes. The caller fills the lists through the public Init
 * methods, and GetAllCondition later reads every control into a new
 * OrderListHighSearchConditionEntity. Choosing a province rebinds the cities, and choosing a city
 * rebinds the districts. The province checkboxes are coloured from the user setting
 * VPHDefaultProvince, and a button in the same panel clears that setting. btnOK only accepts the
 * dialog when Check finds every enabled time range ordered start before end.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using System.Collections.Generic;
using System.Web;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using jalrero.Common;

namespace jalrero.VPHOrderPrint.View
{
    public partial class HighSearchView : XtraForm
    {
        /// <summary>
        /// Palette for the province groups read in setProvincePanel. Each group gets a random
        /// entry, so two groups can share a colour, and colours change each time the panel is
        /// built.
        /// </summary>
        List<Color> color = new List<Color>() { Color.Blue, Color.Red, Color.Green, Color.GreenYellow, Color.Orange, Color.OrangeRed, Color.Purple, Color.RoyalBlue, Color.Pink, Color.PowderBlue };
        /// <summary>
        /// BindPro runs before setProvincePanel, and both read base data through
        /// ToolServer.BaseData while the form is being constructed.
        /// </summary>
        public HighSearchView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            //省市地区数据绑定
            BindPro();
            //绑定省份面板
            setProvincePanel();
        }

        #region 数据填充

        /// <summary>
        /// Index 0 is selected, so the list must hold at least one shop. Nulling DataSource first
        /// drops the old binding, so a repeat call replaces the items.
        /// </summary>
        public void InitcmbShop(IList<BeanWithImg> shopListImg)
        {
            if (shopListImg != null)
            {
                this.cmbShop.DataSource = null;
                this.cmbShop.DataSource = shopListImg;
                this.cmbShop.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Preselects the entry whose Value is the string "-1". GetAllCondition calls ToString on
        /// SelectedValue, so this combo and the other state combos need a selection before it runs.
        /// </summary>
        public void InitcmbOrderState(IList<Bean> orderStateList)
        {
            if (orderStateList != null)
            {
                this.cmbOrderState.DataSource = null;
                this.cmbOrderState.DataSource = orderStateList;
                this.cmbOrderState.DisplayMember = "Name";
                this.cmbOrderState.ValueMember = "Value";
                this.cmbOrderState.SelectedValue = "-1";
            }
        }

        public void InitcmbBillOfLoading(IList<Bean> BillOfLoadingPrintStateList)
        {
            if (BillOfLoadingPrintStateList != null)
            {
                this.cmbBillOfLoading.DataSource = null;
                this.cmbBillOfLoading.DataSource = BillOfLoadingPrintStateList;
                this.cmbBillOfLoading.DisplayMember = "Name";
                this.cmbBillOfLoading.ValueMember = "Value";
                this.cmbBillOfLoading.SelectedValue = "-1";
            }
        }

        public void InitcmbExpressPrintState(IList<Bean> expressPrintStateList)
        {
            if (expressPrintStateList != null)
            {
                this.cmbExpressPrintState.DataSource = null;
                this.cmbExpressPrintState.DataSource = expressPrintStateList;
                this.cmbExpressPrintState.DisplayMember = "Name";
                this.cmbExpressPrintState.ValueMember = "Value";
                this.cmbExpressPrintState.SelectedValue = "-1";
            }
        }

        public void InitcmbSendPrintState(IList<Bean> sendPrintStateList)
        {
            if (sendPrintStateList != null)
            {
                this.cmbSendPrintState.DataSource = null;
                this.cmbSendPrintState.DataSource = sendPrintStateList;
                this.cmbSendPrintState.DisplayMember = "Name";
                this.cmbSendPrintState.ValueMember = "Value";
                this.cmbSendPrintState.SelectedValue = "-1";
            }
        }

        public void InitcmbOrderTime(IList<Bean> OrderTimeList)
        {
            if (OrderTimeList != null)
            {
                this.cmbOrderTime.DataSource = null;
                this.cmbOrderTime.DataSource = OrderTimeList;
                this.cmbOrderTime.DisplayMember = "Name";
                this.cmbOrderTime.ValueMember = "Value";
                this.cmbOrderTime.SelectedValue = "-1";
            }
            // Unlike InitcmbSendGoodsTime, the order pickers are reset to TaobaoTime even when the
            // list is null.
            this.orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime;
            this.orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
        }

        public void InitcmbPayTime(IList<Bean> PayTimeList)
        {
        }

        public void InitcmbSendGoodsTime(IList<Bean> sendGoodsTime)
        {
            if (sendGoodsTime != null)
            {
                this.cmbSendTime.DataSource = null;
                this.cmbSendTime.DataSource = sendGoodsTime;
                this.cmbSendTime.DisplayMember = "Name";
                this.cmbSendTime.ValueMember = "Value";
                this.cmbSendTime.SelectedValue = "-1";
                this.sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime;
                this.sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
            }
        }

        #endregion

        //获取返回条件
        public OrderListHighSearchConditionEntity GetAllCondition()
        {
            // Every field comes straight from a control. The entity holds no state from earlier
            // calls, so each call reflects the form as it is now.
            OrderListHighSearchConditionEntity m = new OrderListHighSearchConditionEntity();

            //个性条件
            m.shopId = DataConvert.ToInt(this.cmbShop.SelectedValue.ToString());
            m.orderState = DataConvert.ToInt(this.cmbOrderState.SelectedValue.ToString());
            m.expressPrintState = DataConvert.ToInt(this.cmbExpressPrintState.SelectedValue.ToString());
            m.sendPrintState = DataConvert.ToInt(this.cmbSendPrintState.SelectedValue.ToString());
            m.billOfLoading = DataConvert.ToInt(this.cmbBillOfLoading.SelectedValue.ToString());
            #region 省市区

            String pro;
            String city;
            String d;

            // A province counts only when it is bound and not the "未选择" entry with Id -1 that
            // BindPro appends. A city is read only under a chosen province, and a district only
            // under a chosen city.
            if (cb_p.SelectedValue != null && Convert.ToInt32(cb_p.SelectedValue) != -1)
            {
                pro = cb_p.Text.Trim();
                // One trailing "省" is dropped, e.g. "广东省" becomes "广东". Names without it pass
                // through unchanged.
                if (pro.Substring(pro.Length - 1, 1) == "省")
                {
                    pro = pro.Substring(0, pro.Length - 1);
                }
                m.addressProvince = pro;

                if (cb_city.SelectedValue != null && Convert.ToInt32(cb_city.SelectedValue) != -1)
                {
                    city = cb_city.Text.Trim();

                    // One trailing "市" is dropped, e.g. "广州市" becomes "广州".
                    if (city.Substring(city.Length - 1, 1) == "市")
                    {
                        city = city.Substring(0, city.Length - 1);
                    }

                    m.addressCity = city;


                    if (cb_d.SelectedValue != null && Convert.ToInt32(cb_d.SelectedValue) != -1)
                    {
                        d = cb_d.Text.Trim();
                        // One trailing "区" or "县" is dropped, e.g. "天河区" becomes "天河".
                        if (d.Substring(d.Length - 1, 1) == "区" || d.Substring(d.Length - 1, 1) == "县")
                        {
                            d = d.Substring(0, d.Length - 1);
                        }
                        m.addressDistrict = d;
                    }
                }
            }
            #endregion
            m.orderCode = this.txtOrderCode.Text.Trim();
            m.productName = this.txtProductName.Text.Trim();
            m.receiverName = this.txtReceiver.Text.Trim();
            m.receiverPhone = this.txtReceiverPhone.Text.Trim();
            m.receiverAddress = this.txtReceiverAddress.Text.Trim();
            m.buyerMessage = this.txtBuyerMessage.Text.Trim();
            m.logisticsNo = this.txtLogisticsNo.Text.Trim();
            m.sellerRemark = this.txtSellerRemark.Text.Trim();
            //时间条件
            m.orderTimeState = DataConvert.ToInt(cmbOrderTime.SelectedValue);
            // Pickers are read through their Text in the custom "yyyy-MM-dd HH:mm:ss" format, so
            // any fraction of a second is lost. They are read whether or not they are enabled.
            m.orderStartTime = DataConvert.ToDateTime(this.orderStartTimepick.Text);
            m.orderEndTime = DataConvert.ToDateTime(this.orderEndTimepick.Text);
            m.sendtTimeState = DataConvert.ToInt(this.cmbSendTime.SelectedValue);
            m.sendStartTime = DataConvert.ToDateTime(this.sendStartTimepick.Text);
            m.sendEndTime = DataConvert.ToDateTime(this.sendEndTimepick.Text);
            // cmbPrintTime is bound to plain strings, so SelectedValue is the displayed text. Any
            // choice other than "未选择", whether a configured time or "自定义", gives state 1.
            if (DataConvert.ToString(cmbPrintTime.SelectedValue) == "未选择")
            {
                m.printTimeState = -1;
            }
            else
            {
                m.printTimeState = 1;
            }
            m.printStartTime = DataConvert.ToDateTime(this.printStartTimepick.Text);
            m.printEndTime = DataConvert.ToDateTime(this.printEndTimepick.Text);

            string pro2 = "";
            // Only CheckBox children are used, so the clear button at the end of the panel is
            // skipped by the cast.
            foreach (Control c in flpProvince.Controls)
            {
                CheckBox chb = c as CheckBox;
                if (chb != null && chb.Checked)
                {
                    // Names with a long official form are cut to a short form by substring match;
                    // other names just lose "省". For example, checking "广东省" and "新疆维吾尔自治区" yields
                    // "广东,新疆".
                    String mmm = c.Text.Trim();
                    if (mmm.IndexOf("澳门") >= 0)
                    {
                        mmm = "澳门";
                    }
                    else if (mmm.IndexOf("香港") >= 0)
                    {
                        mmm = "香港";
                    }
                    else if (mmm.IndexOf("内蒙古") >= 0)
                    {
                        mmm = "内蒙古";
                    }
                    else if (mmm.IndexOf("广西") >= 0)
                    {
                        mmm = "广西";
                    }
                    else if (mmm.IndexOf("西藏") >= 0)
                    {
                        mmm = "西藏";
                    }
                    else if (mmm.IndexOf("新疆") >= 0)
                    {
                        mmm = "新疆";
                    }
                    else if (mmm.IndexOf("宁夏") >= 0)
                    {
                        mmm = "宁夏";
                    }
                    else
                    {
                        mmm = mmm.Replace("省", "");
                    }
                    pro2 = pro2 + mmm + ",";
                }
            }
            // Removes the trailing comma. With nothing checked, Province is an empty string.
            pro2 = pro2.Trim(new char[] { ',' });
            m.Province = pro2;

            return m;
        }


        #region 事件处理
        /// <summary>
        /// This also fires when InitcmbOrderTime rebinds or preselects, so the pickers follow the
        /// list's initial value.
        /// </summary>
        private void cmbOrderTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first list item is taken as "no time filter" and disables both pickers, whatever
            // its value.
            if (cmbOrderTime.SelectedIndex == 0)
            {
                this.orderStartTimepick.Enabled = false;
                this.orderEndTimepick.Enabled = false;
            }
            else
            {
                this.orderStartTimepick.Enabled = true;
                this.orderEndTimepick.Enabled = true;
                // The item value is a span in days. Below 30 it counts back days, e.g. 7 gives
                // TaobaoTime minus 7 days up to TaobaoTime. Exactly 30 and 90 use calendar months
                // instead. Any other value of 30 or more enables the pickers but leaves their
                // values as they were.
                int n = DataConvert.ToInt(cmbOrderTime.SelectedValue);
                if (n < 30)
                {
                    this.orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(-n);
                    this.orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (n == 30)
                {
                    this.orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-1);
                    this.orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (n == 90)
                {
                    this.orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-3);
                    this.orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
            }
        }

        private void cmbPayTime_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same rule as the order-time handler, applied to the send-time pickers.
        /// </summary>
        private void cmbSendTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSendTime.SelectedIndex == 0)
            {
                this.sendStartTimepick.Enabled = false;
                this.sendEndTimepick.Enabled = false;
            }
            else
            {
                this.sendStartTimepick.Enabled = true;
                this.sendEndTimepick.Enabled = true;
                int n = DataConvert.ToInt(cmbSendTime.SelectedValue);
                if (n < 30)
                {
                    this.sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(-n);
                    this.sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (n == 30)
                {
                    this.sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-1);
                    this.sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (n == 90)
                {
                    this.sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-3);
                    this.sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
            }
        }
        #endregion

        #region 按钮事件

        /// <summary>
        /// Sets Cancel explicitly before closing, so the caller sees Cancel rather than the default
        /// result.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// Close is not called here. Setting DialogResult to OK is what ends a modal dialog, and a
        /// failed check keeps it open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Check())
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // A failed check leaves the dialog open after the message, so the input can be
                // corrected.
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Compares only ranges whose end picker is enabled, so disabled ranges never block OK.
        /// Both failures share a single message. The print-time range is not compared.
        /// </summary>
        private bool Check()
        {
            bool flag = true;
            if (orderEndTimepick.Enabled && orderEndTimepick.Value < orderStartTimepick.Value)
            {
                flag = false;
            }
            if (sendEndTimepick.Enabled && sendEndTimepick.Value < sendStartTimepick.Value)
            {
                flag = false;
            }
            if (!flag)
            {
                XtraMessageBox.Show("时间条件中的开始时间应小于结束时间", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return flag;
        }

        #endregion

        #region 省市地区数据绑定

        /// <summary>
        /// Parent id 0 returns the top-level provinces. If the lookup returns nothing, the combo
        /// stays unbound, and GetAllCondition then sees a null SelectedValue and skips the whole
        /// address block.
        /// </summary>
        private void BindPro()
        {
            cb_p.DataSource = null;

            Sys_sysDistrict m = new Sys_sysDistrict();
            m.Id = -1;
            m.District = "未选择";
            IList<Sys_sysDistrict> all = ToolServer.BaseData.GetDistrictByParentId(1, 0);
            if (all == null || all.Count < 1) return;
            // The "未选择" sentinel goes at the end of the list and is then preselected by its Id of
            // -1.
            all.Add(m);

            // ValueMember and DisplayMember are set before DataSource, so SelectedIndexChanged
            // handlers raised by the binding already read Id values.
            cb_p.ValueMember = "Id";
            cb_p.DisplayMember = "District";
            cb_p.DataSource = all;
            cb_p.SelectedValue = -1;
        }

        /// <summary>
        /// Same pattern as BindPro, with the chosen province Id as the parent. An empty result
        /// leaves cb_city unbound.
        /// </summary>
        private void BindCity(int districtId)
        {
            cb_city.DataSource = null;

            Sys_sysDistrict m = new Sys_sysDistrict();
            m.Id = -1;
            m.District = "未选择";
            IList<Sys_sysDistrict> all = ToolServer.BaseData.GetDistrictByParentId(1, districtId);
            if (all == null || all.Count < 1) return;
            all.Add(m);

            cb_city.ValueMember = "Id";
            cb_city.DisplayMember = "District";
            cb_city.DataSource = all;
            cb_city.SelectedValue = -1;
        }

        /// <summary>
        /// Same pattern again, with the chosen city Id as the parent, filling cb_d.
        /// </summary>
        private void BindD(int districtId)
        {
            cb_d.DataSource = null;

            Sys_sysDistrict m = new Sys_sysDistrict();
            m.Id = -1;
            m.District = "未选择";
            IList<Sys_sysDistrict> all = ToolServer.BaseData.GetDistrictByParentId(1, districtId);
            if (all == null || all.Count < 1) return;
            all.Add(m);

            cb_d.ValueMember = "Id";
            cb_d.DisplayMember = "District";
            cb_d.DataSource = all;
            cb_d.SelectedValue = -1;
        }

        //选择省份
        private void cb_p_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a positive Id loads cities. The -1 sentinel, or any non-positive conversion,
            // unbinds the city list instead.
            int pId = DataConvert.ToInt(cb_p.SelectedValue);
            if (pId > 0)
            {
                BindCity(pId);
            }
            else
            {
                cb_city.DataSource = null;
            }
        }

        //选择市
        private void cb_city_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirrors the province handler one level down: a positive city Id loads districts, and
            // anything else unbinds cb_d.
            int cityId = DataConvert.ToInt(cb_city.SelectedValue);
            if (cityId > 0)
            {
                BindD(cityId);
            }
            else
            {
                cb_d.DataSource = null;
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the panel from scratch, so every checkbox is unchecked after a call. The
        /// setting is split on ';' into groups, and each group is a comma list of name fragments.
        /// For example, "广东,广西;北京" gives two groups, and "广西壮族自治区" takes the first group's colour.
        /// </summary>
        private void setProvincePanel()
        {
            this.flpProvince.Controls.Clear();
            IList<Sys_sysAddress> allProList = ToolServer.BaseData.GetAddressBySysIdAndParentId(1, 0);
            // When the setting is missing, the empty default yields no groups, and every checkbox
            // keeps the default colour.
            string VPHDefaultProvince = ToolServer.ConfigData.GetUserConfig("AppConfig", "VPHDefaultProvince", "VPHDefaultProvince", "");

            var pros = VPHDefaultProvince.Split(new char[] { ';' });
            Dictionary<string, Color> dic = new Dictionary<string, Color>();
            Random ran = new Random();
            foreach (var pr in pros)
            {
                // Skips duplicate and empty groups, so a trailing ';' adds nothing.
                if (!dic.ContainsKey(pr) && !string.IsNullOrEmpty(pr))
                {
                    dic.Add(pr, color[ran.Next(color.Count)]);
                }
            }
            foreach (var pro in allProList)
            {
                // Tag holds the province Id, but GetAllCondition uses only the Text.
                CheckBox cb = new CheckBox() { Width = 65, Text = pro.Address, Tag = pro.Id };

                foreach (var p in dic.Keys)
                {
                    bool flag = true;
                    foreach (var pp in p.Split(','))
                    {
                        if (!string.IsNullOrEmpty(pp) && cb.Text.IndexOf(pp) >= 0)
                        {
                            cb.ForeColor = dic[p];
                            flag = false;
                            break;
                        }
                    }
                    // Stops at the first group with a matching fragment, so earlier groups in the
                    // setting take precedence.
                    if (!flag) break;
                }
                flpProvince.Controls.Add(cb);
            }
            {
                // The button sits inside flpProvince after all the checkboxes, which is why
                // GetAllCondition filters by type.
                Button btn = new Button() { Width = 120, Text = "清除省份选择缓存" };
                btn.Click += new EventHandler(btnClear_Click);
                flpProvince.Controls.Add(btn);
            }
        }

        /// <summary>
        /// The list always starts with "未选择" and ends with "自定义". Non-empty comma-separated entries
        /// from the VPHPrintTime setting go between them.
        /// </summary>
        public void InitCmbPrintTime()
        {
            this.cmbPrintTime.DataSource = null;
            string printplatform = ToolServer.ConfigData.GetUserConfig("AppConfig", "VPHPrintTime", "VPHPrintTime", "");
            string[] time = printplatform.Split(new char[] { ',' });
            IList<string> list = new List<string>();
            list.Add("未选择");
            foreach (string t in time)
            {
                if (!string.IsNullOrEmpty(t))
                {
                    list.Add(t);
                }
            }
            list.Add("自定义");
            this.cmbPrintTime.DataSource = list;
        }

        /// <summary>
        /// Clearing the setting and rebuilding resets every colour and also drops all current
        /// checkbox ticks.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "VPHDefaultProvince", "VPHDefaultProvince", "");
            flpProvince.Controls.Clear();
            setProvincePanel();
        }

        private void cmbPrintTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "未选择" disables both pickers, and the values they keep are still read by
            // GetAllCondition.
            if (DataConvert.ToString(this.cmbPrintTime.SelectedItem) == "未选择")
            {
                this.printStartTimepick.Enabled = false;
                this.printEndTimepick.Enabled = false;
            }
            else
            {
                this.printStartTimepick.Enabled = true;
                this.printEndTimepick.Enabled = true;
                // "自定义" starts from the last day, TaobaoTime minus one day up to TaobaoTime.
                if (DataConvert.ToString(this.cmbPrintTime.SelectedItem) == "自定义")
                {
                    this.printStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(-1);
                    this.printEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else
                {
                    // Any other entry is parsed as a time and opens a ±20 second window, e.g.
                    // 10:00:00 gives 09:59:40 to 10:00:20. If parsing yields MinValue, the pickers
                    // are enabled but keep their old values.
                    DateTime dtime = DataConvert.ToDateTime(this.cmbPrintTime.SelectedItem);
                    if (dtime != DateTime.MinValue)
                    {
                        this.printStartTimepick.Value = dtime.AddSeconds(-20);
                        this.printEndTimepick.Value = dtime.AddSeconds(20);
                    }
                }
            }
        }
    }
}
