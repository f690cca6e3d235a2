/*
 * A modal search form that gathers order filter conditions from its controls and hands them back
 * as one OrderListHighSearchConditionEntity. The constructor binds the province, city and district
 * cascade and builds the province checkbox panel. The caller fills the remaining combo boxes
 * through the public Init methods. Changing a time combo enables its start/end pickers and presets
 * a range. btnOK_Click checks those ranges, after which GetAllCondition reads every control into
 * the entity. User config entries persist the last chosen info field, the highlighted province
 * groups and the quick print-time list between openings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using DevExpress.Utils.Drawing;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.Controls;
using System.Linq;
using System.Drawing;


namespace jalrero.PDDOrderPrint.View
{
    public partial class HighSearchView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Palette for highlighting province checkboxes; setProvincePanel picks one entry at random
        /// for each configured province group, so two groups may end up with the same colour.
        /// </summary>
        List<Color> color = new List<Color> { Color.Blue, Color.Red, Color.Green, Color.GreenYellow, Color.Orange, Color.OrangeRed, Color.Purple, Color.RoyalBlue, Color.Pink, Color.PowderBlue };
        public HighSearchView()
        {
            // Must run first, because BindPro and setProvincePanel both use controls that
            // InitializeComponent creates.
            InitializeComponent();
            //窗体图标
            this.Icon = ToolServer.ToolBoxIcon;
            //省市区控件绑定
            BindPro();
            #region 省份信息控件
            // Builds the checkboxes once here; btnClear_Click is the only other place that
            // rebuilds them.
            setProvincePanel();
            #endregion
        }
        /// <summary>
        /// A null list leaves the current binding untouched. Display and value members for this
        /// combo are already set to Name and Value in the designer, so only the data source is
        /// swapped here.
        /// </summary>
        public void InitcmbShop(IList<BeanWithImg> shopListImg)
        {
            if (shopListImg != null)
            {
                // Clearing the data source first forces the combo to rebind even when the same
                // list instance is passed again.
                this.cmbShop.DataSource = null;
                this.cmbShop.DataSource = shopListImg;
                // Preselects the first shop, because GetAllCondition reads SelectedValue from this
                // combo without a placeholder check.
                this.cmbShop.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Same pattern as the other state combos: rebind, then select the item whose Value is the
        /// string "-1". A selection that no Bean matches is left to the ComboBox's own lookup.
        /// </summary>
        public void InitcmbOrderState(IList<Bean> orderStateList)
        {
            if (orderStateList != null)
            {
                this.cmbOrderState.DataSource = null;
                this.cmbOrderState.DataSource = orderStateList;
                this.cmbOrderState.DisplayMember = "Name";
                this.cmbOrderState.ValueMember = "Value";
                // The value is compared as a string, so the list must contain a Bean whose Value
                // is "-1" for a default entry to appear selected.
                this.cmbOrderState.SelectedValue = "-1";
            }
        }

        /// <summary>
        /// Identical binding steps to InitcmbOrderState, but for the bill-of-loading print state
        /// that GetAllCondition reads into billOfLoading.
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
        /// <summary>
        /// The list is built locally rather than passed in. Its display names are exactly the
        /// strings GetAllCondition compares cmbInfoName.Text against, so a renamed label here must
        /// be renamed there too.
        /// </summary>
        public void InitcmbInfoName()
        {
            IList<Bean> beanList = new List<Bean>();
            // The blank first entry with Value "-1" means "no field"; no condition field in
            // GetAllCondition matches an empty Text.
            beanList.Add(new Bean("", "-1"));
            beanList.Add(new Bean("订单编号", "OrderCode"));
            beanList.Add(new Bean("收货人名称", "Receiver"));
            beanList.Add(new Bean("商品名称", "ProductName"));
            beanList.Add(new Bean("商品编码", "ProductCode"));
            beanList.Add(new Bean("商品简称", "ShortTitle"));
            beanList.Add(new Bean("运单号", "LogisticsNo"));
            beanList.Add(new Bean("收货人联系方式", "ReceiverPhone"));
            beanList.Add(new Bean("收货人地址", "ReceiverAddress"));
            beanList.Add(new Bean("买家留言", "BuyerMessage"));
            beanList.Add(new Bean("卖家备注", "SellerRemark"));
            beanList.Add(new Bean("销售属性", "productSellPropertys"));
            this.cmbInfoName.DataSource = null;
            this.cmbInfoName.DataSource = beanList;
            this.cmbInfoName.DisplayMember = "Name";
            this.cmbInfoName.ValueMember = "Value";

            // Restores the Value saved by btnOK_Click on the last successful search, for example
            // "LogisticsNo". When nothing is stored, the default of an empty string leads to the
            // blank "-1" entry.
            string highSearchConditionName = ToolServer.ConfigData.GetUserConfig("AppConfig", "HighSearchConditionName", "HighSearchConditionNameValue", "");
            if (string.IsNullOrEmpty(highSearchConditionName))
            {
                this.cmbInfoName.SelectedValue = "-1";
            }
            else
            {
                this.cmbInfoName.SelectedValue = highSearchConditionName;
            }
        }
                
        /// <summary>
        /// Binds the express-print state list and defaults it to the "-1" entry; a null list
        /// changes nothing.
        /// </summary>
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

        /// <summary>
        /// Binds the send-print state list the same way; a null list leaves the previous items and
        /// selection.
        /// </summary>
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
        /// Unlike the pay and send variants, the two pickers are reset to TaobaoTime even when the
        /// list is null.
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
            //拍下时间区间控件初始化
            this.orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime;
            // Both ends start at the same instant, so Check sees end equal to start, not less, and
            // accepts it until the user changes a range.
            this.orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
        }
        /// <summary>
        /// Binds the pay-time range choices and, only for a non-null list, resets both pay pickers
        /// to TaobaoTime.
        /// </summary>
        public void InitcmbPayTime(IList<Bean> PayTimeList)
        {
            if (PayTimeList != null)
            {
                this.cmbPayTime.DataSource = null;
                this.cmbPayTime.DataSource = PayTimeList;
                this.cmbPayTime.DisplayMember = "Name";
                this.cmbPayTime.ValueMember = "Value";
                this.cmbPayTime.SelectedValue = "-1";

                //付款时间区间控件初始化
                this.payStartTimepick.Value = ToolServer.Taobao.TaobaoTime;
                // The pickers stay disabled, as set in the designer, until
                // cmbPayTime_SelectedIndexChanged sees a non-zero index.
                this.payEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
            }
        }
        /// <summary>
        /// Binds the send-time range choices and resets both send pickers to TaobaoTime when a list
        /// is supplied.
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

                //发货时间区间控件初始化
                this.sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime;
                // Equal start and end values pass Check, which only rejects an end earlier than
                // its start.
                this.sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
            }
        }
        /// <summary>
        /// Reads every control into a fresh entity. Dropdown values go through DataConvert.ToInt.
        /// The address fields follow the province, city, district cascade, and the info text goes
        /// only to the field whose label is selected. Time pickers are read regardless of whether
        /// they are enabled, so the *TimeState values tell the consumer which ranges apply.
        /// </summary>
        public OrderListHighSearchConditionEntity GetAllCondition()
        {
            OrderListHighSearchConditionEntity highSearchCondition = new OrderListHighSearchConditionEntity();
            highSearchCondition.shopId = DataConvert.ToInt(this.cmbShop.SelectedValue.ToString());
            highSearchCondition.orderState = DataConvert.ToInt(this.cmbOrderState.SelectedValue.ToString());
            highSearchCondition.expressPrintState = DataConvert.ToInt(this.cmbExpressPrintState.SelectedValue.ToString());
            highSearchCondition.sendPrintState = DataConvert.ToInt(this.cmbSendPrintState.SelectedValue.ToString());
            highSearchCondition.billOfLoading = DataConvert.ToInt(this.cmbBillOfLoading.SelectedValue.ToString());
            // Address fields are nested: a city is only taken when a real province is chosen, and
            // a district only when a real city is. The -1 placeholder added by the Bind methods
            // means "not chosen".
            if (cb_p.SelectedValue != null && Convert.ToInt32(cb_p.SelectedValue) != -1)
            {
                string p = cb_p.Text.Trim();
                // Drops one trailing province character, for example "广东省" becomes "广东"; names
                // without that suffix are kept whole.
                if (p.Substring(p.Length - 1, 1) == "省")//去掉“省”
                {
                    p = p.Substring(0, p.Length - 1);
                }
                highSearchCondition.addressProvince = p;
                if (cb_city.SelectedValue != null && Convert.ToInt32(cb_city.SelectedValue) != -1)
                {
                    string c = cb_city.Text.Trim();
                    // Same one-character trim for cities, for example "杭州市" becomes "杭州".
                    if (c.Substring(c.Length - 1, 1) == "市")//去掉“市”
                    {
                        c = c.Substring(0, c.Length - 1);
                    }
                    highSearchCondition.addressCity = c;
                    if (cb_d.SelectedValue != null && Convert.ToInt32(cb_d.SelectedValue) != -1)
                    {
                        string d = cb_d.Text.Trim();
                        // Only the last character is checked, so a district ending in either of
                        // these two characters loses exactly that one character.
                        if (d.Substring(d.Length - 1, 1) == "区" || d.Substring(d.Length - 1, 1) == "县")//去掉区县
                        {
                            d = d.Substring(0, d.Length - 1);
                        }
                        highSearchCondition.addressDistrict = d;
                    }
                }
            }

            // The comparisons use the displayed text, not the Value set in InitcmbInfoName. These
            // checks are independent, but only one label can be selected, so at most one field
            // receives the text.
            if (this.cmbInfoName.Text == "订单编号")
            {
                highSearchCondition.orderCode = this.txbInfoValue.Text.Trim();
            }
            if (this.cmbInfoName.Text == "商品名称")
            {
                highSearchCondition.productName = this.txbInfoValue.Text.Trim();
            }
            if (this.cmbInfoName.Text == "商品编码")
            {
                highSearchCondition.productCode = this.txbInfoValue.Text.Trim();
            }

            if (this.cmbInfoName.Text == "商品简称")
            {
                highSearchCondition.shortTitle = this.txbInfoValue.Text.Trim();
            }
            if (this.cmbInfoName.Text == "收货人名称")
            {
                highSearchCondition.receiverName = this.txbInfoValue.Text.Trim();
            }
            if (this.cmbInfoName.Text == "收货人联系方式")
            {
                highSearchCondition.receiverPhone = this.txbInfoValue.Text.Trim();
            }
            if (this.cmbInfoName.Text == "收货人地址")
            {
                highSearchCondition.receiverAddress = this.txbInfoValue.Text.Trim();
            }
            if (this.cmbInfoName.Text == "买家留言")
            {
                highSearchCondition.buyerMessage = this.txbInfoValue.Text.Trim();
            }
            if (this.cmbInfoName.Text == "运单号")
            {
                highSearchCondition.logisticsNo = this.txbInfoValue.Text.Trim();
            }
            if (this.cmbInfoName.Text == "卖家备注")
            {
                highSearchCondition.sellerRemark = this.txbInfoValue.Text.Trim();
            }
            if (this.cmbInfoName.Text == "销售属性")
            {
                highSearchCondition.productSellPropertys = this.txbInfoValue.Text.Trim();
            }
            // The state values come from the combos' bound Values. The dates are parsed back from
            // the pickers' "yyyy-MM-dd HH:mm:ss" text, so they carry whole seconds only.
            highSearchCondition.orderTimeState = DataConvert.ToInt(this.cmbOrderTime.SelectedValue);
            highSearchCondition.orderStartTime = DataConvert.ToDateTime(this.orderStartTimepick.Text);
            highSearchCondition.orderEndTime = DataConvert.ToDateTime(this.orderEndTimepick.Text);

            highSearchCondition.payTimeState = DataConvert.ToInt(this.cmbPayTime.SelectedValue);
            highSearchCondition.payStartTime = DataConvert.ToDateTime(this.payStartTimepick.Text);
            highSearchCondition.payEndTime = DataConvert.ToDateTime(this.payEndTimepick.Text);

            highSearchCondition.sendtTimeState = DataConvert.ToInt(this.cmbSendTime.SelectedValue);
            highSearchCondition.sendStartTime = DataConvert.ToDateTime(this.sendStartTimepick.Text);
            highSearchCondition.sendEndTime = DataConvert.ToDateTime(this.sendEndTimepick.Text);
            // Trim removes leading and trailing line breaks first, so "A\r\nB\r\n" becomes "A,B".
            // A blank line in the middle gives an empty entry, as in "A,,B".
            string scanSearch = this.txbScanText.Text.Trim();
            highSearchCondition.scanSearch = scanSearch.Replace("\r\n", ",");

            //打印时间
            if (DataConvert.ToString(this.cmbPrintTime.SelectedValue) == "未选择")
            {
                // The placeholder means no print-time filter (-1). Any other entry, including
                // "自定义", sets 1 and uses the picker values read below.
                highSearchCondition.printTimeState = -1;
            }
            else
            {
                highSearchCondition.printTimeState = 1;
            }
            highSearchCondition.printStartTime = DataConvert.ToDateTime(this.printStartTimepick.Text);
            highSearchCondition.printEndTime = DataConvert.ToDateTime(this.printEndTimepick.Text);
            string province = "";
            // The panel also holds the clear-cache Button; the as-cast returns null for it, so
            // only checked CheckBoxes contribute.
            foreach (Control item in flpProvince.Controls)
            {
                CheckBox dateGridViewCheckBoxHeaderCell = item as CheckBox;
                if (dateGridViewCheckBoxHeaderCell != null && dateGridViewCheckBoxHeaderCell.Checked)
                {
                    string key = item.Text.Trim();
                    // Region names matching one of these substrings collapse to the short name;
                    // any other label just has its province character removed, for example "浙江省"
                    // becomes "浙江".
                    if(key.IndexOf("澳门")>=0)
                    {
                        key = "澳门";
                    }
                    else if (key.IndexOf("香港") >= 0)
                    {
                        key = "香港";
                    }
                    else if (key.IndexOf("内蒙古") >= 0)
                    {
                        key = "内蒙古";
                    }
                    else if (key.IndexOf("广西") >= 0)
                    {
                        key = "广西";
                    }
                    else if (key.IndexOf("西藏") >= 0)
                    {
                        key = "西藏";
                    }
                    else if (key.IndexOf("新疆") >= 0)
                    {
                        key = "新疆";
                    }
                    else if (key.IndexOf("宁夏") >= 0)
                    {
                        key = "宁夏";
                    }
                    else
                    {
                        key=key.Replace("省", "");
                    }
                    province = province + key + ",";
                }
            }
            // Removes the trailing separator, for example "广东,浙江," becomes "广东,浙江"; with nothing
            // checked, Province is an empty string.
            province = province.Trim(',');
            highSearchCondition.Province = province;
            return highSearchCondition;
        }

        /// <summary>
        /// Index 0 disables both order pickers. Any other choice enables them and presets the range
        /// from the chosen Value as a count of days. The pay and send handlers below repeat this
        /// logic for their own pickers.
        /// </summary>
        private void cmbOrderTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbOrderTime.SelectedIndex == 0)
            {
                this.orderStartTimepick.Enabled = false;
                this.orderEndTimepick.Enabled = false;
            }
            else
            {
                this.orderStartTimepick.Enabled = true;
                this.orderEndTimepick.Enabled = true;
                int dtype = DataConvert.ToInt(this.cmbOrderTime.SelectedValue);
                // Values below 30 are days back from TaobaoTime, for example 7 gives start =
                // TaobaoTime minus 7 days and end = TaobaoTime.
                if (dtype < 30)
                {
                    this.orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(0 - dtype);
                    this.orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (dtype == 30)
                {
                    // 30 and 90 use calendar months instead of days, so 30 from 31 March gives the
                    // last day of February rather than exactly 30 days back.
                    this.orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-1);
                    this.orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (dtype == 90)
                {
                    this.orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-3);
                    this.orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
            }
        }

        /// <summary>
        /// Same rules as cmbOrderTime_SelectedIndexChanged, applied to the pay pickers. A Value of
        /// 30 or more other than 30 and 90 enables the pickers but keeps their current dates.
        /// </summary>
        private void cmbPayTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPayTime.SelectedIndex == 0)
            {
                this.payStartTimepick.Enabled = false;
                this.payEndTimepick.Enabled = false;
            }
            else
            {
                this.payStartTimepick.Enabled = true;
                this.payEndTimepick.Enabled = true;
                int dtype = DataConvert.ToInt(this.cmbPayTime.SelectedValue);
                if (dtype < 30)
                {
                    this.payStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(0 - dtype);
                    this.payEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (dtype == 30)
                {
                    this.payStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-1);
                    this.payEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (dtype == 90)
                {
                    this.payStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-3);
                    this.payEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
            }
        }

        /// <summary>
        /// Same rules as the other two time handlers, applied to the send pickers that
        /// GetAllCondition reads into sendStartTime and sendEndTime.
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
                int dtype = DataConvert.ToInt(this.cmbSendTime.SelectedValue);
                if (dtype < 30)
                {
                    this.sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(0 - dtype);
                    this.sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (dtype == 30)
                {
                    this.sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-1);
                    this.sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (dtype == 90)
                {
                    this.sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-3);
                    this.sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting Cancel before closing lets a caller using ShowDialog tell the outcome apart
            // from OK.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The selected field is saved only when the check passes, and InitcmbInfoName restores it
        /// next time. A failed check sets None, which keeps a modal dialog open after the message.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Check())
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                ToolServer.ConfigData.SetUserConfig("AppConfig", "HighSearchConditionName", "HighSearchConditionNameValue", cmbInfoName.SelectedValue.ToString());
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Each range is compared only while its end picker is enabled, so a disabled range never
        /// fails. Any failing pair shows a single message and returns false, which btnOK_Click
        /// turns into DialogResult.None. The print-time pickers are not compared here.
        /// </summary>
        private bool Check()
        {
            bool result = true;
            if (this.orderEndTimepick.Enabled && this.orderEndTimepick.Value < this.orderStartTimepick.Value)
            {
                result = false;
            }
            if (this.payEndTimepick.Enabled && this.payEndTimepick.Value < this.payStartTimepick.Value)
            {
                result = false;
            }
            if (this.sendEndTimepick.Enabled && this.sendEndTimepick.Value < this.sendStartTimepick.Value)
            {
                result = false;
            }
            if (!result)
                XtraMessageBox.Show("时间条件中的开始时间应小于结束时间", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return result;
        }
        #region 省市区绑定

        /// <summary>
        /// Loads top-level districts (parent id 0), appends a "未选择" entry with Id -1, and selects
        /// it. An empty or null result returns before binding, leaving cb_p without a data source.
        /// </summary>
        private void BindPro()
        {
            cb_p.DataSource = null;

            Renrafen.ToolBox.DbEntity.Sys_sysDistrict d = new Renrafen.ToolBox.DbEntity.Sys_sysDistrict();
            d.Id = -1;
            d.District = "未选择";
            IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> iltemp = ToolServer.BaseData.GetDistrictByParentId(1, 0);
            if (iltemp == null || iltemp.Count < 1)
                return;
            iltemp.Add(d);
            // Value and display members are set before the data source, so the bound items use Id
            // and District as soon as they appear.
            this.cb_p.ValueMember = "Id";
            this.cb_p.DisplayMember = "District";
            this.cb_p.DataSource = iltemp;
            // Index changes during binding go through cb_p_SelectedIndexChanged; selecting the -1
            // entry last makes that handler clear the city list.
            this.cb_p.SelectedValue = -1;
        }

        /// <summary>
        /// Rebinds cb_city with the children of the given district, plus the -1 placeholder,
        /// selected. When there are no children the combo is left cleared.
        /// </summary>
        private void BindCity(int districtId)
        {
            this.cb_city.DataSource = null;

            Renrafen.ToolBox.DbEntity.Sys_sysDistrict d = new Renrafen.ToolBox.DbEntity.Sys_sysDistrict();
            d.Id = -1;
            d.District = "未选择";
            IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> iltemp = ToolServer.BaseData.GetDistrictByParentId(1, districtId);
            if (iltemp == null || iltemp.Count < 1)
                return;
            iltemp.Add(d);
            this.cb_city.ValueMember = "Id";
            this.cb_city.DisplayMember = "District";
            this.cb_city.DataSource = iltemp;
            this.cb_city.SelectedValue = -1;
        }

        /// <summary>
        /// Same as BindCity, one level down, for cb_d. Selecting the placeholder keeps
        /// GetAllCondition from adding a district until the user picks one.
        /// </summary>
        private void BindD(int districtId)
        {
            this.cb_d.DataSource = null;

            Renrafen.ToolBox.DbEntity.Sys_sysDistrict d = new Renrafen.ToolBox.DbEntity.Sys_sysDistrict();
            d.Id = -1;
            d.District = "未选择";
            IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> iltemp = ToolServer.BaseData.GetDistrictByParentId(1, districtId);
            if (iltemp == null || iltemp.Count < 1)
                return;
            iltemp.Add(d);
            this.cb_d.ValueMember = "Id";
            this.cb_d.DisplayMember = "District";
            this.cb_d.DataSource = iltemp;
            this.cb_d.SelectedValue = -1;
        }

        private void cb_p_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only positive ids load cities; the -1 placeholder and an unparsed value both clear
            // the city combo instead.
            int provinceId = DataConvert.ToInt(this.cb_p.SelectedValue);
            if (provinceId > 0)
            {
                BindCity(provinceId);
            }
            else
            {
                this.cb_city.DataSource = null;
            }
        }

        private void cb_city_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirrors the province handler one level down: a real city loads its districts,
            // anything else clears cb_d.
            int cityId = DataConvert.ToInt(this.cb_city.SelectedValue);
            if (cityId > 0)
            {
                BindD(cityId);
            }
            else
            {
                this.cb_d.DataSource = null;
            }
        }
        /// <summary>
        /// Builds one checkbox per top-level address, tagged with its Id. Each checkbox is coloured
        /// by the first configured group that names it, then the clear button is added last. The
        /// MLSDefaultProvince setting holds groups separated by ';', each a comma-separated list of
        /// names.
        /// </summary>
        private void setProvincePanel()
        {
            flpProvince.Controls.Clear();
            IList<Renrafen.ToolBox.DbEntity.Sys_sysAddress> ls = ToolServer.BaseData.GetAddressBySysIdAndParentId(1, 0);
            string[] temp = ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSDefaultProvince", "MLSDefaultProvince", "").Split(';');
            Dictionary<string, Color> Highlight = new Dictionary<string, Color>();
            Random r = new Random();
            foreach (string s in temp)
            {
                // Duplicate and empty groups are skipped, so each distinct group gets exactly one
                // colour.
                if (!Highlight.ContainsKey(s)&&(!string.IsNullOrEmpty(s)))
                    Highlight.Add(s, color[r.Next(color.Count)]);
            }
            foreach (Renrafen.ToolBox.DbEntity.Sys_sysAddress sa in ls)
            {
                CheckBox cb = new CheckBox();
                cb.Width = 65;

                cb.Text = sa.Address;
                cb.Tag = sa.Id;
                foreach (var item in Highlight.Keys)
                {
                    bool qq = true;
                    // A checkbox matches a group when its text contains any non-empty name from
                    // that group as a substring. The first match in dictionary key order wins, and
                    // both loops stop there.
                    foreach (var item2 in item.Split(','))
                    {
                        if (!string.IsNullOrEmpty(item2) && cb.Text.IndexOf(item2) >= 0)
                        {
                            cb.ForeColor = Highlight[item];
                            qq = false;
                            break;
                        }
                    }
                    if (!qq)
                        break;
                }
                flpProvince.Controls.Add(cb);
            }

            // Added after the checkboxes, so it always sits at the end of the flow panel.
            Button btnClear = new Button();
            btnClear.Width = 120;
            btnClear.Text = "清除省份选择缓存";
            btnClear.Click += new EventHandler(btnClear_Click);
            flpProvince.Controls.Add(btnClear);
        }


        #endregion

        /// <summary>
        /// Builds the print-time list from the comma-separated MLSPrintTime setting, with the
        /// placeholder first and "自定义" last. For example "a,,b" gives 未选择, a, b, 自定义, because empty
        /// entries are dropped.
        /// </summary>
        public void InitCmbPrintTime()
        {
            this.cmbPrintTime.DataSource = null;
            string[] strData = ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "").Split(',');
            IList<string> s = new List<string>();
            s.Add("未选择");
            foreach (string item in strData)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    s.Add(item);
                }
            }
            s.Add("自定义");
            this.cmbPrintTime.DataSource = s;
        }

        /// <summary>
        /// Empties the highlight setting and rebuilds the panel. This removes all colours and also
        /// clears any boxes the user had checked.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSDefaultProvince", "MLSDefaultProvince", "");
            this.flpProvince.Controls.Clear();
            setProvincePanel();
        }

        private void cmbPrintTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The placeholder disables the print pickers. Every other entry enables them, and what
            // else happens depends on the entry.
            if (DataConvert.ToString(this.cmbPrintTime.SelectedItem) == "未选择")
            {
                this.printStartTimepick.Enabled = false;
                this.printEndTimepick.Enabled = false;
            }
            else
            {
                this.printStartTimepick.Enabled = true;
                this.printEndTimepick.Enabled = true;
                // The custom entry presets the last day, from TaobaoTime minus one day up to
                // TaobaoTime.
                if (DataConvert.ToString(this.cmbPrintTime.SelectedItem) == "自定义")
                {
                    this.printStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(-1);
                    this.printEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
                }
                else if (DataConvert.ToDateTime(this.cmbPrintTime.SelectedItem) != DateTime.MinValue)
                {
                    DateTime t = DataConvert.ToDateTime(this.cmbPrintTime.SelectedItem);

                    this.printStartTimepick.Value = t.AddSeconds(-20);
                    this.printEndTimepick.Value = t.AddSeconds(20);
                }

            }
        }
    }
}
