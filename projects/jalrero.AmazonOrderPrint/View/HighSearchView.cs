/*
 * Collects advanced order-search criteria in a modal dialog and packs them into an
 * OrderListHighSearchConditionEntity. The constructor binds the province combo and builds the
 * province checkbox panel, while the caller fills the shop, state and time combos through the
 * public Init methods. GetAllCondition then reads the current control values. Selection handlers
 * keep dependent controls in step: each time combo enables and prefills its start and end pickers,
 * and the province, city and district combos cascade, so a lower level is reloaded or cleared when
 * its parent changes. The print-time choices and the coloured province groups both come from user
 * config, and the panel's clear button empties that config and rebuilds the panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.AmazonOrderPrint.DbEntity.ViewEntity;
using jalrero.AmazonOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.AmazonOrderPrint.View
{
    /// <summary>
    /// 高级查询界面
    /// </summary>
    public partial class HighSearchView : XtraForm
    {
        /// <summary>
        /// 颜色色库
        /// </summary>
        List<System.Drawing.Color> color = new List<System.Drawing.Color>() { System.Drawing.Color.Blue, System.Drawing.Color.Red, System.Drawing.Color.Green, 
                                                                               System.Drawing.Color.GreenYellow, System.Drawing.Color.Orange, System.Drawing.Color.OrangeRed, 
                                                                               System.Drawing.Color.Purple, System.Drawing.Color.RoyalBlue, System.Drawing.Color.Pink, System.Drawing.Color.PowderBlue };
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public HighSearchView()
        {
            // InitializeComponent has to run first, because BindPro and setProvincePanel fill cb_p
            // and flpProvince, which it creates.
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            this.BindPro();
            this.setProvincePanel();
        }

        #region 属性赋值
        /// <summary>
        /// 设置查询的网店选项
        /// </summary>
        /// <param name="shopListImg"></param>
        public void InitcmbShop(IList<BeanWithImg> shopListImg)
        {
            // A null list leaves the combo as the designer built it. Only a non-null list replaces
            // the bound data and selects the first shop.
            if (shopListImg != null)
            {
                // Clearing DataSource before assigning the new list makes a repeated call with the
                // same list instance rebind. The other Init methods reset their combos the same
                // way.
                this.cmbShop.DataSource = null;
                this.cmbShop.DataSource = shopListImg;
                this.cmbShop.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 设置 付款方式
        /// </summary>
        /// <param name="payTypeList"></param>
        public void InitcmbPayType(IList<Bean> payTypeList)
        { 
            if (payTypeList != null)
            {
                this.cmbPayType.DataSource = null;
                this.cmbPayType.DataSource = payTypeList;
                // Name and Value are the Bean properties shown and returned. They are set after
                // DataSource, so the binding uses the new list.
                this.cmbPayType.DisplayMember = "Name";
                this.cmbPayType.ValueMember = "Value";
                // Selects the entry whose Value is "-1". GetAllCondition later converts whatever
                // entry is selected through SelectedValue, so this is the starting condition for
                // the field. The other Bean-based Init methods follow the same pattern.
                this.cmbPayType.SelectedValue = "-1";
            }
        }
        /// <summary>
        /// 设置订单状态
        /// </summary>
        /// <param name="orderStateList"></param>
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
        /// 设置货物运单打印状态
        /// </summary>
        /// <param name="BillOfLoadingPrintStateList"></param>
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
        /// 设置快递单打印状态
        /// </summary>
        /// <param name="expressPrintStateList"></param>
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
        /// 设置发货单打印状态
        /// </summary>
        /// <param name="sendPrintStateList"></param>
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
        /// 设置配送渠道状态
        /// </summary>
        /// <param name="sendPrintStateList"></param>
        public void InitcmbDistributionChannels(IList<Bean> sendPrintStateList)
        {
            if (sendPrintStateList != null)
            {
                this.cmbDistributionChannels.DataSource = null;
                this.cmbDistributionChannels.DataSource = sendPrintStateList;
                this.cmbDistributionChannels.DisplayMember = "Name";
                this.cmbDistributionChannels.ValueMember = "Value";
                this.cmbDistributionChannels.SelectedValue = "-1";
            }
        }
        /// <summary>
        /// 设置配送服务状态
        /// </summary>
        /// <param name="sendPrintStateList"></param>
        public void InitcmbDistributionService(IList<Bean> sendPrintStateList)
        {
            if (sendPrintStateList != null)
            {
                this.cmbDistributionService.DataSource = null;
                this.cmbDistributionService.DataSource = sendPrintStateList;
                this.cmbDistributionService.DisplayMember = "Name";
                this.cmbDistributionService.ValueMember = "Value";
                this.cmbDistributionService.SelectedValue = "-1";
            }
        }
        /// <summary>
        /// 设置下单时间状态
        /// </summary>
        /// <param name="OrderTimeList"></param>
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
            // This sits outside the null check, so the order pickers are reset to TaobaoTime even
            // when no list is passed. The pay and send pickers are only reset together with their
            // lists.
            this.orderStartTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
            this.orderEndTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
        }
        /// <summary>
        ///  设置付款时间状态
        /// </summary>
        /// <param name="PayTimeList"></param>
        public void InitcmbPayTime(IList<Bean> PayTimeList)
        {
            if (PayTimeList != null)
            {
                this.cmbPayTime.DataSource = null;
                this.cmbPayTime.DataSource = PayTimeList;
                this.cmbPayTime.DisplayMember = "Name";
                this.cmbPayTime.ValueMember = "Value";
                this.cmbPayTime.SelectedValue = "-1";
                // The pickers start at TaobaoTime. They stay disabled, as the designer set them,
                // until cmbPayTime_SelectedIndexChanged sees an index other than 0.
                this.payStartTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                this.payEndTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
            }
        }
        /// <summary>
        ///  设置发货时间状态
        /// </summary>
        /// <param name="sendGoodsTime"></param>
        public void InitcmbSendGoodsTime(IList<Bean> sendGoodsTime)
        {
            if (sendGoodsTime != null)
            {
                this.cmbSendTime.DataSource = null;
                this.cmbSendTime.DataSource = sendGoodsTime;
                this.cmbSendTime.DisplayMember = "Name";
                this.cmbSendTime.ValueMember = "Value";
                this.cmbSendTime.SelectedValue = "-1";
                this.sendStartTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                this.sendEndTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
            }
        }
        #endregion 属性赋值

        #region  Public method
        /// <summary>
        /// 返回高级查询条件
        /// </summary>
        /// <returns></returns>
        public OrderListHighSearchConditionEntity GetAllCondition()
        {
            #region -- 返回数据 --
            // Each combo read through SelectedValue.ToString() needs a selected value, so the Init
            // methods must have bound data before this is called.
            OrderListHighSearchConditionEntity model = new OrderListHighSearchConditionEntity();
            model.shopId = DataConvert.ToInt(cmbShop.SelectedValue.ToString());
            model.payType = DataConvert.ToInt(cmbPayType.SelectedValue.ToString());
            model.orderState = DataConvert.ToInt(cmbOrderState.SelectedValue.ToString());
            model.expressPrintState = DataConvert.ToInt(cmbExpressPrintState.SelectedValue.ToString());
            model.sendPrintState = DataConvert.ToInt(cmbSendPrintState.SelectedValue.ToString());
            model.billOfLoading = DataConvert.ToInt(cmbBillOfLoading.SelectedValue.ToString());
            // 省市区地址验证
            if(this.cb_p.SelectedValue != null && Convert.ToInt32(this.cb_p.SelectedValue) != -1)
            {
                // The suffix is dropped so the stored name matches its shorter form. For example
                // "广东省" becomes "广东", while a name without the suffix is kept as it is.
                string province = this.cb_p.Text.Trim();
                if (province.Substring(province.Length-1,1) == "省")
                {
                    province = province.Substring(0, province.Length - 1);
                }
                model.addressProvince = province;
                // The city is read only inside the province branch, and the district only inside
                // the city branch. A lower level is stored only when every level above it is
                // chosen as well.
                if(this.cb_city.SelectedValue != null && Convert.ToInt32(this.cb_city.SelectedValue) != -1)
                {
                    string city = this.cb_city.Text.Trim();
                    if(city.Substring(city.Length-1,1) == "市")
                    {
                        city = city.Substring(0,city.Length -1);
                    }
                    model.addressCity = city;
                    if(this.cb_d.SelectedValue != null && Convert.ToInt32(this.cb_d.SelectedValue) != -1)
                    {
                        string district = this.cb_d.Text.Trim();
                        // Either suffix is removed. For example "天河区" becomes "天河" and "某县"
                        // becomes "某".
                        if(district.Substring(district.Length - 1, 1) == "区" || district.Substring(district.Length - 1, 1) == "县")
                        {
                            district = district.Substring(0, district.Length - 1);

                        }
                        model.addressDistrict = district;
                    }
                }
            }

            // DistributionChannels is converted to an int, but DistributionService is passed on as
            // the raw string of its selected value.
            model.DistributionChannels = DataConvert.ToInt(cmbDistributionChannels.SelectedValue.ToString());
            model.DistributionService = cmbDistributionService.SelectedValue.ToString();
            model.orderCode = this.txtOrderCode.Text.Trim();
            model.buyerNick = this.txtBuyerNick.Text.Trim();
            model.productName = this.txtProductName.Text.Trim();
            model.receiverName = this.txtReceiver.Text.Trim();
            model.receiverPhone = this.txtReceiverPhone.Text.Trim();
            model.receiverAddress = this.txtReceiverAddress.Text.Trim();
            model.logisticsNo = this.txtLogisticsNo.Text.Trim();
            model.sellerRemark = this.txtSellerRemark.Text.Trim();

            // The three time-state values come straight from the selected Bean values. The start
            // and end picker values are copied whether or not the pickers are enabled.
            model.orderTimeState = DataConvert.ToInt(cmbOrderTime.SelectedValue);
            model.orderStartTime = DataConvert.ToDateTime(orderStartTimepick.Value);
            model.orderEndTime = DataConvert.ToDateTime(orderEndTimepick.Value);

            model.payTimeState = DataConvert.ToInt(cmbPayTime.SelectedValue);
            model.payStartTime = DataConvert.ToDateTime(payStartTimepick.Value);
            model.payEndTime = DataConvert.ToDateTime(payEndTimepick.Value);

            model.sendtTimeState = DataConvert.ToInt(cmbSendTime.SelectedValue);
            model.sendStartTime = DataConvert.ToDateTime(sendStartTimepick.Value);
            model.sendEndTime = DataConvert.ToDateTime(sendEndTimepick.Value);

            // cmbPrintTime is bound to plain strings, so SelectedValue is the item text. Only
            // "未选择" gives -1; every other entry, including "自定义", gives 1.
            if (DataConvert.ToString(this.cmbPrintTime.SelectedValue) == "未选择")
            {
                model.printTimeState = -1;
            }
            else
            { 
                model.printTimeState =1;
            }
           
            // The print range is parsed from the pickers' displayed text in the "yyyy-MM-dd
            // HH:mm:ss" format, not taken from Value.
            model.printStartTime = DataConvert.ToDateTime(printStartTimepick.Text);
            model.printEndTime = DataConvert.ToDateTime(printEndTimepick.Text);
            // 省份信息
            string provinces = "";
            // The panel also holds the clear button. The "as CheckBox" test skips it, so only
            // ticked province boxes contribute.
            foreach (System.Windows.Forms.Control c in flpProvince.Controls)
            {
                CheckBox cb = c as CheckBox;
                if (cb != null && cb.Checked)
                {
                    /* （地址标准添加 ）
                      key =   澳门特别行政区
                      key =   香港特别行政区
                      key =   内蒙古自治区
                      key =   广西壮族自治区
                      key =   西藏自治区
                      key =   新疆维吾尔自治区
                      key =   宁夏回族自治区
                    */

                    string _pName = c.Text.Trim();
                    // A name containing one of these keys is cut down to the key. For example
                    // "广西壮族自治区" becomes "广西". The order of tests matters only if one name contains
                    // two keys.
                    if (_pName.IndexOf("澳门") >= 0)
                    {
                        _pName = "澳门";
                    }
                    else if (_pName.IndexOf("香港") >= 0)
                    {
                        _pName = "香港";
                    }
                    else if (_pName.IndexOf("内蒙古") >= 0)
                    {
                        _pName = "内蒙古";
                    }
                    else if(_pName.IndexOf("广西") >=0)
                    {
                        _pName = "广西";
                    }
                    else if(_pName.IndexOf("西藏") >= 0)
                    {
                        _pName = "西藏";
                    }
                    else if(_pName.IndexOf("新疆") >= 0)
                    {
                        _pName = "新疆";
                    }
                    else if (_pName.IndexOf("宁夏") >= 0)
                    {
                        _pName = "宁夏";
                    }
                    else 
                    {
                        // Every "省" in the name is removed, not only a trailing one. For example
                        // "浙江省" becomes "浙江".
                        _pName = _pName.Replace("省","");
                    }
                    provinces += _pName + ",";
                }
            }
            // Each name is appended with a trailing comma, and the trim removes it. For example
            // "浙江,澳门," becomes "浙江,澳门". With nothing ticked the result is an empty string.
            provinces = provinces.Trim(',');
            model.Province = provinces;
            #endregion 返回数据 
            return model;
        }
        #endregion

        #region   Private method
        /// <summary>
        /// Index 0 is treated as the no-range entry: it disables both pickers and returns without
        /// touching their values. Any other index enables them before the range is applied.
        /// </summary>
        private void cmbOrderTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbOrderTime.SelectedIndex == 0)
            {
                this.orderStartTimepick.Enabled = false;
                this.orderEndTimepick.Enabled = false;
                return;
            }
            else
            {
                this.orderStartTimepick.Enabled = true;
                this.orderEndTimepick.Enabled = true;
            }
            // A value below 30 counts as days back from TaobaoTime. For example 7 sets start to
            // seven days earlier and end to TaobaoTime. 30 and 90 use calendar months, while any
            // other value such as 60 leaves the enabled pickers at their current values.
            int value = DataConvert.ToInt(this.cmbOrderTime.SelectedValue);
            if (value < 30)
            {
                this.orderStartTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-value);
                this.orderEndTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
            }
            else if (value == 30)
            {
                this.orderStartTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddMonths(-1);
                this.orderEndTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
            }
            else if (value == 90)
            {
                this.orderStartTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddMonths(-3);
                this.orderEndTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
            }
        }
        private void cmbPayTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbPayTime.SelectedIndex == 0)
            {
                this.payStartTimepick.Enabled = false;
                this.payEndTimepick.Enabled = false;
                return;
            }
            else
            {
                this.payStartTimepick.Enabled = true;
                this.payEndTimepick.Enabled = true;
            }
            // The same day and month rules as for order time apply here, to the pay pickers.
            int value = DataConvert.ToInt(this.cmbPayTime.SelectedValue);
            if (value < 30)
            {
                this.payStartTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-value);
                this.payEndTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
            }
            else if (value == 30)
            {
                this.payStartTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddMonths(-1);
                this.payEndTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
            }
            else if (value == 90)
            {
                this.payStartTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddMonths(-3);
                this.payEndTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
            }
        }
        private void cmbSendTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbSendTime.SelectedIndex == 0)
            {
                this.sendStartTimepick.Enabled = false;
                this.sendEndTimepick.Enabled = false;
                return;
            }
            else
            {
                this.sendStartTimepick.Enabled = true;
                this.sendEndTimepick.Enabled = true;
            }
            // The same day and month rules apply again, to the send pickers.
            int value = DataConvert.ToInt(this.cmbSendTime.SelectedValue);
            if (value < 30)
            {
                this.sendStartTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-value);
                this.sendEndTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
            }
            else if (value == 30)
            {
                this.sendStartTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddMonths(-1);
                this.sendEndTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
            }
            else if (value == 90)
            {
                this.sendStartTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddMonths(-3);
                this.sendEndTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
            }

        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult to Cancel before closing lets the caller tell this apart from
            // an accepted search.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it. When Check fails, the message is
            // shown and the dialog stays open so the input can be corrected.
            if (Check())
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.None;
            }
        }
        /// <summary>
        /// Only ranges whose end picker is enabled are compared, so a disabled range never blocks
        /// OK. The print-time range is not compared. Several failing ranges still show a single
        /// message.
        /// </summary>
        private bool Check()
        {
            bool flag = true;
            // An enabled end picker earlier than its start picker fails the check. Equal values
            // pass.
            if (this.orderEndTimepick.Enabled)
            {
                if (this.orderEndTimepick.Value < this.orderStartTimepick.Value)
                {
                    flag = false;
                }
            }
            if (this.payEndTimepick.Enabled)
            {
                if (this.payEndTimepick.Value < this.payStartTimepick.Value)
                {
                    flag = false;
                }
            }
            if (this.sendEndTimepick.Enabled)
            {
                if (this.sendEndTimepick.Value < this.sendStartTimepick.Value)
                {
                    flag = false;
                }
            }
            if (!flag)
            {
                XtraMessageBox.Show("时间条件中的开始时间应小于结束时间", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return flag;
        }

        #region 省市区绑定
        /// <summary>
        /// 绑定省份
        /// </summary>
        private void BindPro()
        {
            // Clearing first means a failed or empty lookup leaves cb_p with no bound items.
            this.cb_p.DataSource = null;
            Sys_sysDistrict item = new Sys_sysDistrict();
            item.Id = -1;
            item.District = "未选择";

            // Parent id 0 returns the top-level entries used as provinces. A null or empty result
            // returns early, before the sentinel is added.
            IList<Sys_sysDistrict> pro = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentId(1, 0);
            if (pro == null || pro.Count < 1)
            {
                return;
            }
            // The sentinel with Id -1 and text "未选择" goes at the end of the list. GetAllCondition
            // and the cascade handlers treat -1 as no selection.
            pro.Add(item);
            this.cb_p.ValueMember = "Id";
            this.cb_p.DisplayMember = "District";
            this.cb_p.DataSource = pro;
            // Selecting the sentinel makes the dialog open with no province chosen, so no city
            // list is loaded at start.
            this.cb_p.SelectedValue = -1;

        }
        /// <summary>
        /// 绑定城市  市辖区
        /// </summary>
        /// <param name="districtId"></param>
        private void BindCity(int districtId)
        {
            // The lookup is the same as in BindPro, with the chosen province id as parent. When it
            // finds nothing, cb_city stays unbound.
            this.cb_city.DataSource = null;
            Sys_sysDistrict item = new Sys_sysDistrict();
            item.Id = -1;
            item.District = "未选择";

            IList<Sys_sysDistrict> city = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentId(1, districtId);
            if (city == null || city.Count < 1)
            {
                return;
            }
            city.Add(item);
            this.cb_city.ValueMember = "Id";
            this.cb_city.DisplayMember = "District";
            this.cb_city.DataSource = city;
            // Ending on the sentinel changes the selected index, so cb_city_SelectedIndexChanged
            // runs with -1 and clears the district combo for the new province.
            this.cb_city.SelectedValue = -1;
        }
        /// <summary>
        /// 绑定区域
        /// </summary>
        /// <param name="districtId"></param>
        private void BindD(int districtId)
        {
            // Districts are looked up with the chosen city id as parent, and the same sentinel is
            // appended. An empty result leaves cb_d unbound.
            this.cb_d.DataSource = null;
            Sys_sysDistrict item = new Sys_sysDistrict();
            item.Id = -1;
            item.District = "未选择";

            IList<Sys_sysDistrict> back = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentId(1, districtId);
            if (back == null || back.Count < 1)
            {
                return;
            }
            back.Add(item);
            this.cb_d.ValueMember = "Id";
            this.cb_d.DisplayMember = "District";
            this.cb_d.DataSource = back;
            this.cb_d.SelectedValue = -1;
        }
        private void cb_p_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a positive id loads children. The sentinel -1, and any value that does not
            // convert to a positive int, clears the city combo instead.
            int provinceId = DataConvert.ToInt(this.cb_p.SelectedValue);
            if (provinceId > 0)
            {
                this.BindCity(provinceId);
            }
            else
            {
                this.cb_city.DataSource = null;
            }
        }
        private void cb_city_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Works the same way one level down: a positive city id loads its districts, and
            // anything else clears cb_d.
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
        #endregion 省市区绑定

        #region  省份信息多选设计

        /// <summary>
        /// One checkbox is built for each top-level address. A checkbox is coloured when its text
        /// matches a group from the user config "AmazonDefaultProvince".
        /// </summary>
        private void setProvincePanel()
        {
            this.flpProvince.Controls.Clear();
            IList<Renrafen.ToolBox.DbEntity.Sys_sysAddress> Provinces = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetAddressBySysIdAndParentId(1, 0);
            
            // Groups are separated by ';' and the names within a group by ','. For example
            // "广东,广西;浙江" gives two groups.
            string province = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "AmazonDefaultProvince", "AmazonDefaultProvince", "");
            string[] arr = province.Split(';');
            Dictionary<string, System.Drawing.Color> print = new Dictionary<string, System.Drawing.Color>();
            Random rd = new Random();
            // Empty and repeated groups are skipped. Each remaining group gets a random colour
            // from the ten-entry list, so two groups can share a colour and colours change each
            // time the panel is built.
            foreach (string s in arr)
            {
                // 省份名称不为空
                if (!print.ContainsKey(s)&&!string.IsNullOrEmpty(s))
                {
                    print.Add(s, color[rd.Next(color.Count)]);
                }
            }
            foreach(Renrafen.ToolBox.DbEntity.Sys_sysAddress sa in Provinces)
            {
                System.Windows.Forms.CheckBox cb = new System.Windows.Forms.CheckBox();
                // The checkbox text is the address name, and GetAllCondition reads it back from
                // there. The Id kept in Tag is not used by the code here.
                cb.Width = 65;
                cb.Text = sa.Address;
                cb.Tag = sa.Id;
                // Groups are tried in dictionary order. The first group containing a name that
                // appears inside the checkbox text sets its colour. For example "广西" matches
                // "广西壮族自治区".
                foreach (string s in print.Keys)
                {
                    bool isRun = true;
                    foreach (var c in s.Split(','))
                    {
                        if (!string.IsNullOrEmpty(c) && cb.Text.IndexOf(c) >= 0)
                        {
                            cb.ForeColor = print[s];
                            isRun = false;
                            break;
                        }
                    }

                    // isRun false means a match was found, so this break stops the outer loop and
                    // no later group can recolour the box.
                    if (!isRun)
                    {
                        break;
                    }
                }
                this.flpProvince.Controls.Add(cb);
            }

            #region 清除按钮
            {
                // The clear button is added after all the checkboxes, so it sits last in the
                // panel.
                System.Windows.Forms.Button btn = new System.Windows.Forms.Button();
                btn.Width = 120;
                btn.Text = "清除省份选择缓存";
                btn.Click += new EventHandler(btnClear_Click);
                this.flpProvince.Controls.Add(btn);
            }
            #endregion

        }
        #endregion

        #region  打印时间状态
        /// <summary>
        /// 绑定打印时间状态
        /// </summary>
        public void InitCmbPrintTime()
        {
            // The entries come from the comma-separated user config "AmazonPrintTime", with empty
            // pieces dropped. For example "a,,b" gives the items "未选择", "a", "b", "自定义".
            this.cmbPrintTime.DataSource = null;
            string printTime = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "AmazonPrintTime", "AmazonPrintTime", "");
            // The first entry, "未选择", is the one that cmbPrintTime_SelectedIndexChanged and
            // GetAllCondition treat as no print-time filter.
            string[] arr = printTime.Split(',');
            IList<string> prints = new List<string>();
            prints.Add("未选择");
            foreach (string s in arr)
            {
                if (!string.IsNullOrEmpty(s))
                {
                    prints.Add(s);
                }
            }
            // "自定义" is always last. Selecting it fills a one-day range ending at TaobaoTime.
            prints.Add("自定义");
            this.cmbPrintTime.DataSource = prints;
        }
        #endregion 打印时间状态

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Writing an empty string to the config removes every colour group. Rebuilding the
            // panel therefore also drops all ticks, because new unchecked boxes replace the old
            // ones.
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "AmazonDefaultProvince", "AmazonDefaultProvince", "");
            this.flpProvince.Controls.Clear();
            this.setProvincePanel();

        }
        private void cmbPrintTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items are compared by their text. "未选择" disables both print pickers and leaves their
            // values unchanged.
            if (DataConvert.ToString(this.cmbPrintTime.SelectedItem) == "未选择")
            {
                this.printStartTimepick.Enabled = false;
                this.printEndTimepick.Enabled = false;
                return;
            }
            else
            {
                this.printStartTimepick.Enabled = true;
                this.printEndTimepick.Enabled = true;
            }

            if (DataConvert.ToString(this.cmbPrintTime.SelectedItem) == "自定义")
            {
                this.printStartTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-1);
                this.printEndTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                return;
            }
            // Any other entry is parsed as a time, and a window of 20 seconds is set on each side.
            // For example an entry at 10:00:00 gives 09:59:40 to 10:00:20.
            DateTime time = DataConvert.ToDateTime(cmbPrintTime.SelectedItem);
            // A value equal to DateTime.MinValue is treated as unparsable. The pickers then stay
            // enabled with their previous values.
            if (time != DateTime.MinValue)
            {
                this.printStartTimepick.Value = time.AddSeconds(-20);
                this.printEndTimepick.Value = time.AddSeconds(20);
            }
        }
        #endregion 
    }
    
}
