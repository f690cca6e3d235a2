/*
 * Collects advanced order-search criteria in a modal DevExpress dialog and hands them back as one
 * OrderListHighSearchConditionEntity. The constructor builds the controls, loads the top-level
 * regions into the province combo, and fills a panel of province check boxes tinted from a saved
 * user setting. The public Init methods bind the drop-downs to Bean lists; GetAllCondition later
 * reads each of those combos' SelectedValue, so they need a selection by then. Choosing a province
 * rebinds the cities, and choosing a city rebinds the districts. The time combos enable their
 * pickers and preset a range measured back from ToolServer.Taobao.TaobaoTime, and OK closes the
 * dialog only when Check accepts both ranges.
 */
namespace jalrero.JdOrderPrint.View
{
    using DevExpress.XtraEditors;
    using jalrero.JdOrderPrint.DbEntity.ViewEntity;
    using jalrero.JdOrderPrint.IPresenter;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog whose controls are filled by the Init methods and by the cascading cb_p, cb_city and
    /// cb_d combos, and read back in one pass by GetAllCondition.
    /// </summary>
    public class HighSearchView : XtraForm
    {
        private IContainer components;
        private ComboBox cb_city;
        private ComboBox cb_d;
        private ComboBox cb_p;
        private ComboBox cmbBillOfLoading;
        private ComboBox cmbExpressPrintState;
        private ComboBox cmbIsNeedInvoice;
        private ComboBox cmbOrderState;
        private ComboBox cmbOrderTime;
        private ComboBox cmbOrderType;
        private ComboBox cmbPayType;
        private ComboBox cmbPrintTime;
        private ComboBox cmbRemarkColor;
        private ComboBox cmbSendPrintState;
        private ComboBox cmbSendTime;
        /// <summary>
        /// Palette for setProvincePanel, which gives each saved province group a random entry,
        /// rnd.Next(10) yielding an index from 0 to 9, so two groups can share a color and colors
        /// differ each time the panel is rebuilt.
        /// </summary>
        private List<Color> color = new List<Color>{ Color.Blue, Color.Red, Color.Green, Color.GreenYellow, Color.Orange, Color.OrangeRed, Color.Purple, Color.RoyalBlue, Color.Pink, Color.PowderBlue };
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbShop;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private DateTimePicker printEndTimepick;
        private DateTimePicker printStartTimepick;
        private DateTimePicker sendEndTimepick;
        private DateTimePicker orderEndTimepick;
        private DateTimePicker sendStartTimepick;
        private DateTimePicker orderStartTimepick;
        private LabelControl labelControl22;
        private LabelControl labelControl25;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private LabelControl lblBuyerMessage;
        private LabelControl blReceiver;
        private LabelControl lblBuyerNick;
        private LabelControl lblExpressPrintState;
        private LabelControl lblIsNeedInvoice;
        private LabelControl labelControl1;
        private LabelControl lblOrderCode;
        private LabelControl lblOrderEndTime;
        private LabelControl lblOrderStartTime;
        private LabelControl lblOrderState;
        private LabelControl lblOrderTime;
        private LabelControl lblOrderType;
        private LabelControl lblPayType;
        private LabelControl lblProductCode;
        private LabelControl lblProductName;
        private LabelControl lblReceiverAddress;
        private LabelControl lblReceiverPhone;
        private LabelControl lblSearchShop;
        private LabelControl lblSellerRemark;
        private LabelControl lblSendPrintState;
        private LabelControl lblSendTime;
        private LabelControl lblLogisticsNo;
        private Label lblRemarkColor;
        private GroupBox groupBoxBaseInfo;
        private GroupBox groupBoxProvinceInfo;
        private GroupBox groupBoxStateCondition;
        private GroupBox groupBoxTimeCondition;
        private FlowLayoutPanel flpProvince;
        private Label label25;
        private Label label27;
        private Label label28;
        private TextEdit txtBuyerMessage;
        private TextEdit txtBuyerNick;
        private TextEdit txtReceiver;
        private TextEdit txtReceiverAddress;
        private TextEdit txtLogisticsNo;
        private TextEdit txtOrderCode;
        private TextEdit txtProductCode;
        private TextEdit txtProductName;
        private TextEdit txtReceiverPhone;
        private TextEdit txtSellerRemark;

        public HighSearchView()
        {
            // The controls and their change handlers must exist before BindPro and
            // setProvincePanel use them. Setting cb_p.SelectedValue to -1 therefore already runs
            // cb_p_SelectedIndexChanged, which leaves cb_city unbound.
            this.InitializeComponent();
            base.Icon = ToolServer.ToolBoxIcon;
            this.BindPro();
            this.setProvincePanel();
        }

        /// <summary>
        /// Rebinds cb_city to the children of the chosen province and appends a "未选择" placeholder
        /// with Id -1 at the end. If the lookup returns null or an empty list, the combo stays
        /// unbound after its DataSource is cleared.
        /// </summary>
        private void BindCity(int districtId)
        {
            this.cb_city.DataSource = null;
            Sys_sysDistrict district = new Sys_sysDistrict();
            district.Id = -1;
            district.District = "未选择";
            IList<Sys_sysDistrict> districtByParentId = ToolServer.BaseData.GetDistrictByParentId(1, districtId);
            if ((districtByParentId != null) && (districtByParentId.Count >= 1))
            {
                // The placeholder goes into the returned list itself, after the real entries, so
                // it shows as the last item.
                districtByParentId.Add(district);
                this.cb_city.ValueMember = "Id";
                this.cb_city.DisplayMember = "District";
                // ValueMember is set before binding, so the first selection made by the bind
                // already carries a real Id. That can run cb_city_SelectedIndexChanged once before
                // the next line moves the selection to the placeholder.
                this.cb_city.DataSource = districtByParentId;
                // Selecting -1 means no city is chosen, and through the change handler it leaves
                // cb_d unbound.
                this.cb_city.SelectedValue = -1;
            }
        }

        /// <summary>
        /// Same pattern as BindCity, one level down. cb_d has no change handler, so the cascade
        /// stops here.
        /// </summary>
        private void BindD(int districtId)
        {
            this.cb_d.DataSource = null;
            Sys_sysDistrict district = new Sys_sysDistrict();
            district.Id = -1;
            district.District = "未选择";
            IList<Sys_sysDistrict> districtByParentId = ToolServer.BaseData.GetDistrictByParentId(1, districtId);
            if ((districtByParentId != null) && (districtByParentId.Count >= 1))
            {
                districtByParentId.Add(district);
                this.cb_d.ValueMember = "Id";
                this.cb_d.DisplayMember = "District";
                this.cb_d.DataSource = districtByParentId;
                this.cb_d.SelectedValue = -1;
            }
        }

        private void BindPro()
        {
            this.cb_p.DataSource = null;
            Sys_sysDistrict district = new Sys_sysDistrict();
            district.Id = -1;
            district.District = "未选择";
            // Parent id 0 returns the top-level regions that seed the province, city and district
            // chain.
            IList<Sys_sysDistrict> districtByParentId = ToolServer.BaseData.GetDistrictByParentId(1, 0);
            if ((districtByParentId != null) && (districtByParentId.Count >= 1))
            {
                districtByParentId.Add(district);
                this.cb_p.ValueMember = "Id";
                this.cb_p.DisplayMember = "District";
                this.cb_p.DataSource = districtByParentId;
                this.cb_p.SelectedValue = -1;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// Empties the saved JDDefaultProvince groups, then rebuilds the check boxes. All of them
        /// come back unchecked and in the default color, so any current province ticks are lost.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "JDDefaultProvince", "JDDefaultProvince", "");
            this.flpProvince.Controls.Clear();
            this.setProvincePanel();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.Check())
            {
                // Setting DialogResult closes a modally shown form. A failed check leaves the
                // dialog open after the message, so the input can be corrected.
                base.DialogResult = DialogResult.OK;
            }
            else
            {
                base.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Any non-positive id, such as the -1 placeholder, unbinds cb_d so no stale district can
        /// be sent with a new city.
        /// </summary>
        private void cb_city_SelectedIndexChanged(object sender, EventArgs e)
        {
            int districtId = DataConvert.ToInt(this.cb_city.SelectedValue);
            if (districtId > 0)
            {
                this.BindD(districtId);
            }
            else
            {
                this.cb_d.DataSource = null;
            }
        }

        /// <summary>
        /// Mirrors cb_city_SelectedIndexChanged one level up. Unbinding cb_city does not unbind
        /// cb_d here.
        /// </summary>
        private void cb_p_SelectedIndexChanged(object sender, EventArgs e)
        {
            int districtId = DataConvert.ToInt(this.cb_p.SelectedValue);
            if (districtId > 0)
            {
                this.BindCity(districtId);
            }
            else
            {
                this.cb_city.DataSource = null;
            }
        }

        /// <summary>
        /// Index 0 is treated as "no order-time filter" and disables both pickers. Any other entry
        /// enables them and reads the entry's Value as a day count.
        /// </summary>
        private void cmbOrderTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbOrderTime.SelectedIndex == 0)
            {
                this.orderStartTimepick.Enabled = false;
                this.orderEndTimepick.Enabled = false;
            }
            else
            {
                this.orderStartTimepick.Enabled = true;
                this.orderEndTimepick.Enabled = true;
                int days = DataConvert.ToInt(this.cmbOrderTime.SelectedValue);
                // Example: Value 7 gives a start of TaobaoTime minus 7 days and an end of
                // TaobaoTime. 30 and 90 use calendar months instead of days. Any other value of 30
                // or more, say 60, enables the pickers without changing their dates.
                if (days < 30)
                {
                    this.orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays((double) -days);
                    this.orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (days == 30)
                {
                    this.orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-1);
                    this.orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (days == 90)
                {
                    this.orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-3);
                    this.orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
            }
        }

        /// <summary>
        /// The items are the plain strings built by InitCmbPrintTime, so the selected item text
        /// decides the branch. "未选择" disables the pickers, "自定义" presets the last 24 hours, and
        /// anything else is parsed as a stored print time.
        /// </summary>
        private void cmbPrintTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DataConvert.ToString(this.cmbPrintTime.SelectedItem) == "未选择")
            {
                this.printStartTimepick.Enabled = false;
                this.printEndTimepick.Enabled = false;
            }
            else
            {
                this.printStartTimepick.Enabled = true;
                this.printEndTimepick.Enabled = true;
                if (DataConvert.ToString(this.cmbPrintTime.SelectedItem) == "自定义")
                {
                    this.printStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(-1.0);
                    this.printEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else
                {
                    // A stored time T becomes the window T−20 s to T+20 s. If the text does not
                    // parse, DataConvert returns DateTime.MinValue and the pickers stay enabled
                    // with their earlier values.
                    DateTime time = DataConvert.ToDateTime(this.cmbPrintTime.SelectedItem);
                    if (time != DateTime.MinValue)
                    {
                        this.printStartTimepick.Value = time.AddSeconds(-20.0);
                        this.printEndTimepick.Value = time.AddSeconds(20.0);
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as cmbOrderTime_SelectedIndexChanged, applied to the send-time combo and
        /// pickers.
        /// </summary>
        private void cmbSendTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbSendTime.SelectedIndex == 0)
            {
                this.sendStartTimepick.Enabled = false;
                this.sendEndTimepick.Enabled = false;
            }
            else
            {
                this.sendStartTimepick.Enabled = true;
                this.sendEndTimepick.Enabled = true;
                int days = DataConvert.ToInt(this.cmbSendTime.SelectedValue);
                if (days < 30)
                {
                    this.sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays((double) -days);
                    this.sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (days == 30)
                {
                    this.sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-1);
                    this.sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (days == 90)
                {
                    this.sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-3);
                    this.sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
            }
        }

        /// <summary>
        /// Only enabled pickers are compared, and both ranges are tested before the single message
        /// is shown. The print-time pickers are not checked, and equal start and end times pass.
        /// </summary>
        private bool Check()
        {
            bool flag = true;
            if (this.orderEndTimepick.Enabled && (this.orderEndTimepick.Value < this.orderStartTimepick.Value))
            {
                flag = false;
            }
            if (this.sendEndTimepick.Enabled && (this.sendEndTimepick.Value < this.sendStartTimepick.Value))
            {
                flag = false;
            }
            if (!flag)
            {
                XtraMessageBox.Show("时间条件中的开始时间应小于结束时间", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return flag;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads every control into a new entity. Combo values go through SelectedValue.ToString()
        /// and DataConvert.ToInt, so a combo with no selection throws here.
        /// </summary>
        public OrderListHighSearchConditionEntity GetAllCondition()
        {
            OrderListHighSearchConditionEntity entity = new OrderListHighSearchConditionEntity();
            entity.shopId = DataConvert.ToInt(this.cmbShop.SelectedValue.ToString());
            // Payment type is taken from the displayed Text, not the bound Value.
            entity.payType = this.cmbPayType.Text.ToString();
            entity.orderState = DataConvert.ToInt(this.cmbOrderState.SelectedValue.ToString());
            entity.isNeedInvoice = DataConvert.ToInt(this.cmbIsNeedInvoice.SelectedValue.ToString());
            entity.expressPrintState = DataConvert.ToInt(this.cmbExpressPrintState.SelectedValue.ToString());
            entity.sendPrintState = DataConvert.ToInt(this.cmbSendPrintState.SelectedValue.ToString());
            entity.orderType = DataConvert.ToInt(this.cmbOrderType.SelectedValue.ToString());
            entity.orderCode = this.txtOrderCode.Text.Trim();
            entity.buyerNick = this.txtBuyerNick.Text.Trim();
            entity.productName = this.txtProductName.Text.Trim();
            entity.productCode = this.txtProductCode.Text.Trim();
            entity.receiverName = this.txtReceiver.Text.Trim();
            entity.receiverPhone = this.txtReceiverPhone.Text.Trim();
            entity.receiverAddress = this.txtReceiverAddress.Text.Trim();
            entity.buyerMessage = this.txtBuyerMessage.Text.Trim();
            entity.logisticsNo = this.txtLogisticsNo.Text.Trim();
            entity.sellerRemark = this.txtSellerRemark.Text.Trim();
            entity.billOfLoading = DataConvert.ToInt(this.cmbBillOfLoading.SelectedValue.ToString());
            entity.remarkColor = DataConvert.ToInt(this.cmbRemarkColor.SelectedValue.ToString());
            // The address is filled level by level, and each deeper level is read only when the
            // one above it is neither unbound nor the -1 placeholder.
            if ((this.cb_p.SelectedValue != null) && (Convert.ToInt32(this.cb_p.SelectedValue) != -1))
            {
                string provice = this.cb_p.Text.Trim();
                // Drops one trailing "省" so the name matches the short form, for example "浙江省"
                // becomes "浙江". The city and district branches below strip "市", "区" or "县" the
                // same way.
                if (provice.Substring(provice.Length - 1, 1) == "省")
                {
                    provice = provice.Substring(0, provice.Length - 1);
                }
                entity.addressProvince = provice;
                if ((this.cb_city.SelectedValue != null) && (Convert.ToInt32(this.cb_city.SelectedValue) != -1))
                {
                    string city = this.cb_city.Text.Trim();
                    if (city.Substring(city.Length - 1, 1) == "市")
                    {
                        city = city.Substring(0, city.Length - 1);
                    }
                    entity.addressCity = city;
                    if ((this.cb_d.SelectedValue != null) && (Convert.ToInt32(this.cb_d.SelectedValue) != -1))
                    {
                        string district = this.cb_d.Text.Trim();
                        if ((district.Substring(district.Length - 1, 1) == "区") || (district.Substring(district.Length - 1, 1) == "县"))
                        {
                            district = district.Substring(0, district.Length - 1);
                        }
                        entity.addressDistrict = district;
                    }
                }
            }
            // Date values are parsed back from the pickers' Text in their yyyy-MM-dd HH:mm:ss
            // format and are copied even when the pickers are disabled. The state fields tell the
            // consumer whether to apply them.
            entity.orderTimeState = DataConvert.ToInt(this.cmbOrderTime.SelectedValue);
            entity.orderStartTime = DataConvert.ToDateTime(this.orderStartTimepick.Text);
            entity.orderEndTime = DataConvert.ToDateTime(this.orderEndTimepick.Text);
            entity.sendtTimeState = DataConvert.ToInt(this.cmbSendTime.SelectedValue);
            entity.sendStartTime = DataConvert.ToDateTime(this.sendStartTimepick.Text);
            entity.sendEndTime = DataConvert.ToDateTime(this.sendEndTimepick.Text);
            // cmbPrintTime is bound to strings with no ValueMember, so SelectedValue is the item
            // string itself. The placeholder maps to -1 and every other item maps to 1.
            if (DataConvert.ToString(this.cmbPrintTime.SelectedValue) == "未选择")
            {
                entity.printTimeState = -1;
            }
            else
            {
                entity.printTimeState = 1;
            }
            entity.printStartTime = DataConvert.ToDateTime(this.printStartTimepick.Text);
            entity.printEndTime = DataConvert.ToDateTime(this.printEndTimepick.Text);
            string provincestr = "";
            // The "as CheckBox" test skips the clear-cache button that setProvincePanel appends to
            // the same panel.
            foreach (Control c in this.flpProvince.Controls)
            {
                CheckBox cb = c as CheckBox;
                if ((cb != null) && cb.Checked)
                {
                    string province = c.Text.Trim();
                    // Regions whose full names hold more than the short name are cut down to that
                    // short name by substring match. Any other province only loses "省", so "广东省"
                    // becomes "广东" and "北京" stays as it is.
                    if (province.IndexOf("澳门") >= 0)
                    {
                        province = "澳门";
                    }
                    else if (province.IndexOf("香港") >= 0)
                    {
                        province = "香港";
                    }
                    else if (province.IndexOf("内蒙古") >= 0)
                    {
                        province = "内蒙古";
                    }
                    else if (province.IndexOf("广西") >= 0)
                    {
                        province = "广西";
                    }
                    else if (province.IndexOf("西藏") >= 0)
                    {
                        province = "西藏";
                    }
                    else if (province.IndexOf("新疆") >= 0)
                    {
                        province = "新疆";
                    }
                    else if (province.IndexOf("宁夏") >= 0)
                    {
                        province = "宁夏";
                    }
                    else
                    {
                        province = province.Replace("省", "");
                    }
                    provincestr = provincestr + province + ",";
                }
            }
            // Each name was written with a trailing comma, so trimming turns "广东,北京," into
            // "广东,北京". No checked boxes yields an empty string.
            provincestr = provincestr.Trim(new char[] { ',' });
            entity.Province = provincestr;
            return entity;
        }

        /// <summary>
        /// Builds the print-time list as the "未选择" placeholder, then each non-empty comma-separated
        /// entry of the JDPrintTime user setting, then "自定义". Binding it selects the placeholder
        /// and so disables the print pickers through the change handler.
        /// </summary>
        public void InitCmbPrintTime()
        {
            this.cmbPrintTime.DataSource = null;
            string[] printTimeitems = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDPrintTime", "JDPrintTime", "").Split(new char[] { ',' });
            IList<string> strlist = new List<string>();
            strlist.Add("未选择");
            foreach (string str in printTimeitems)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    strlist.Add(str);
                }
            }
            strlist.Add("自定义");
            this.cmbPrintTime.DataSource = strlist;
        }

        /// <summary>
        /// Creates, positions and nests every control, with layout suspended until the end. The
        /// "待发货订单" items are design-time fillers that the Init methods replace by binding a
        /// DataSource. Change handlers are wired only for cb_p, cb_city and the three time combos.
        /// The order-time pickers start enabled while the send and print pickers start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxStateCondition = new GroupBox();
            this.cb_d = new ComboBox();
            this.cmbBillOfLoading = new ComboBox();
            this.cb_city = new ComboBox();
            this.labelControl1 = new LabelControl();
            this.cb_p = new ComboBox();
            this.cmbOrderType = new ComboBox();
            this.label28 = new Label();
            this.cmbIsNeedInvoice = new ComboBox();
            this.label27 = new Label();
            this.label25 = new Label();
            this.lblOrderType = new LabelControl();
            this.lblIsNeedInvoice = new LabelControl();
            this.cmbSendPrintState = new ComboBox();
            this.cmbOrderState = new ComboBox();
            this.lblSendPrintState = new LabelControl();
            this.lblOrderState = new LabelControl();
            this.cmbExpressPrintState = new ComboBox();
            this.cmbPayType = new ComboBox();
            this.lblExpressPrintState = new LabelControl();
            this.lblPayType = new LabelControl();
            this.lblSearchShop = new LabelControl();
            this.groupBoxBaseInfo = new GroupBox();
            this.txtSellerRemark = new TextEdit();
            this.txtReceiverPhone = new TextEdit();
            this.txtProductName = new TextEdit();
            this.lblSellerRemark = new LabelControl();
            this.lblReceiverPhone = new LabelControl();
            this.lblProductName = new LabelControl();
            this.txtLogisticsNo = new TextEdit();
            this.txtBuyerMessage = new TextEdit();
            this.txtReceiver = new TextEdit();
            this.txtBuyerNick = new TextEdit();
            this.lblLogisticsNo = new LabelControl();
            this.lblBuyerMessage = new LabelControl();
            this.blReceiver = new LabelControl();
            this.lblBuyerNick = new LabelControl();
            this.txtReceiverAddress = new TextEdit();
            this.txtProductCode = new TextEdit();
            this.txtOrderCode = new TextEdit();
            this.lblReceiverAddress = new LabelControl();
            this.lblProductCode = new LabelControl();
            this.lblOrderCode = new LabelControl();
            this.groupBoxTimeCondition = new GroupBox();
            this.printEndTimepick = new DateTimePicker();
            this.printStartTimepick = new DateTimePicker();
            this.labelControl2 = new LabelControl();
            this.labelControl3 = new LabelControl();
            this.cmbPrintTime = new ComboBox();
            this.labelControl4 = new LabelControl();
            this.sendEndTimepick = new DateTimePicker();
            this.orderEndTimepick = new DateTimePicker();
            this.sendStartTimepick = new DateTimePicker();
            this.orderStartTimepick = new DateTimePicker();
            this.labelControl25 = new LabelControl();
            this.lblOrderEndTime = new LabelControl();
            this.labelControl22 = new LabelControl();
            this.lblOrderStartTime = new LabelControl();
            this.cmbSendTime = new ComboBox();
            this.cmbOrderTime = new ComboBox();
            this.lblSendTime = new LabelControl();
            this.lblOrderTime = new LabelControl();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.cmbShop = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            this.groupBoxProvinceInfo = new GroupBox();
            this.flpProvince = new FlowLayoutPanel();
            this.cmbRemarkColor = new ComboBox();
            this.lblRemarkColor = new Label();
            this.groupBoxStateCondition.SuspendLayout();
            this.groupBoxBaseInfo.SuspendLayout();
            this.txtSellerRemark.Properties.BeginInit();
            this.txtReceiverPhone.Properties.BeginInit();
            this.txtProductName.Properties.BeginInit();
            this.txtLogisticsNo.Properties.BeginInit();
            this.txtBuyerMessage.Properties.BeginInit();
            this.txtReceiver.Properties.BeginInit();
            this.txtBuyerNick.Properties.BeginInit();
            this.txtReceiverAddress.Properties.BeginInit();
            this.txtProductCode.Properties.BeginInit();
            this.txtOrderCode.Properties.BeginInit();
            this.groupBoxTimeCondition.SuspendLayout();
            this.groupBoxProvinceInfo.SuspendLayout();
            base.SuspendLayout();
            this.groupBoxStateCondition.Controls.Add(this.cmbRemarkColor);
            this.groupBoxStateCondition.Controls.Add(this.lblRemarkColor);
            this.groupBoxStateCondition.Controls.Add(this.cb_d);
            this.groupBoxStateCondition.Controls.Add(this.cmbBillOfLoading);
            this.groupBoxStateCondition.Controls.Add(this.cb_city);
            this.groupBoxStateCondition.Controls.Add(this.labelControl1);
            this.groupBoxStateCondition.Controls.Add(this.cb_p);
            this.groupBoxStateCondition.Controls.Add(this.cmbOrderType);
            this.groupBoxStateCondition.Controls.Add(this.label28);
            this.groupBoxStateCondition.Controls.Add(this.cmbIsNeedInvoice);
            this.groupBoxStateCondition.Controls.Add(this.label27);
            this.groupBoxStateCondition.Controls.Add(this.label25);
            this.groupBoxStateCondition.Controls.Add(this.lblOrderType);
            this.groupBoxStateCondition.Controls.Add(this.lblIsNeedInvoice);
            this.groupBoxStateCondition.Controls.Add(this.cmbSendPrintState);
            this.groupBoxStateCondition.Controls.Add(this.cmbOrderState);
            this.groupBoxStateCondition.Controls.Add(this.lblSendPrintState);
            this.groupBoxStateCondition.Controls.Add(this.lblOrderState);
            this.groupBoxStateCondition.Controls.Add(this.cmbExpressPrintState);
            this.groupBoxStateCondition.Controls.Add(this.cmbPayType);
            this.groupBoxStateCondition.Controls.Add(this.lblExpressPrintState);
            this.groupBoxStateCondition.Controls.Add(this.lblPayType);
            this.groupBoxStateCondition.Location = new Point(9, 0x114);
            this.groupBoxStateCondition.Name = "groupBoxStateCondition";
            this.groupBoxStateCondition.Size = new Size(0x2cf, 0x7d);
            this.groupBoxStateCondition.TabIndex = 0;
            this.groupBoxStateCondition.TabStop = false;
            this.groupBoxStateCondition.Text = "状态条件";
            this.cb_d.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_d.FormattingEnabled = true;
            this.cb_d.Location = new Point(0x233, 0x61);
            this.cb_d.Name = "cb_d";
            this.cb_d.Size = new Size(0x89, 20);
            this.cb_d.TabIndex = 0x3b;
            this.cmbBillOfLoading.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBillOfLoading.FormattingEnabled = true;
            this.cmbBillOfLoading.Items.AddRange(new object[] { "待发货订单" });
            this.cmbBillOfLoading.Location = new Point(0x5b, 70);
            this.cmbBillOfLoading.Name = "cmbBillOfLoading";
            this.cmbBillOfLoading.Size = new Size(0x89, 20);
            this.cmbBillOfLoading.TabIndex = 45;
            this.cb_city.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_city.FormattingEnabled = true;
            this.cb_city.Location = new Point(0x146, 0x61);
            this.cb_city.Name = "cb_city";
            this.cb_city.Size = new Size(0x89, 20);
            this.cb_city.TabIndex = 0x3a;
            this.cb_city.SelectedIndexChanged += new EventHandler(this.cb_city_SelectedIndexChanged);
            this.labelControl1.Location = new Point(10, 0x49);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(0x48, 14);
            this.labelControl1.TabIndex = 0x2c;
            this.labelControl1.Text = "提货打印状态";
            this.cb_p.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_p.FormattingEnabled = true;
            this.cb_p.Location = new Point(0x5b, 0x61);
            this.cb_p.Name = "cb_p";
            this.cb_p.Size = new Size(0x89, 20);
            this.cb_p.TabIndex = 0x39;
            this.cb_p.SelectedIndexChanged += new EventHandler(this.cb_p_SelectedIndexChanged);
            this.cmbOrderType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOrderType.FormattingEnabled = true;
            this.cmbOrderType.Items.AddRange(new object[] { "待发货订单" });
            this.cmbOrderType.Location = new Point(0x236, 0x2b);
            this.cmbOrderType.Name = "cmbOrderType";
            this.cmbOrderType.Size = new Size(0x89, 20);
            this.cmbOrderType.TabIndex = 0x2b;
            this.cmbOrderType.Visible = false;
            this.label28.AutoSize = true;
            this.label28.ForeColor = Color.Black;
            this.label28.Location = new Point(0xf2, 100);
            this.label28.Name = "label28";
            this.label28.Size = new Size(0x4f, 14);
            this.label28.TabIndex = 0x38;
            this.label28.Text = "收货人所在市";
            this.cmbIsNeedInvoice.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbIsNeedInvoice.FormattingEnabled = true;
            this.cmbIsNeedInvoice.Items.AddRange(new object[] { "待发货订单" });
            this.cmbIsNeedInvoice.Location = new Point(0x236, 0x10);
            this.cmbIsNeedInvoice.Name = "cmbIsNeedInvoice";
            this.cmbIsNeedInvoice.Size = new Size(0x89, 20);
            this.cmbIsNeedInvoice.TabIndex = 0x2a;
            this.label27.AutoSize = true;
            this.label27.Location = new Point(6, 0x61);
            this.label27.Name = "label27";
            this.label27.Size = new Size(0x4f, 14);
            this.label27.TabIndex = 0x36;
            this.label27.Text = "收货人所在省";
            this.label25.AutoSize = true;
            this.label25.Location = new Point(0x1d2, 100);
            this.label25.Name = "label25";
            this.label25.Size = new Size(0x5b, 14);
            this.label25.TabIndex = 0x37;
            this.label25.Text = "收货人所在地区";
            this.lblOrderType.Location = new Point(0x1fd, 0x2e);
            this.lblOrderType.Name = "lblOrderType";
            this.lblOrderType.Size = new Size(0x30, 14);
            this.lblOrderType.TabIndex = 0x29;
            this.lblOrderType.Text = "订单类型";
            this.lblOrderType.Visible = false;
            this.lblIsNeedInvoice.Location = new Point(0x1f1, 0x13);
            this.lblIsNeedInvoice.Name = "lblIsNeedInvoice";
            this.lblIsNeedInvoice.Size = new Size(60, 14);
            this.lblIsNeedInvoice.TabIndex = 40;
            this.lblIsNeedInvoice.Text = "是否开发票";
            this.cmbSendPrintState.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSendPrintState.FormattingEnabled = true;
            this.cmbSendPrintState.Items.AddRange(new object[] { "待发货订单" });
            this.cmbSendPrintState.Location = new Point(0x146, 0x2b);
            this.cmbSendPrintState.Name = "cmbSendPrintState";
            this.cmbSendPrintState.Size = new Size(0x89, 20);
            this.cmbSendPrintState.TabIndex = 0x27;
            this.cmbOrderState.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOrderState.FormattingEnabled = true;
            this.cmbOrderState.Items.AddRange(new object[] { "待发货订单" });
            this.cmbOrderState.Location = new Point(0x146, 0x10);
            this.cmbOrderState.Name = "cmbOrderState";
            this.cmbOrderState.Size = new Size(0x89, 20);
            this.cmbOrderState.TabIndex = 0x26;
            this.lblSendPrintState.Location = new Point(0xf5, 0x2e);
            this.lblSendPrintState.Name = "lblSendPrintState";
            this.lblSendPrintState.Size = new Size(0x48, 14);
            this.lblSendPrintState.TabIndex = 0x25;
            this.lblSendPrintState.Text = "发货打印状态";
            this.lblOrderState.Location = new Point(0x10d, 0x13);
            this.lblOrderState.Name = "lblOrderState";
            this.lblOrderState.Size = new Size(0x30, 14);
            this.lblOrderState.TabIndex = 0x24;
            this.lblOrderState.Text = "订单状态";
            this.cmbExpressPrintState.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbExpressPrintState.FormattingEnabled = true;
            this.cmbExpressPrintState.Items.AddRange(new object[] { "待发货订单" });
            this.cmbExpressPrintState.Location = new Point(0x5b, 0x2b);
            this.cmbExpressPrintState.Name = "cmbExpressPrintState";
            this.cmbExpressPrintState.Size = new Size(0x89, 20);
            this.cmbExpressPrintState.TabIndex = 0x23;
            this.cmbPayType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPayType.FormattingEnabled = true;
            this.cmbPayType.Items.AddRange(new object[] { "待发货订单" });
            this.cmbPayType.Location = new Point(0x5b, 0x10);
            this.cmbPayType.Name = "cmbPayType";
            this.cmbPayType.Size = new Size(0x89, 20);
            this.cmbPayType.TabIndex = 0x22;
            this.lblExpressPrintState.Location = new Point(13, 0x2e);
            this.lblExpressPrintState.Name = "lblExpressPrintState";
            this.lblExpressPrintState.Size = new Size(0x48, 14);
            this.lblExpressPrintState.TabIndex = 1;
            this.lblExpressPrintState.Text = "快递打印状态";
            this.lblPayType.Location = new Point(0x25, 0x13);
            this.lblPayType.Name = "lblPayType";
            this.lblPayType.Size = new Size(0x30, 14);
            this.lblPayType.TabIndex = 0;
            this.lblPayType.Text = "付款方式";
            this.lblSearchShop.Location = new Point(0x2a, 9);
            this.lblSearchShop.Name = "lblSearchShop";
            this.lblSearchShop.Size = new Size(0x30, 14);
            this.lblSearchShop.TabIndex = 1;
            this.lblSearchShop.Text = "查询网店";
            this.groupBoxBaseInfo.Controls.Add(this.txtSellerRemark);
            this.groupBoxBaseInfo.Controls.Add(this.txtReceiverPhone);
            this.groupBoxBaseInfo.Controls.Add(this.txtProductName);
            this.groupBoxBaseInfo.Controls.Add(this.lblSellerRemark);
            this.groupBoxBaseInfo.Controls.Add(this.lblReceiverPhone);
            this.groupBoxBaseInfo.Controls.Add(this.lblProductName);
            this.groupBoxBaseInfo.Controls.Add(this.txtLogisticsNo);
            this.groupBoxBaseInfo.Controls.Add(this.txtBuyerMessage);
            this.groupBoxBaseInfo.Controls.Add(this.txtReceiver);
            this.groupBoxBaseInfo.Controls.Add(this.txtBuyerNick);
            this.groupBoxBaseInfo.Controls.Add(this.lblLogisticsNo);
            this.groupBoxBaseInfo.Controls.Add(this.lblBuyerMessage);
            this.groupBoxBaseInfo.Controls.Add(this.blReceiver);
            this.groupBoxBaseInfo.Controls.Add(this.lblBuyerNick);
            this.groupBoxBaseInfo.Controls.Add(this.txtReceiverAddress);
            this.groupBoxBaseInfo.Controls.Add(this.txtProductCode);
            this.groupBoxBaseInfo.Controls.Add(this.txtOrderCode);
            this.groupBoxBaseInfo.Controls.Add(this.lblReceiverAddress);
            this.groupBoxBaseInfo.Controls.Add(this.lblProductCode);
            this.groupBoxBaseInfo.Controls.Add(this.lblOrderCode);
            this.groupBoxBaseInfo.Location = new Point(9, 0x18f);
            this.groupBoxBaseInfo.Name = "groupBoxBaseInfo";
            this.groupBoxBaseInfo.Size = new Size(0x2cf, 0x6b);
            this.groupBoxBaseInfo.TabIndex = 2;
            this.groupBoxBaseInfo.TabStop = false;
            this.groupBoxBaseInfo.Text = "基本信息";
            this.txtSellerRemark.Location = new Point(0x1f1, 0x4b);
            this.txtSellerRemark.Name = "txtSellerRemark";
            this.txtSellerRemark.Size = new Size(0x89, 0x15);
            this.txtSellerRemark.TabIndex = 0x19;
            this.txtReceiverPhone.Location = new Point(0x1dc, 0x2f);
            this.txtReceiverPhone.Name = "txtReceiverPhone";
            this.txtReceiverPhone.Size = new Size(0x57, 0x15);
            this.txtReceiverPhone.TabIndex = 0x17;
            this.txtProductName.Location = new Point(0x1dc, 0x13);
            this.txtProductName.Name = "txtProductName";
            this.txtProductName.Size = new Size(0x57, 0x15);
            this.txtProductName.TabIndex = 0x16;
            this.lblSellerRemark.Location = new Point(0x1bb, 0x4e);
            this.lblSellerRemark.Name = "lblSellerRemark";
            this.lblSellerRemark.Size = new Size(0x30, 14);
            this.lblSellerRemark.TabIndex = 0x15;
            this.lblSellerRemark.Text = "卖家备注";
            this.lblReceiverPhone.Location = new Point(0x17a, 50);
            this.lblReceiverPhone.Name = "lblReceiverPhone";
            this.lblReceiverPhone.Size = new Size(0x59, 14);
            this.lblReceiverPhone.TabIndex = 0x13;
            this.lblReceiverPhone.Text = "收货人手机/电话";
            this.lblProductName.Location = new Point(0x1a3, 0x16);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new Size(0x30, 14);
            this.lblProductName.TabIndex = 0x12;
            this.lblProductName.Text = "商品名称";
            this.txtLogisticsNo.Location = new Point(0x26e, 0x13);
            this.txtLogisticsNo.Name = "txtLogisticsNo";
            this.txtLogisticsNo.Size = new Size(0x57, 0x15);
            this.txtLogisticsNo.TabIndex = 0x11;
            this.txtBuyerMessage.Location = new Point(0x115, 0x4b);
            this.txtBuyerMessage.Name = "txtBuyerMessage";
            this.txtBuyerMessage.Size = new Size(0x80, 0x15);
            this.txtBuyerMessage.TabIndex = 0x10;
            this.txtReceiver.Location = new Point(0x115, 0x2f);
            this.txtReceiver.Name = "txtReceiver";
            this.txtReceiver.Size = new Size(0x47, 0x15);
            this.txtReceiver.TabIndex = 15;
            this.txtBuyerNick.Location = new Point(0x115, 0x13);
            this.txtBuyerNick.Name = "txtBuyerNick";
            this.txtBuyerNick.Size = new Size(0x47, 0x15);
            this.txtBuyerNick.TabIndex = 14;
            this.lblLogisticsNo.Location = new Point(0x241, 0x16);
            this.lblLogisticsNo.Name = "lblLogisticsNo";
            this.lblLogisticsNo.Size = new Size(0x24, 14);
            this.lblLogisticsNo.TabIndex = 13;
            this.lblLogisticsNo.Text = "运单号";
            this.lblBuyerMessage.Location = new Point(0xd8, 0x4e);
            this.lblBuyerMessage.Name = "lblBuyerMessage";
            this.lblBuyerMessage.Size = new Size(0x30, 14);
            this.lblBuyerMessage.TabIndex = 12;
            this.lblBuyerMessage.Text = "买家留言";
            this.blReceiver.Location = new Point(0xe4, 50);
            this.blReceiver.Name = "blReceiver";
            this.blReceiver.Size = new Size(0x24, 14);
            this.blReceiver.TabIndex = 11;
            this.blReceiver.Text = "收货人";
            this.lblBuyerNick.Location = new Point(0xe4, 0x16);
            this.lblBuyerNick.Name = "lblBuyerNick";
            this.lblBuyerNick.Size = new Size(0x24, 14);
            this.lblBuyerNick.TabIndex = 10;
            this.lblBuyerNick.Text = "用户名";
            this.txtReceiverAddress.Location = new Point(0x5b, 0x4b);
            this.txtReceiverAddress.Name = "txtReceiverAddress";
            this.txtReceiverAddress.Size = new Size(0x57, 0x15);
            this.txtReceiverAddress.TabIndex = 8;
            this.txtProductCode.Location = new Point(0x5b, 0x2f);
            this.txtProductCode.Name = "txtProductCode";
            this.txtProductCode.Size = new Size(0x57, 0x15);
            this.txtProductCode.TabIndex = 7;
            this.txtOrderCode.Location = new Point(0x5b, 0x13);
            this.txtOrderCode.Name = "txtOrderCode";
            this.txtOrderCode.Size = new Size(0x57, 0x15);
            this.txtOrderCode.TabIndex = 6;
            this.lblReceiverAddress.Location = new Point(0x19, 0x4e);
            this.lblReceiverAddress.Name = "lblReceiverAddress";
            this.lblReceiverAddress.Size = new Size(60, 14);
            this.lblReceiverAddress.TabIndex = 4;
            this.lblReceiverAddress.Text = "收货人地址";
            this.lblProductCode.Location = new Point(0x25, 50);
            this.lblProductCode.Name = "lblProductCode";
            this.lblProductCode.Size = new Size(0x30, 14);
            this.lblProductCode.TabIndex = 3;
            this.lblProductCode.Text = "商家编码";
            this.lblOrderCode.Location = new Point(0x25, 0x16);
            this.lblOrderCode.Name = "lblOrderCode";
            this.lblOrderCode.Size = new Size(0x30, 14);
            this.lblOrderCode.TabIndex = 2;
            this.lblOrderCode.Text = "订单编号";
            this.groupBoxTimeCondition.Controls.Add(this.printEndTimepick);
            this.groupBoxTimeCondition.Controls.Add(this.printStartTimepick);
            this.groupBoxTimeCondition.Controls.Add(this.labelControl2);
            this.groupBoxTimeCondition.Controls.Add(this.labelControl3);
            this.groupBoxTimeCondition.Controls.Add(this.cmbPrintTime);
            this.groupBoxTimeCondition.Controls.Add(this.labelControl4);
            this.groupBoxTimeCondition.Controls.Add(this.sendEndTimepick);
            this.groupBoxTimeCondition.Controls.Add(this.orderEndTimepick);
            this.groupBoxTimeCondition.Controls.Add(this.sendStartTimepick);
            this.groupBoxTimeCondition.Controls.Add(this.orderStartTimepick);
            this.groupBoxTimeCondition.Controls.Add(this.labelControl25);
            this.groupBoxTimeCondition.Controls.Add(this.lblOrderEndTime);
            this.groupBoxTimeCondition.Controls.Add(this.labelControl22);
            this.groupBoxTimeCondition.Controls.Add(this.lblOrderStartTime);
            this.groupBoxTimeCondition.Controls.Add(this.cmbSendTime);
            this.groupBoxTimeCondition.Controls.Add(this.cmbOrderTime);
            this.groupBoxTimeCondition.Controls.Add(this.lblSendTime);
            this.groupBoxTimeCondition.Controls.Add(this.lblOrderTime);
            this.groupBoxTimeCondition.Location = new Point(9, 170);
            this.groupBoxTimeCondition.Name = "groupBoxTimeCondition";
            this.groupBoxTimeCondition.Size = new Size(0x2cf, 0x6a);
            this.groupBoxTimeCondition.TabIndex = 3;
            this.groupBoxTimeCondition.TabStop = false;
            this.groupBoxTimeCondition.Text = "时间条件";
            this.printEndTimepick.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.printEndTimepick.Enabled = false;
            this.printEndTimepick.Format = DateTimePickerFormat.Custom;
            this.printEndTimepick.Location = new Point(560, 0x4a);
            this.printEndTimepick.Name = "printEndTimepick";
            this.printEndTimepick.Size = new Size(0x91, 0x15);
            this.printEndTimepick.TabIndex = 0x43;
            this.printStartTimepick.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.printStartTimepick.Enabled = false;
            this.printStartTimepick.Format = DateTimePickerFormat.Custom;
            this.printStartTimepick.Location = new Point(0x146, 0x4a);
            this.printStartTimepick.Name = "printStartTimepick";
            this.printStartTimepick.Size = new Size(0x91, 0x15);
            this.printStartTimepick.TabIndex = 0x42;
            this.labelControl2.Location = new Point(0x1f6, 0x4d);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(0x30, 14);
            this.labelControl2.TabIndex = 0x41;
            this.labelControl2.Text = "结束时间";
            this.labelControl3.Location = new Point(0x10c, 0x4d);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(0x30, 14);
            this.labelControl3.TabIndex = 0x40;
            this.labelControl3.Text = "开始时间";
            this.cmbPrintTime.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrintTime.FormattingEnabled = true;
            this.cmbPrintTime.Items.AddRange(new object[] { "待发货订单" });
            this.cmbPrintTime.Location = new Point(0x5b, 0x4a);
            this.cmbPrintTime.Name = "cmbPrintTime";
            this.cmbPrintTime.Size = new Size(0x89, 20);
            this.cmbPrintTime.TabIndex = 0x3f;
            this.cmbPrintTime.SelectedIndexChanged += new EventHandler(this.cmbPrintTime_SelectedIndexChanged);
            this.labelControl4.Location = new Point(1, 0x4a);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(0x54, 14);
            this.labelControl4.TabIndex = 0x3e;
            this.labelControl4.Text = "快递单打印时间";
            this.sendEndTimepick.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.sendEndTimepick.Enabled = false;
            this.sendEndTimepick.Format = DateTimePickerFormat.Custom;
            this.sendEndTimepick.Location = new Point(560, 0x2f);
            this.sendEndTimepick.Name = "sendEndTimepick";
            this.sendEndTimepick.Size = new Size(0x91, 0x15);
            this.sendEndTimepick.TabIndex = 0x37;
            this.orderEndTimepick.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.orderEndTimepick.Format = DateTimePickerFormat.Custom;
            this.orderEndTimepick.Location = new Point(560, 0x12);
            this.orderEndTimepick.Name = "orderEndTimepick";
            this.orderEndTimepick.Size = new Size(0x91, 0x15);
            this.orderEndTimepick.TabIndex = 0x36;
            this.sendStartTimepick.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.sendStartTimepick.Enabled = false;
            this.sendStartTimepick.Format = DateTimePickerFormat.Custom;
            this.sendStartTimepick.Location = new Point(0x146, 0x2f);
            this.sendStartTimepick.Name = "sendStartTimepick";
            this.sendStartTimepick.Size = new Size(0x91, 0x15);
            this.sendStartTimepick.TabIndex = 0x34;
            this.orderStartTimepick.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.orderStartTimepick.Format = DateTimePickerFormat.Custom;
            this.orderStartTimepick.Location = new Point(0x146, 0x12);
            this.orderStartTimepick.Name = "orderStartTimepick";
            this.orderStartTimepick.Size = new Size(0x91, 0x15);
            this.orderStartTimepick.TabIndex = 0x33;
            this.labelControl25.Location = new Point(0x1f7, 50);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new Size(0x30, 14);
            this.labelControl25.TabIndex = 0x30;
            this.labelControl25.Text = "结束时间";
            this.lblOrderEndTime.Location = new Point(0x1f7, 0x16);
            this.lblOrderEndTime.Name = "lblOrderEndTime";
            this.lblOrderEndTime.Size = new Size(0x30, 14);
            this.lblOrderEndTime.TabIndex = 0x2e;
            this.lblOrderEndTime.Text = "结束时间";
            this.labelControl22.Location = new Point(0x10d, 50);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new Size(0x30, 14);
            this.labelControl22.TabIndex = 0x2d;
            this.labelControl22.Text = "开始时间";
            this.lblOrderStartTime.Location = new Point(0x10d, 0x16);
            this.lblOrderStartTime.Name = "lblOrderStartTime";
            this.lblOrderStartTime.Size = new Size(0x30, 14);
            this.lblOrderStartTime.TabIndex = 0x2b;
            this.lblOrderStartTime.Text = "开始时间";
            this.cmbSendTime.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSendTime.FormattingEnabled = true;
            this.cmbSendTime.Items.AddRange(new object[] { "待发货订单" });
            this.cmbSendTime.Location = new Point(0x5b, 0x2f);
            this.cmbSendTime.Name = "cmbSendTime";
            this.cmbSendTime.Size = new Size(0x89, 20);
            this.cmbSendTime.TabIndex = 0x2a;
            this.cmbSendTime.SelectedIndexChanged += new EventHandler(this.cmbSendTime_SelectedIndexChanged);
            this.cmbOrderTime.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOrderTime.FormattingEnabled = true;
            this.cmbOrderTime.Items.AddRange(new object[] { "待发货订单" });
            this.cmbOrderTime.Location = new Point(0x5b, 0x13);
            this.cmbOrderTime.Name = "cmbOrderTime";
            this.cmbOrderTime.Size = new Size(0x89, 20);
            this.cmbOrderTime.TabIndex = 40;
            this.cmbOrderTime.SelectedIndexChanged += new EventHandler(this.cmbOrderTime_SelectedIndexChanged);
            this.lblSendTime.Location = new Point(0x25, 50);
            this.lblSendTime.Name = "lblSendTime";
            this.lblSendTime.Size = new Size(0x30, 14);
            this.lblSendTime.TabIndex = 8;
            this.lblSendTime.Text = "发货时间";
            this.lblOrderTime.Location = new Point(0x25, 0x16);
            this.lblOrderTime.Name = "lblOrderTime";
            this.lblOrderTime.Size = new Size(0x30, 14);
            this.lblOrderTime.TabIndex = 6;
            this.lblOrderTime.Text = "下单时间";
            this.btnOK.Location = new Point(0x212, 0x200);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x4b, 0x17);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(0x27d, 0x200);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x17);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.cmbShop.DataSource = null;
            this.cmbShop.DisplayMember = "Name";
            this.cmbShop.DrawMode = DrawMode.OwnerDrawVariable;
            this.cmbShop.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbShop.FormattingEnabled = true;
            this.cmbShop.Location = new Point(0x63, 5);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new Size(0x89, 0x16);
            this.cmbShop.TabIndex = 0x21;
            this.cmbShop.ValueMember = "Value";
            this.groupBoxProvinceInfo.Controls.Add(this.flpProvince);
            this.groupBoxProvinceInfo.Location = new Point(9, 0x1d);
            this.groupBoxProvinceInfo.Name = "groupBoxProvinceInfo";
            this.groupBoxProvinceInfo.Size = new Size(0x2cf, 0x8d);
            this.groupBoxProvinceInfo.TabIndex = 0x23;
            this.groupBoxProvinceInfo.TabStop = false;
            this.groupBoxProvinceInfo.Text = "省份信息";
            this.flpProvince.Location = new Point(6, 15);
            this.flpProvince.Name = "flpProvince";
            this.flpProvince.Size = new Size(0x2c3, 120);
            this.flpProvince.TabIndex = 0;
            this.cmbRemarkColor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRemarkColor.FormattingEnabled = true;
            this.cmbRemarkColor.Location = new Point(0x146, 70);
            this.cmbRemarkColor.Name = "cmbRemarkColor";
            this.cmbRemarkColor.Size = new Size(0x89, 20);
            this.cmbRemarkColor.TabIndex = 0x3d;
            this.lblRemarkColor.AutoSize = true;
            this.lblRemarkColor.Location = new Point(0x106, 0x49);
            this.lblRemarkColor.Name = "lblRemarkColor";
            this.lblRemarkColor.Size = new Size(0x37, 14);
            this.lblRemarkColor.TabIndex = 60;
            this.lblRemarkColor.Text = "备注颜色";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x2de, 0x220);
            base.Controls.Add(this.groupBoxProvinceInfo);
            base.Controls.Add(this.groupBoxTimeCondition);
            base.Controls.Add(this.cmbShop);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.groupBoxBaseInfo);
            base.Controls.Add(this.groupBoxStateCondition);
            base.Controls.Add(this.lblSearchShop);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "HighSearchView";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "高级查询";
            this.groupBoxStateCondition.ResumeLayout(false);
            this.groupBoxStateCondition.PerformLayout();
            this.groupBoxBaseInfo.ResumeLayout(false);
            this.groupBoxBaseInfo.PerformLayout();
            this.txtSellerRemark.Properties.EndInit();
            this.txtReceiverPhone.Properties.EndInit();
            this.txtProductName.Properties.EndInit();
            this.txtLogisticsNo.Properties.EndInit();
            this.txtBuyerMessage.Properties.EndInit();
            this.txtReceiver.Properties.EndInit();
            this.txtBuyerNick.Properties.EndInit();
            this.txtReceiverAddress.Properties.EndInit();
            this.txtProductCode.Properties.EndInit();
            this.txtOrderCode.Properties.EndInit();
            this.groupBoxTimeCondition.ResumeLayout(false);
            this.groupBoxTimeCondition.PerformLayout();
            this.groupBoxProvinceInfo.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// This and the other Bean-list Init methods share one shape: a null list leaves the combo
        /// untouched. Otherwise the combo is unbound, rebound with Name shown and Value stored, and
        /// the entry whose Value matches "-1" is selected. GetAllCondition turns that selection
        /// back into an int.
        /// </summary>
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

        public void InitcmbIsNeedInvoice(IList<Bean> invoiceList)
        {
            if (invoiceList != null)
            {
                this.cmbIsNeedInvoice.DataSource = null;
                this.cmbIsNeedInvoice.DataSource = invoiceList;
                this.cmbIsNeedInvoice.DisplayMember = "Name";
                this.cmbIsNeedInvoice.ValueMember = "Value";
                this.cmbIsNeedInvoice.SelectedValue = "-1";
            }
        }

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

        /// <summary>
        /// Unlike InitcmbSendGoodsTime, the picker reset below runs even when the list is null, so
        /// both order pickers always restart at TaobaoTime.
        /// </summary>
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
            this.orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime;
            this.orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
        }

        public void InitcmbOrderType(IList<Bean> orderTypeList)
        {
            if (orderTypeList != null)
            {
                this.cmbOrderType.DataSource = null;
                this.cmbOrderType.DataSource = orderTypeList;
                this.cmbOrderType.DisplayMember = "Name";
                this.cmbOrderType.ValueMember = "Value";
                this.cmbOrderType.SelectedValue = "-1";
            }
        }

        public void InitcmbPayType(IList<Bean> payTypeList)
        {
            if (payTypeList != null)
            {
                this.cmbPayType.DataSource = null;
                this.cmbPayType.DataSource = payTypeList;
                this.cmbPayType.DisplayMember = "Name";
                this.cmbPayType.ValueMember = "Value";
                this.cmbPayType.SelectedValue = "-1";
            }
        }

        public void InitcmbRemarkColor(IList<Bean> remarkColors)
        {
            if (remarkColors != null)
            {
                this.cmbRemarkColor.DataSource = null;
                this.cmbRemarkColor.DataSource = remarkColors;
                this.cmbRemarkColor.DisplayMember = "Name";
                this.cmbRemarkColor.ValueMember = "Value";
                this.cmbRemarkColor.SelectedValue = "-1";
            }
        }

        /// <summary>
        /// The send pickers are reset only when a list is supplied. Binding can fire
        /// cmbSendTime_SelectedIndexChanged before they are reset.
        /// </summary>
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

        /// <summary>
        /// Selects the first shop rather than a "-1" entry. The display and value members come from
        /// InitializeComponent.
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
        /// Rebuilds the province panel from the region list (system 1, parent 0). The
        /// JDDefaultProvince setting holds semicolon-separated groups of comma-separated names, and
        /// in this file it is only read here and cleared by btnClear_Click.
        /// </summary>
        private void setProvincePanel()
        {
            this.flpProvince.Controls.Clear();
            IList<Sys_sysAddress> provinceList = ToolServer.BaseData.GetAddressBySysIdAndParentId(1, 0);
            string[] defaultProvince = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDDefaultProvince", "JDDefaultProvince", "").Split(new char[] { ';' });
            Dictionary<string, Color> defaultDic = new Dictionary<string, Color>();
            Random rnd = new Random();
            foreach (string d in defaultProvince)
            {
                // Duplicate and empty groups are skipped, so each distinct group maps to exactly
                // one random palette color.
                if (!defaultDic.ContainsKey(d) && !string.IsNullOrEmpty(d))
                {
                    defaultDic.Add(d, this.color[rnd.Next(this.color.Count)]);
                }
            }
            foreach (Sys_sysAddress item in provinceList)
            {
                CheckBox cb = new CheckBox();
                cb.Width = 0x41;
                cb.Text = item.Address;
                // Tag keeps the region Id next to the display text. GetAllCondition uses only the
                // text.
                cb.Tag = item.Id;
                foreach (string province in defaultDic.Keys)
                {
                    bool flag = true;
                    foreach (string province1 in province.Split(new char[] { ',' }))
                    {
                        // Example: with the setting "广东,广西;北京", a box reading "广西壮族自治区" contains
                        // "广西" and takes the first group's color. Containment is tested, so a
                        // short name can match a longer one.
                        if (!string.IsNullOrEmpty(province1) && (cb.Text.IndexOf(province1) >= 0))
                        {
                            cb.ForeColor = defaultDic[province];
                            flag = false;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        // The first matching group wins. Leaving the outer loop keeps a later
                        // group from recoloring the box.
                        break;
                    }
                }
                this.flpProvince.Controls.Add(cb);
            }
            // Added last so it follows all province boxes in the flow layout. Clicking it runs
            // btnClear_Click, which rebuilds this panel through this same method.
            Button btnDefaultProvince = new Button();
            btnDefaultProvince.Width = 120;
            btnDefaultProvince.Text = "清除省份选择缓存";
            btnDefaultProvince.Click += new EventHandler(this.btnClear_Click);
            this.flpProvince.Controls.Add(btnDefaultProvince);
        }
    }
}
