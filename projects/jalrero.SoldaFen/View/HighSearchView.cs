/*
 * Collects advanced order-search criteria in a modal dialog and packs them into an
 * OrderListHighSearchConditionEntity through GetAllCondition. The constructor builds the province
 * checkbox panel and the province combo. The caller fills the shop, state and time combos through
 * the public Init methods before showing the form. Province, city and district combos cascade
 * through their SelectedIndexChanged handlers. Each time combo enables or disables its start/end
 * pickers and presets their range from ToolServer.Taobao.TaobaoTime. OK runs Check, and the caller
 * then reads the criteria with GetAllCondition; every combo read there with
 * SelectedValue.ToString() needs a selected item by then.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using jalrero.SoldaFen.DbEntity.ViewEntity;

using Renrafen.CommonUtil;

namespace jalrero.SoldaFen.View
{
    /// <summary>
    /// 高级查询界面
    /// </summary>
    public partial class HighSearchView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Palette for setProvincePanel, which gives each configured province group one entry
        /// picked at random, so two groups can get the same color.
        /// </summary>
        private List<Color> color = new List<Color> { Color.Blue, Color.Red, Color.Green, Color.GreenYellow, Color.Orange, Color.OrangeRed, Color.Purple, Color.RoyalBlue, Color.Pink, Color.PowderBlue };
        /// <summary>
        /// ===============================================View层接口方法======================================
        /// </summary>

        /// <summary>
        /// 构造函数
        /// </summary>
        public HighSearchView()
        {
            // The designer controls must exist before any of the binding below touches them.
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            // BindPro runs before the panel is built, but the two do not depend on each other: the
            // combo and the checkbox panel are separate province selectors, and both feed
            // GetAllCondition.
            this.BindPro();
            setProvincePanel();
        }

        /// <summary>
        /// 为网店下拉框赋值.
        /// </summary>
        /// <param name="shopListImg"></param>
        public void InitcmbShop(IList<BeanWithImg> shopListImg)
        {
            // A null list leaves the shop combo as it was; with no source bound, GetAllCondition's
            // cmbShop.SelectedValue.ToString() has nothing to read.
            if (shopListImg != null)
            {
                // Detaching the old source first means the new list is bound afresh, even if the
                // same instance is passed again.
                this.cmbShop.DataSource = null;
                this.cmbShop.DataSource = shopListImg;
                // Selects the first shop; an empty list has no index 0 to select.
                this.cmbShop.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// 为付款方式下拉框赋值.
        /// </summary>
        /// <param name="payTypeList"></param>
        public void InitcmbPayType(IList<Bean> payTypeList)
        {


        }

        /// <summary>
        /// 为订单状态下拉框赋值.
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
                // Selects the entry whose Value equals the string "-1", which GetAllCondition
                // converts back to -1 through DataConvert.ToInt. The other state combos below
                // follow the same pattern.
                this.cmbOrderState.SelectedValue = "-1";
            }

        }
        /// <summary>
        /// 是否需要发票
        /// </summary>
        /// <param name="invoiceList"></param>
        public void InitcmbIsNeedInvoice(IList<Bean> invoiceList)
        {

        }

        /// <summary>
        /// 配货状态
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
        /// 快递单打印状态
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
        /// 发货单打印状态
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
        /// 订单分类类型
        /// </summary>
        /// <param name="orderTypeList"></param>
        public void InitcmbOrderType(IList<Bean> orderTypeList)
        {
            if (orderTypeList != null)
            {
                this.cmbOrderType.DataSource = null;
                this.cmbOrderType.DataSource = orderTypeList;
                this.cmbOrderType.DisplayMember = "Name";
                this.cmbOrderType.ValueMember = "Value";
                // cmbOrderType is hidden in the designer, yet GetAllCondition still reads its
                // SelectedValue, so this method must still be called.
                this.cmbOrderType.SelectedValue = "-1";
            }
        }

        /// <summary>
        /// 下单时间
        /// </summary>
        public void InitcmbOrderTime(IList<Bean> OrderTimeList)
        {
            if (OrderTimeList != null)
            {
                this.cmbOrderTime.DataSource = null;
                this.cmbOrderTime.DataSource = OrderTimeList;
                this.cmbOrderTime.DisplayMember = "Name";
                this.cmbOrderTime.ValueMember = "Value";
                // Binding and selecting here fire cmbOrderTime_SelectedIndexChanged, which may
                // preset a range on the pickers.
                this.cmbOrderTime.SelectedValue = "-1";
            }
            // These assignments run after that handler and whether or not a list was given, so
            // both order pickers end up at the same TaobaoTime instant.
            this.orderStartTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
            this.orderEndTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;

        }
        /// <summary>
        /// 发货时间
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
                // Unlike the order pickers, the send pickers are reset only when a list was given.
                this.sendStartTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                this.sendEndTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
            }
        }

        /// <summary>
        /// 获取生成的SQL条件
        /// </summary>
        public OrderListHighSearchConditionEntity GetAllCondition()
        {
            OrderListHighSearchConditionEntity entity = new OrderListHighSearchConditionEntity();

            // Reads the shop id from the Value member bound in the designer, passing it through
            // its string form.
            entity.shopId = Renrafen.CommonUtil.DataConvert.ToInt(cmbShop.SelectedValue.ToString());
            entity.orderState = DataConvert.ToInt(cmbOrderState.SelectedValue.ToString());
            entity.expressPrintState = DataConvert.ToInt(cmbExpressPrintState.SelectedValue.ToString());
            entity.sendPrintState = DataConvert.ToInt(cmbSendPrintState.SelectedValue.ToString());
            entity.orderType = DataConvert.ToInt(cmbOrderType.SelectedValue.ToString());
            // Free-text fields are only trimmed; an empty box yields an empty string.
            entity.orderCode = txtOrderCode.Text.Trim();
            entity.buyerNick = txtBuyerNick.Text.Trim();
            entity.productName = txtProductName.Text.Trim();
            entity.productCode = txtProductCode.Text.Trim();
            entity.receiverName = txtReceiver.Text.Trim();
            entity.receiverPhone = txtReceiverPhone.Text.Trim();
            entity.receiverAddress = txtReceiverAddress.Text.Trim();
            entity.buyerMessage = txtBuyerMessage.Text.Trim();
            entity.logisticsNo = txtLogisticsNo.Text.Trim();
            entity.sellerRemark = txtSellerRemark.Text.Trim();
            entity.billOfLoading = DataConvert.ToInt(cmbBillOfLoading.SelectedValue.ToString());

            // The province combo's sentinel entry has Id -1, so a real province must be chosen
            // before any address part is set. City and district are considered only inside this
            // branch, and district only inside the city branch.
            if (cb_p.SelectedValue != null && Convert.ToInt32(cb_p.SelectedValue) != -1)
            {
                string p = cb_p.Text.Trim();
                // Drops a trailing 省, so a province shown as 广东省 is sent as 广东.
                if (p.Substring(p.Length - 1, 1) == "省")
                {
                    p = p.Substring(0, p.Length - 1);
                }
                entity.addressProvince = p;

                if (cb_city.SelectedValue != null && Convert.ToInt32(cb_city.SelectedValue) != -1)
                {
                    string t = cb_city.Text.Trim();
                    // Same trimming for the city: 广州市 becomes 广州.
                    if (t.Substring(t.Length - 1, 1) == "市")
                    {
                        t = t.Substring(0, t.Length - 1);
                    }
                    entity.addressCity = t;

                    if (cb_d.SelectedValue != null && Convert.ToInt32(cb_d.SelectedValue) != -1)
                    {
                        string z = cb_d.Text.Trim();
                        // A trailing 区 or 县 is dropped, so 天河区 becomes 天河.
                        if (z.Substring(z.Length - 1, 1) == "区" || z.Substring(z.Length - 1, 1) == "县")
                        {
                            z = z.Substring(0, z.Length - 1);
                        }
                        entity.addressDistrict =z;
                    }
                }
            }

            // The time-state values and picker dates are read even when the pickers are disabled.
            // The dates are parsed from the picker text, which uses the designer's yyyy-MM-dd
            // HH:mm:ss format.
            entity.orderTimeState = DataConvert.ToInt(cmbOrderTime.SelectedValue);
            entity.orderStartTime = DataConvert.ToDateTime(orderStartTimepick.Text);
            entity.orderEndTime = DataConvert.ToDateTime(orderEndTimepick.Text);
            entity.sendtTimeState = DataConvert.ToInt(cmbSendTime.SelectedValue);
            entity.sendStartTime = DataConvert.ToDateTime(sendStartTimepick.Text);
            entity.sendEndTime = DataConvert.ToDateTime(sendEndTimepick.Text);

            // cmbPrintTime is bound to plain strings with no ValueMember, so SelectedValue is the
            // string itself. 未选择 maps to -1; 自定义 and every configured time map to 1.
            if (DataConvert.ToString(cmbPrintTime.SelectedValue) == "未选择")
            {
                entity.printTimeState = -1;
            }
            else
            {
                entity.printTimeState = 1;
            }
            entity.printStartTime = DataConvert.ToDateTime(printStartTimepick.Text);
            entity.printEndTime = DataConvert.ToDateTime(printEndTimepick.Text);

            //开始拼省份查询sql
            string sql = "";
            // Builds a comma-separated list of checked provinces in panel order. The clear-cache
            // button fails the CheckBox test and is skipped.
            foreach (Control con in flpProvince.Controls)
            {
                if (con as CheckBox != null && (con as CheckBox).Checked)
                {
                    string temp = con.Text.Trim();
                    // Regions whose labels contain one of these names are reduced to that name.
                    // Any other label just loses 省, so a box labelled 广东省 contributes 广东.
                    if (temp.IndexOf("澳门") >= 0)
                    {
                        temp = "澳门";
                    }
                    else if (temp.IndexOf("香港") >= 0)
                    {
                        temp = "香港";
                    }
                    else if (temp.IndexOf("内蒙古") >= 0)
                    {
                        temp = "内蒙古";
                    }
                    else if (temp.IndexOf("广西") >= 0)
                    {
                        temp = "广西";
                    }
                    else if (temp.IndexOf("西藏") >= 0)
                    {
                        temp = "西藏";
                    }
                    else if (temp.IndexOf("新疆") >= 0)
                    {
                        temp = "新疆";
                    }
                    else if (temp.IndexOf("宁夏") >= 0)
                    {
                        temp = "宁夏";
                    }
                    else
                    {
                        temp = temp.Replace("省", "");
                    }
                    sql += temp + ",";
                }
            }
            // Removes the trailing comma; with nothing checked, Province is an empty string.
            sql = sql.Trim(',');
            entity.Province = sql;


            return entity;
        }

        private void cmbOrderTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only index 0 disables the pickers, so the list's first entry acts as "no time
            // filter" whatever its value.
            if (cmbOrderTime.SelectedIndex == 0)
            {
                orderStartTimepick.Enabled = false;
                orderEndTimepick.Enabled = false;
            }
            else
            {
                orderStartTimepick.Enabled = true;
                orderEndTimepick.Enabled = true;

                int value = DataConvert.ToInt(cmbOrderTime.SelectedValue);
                // The combo value counts days back from TaobaoTime: 7 sets the start to seven days
                // before TaobaoTime and the end to TaobaoTime. 30 and 90 go back one and three
                // calendar months instead, so they are not the same as 30 or 90 days. Other values
                // enable the pickers but leave their dates as they were.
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

        }

        /// <summary>
        /// Mirrors cmbOrderTime_SelectedIndexChanged for the send-time pickers, with the same
        /// index-0 rule and day or month presets.
        /// </summary>
        private void cmbSendTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSendTime.SelectedIndex == 0)
            {
                sendStartTimepick.Enabled = false;
                sendEndTimepick.Enabled = false;
            }
            else
            {
                sendStartTimepick.Enabled = true;
                sendEndTimepick.Enabled = true;

                int value = DataConvert.ToInt(cmbSendTime.SelectedValue);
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
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel sets the result explicitly before closing so the caller can tell it apart
            // from OK.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Check())
            {
                // Setting DialogResult on a modal form closes it. When the check fails, the
                // message is shown and the dialog stays open so the times can be corrected.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private bool Check()
        {
            bool isOk=true;

            // A range fails only when its end picker is enabled and the end is strictly earlier
            // than the start, so equal times pass. Only the order and send ranges are compared
            // here.
            if (orderEndTimepick.Enabled && orderEndTimepick.Value < orderStartTimepick.Value)
            {
                isOk = false;
            }
            if (sendEndTimepick.Enabled && sendEndTimepick.Value < sendStartTimepick.Value)
            {
                isOk = false;
            }

            if (!isOk)
            {
                // One shared message covers either failed range.
                DevExpress.XtraEditors.XtraMessageBox.Show("时间条件中的开始时间应小于结束时间", "提示",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information );               
            }
            return isOk;
        }



        /// <summary>
        /// 绑定省
        /// </summary>
        private void BindPro()
        {
            // Detaching first lets the combo be rebound cleanly if this runs again.
            cb_p.DataSource = null;
            Renrafen.ToolBox.DbEntity.Sys_sysDistrict empty = new Renrafen.ToolBox.DbEntity.Sys_sysDistrict();
            empty.Id = -1;
            empty.District = "未选择";
            // The second argument is the parent id: 0 here for the top level, and the selected
            // entry's Id in BindCity and BindD.
            var shengList = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentId(1, 0);
            // With no data the combo stays unbound, its SelectedValue is null, and GetAllCondition
            // skips the whole address.
            if (shengList == null || shengList.Count < 1)
                return;

            // The 未选择 sentinel is appended, so it appears last in the list.
            shengList.Add(empty);

            // Value and display members are set before DataSource, so the bound items show
            // District and report Id.
            cb_p.ValueMember = "Id";
            cb_p.DisplayMember = "District";
            cb_p.DataSource = shengList;
            // Selecting the sentinel runs cb_p_SelectedIndexChanged with -1, which clears the city
            // combo.
            cb_p.SelectedValue = -1;
        }

        /// <summary>
        /// 绑定市
        /// </summary>
        /// <param name="districtId"></param>
        private void BindCity(int districtId)
        {
            // Same pattern as BindPro, for the children of the chosen province.
            cb_city.DataSource = null;
            Renrafen.ToolBox.DbEntity.Sys_sysDistrict empty = new Renrafen.ToolBox.DbEntity.Sys_sysDistrict();
            empty.Id = -1;
            empty.District = "未选择";

            var shengList = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentId(1, districtId);
            // A province with no children leaves cb_city unbound, so GetAllCondition stops at the
            // province.
            if (shengList == null || shengList.Count < 1)
                return;

            shengList.Add(empty);

            cb_city.ValueMember = "Id";
            cb_city.DisplayMember = "District";
            cb_city.DataSource = shengList;
            // Selecting the sentinel runs cb_city_SelectedIndexChanged with -1, which clears the
            // district combo. Choosing a new province therefore also resets the district.
            cb_city.SelectedValue = -1;
        }

        /// <summary>
        /// 绑定地区
        /// </summary>
        /// <param name="districtId"></param>
        private void BindD(int districtId)
        {
            // Same pattern again, for the children of the chosen city.
            cb_d.DataSource = null;
            Renrafen.ToolBox.DbEntity.Sys_sysDistrict empty = new Renrafen.ToolBox.DbEntity.Sys_sysDistrict();
            empty.Id = -1;
            empty.District = "未选择";

            var shengList = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentId(1, districtId);
            if (shengList == null || shengList.Count < 1)
                return;

            shengList.Add(empty);

            cb_d.ValueMember = "Id";
            cb_d.DisplayMember = "District";
            cb_d.DataSource = shengList;
            cb_d.SelectedValue = -1;
        }

        /// <summary>
        /// 选择省份时绑定市
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_p_SelectedIndexChanged(object sender, EventArgs e)
        {
            int id = DataConvert.ToInt(cb_p.SelectedValue);
            // Only positive ids bind children; the -1 sentinel, or a value that DataConvert.ToInt
            // does not turn into a positive number, clears the city list.
            if (id > 0)
            {
                this.BindCity(id);
            }
            else
            {
                cb_city.DataSource = null;
            }
        }

        /// <summary>
        /// 选择市时绑定区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_city_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule one level down: a positive city id binds its districts, and anything else
            // clears them.
            int id = DataConvert.ToInt(cb_city.SelectedValue);
            if (id > 0)
            {
                this.BindD(id);
            }
            else
            {
                cb_d.DataSource = null;
            }
        }

        /// <summary>
        /// 设置面板省份.
        /// </summary>
        private void setProvincePanel()
        {
            flpProvince.Controls.Clear();
            // Provinces come from the address table here, while the combo uses the district table
            // through GetDistrictByParentId.
            var shengList = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetAddressBySysIdAndParentId(1, 0);

            #region 渲染
            // Reads the user setting as ';'-separated groups, each holding ','-separated names,
            // for example 广东,广西;北京 gives two groups.
            string provinceRig = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SelveFenDefaultProvince", "SelveFenDefaultProvince", "");

            var provinceArr = provinceRig.Split(';');
            Dictionary<string, Color> d = new Dictionary<string, Color>();
            // A new Random on each call, so group colors can change every time the panel is
            // rebuilt.
            Random rad = new Random();

            foreach (string Provinc in provinceArr)
            {
                // Empty and repeated groups are skipped, so each distinct group holds one color.
                if (!d.ContainsKey(Provinc) && !string.IsNullOrEmpty(Provinc))
                    d.Add(Provinc, color[rad.Next(color.Count)]);
            }
            #endregion
            foreach (Renrafen.ToolBox.DbEntity.Sys_sysAddress address in shengList)
            {
                CheckBox chk = new CheckBox();
                chk.Width = 65;
                // Text is what GetAllCondition reads; Tag keeps the address Id.
                chk.Text = address.Address;
                chk.Tag = address.Id;
                // The first group with any name found inside the box text sets the color, and the
                // search stops there. Under the example setting above, a box containing 广西 takes
                // the first group's color. Boxes matching no group keep the default color.
                foreach (string color in d.Keys)
                {
                    bool notBreak = true;
                    foreach (var v in color.Split(','))
                    {
                        if (!string.IsNullOrEmpty(v) && chk.Text.IndexOf(v) >= 0)
                        {
                            chk.ForeColor = d[color];
                            notBreak = false;
                            break;
                        }
                    }
                    if (!notBreak)
                        break;
                }
                flpProvince.Controls.Add(chk);
            }
            #region 添加清除省、市、县选择缓存按钮
            {
                // Added after the checkboxes, so the button is always the last control in the
                // panel.
                Button btnClr = new Button();
                btnClr.Width = 120;
                btnClr.Text = "清除省份选择缓存";
                btnClr.Click += new EventHandler(btnClear_Click);
                flpProvince.Controls.Add(btnClr);
            }
            #endregion
        }

        /// <summary>
        /// 初始化快递打印时间的下拉框.
        /// </summary>
        public void InitCmbPrintTime()
        {
            this.cmbPrintTime.DataSource = null;
            string timeRig = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SelveFenPrintTime", "SelveFenPrintTime", "");
            // Empty pieces are dropped: a setting of x,,y yields 未选择, x, y, 自定义.
            string[] times = timeRig.Split(',');
            IList<string> lists = new List<string>();
            lists.Add("未选择");
            foreach (string time in times)
            {
                if (!string.IsNullOrEmpty(time))
                {
                    lists.Add(time);
                }
            }
            lists.Add("自定义");
            // Binding selects 未选择 first, which fires cmbPrintTime_SelectedIndexChanged and
            // disables the print pickers.
            this.cmbPrintTime.DataSource = lists;
        }

        /// <summary>
        /// 清除省份的选择缓存.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Blanks the saved groups, then rebuilds the panel. Every box is recreated with the
            // default color, and all current checks are lost.
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SelveFenDefaultProvince", "SelveFenDefaultProvince", "");
            flpProvince.Controls.Clear();
            this.setProvincePanel();
        }

        /// <summary>
        /// 快递单打印时间改变.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbPrintTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Compares the item text, because the combo is bound to plain strings.
            if (DataConvert.ToString(cmbPrintTime.SelectedItem) == "未选择")
            {
                this.printStartTimepick.Enabled = false;
                this.printEndTimepick.Enabled = false;
            }
            else
            {
                this.printStartTimepick.Enabled = true;
                this.printEndTimepick.Enabled = true;
                if (DataConvert.ToString(cmbPrintTime.SelectedItem) == "自定义")
                {
                    // 自定义 presets the 24 hours ending at TaobaoTime, which the user can then edit.
                    this.printStartTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-1);
                    this.printEndTimepick.Value = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                }
                else
                {
                    // A configured item is parsed as a time T and becomes the window T-20s to
                    // T+20s, 40 seconds in all.
                    DateTime time = DataConvert.ToDateTime(cmbPrintTime.SelectedItem);
                    // If the item parses to DateTime.MinValue, the pickers stay enabled but keep
                    // their previous values.
                    if (time != DateTime.MinValue)
                    {
                        this.printStartTimepick.Value = time.AddSeconds(-20);
                        this.printEndTimepick.Value = time.AddSeconds(20);
                    }
                }
            }
        }


    }
}
