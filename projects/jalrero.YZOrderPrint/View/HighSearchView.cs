/*
 * Collects the conditions for an advanced order search into one
 * OrderListHighSearchConditionEntity. The caller fills the combo boxes through the Init methods,
 * each of which binds a Bean list and selects a default value. The SelectedIndexChanged handlers
 * then enable the matching date pickers and fill in a range. Province, city and district cascade
 * through cb_p, BindCity, cb_city and BindD, and a checkbox panel built from user config allows
 * several provinces at once. btnOK_Click runs Check before the dialog can close with OK, after
 * which GetAllCondition reads every control; that needs the Bean combos bound first, since it
 * calls ToString on their SelectedValue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

using jalrero.YZOrderPrint.DbEntity.ViewEntity;

namespace jalrero.YZOrderPrint.View
{
    /// <summary>
    /// 高级查询控件
    /// </summary>
    public partial class HighSearchView : XtraForm
    {
        /// <summary>
        /// Palette of ten colours that setProvincePanel picks from at random, one per configured
        /// province group, to colour matching province checkboxes.
        /// </summary>
        private List<Color> color = new List<Color>() { Color.Blue, Color.Red, Color.Green, Color.GreenYellow, Color.Orange, Color.OrangeRed, Color.Purple, Color.RoyalBlue, Color.Pink, Color.PowderBlue };

        /// <summary>
        /// 构造器
        /// </summary>
        public HighSearchView()
        {
            // Must run before BindPro and setProvincePanel, because both use cb_p, cb_city and
            // flpProvince, which are created here; binding cb_p also fires
            // cb_p_SelectedIndexChanged, which touches cb_city.
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            BindPro();
            setProvincePanel();
        }

        /// <summary>
        /// 初始化店铺下拉列表
        /// </summary>
        public void InitcmbShop(IList<BeanWithImg> shopListImg)
        {
            if (shopListImg != null)
            {
                // Clearing the binding first lets a second call rebind to a new list.
                cmbShop.DataSource = null;
                cmbShop.DataSource = shopListImg;
                // Selects the first shop, so the list is expected to hold at least one entry.
                cmbShop.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 初始化cmbPayType
        /// </summary>
        /// <param name="payTypeList"></param>
        public void InitcmbPayType(IList<Bean> payTypeList)
        {
            if (payTypeList != null)
            {
                cmbPayType.DataSource = null;
                cmbPayType.DataSource = payTypeList;
                cmbPayType.DisplayMember = "Name";
                cmbPayType.ValueMember = "Value";
                // Selects the Bean whose Value is the string "-1", so the list is expected to
                // carry an item with that value as its default.
                cmbPayType.SelectedValue = "-1";
            }
        }

        /// <summary>
        /// 初始化cmbOrderState
        /// </summary>
        /// <param name="orderStateList"></param>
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
        /// 初始化cmbRefundState
        /// </summary>
        /// <param name="refundStateList"></param>
        public void InitcmbRefundState(IList<Bean> refundStateList)
        {
            if (refundStateList != null)
            {
                cmbRefundState.DataSource = null;
                cmbRefundState.DataSource = refundStateList;
                cmbRefundState.DisplayMember = "Name";
                cmbRefundState.ValueMember = "Value";
                // Unlike the other state combos, the default here is the item whose Value is "-2".
                cmbRefundState.SelectedValue = "-2";
            }
        }

        /// <summary>
        /// 初始化cmbBillOfLoading
        /// </summary>
        /// <param name="BillOfLoadingPrintStateList"></param>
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
        /// 初始化cmbExpressPrintState
        /// </summary>
        /// <param name="expressPrintStateList"></param>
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
        /// 初始化cmbSendPrintState
        /// </summary>
        /// <param name="sendPrintStateList"></param>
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
        /// 初始化cmbOrderTime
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
            // These two assignments sit outside the null check, so the order pickers are set to
            // the ToolServer time even when no list is passed; the pay and send variants only set
            // their pickers inside the check.
            orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime;
            orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
        }

        /// <summary>
        /// 初始化cmbPayTime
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
                payStartTimepick.Value = ToolServer.Taobao.TaobaoTime;
                payEndTimepick.Value = ToolServer.Taobao.TaobaoTime;
            }
        }

        /// <summary>
        /// 初始化cmbSendGoodsTime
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

        /// <summary>
        /// 获取控件中所有查询条件
        /// </summary>
        /// <returns></returns>
        public OrderListHighSearchConditionEntity GetAllCondition()
        {
            OrderListHighSearchConditionEntity ohce = new OrderListHighSearchConditionEntity();
            //店铺ID查询条件
            ohce.shopId = DataConvert.ToInt(cmbShop.SelectedValue.ToString());
            //支付类型查询条件
            ohce.payType = DataConvert.ToInt(cmbPayType.SelectedValue.ToString());
            //订单状态查询条件
            ohce.orderState = DataConvert.ToInt(cmbOrderState.SelectedValue.ToString());
            //退款状态查询条件
            ohce.refundState = DataConvert.ToInt(cmbRefundState.SelectedValue.ToString());
            //快递打印状态查询条件
            ohce.expressPrintState = DataConvert.ToInt(cmbExpressPrintState.SelectedValue.ToString());
            //发货单打印状态查询条件
            ohce.sendPrintState = DataConvert.ToInt(cmbSendPrintState.SelectedValue.ToString());
            //提货单打印状态查询条件
            ohce.billOfLoading = DataConvert.ToInt(cmbBillOfLoading.SelectedValue.ToString());
            //省份
            if (cb_p.SelectedValue != null && Convert.ToInt32(cb_p.SelectedValue) != -1)
            {
                // Drops a trailing 省 so the name matches stored addresses, e.g. 广东省 becomes 广东;
                // the -1 test above skips the 未选择 entry that BindPro appends.
                string shengStr = cb_p.Text.Trim();
                if (shengStr.Substring((shengStr.Length - 1), 1) == "省")
                {
                    shengStr = shengStr.Substring(0, shengStr.Length - 1);
                }
                ohce.addressProvince = shengStr;
                //城市
                if (cb_city.SelectedValue != null && Convert.ToInt32(cb_city.SelectedValue) != -1)
                {
                    // City is read only when a province is chosen, matching the cascade in which
                    // cb_city is bound from cb_p; a trailing 市 is stripped the same way.
                    string shiStr = cb_city.Text.Trim();
                    if (shiStr.Substring((shiStr.Length - 1), 1) == "市")
                    {
                        shiStr = shiStr.Substring(0, shiStr.Length - 1);
                    }
                    ohce.addressCity = shiStr;
                    //地区
                    if (cb_d.SelectedValue != null && Convert.ToInt32(cb_d.SelectedValue) != -1)
                    {
                        string quStr = cb_d.Text.Trim();
                        // Either 区 or 县 is stripped, e.g. 海淀区 becomes 海淀.
                        if (quStr.Substring((quStr.Length - 1), 1) == "区" || quStr.Substring((quStr.Length - 1), 1) == "县")
                        {
                            quStr = quStr.Substring(0, quStr.Length - 1);
                        }
                        ohce.addressDistrict = quStr;
                    }
                }
            }

            //订单编号查询条件
            ohce.orderCode = txtOrderCode.Text.Trim();
            //买家昵称查询条件
            ohce.buyerNick = txtBuyerNick.Text.Trim();
            //商品名称查询条件
            ohce.productName = txtProductName.Text.Trim();
            //商品编号查询条件
            ohce.productCode = txtProductCode.Text.Trim();
            //收件人查询条件
            ohce.receiverName = txtReceiver.Text.Trim();
            //收件人电话查询条件
            ohce.receiverPhone = txtReceiverPhone.Text.Trim();
            //收件人地址查询条件
            ohce.receiverAddress = txtReceiverAddress.Text.Trim();
            //买家留言查询条件
            ohce.buyerMessage = txtBuyerMessage.Text.Trim();
            //快递运单号查询条件
            ohce.logisticsNo = txtLogisticsNo.Text.Trim();
            //卖家备注
            ohce.sellerRemark = txtSellerRemark.Text.Trim();
            //下单时间
            ohce.orderTimeState = DataConvert.ToInt(cmbOrderTime.SelectedValue);
            // Reads the pickers' formatted Text (yyyy-MM-dd HH:mm:ss) rather than Value, and does
            // so even while a picker is disabled; the separate state field from the combo says
            // whether the range applies.
            ohce.orderStartTime = DataConvert.ToDateTime(orderStartTimepick.Text);
            ohce.orderEndTime = DataConvert.ToDateTime(orderEndTimepick.Text);
            //付款时间
            ohce.payTimeState = DataConvert.ToInt(cmbPayTime.SelectedValue);
            ohce.payStartTime = DataConvert.ToDateTime(payStartTimepick.Text);
            ohce.payEndTime = DataConvert.ToDateTime(payEndTimepick.Text);
            //发货时间
            ohce.sendtTimeState = DataConvert.ToInt(cmbSendTime.SelectedValue);
            ohce.sendStartTime = DataConvert.ToDateTime(sendStartTimepick.Text);
            ohce.sendEndTime = DataConvert.ToDateTime(sendEndTimepick.Text);
            //打印时间
            if (DataConvert.ToString(cmbPrintTime.SelectedValue) == "未选择") //禁用
            {
                // cmbPrintTime is bound to plain strings with no ValueMember, so SelectedValue is
                // the item text itself; only 未选择 gives -1, and any configured time or 自定义 gives 1.
                ohce.printTimeState = -1;
            }
            else                                                              //启用
            {
                ohce.printTimeState = 1;
            }
            ohce.printStartTime = DataConvert.ToDateTime(printStartTimepick.Text);
            ohce.printEndTime = DataConvert.ToDateTime(printEndTimepick.Text);

            //解析选择的省份,省份名称必须与数据库一致
            string sendPro = "";
            // Walks the province panel; the as-cast skips the clear button that setProvincePanel
            // adds after the checkboxes.
            foreach (Control c in this.flpProvince.Controls)
            {
                CheckBox cb = c as CheckBox;
                if (cb != null)
                {
                    if (cb.Checked)
                    {
                        string proItem = c.Text.Trim();
                        // Names containing one of these keys collapse to that short form, e.g.
                        // 新疆维吾尔自治区 becomes 新疆; any other name only loses 省.
                        if (proItem.IndexOf("澳门") >= 0)
                        {
                            proItem = "澳门";
                        }
                        else if (proItem.IndexOf("香港") >= 0)
                        {
                            proItem = "香港";
                        }
                        else if (proItem.IndexOf("内蒙古") >= 0)
                        {
                            proItem = "内蒙古";
                        }
                        else if (proItem.IndexOf("广西") >= 0)
                        {
                            proItem = "广西";
                        }
                        else if (proItem.IndexOf("西藏") >= 0)
                        {
                            proItem = "西藏";
                        }
                        else if (proItem.IndexOf("新疆") >= 0)
                        {
                            proItem = "新疆";
                        }
                        else if (proItem.IndexOf("宁夏") >= 0)
                        {
                            proItem = "宁夏";
                        }
                        else
                        {
                            proItem = proItem.Replace("省", "");
                        }
                        sendPro += proItem + ",";
                    }
                }
            }
            // Removes the trailing comma, e.g. checking 广东省 and 新疆维吾尔自治区 yields 广东,新疆; with
            // nothing checked the result is an empty string.
            sendPro = sendPro.Trim(',');

            ohce.Province = sendPro;

            return ohce;
        }

        private void cmbOrderTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 counts as no filter, so the first item of the bound list has to be that
            // option; any other item enables both pickers.
            if (this.cmbOrderTime.SelectedIndex == 0)
            {
                orderStartTimepick.Enabled = false;
                orderEndTimepick.Enabled = false;
            }
            else
            {
                orderStartTimepick.Enabled = true;
                orderEndTimepick.Enabled = true;
                // The item's Value is read as a number: below 30 means that many days back, e.g. 7
                // puts the start seven days before the ToolServer time; 30 and 90 mean one and
                // three calendar months; any other value leaves the pickers' dates as they were.
                int x = DataConvert.ToInt(this.cmbOrderTime.SelectedValue);
                if (x < 30)
                {
                    orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(-x);  //开始时间设置为当前时间往前x天
                    orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;                //结束时间设置为当前时间
                }
                else if (x == 30)
                {
                    orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-1);  //开始时间设置为当前时间往前1个月
                    orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;                //结束时间设置为当前时间
                }
                else if (x == 90)
                {
                    orderStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-3);  //开始时间设置为当前时间往前3个月
                    orderEndTimepick.Value = ToolServer.Taobao.TaobaoTime;                //结束时间设置为当前时间
                }
            }
        }

        /// <summary>
        /// Same rules as cmbOrderTime_SelectedIndexChanged, applied to the pay time pickers.
        /// </summary>
        private void cmbPayTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbPayTime.SelectedIndex == 0)
            {
                payStartTimepick.Enabled = false;
                payEndTimepick.Enabled = false;
            }
            else
            {
                payStartTimepick.Enabled = true;
                payEndTimepick.Enabled = true;
                int x = DataConvert.ToInt(this.cmbPayTime.SelectedValue);
                if (x < 30)
                {
                    payStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(-x);  //开始时间设置为当前时间往前x天
                    payEndTimepick.Value = ToolServer.Taobao.TaobaoTime;                //结束时间设置为当前时间
                }
                else if (x == 30)
                {
                    payStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-1);  //开始时间设置为当前时间往前1个月
                    payEndTimepick.Value = ToolServer.Taobao.TaobaoTime;                //结束时间设置为当前时间
                }
                else if (x == 90)
                {
                    payStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-3);  //开始时间设置为当前时间往前3个月
                    payEndTimepick.Value = ToolServer.Taobao.TaobaoTime;                //结束时间设置为当前时间
                }
            }
        }

        /// <summary>
        /// Same rules as cmbOrderTime_SelectedIndexChanged, applied to the send time pickers.
        /// </summary>
        private void cmbSendTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbSendTime.SelectedIndex == 0)
            {
                sendStartTimepick.Enabled = false;
                sendEndTimepick.Enabled = false;
            }
            else
            {
                sendStartTimepick.Enabled = true;
                sendEndTimepick.Enabled = true;
                int x = DataConvert.ToInt(this.cmbSendTime.SelectedValue);
                if (x < 30)
                {
                    sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(-x);  //开始时间设置为当前时间往前x天
                    sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;                //结束时间设置为当前时间
                }
                else if (x == 30)
                {
                    sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-1);  //开始时间设置为当前时间往前1个月
                    sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;                //结束时间设置为当前时间
                }
                else if (x == 90)
                {
                    sendStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddMonths(-3);  //开始时间设置为当前时间往前3个月
                    sendEndTimepick.Value = ToolServer.Taobao.TaobaoTime;                //结束时间设置为当前时间
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult already ends a modal dialog; Close also shuts the form when it
            // is shown modeless.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult to OK closes a modal dialog, while None keeps it open so the
            // user can correct the range after Check's message.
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
        /// 日期选择验证的合法性
        /// </summary>
        /// <returns></returns>
        private bool Check()
        {
            // A range is compared only while its end picker is enabled, so ranges switched off by
            // their combo never block OK; only the order, pay and send ranges are compared.
            bool result = true;

            if (orderEndTimepick.Enabled && orderEndTimepick.Value < orderStartTimepick.Value)
            {
                result = false;
            }
            if (payEndTimepick.Enabled && payEndTimepick.Value < payStartTimepick.Value)
            {
                result = false;
            }
            if (sendEndTimepick.Enabled && sendEndTimepick.Value < sendStartTimepick.Value)
            {
                result = false;
            }
            if (result == false)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("时间条件中的开始时间应小于结束时间", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return result;
        }

        private void BindPro()
        {
            this.cb_p.DataSource = null;

            // Sentinel entry with Id -1; it is appended after the loaded rows, so it is the last
            // item, and GetAllCondition and cb_p_SelectedIndexChanged both treat -1 as no choice.
            var tmp = new Sys_sysDistrict();
            tmp.Id = -1;
            tmp.District = "未选择";

            // Parent id 0 for the province list, whereas BindCity passes the chosen province's Id;
            // an empty or null result returns early and leaves cb_p unbound.
            var pros = ToolServer.BaseData.GetDistrictByParentId(1, 0);
            if (pros == null || pros.Count < 1) return;

            pros.Add(tmp);

            // Members are set before DataSource so that the binding uses Id and District from the
            // start.
            this.cb_p.ValueMember = "Id";
            this.cb_p.DisplayMember = "District";
            // Binding fires cb_p_SelectedIndexChanged with the first province, which binds its
            // cities; the -1 selection below fires it again with -1, which clears cb_city.
            this.cb_p.DataSource = pros;

            this.cb_p.SelectedValue = -1;
        }

        private void BindCity(int districtId)
        {
            // Same pattern as BindPro, with the cities under the given province and a -1 sentinel
            // at the end.
            this.cb_city.DataSource = null;

            var tmp = new Sys_sysDistrict();
            tmp.Id = -1;
            tmp.District = "未选择";

            var citys = ToolServer.BaseData.GetDistrictByParentId(1, districtId);
            if (citys == null || citys.Count < 1) return;

            citys.Add(tmp);

            this.cb_city.ValueMember = "Id";
            this.cb_city.DisplayMember = "District";
            this.cb_city.DataSource = citys;

            this.cb_city.SelectedValue = -1;
        }

        private void BindD(int districtId)
        {
            // Same pattern as BindCity, one level lower, for the districts under the given city.
            this.cb_d.DataSource = null;

            var tmp = new Sys_sysDistrict();
            tmp.Id = -1;
            tmp.District = "未选择";

            var ds = ToolServer.BaseData.GetDistrictByParentId(1, districtId);
            if (ds == null || ds.Count < 1) return;

            ds.Add(tmp);

            this.cb_d.ValueMember = "Id";
            this.cb_d.DisplayMember = "District";
            this.cb_d.DataSource = ds;

            this.cb_d.SelectedValue = -1;
        }

        private void cb_p_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only positive ids load children; the -1 sentinel and anything else not above zero
            // clear the next level instead.
            var districtId = DataConvert.ToInt(this.cb_p.SelectedValue);
            if (districtId > 0)
            {
                BindCity(districtId);
            }
            else
            {
                this.cb_city.DataSource = null;
            }
        }

        private void cb_city_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirrors cb_p_SelectedIndexChanged one level down, binding or clearing cb_d.
            var districtId = DataConvert.ToInt(this.cb_city.SelectedValue);
            if (districtId > 0)
            {
                BindD(districtId);
            }
            else
            {
                this.cb_d.DataSource = null;
            }
        }

        /// <summary>
        /// 初始化省份面板
        /// 用于多省份高级查询
        /// </summary>
        private void setProvincePanel()
        {
            flpProvince.Controls.Clear();
            // Loads the provinces through GetAddressBySysIdAndParentId, a different call from the
            // one BindPro uses for cb_p.
            var pros = ToolServer.BaseData.GetAddressBySysIdAndParentId(1, 0);

            string provincesConfigValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "YZDefaultProvince", "YZDefaultProvince", "");
            // The config value is split on ';' into groups, and each group may list several names
            // separated by commas (see the inner loop), e.g. 广东,广西;北京 gives two groups, each with
            // its own colour.
            string[] provincesConfigValues = provincesConfigValue.Split(';');
            Dictionary<string, Color> dicProvince = new Dictionary<string, Color>();
            // A new Random on each build, so group colours can change every time the panel is
            // rebuilt, and two groups may draw the same colour.
            Random rm = new Random();
            foreach (string p in provincesConfigValues)
            {
                // Duplicate and empty groups are skipped, such as the empty piece left by a
                // trailing ';'.
                if (!dicProvince.ContainsKey(p) && !string.IsNullOrEmpty(p))
                {
                    dicProvince.Add(p, color[rm.Next(color.Count)]);
                }
            }
            foreach (var pro in pros)
            {
                CheckBox cb = new CheckBox();
                // A fixed width lets the FlowLayoutPanel place several checkboxes per row.
                cb.Width = 65;
                cb.Text = pro.Address;
                // The Id is kept in Tag, while GetAllCondition reads only the checkbox Text.
                cb.Tag = pro.Id;
                //设置字体颜色。
                foreach (string key in dicProvince.Keys)
                {
                    bool isBreak = true;
                    foreach (string item in key.Split(','))
                    {
                        if (!string.IsNullOrEmpty(item) && cb.Text.IndexOf(item) >= 0)
                        {
                            cb.ForeColor = dicProvince[key];
                            isBreak = false;
                            break;
                        }
                    }
                    if (!isBreak)
                        break;
                }


                flpProvince.Controls.Add(cb);
            }
            {
                // The clear button is added after all checkboxes; GetAllCondition ignores it
                // because it is not a CheckBox.
                Button btnClear = new Button();
                btnClear.Width = 120;
                btnClear.Text = "清除省份选择缓存";
                btnClear.Click += new EventHandler(btnClear_Click);
                flpProvince.Controls.Add(btnClear);
            }
        }

        public void InitCmbPrintTime()
        {
            this.cmbPrintTime.DataSource = null;
            // The config value is a comma-separated list of print times; empty pieces are dropped,
            // e.g. A,,B gives 未选择, A, B, 自定义.
            string times = ToolServer.ConfigData.GetUserConfig("AppConfig", "YZPrintTime", "YZPrintTime", "");
            var strTimes = times.Split(',');
            IList<string> prints = new List<string>();
            prints.Add("未选择"); //默认取消
            foreach (string item in strTimes)
            {
                if (!string.IsNullOrEmpty(item))
                    prints.Add(item);
            }

            prints.Add("自定义");
            // Binding fires cmbPrintTime_SelectedIndexChanged with 未选择 selected, which disables
            // both print pickers.
            cmbPrintTime.DataSource = prints;
        }

        void btnClear_Click(object sender, EventArgs e)
        {
            // Empties the stored province groups, then rebuilds the panel, so every checkbox comes
            // back unchecked and in the default colour.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "YZDefaultProvince", "YZDefaultProvince", "");
            flpProvince.Controls.Clear();
            setProvincePanel();
        }

        private void cmbPrintTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DataConvert.ToString(this.cmbPrintTime.SelectedItem) == "未选择")
            {
                printStartTimepick.Enabled = false;
                printEndTimepick.Enabled = false;
            }
            else
            {
                printStartTimepick.Enabled = true;
                printEndTimepick.Enabled = true;
                if (DataConvert.ToString(this.cmbPrintTime.SelectedItem) == "自定义")
                {
                    printStartTimepick.Value = ToolServer.Taobao.TaobaoTime.AddDays(-1);  //开始时间设置为当前时间往前1天
                    printEndTimepick.Value = ToolServer.Taobao.TaobaoTime;                //结束时间设置为当前时间
                }
                else
                {

                    // A configured item is parsed as a time and widened to a 40-second window,
                    // e.g. time T gives T minus 20 seconds to T plus 20 seconds; when the parse
                    // gives DateTime.MinValue the pickers stay enabled with their old values.
                    DateTime printTime = DataConvert.ToDateTime(this.cmbPrintTime.SelectedItem);
                    if (printTime != DateTime.MinValue)
                    {
                        printStartTimepick.Value = printTime.AddSeconds(-20);  //开始时间设置为打印时间往前20秒
                        printEndTimepick.Value = printTime.AddSeconds(20);                //结束时间设置为打印时间往后20秒
                    }
                }
            }

        }
    }
}
