// The small dialogs of the order list's queries and settings (排序, 高级查询, 漏单查询, 每页订单数, 合并功能设置, 列表背景色标识, 收货地区,
// 删除历史订单, 买家留言提示, 电子面单结果); no part of this tool holds them. Written in their plainest form after the Kuaishou tool's
// (projects/jalrero.KSOrderPrint/View and part 127), from their presenters' calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.PQDOrderPrint.DbEntity;
using jalrero.PQDOrderPrint.DbEntity.ViewEntity;
using jalrero.PQDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.PQDOrderPrint.View
{
    /// <summary>
    /// 订单排序设置：可选字段与排序字段（按次序）及升降序，经 SaveColumns 保存（"code1,code2," 与 "ASC"/"DESC"，订单列表的查询按它排序）
    /// </summary>
    public class BilllOrderSortSettingView : XtraForm
    {
        private readonly ListBox lstColumns = new ListBox { Location = new Point(10, 30), Size = new Size(170, 260), DisplayMember = "Value" };
        private readonly ListBox lstSort = new ListBox { Location = new Point(270, 30), Size = new Size(170, 260), DisplayMember = "Value" };
        private readonly RadioButton rdAsc = new RadioButton { Text = "升序", Location = new Point(10, 300), AutoSize = true, Checked = true };
        private readonly RadioButton rdDesc = new RadioButton { Text = "降序", Location = new Point(80, 300), AutoSize = true };

        public IBillOrderSortSettingPresenter Presenter { get; set; }

        public BilllOrderSortSettingView()
        {
            Text = "订单排序设置";
            ClientSize = new Size(450, 370);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ToolServer.ToolBoxIcon;
            Controls.Add(new Label { Text = "可选字段", Location = new Point(10, 10), AutoSize = true });
            Controls.Add(new Label { Text = "排序字段（按顺序）", Location = new Point(270, 10), AutoSize = true });
            Controls.AddRange(new Control[] { lstColumns, lstSort, rdAsc, rdDesc });
            AddButton(this, "添加 >>", 185, 80, delegate { Move(lstColumns, lstSort); });
            AddButton(this, "<< 移除", 185, 120, delegate { Move(lstSort, lstColumns); });
            AddButton(this, "保存", 280, 335, btnSave_Click);
            AddButton(this, "取消", 365, 335, delegate { DialogResult = DialogResult.Cancel; });
        }

        internal static void AddButton(Control parent, string text, int x, int y, EventHandler click)
        {
            SimpleButton button = new SimpleButton { Text = text, Location = new Point(x, y), Size = new Size(80, 25) };
            button.Click += click;
            parent.Controls.Add(button);
        }

        /// <summary>
        /// 读取并绑定已保存的排序设置
        /// </summary>
        public void GetAndBind()
        {
            IList<Bill_column> columns;
            string sortType;
            Dictionary<string, string> sortColumns = Presenter.GetColumns(out columns, out sortType);
            foreach (Bill_column column in columns)
            {
                lstColumns.Items.Add(new KeyValuePair<string, string>(column.Columncode, column.Columnname));
            }
            foreach (KeyValuePair<string, string> pair in sortColumns)
            {
                lstSort.Items.Add(pair);
            }
            rdDesc.Checked = string.Equals(sortType, "DESC", StringComparison.OrdinalIgnoreCase);
            rdAsc.Checked = !rdDesc.Checked;
        }

        private static void Move(ListBox from, ListBox to)
        {
            if (from.SelectedItem != null)
            {
                object item = from.SelectedItem;
                from.Items.Remove(item);
                to.Items.Add(item);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            StringBuilder columns = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in lstSort.Items)
            {
                columns.Append(pair.Key).Append(',');
            }
            Presenter.SaveColumns(columns.ToString(), rdDesc.Checked ? "DESC" : "ASC");
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// 高级查询：网店、订单状态、三种打印状态、下单/付款/发货时间（近几天）与文字条件；-1、空为不限
    /// </summary>
    public class HighSearchView : XtraForm
    {
        private readonly ComboBox cmbShop, cmbOrderState, cmbExpressPrintState, cmbSendPrintState, cmbBillOfLoading, cmbOrderTime, cmbPayTime, cmbSendGoodsTime;
        private readonly TextBox txtOrderCode, txtReceiverName, txtReceiverPhone, txtProductName, txtLogisticsNo, txtSellerRemark;
        private int _row;

        public HighSearchView()
        {
            Text = "高级查询";
            ClientSize = new Size(560, 290);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            cmbShop = AddCombo("网店："); cmbOrderState = AddCombo("订单状态："); cmbExpressPrintState = AddCombo("快递单打印："); cmbSendPrintState = AddCombo("发货单打印：");
            cmbBillOfLoading = AddCombo("提货单打印："); cmbOrderTime = AddCombo("下单时间："); cmbPayTime = AddCombo("付款时间："); cmbSendGoodsTime = AddCombo("发货时间：");
            _row = 0;
            txtOrderCode = AddText("订单编号："); txtReceiverName = AddText("收货人："); txtReceiverPhone = AddText("收货人手机：");
            txtProductName = AddText("商品名称："); txtLogisticsNo = AddText("运单号："); txtSellerRemark = AddText("卖家备注：");
            Controls.Add(new SimpleButton { Text = "查询", Location = new Point(380, 255), Size = new Size(75, 25), DialogResult = DialogResult.OK });
            Controls.Add(new SimpleButton { Text = "取消", Location = new Point(470, 255), Size = new Size(75, 25), DialogResult = DialogResult.Cancel });
        }

        private ComboBox AddCombo(string caption)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(10, 13 + _row * 30), AutoSize = true });
            ComboBox cmb = new ComboBox { Location = new Point(95, 10 + _row * 30), Width = 170, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value" };
            Controls.Add(cmb);
            _row++;
            return cmb;
        }

        private TextBox AddText(string caption)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(285, 13 + _row * 30), AutoSize = true });
            TextBox txt = new TextBox { Location = new Point(370, 10 + _row * 30), Width = 175 };
            Controls.Add(txt);
            _row++;
            return txt;
        }

        public void InitcmbShop(IList<BeanWithImg> shops)
        {
            List<Bean> beans = new List<Bean>();
            foreach (BeanWithImg shop in shops)
            {
                beans.Add(new Bean(shop.Name, shop.Value == "0" ? "-1" : shop.Value));
            }
            cmbShop.DataSource = beans;
        }

        public void InitcmbOrderState(IList<Bean> orderStates)
        {
            cmbOrderState.DataSource = orderStates;
        }

        public void InitcmbPrintStates(IList<Bean> printStates)
        {
            cmbExpressPrintState.DataSource = new List<Bean>(printStates);
            cmbSendPrintState.DataSource = new List<Bean>(printStates);
            cmbBillOfLoading.DataSource = new List<Bean>(printStates);
        }

        public void InitcmbTimes(IList<Bean> days)
        {
            cmbOrderTime.DataSource = new List<Bean>(days);
            cmbPayTime.DataSource = new List<Bean>(days);
            cmbSendGoodsTime.DataSource = new List<Bean>(days);
        }

        private static int Selected(ComboBox cmb)
        {
            return cmb.SelectedValue == null ? -1 : DataConvert.ToInt(cmb.SelectedValue);
        }

        private static string TextOf(TextBox txt)
        {
            return string.IsNullOrEmpty(txt.Text.Trim()) ? null : txt.Text.Trim();
        }

        public OrderListHighSearchConditionEntity GetAllCondition()
        {
            DateTime today = DateTime.Now.Date;
            OrderListHighSearchConditionEntity c = new OrderListHighSearchConditionEntity();
            c.shopId = Selected(cmbShop);
            c.orderState = Selected(cmbOrderState);
            c.expressPrintState = Selected(cmbExpressPrintState);
            c.sendPrintState = Selected(cmbSendPrintState);
            c.billOfLoading = Selected(cmbBillOfLoading);
            c.orderTimeState = Selected(cmbOrderTime);
            c.orderStartTime = today.AddDays(-Math.Max(c.orderTimeState, 0));
            c.payTimeState = Selected(cmbPayTime);
            c.payStartTime = today.AddDays(-Math.Max(c.payTimeState, 0));
            c.sendtTimeState = Selected(cmbSendGoodsTime);
            c.sendStartTime = today.AddDays(-Math.Max(c.sendtTimeState, 0));
            c.orderCode = TextOf(txtOrderCode);
            c.receiverName = TextOf(txtReceiverName);
            c.receiverPhone = TextOf(txtReceiverPhone);
            c.productName = TextOf(txtProductName);
            c.logisticsNo = TextOf(txtLogisticsNo);
            c.sellerRemark = TextOf(txtSellerRemark);
            return c;
        }
    }

    /// <summary>
    /// 漏单查询（批次打印校验）：打印批次与序号（"1,3" 或 "2-5"，空为整批）
    /// </summary>
    public class MissedOrderView : XtraForm
    {
        private readonly ComboBox cmbPrintTime = new ComboBox { Location = new Point(90, 12), Width = 235, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value" };
        private readonly TextBox txtPrintIndex = new TextBox { Location = new Point(90, 45), Width = 235 };

        public MissedOrderView()
        {
            Text = "漏单查询";
            ClientSize = new Size(340, 120);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            Controls.Add(new Label { Text = "打印批次：", Location = new Point(12, 15), AutoSize = true });
            Controls.Add(new Label { Text = "序号：", Location = new Point(12, 48), AutoSize = true });
            Controls.AddRange(new Control[] { cmbPrintTime, txtPrintIndex });
            Controls.Add(new SimpleButton { Text = "查询", Location = new Point(250, 82), Size = new Size(75, 25), DialogResult = DialogResult.OK });
        }

        public void InitalView(IList<Bean> printTimes)
        {
            cmbPrintTime.DataSource = printTimes;
        }

        public OrderListSearchConditionEntity GetAllCondition()
        {
            OrderListSearchConditionEntity condition = new OrderListSearchConditionEntity();
            condition.printTime = cmbPrintTime.SelectedValue == null ? string.Empty : cmbPrintTime.SelectedValue.ToString();
            condition.printIndex = txtPrintIndex.Text.Trim();
            return condition;
        }
    }

    /// <summary>
    /// 每页订单数（PQDPage/PQDPageCount，列表分页按它）
    /// </summary>
    public class BatchPageSizeSetView : XtraForm
    {
        private readonly NumericUpDown numPageSize = new NumericUpDown { Location = new Point(100, 15), Width = 140, Minimum = 1, Maximum = 100000 };

        public BatchPageSizeSetView()
        {
            Text = "每页订单数";
            ClientSize = new Size(260, 100);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            Controls.Add(new Label { Text = "每页订单数：", Location = new Point(12, 18), AutoSize = true });
            Controls.Add(numPageSize);
            BilllOrderSortSettingView.AddButton(this, "确定", 160, 60, delegate
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PQDPage", "PQDPageCount", numPageSize.Value.ToString());
                DialogResult = DialogResult.OK;
            });
        }

        public void InitView()
        {
            int pageSize = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "PQDPage", "PQDPageCount", ""));
            numPageSize.Value = pageSize > 0 ? pageSize : 2000;
        }
    }

    /// <summary>
    /// 合并功能设置：自动分拣可合并订单、合并提示（PQDUnite/PQDUniteShow，存的值与勾选相反）
    /// </summary>
    public class SetBillOrderUnitView : XtraForm
    {
        private readonly CheckBox chkUnite = new CheckBox { Text = "开启自动分拣可合并订单功能", Location = new Point(37, 37), AutoSize = true };
        private readonly CheckBox chkDisplay = new CheckBox { Text = "开启合并提示功能", Location = new Point(37, 80), AutoSize = true };

        public SetBillOrderUnitView()
        {
            Text = "合并功能设置";
            ClientSize = new Size(290, 194);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            Controls.AddRange(new Control[] { chkUnite, chkDisplay });
            BilllOrderSortSettingView.AddButton(this, "确定", 181, 147, delegate { Close(); });
        }

        public void InitView()
        {
            chkDisplay.Checked = !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PQDUniteShow", "PQDUniteShow", ""));
            chkUnite.Checked = !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PQDUnite", "PQDIsUnite", ""));
            chkUnite.CheckedChanged += delegate { ToolServer.ConfigData.SetUserConfig("AppConfig", "PQDUnite", "PQDIsUnite", DataConvert.ToString(!chkUnite.Checked)); };
            chkDisplay.CheckedChanged += delegate { ToolServer.ConfigData.SetUserConfig("AppConfig", "PQDUniteShow", "PQDUniteShow", DataConvert.ToString(!chkDisplay.Checked)); };
        }
    }

    /// <summary>
    /// 列表背景色标识（可合并的待发货订单）：整行、仅首列、仅快递单打印列或不标识
    /// </summary>
    public class SetDGVBackColorView : XtraForm
    {
        private readonly RadioButton rdbAll = new RadioButton { Text = "整行标识", Location = new Point(12, 51), AutoSize = true };
        private readonly RadioButton rdbSingleFirst = new RadioButton { Text = "仅首列标识", Location = new Point(89, 51), AutoSize = true };
        private readonly RadioButton rdbSinglePrint = new RadioButton { Text = "仅快递单打印列标识", Location = new Point(178, 51), AutoSize = true };
        private readonly RadioButton rdbNo = new RadioButton { Text = "不标识", Location = new Point(315, 51), AutoSize = true };

        public SetDGVBackColorView()
        {
            Text = "设置列表底色";
            ClientSize = new Size(391, 132);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            Controls.Add(new Label { Text = "注：此标识仅对待发货订单有效", Location = new Point(10, 19), AutoSize = true });
            Controls.AddRange(new Control[] { rdbAll, rdbSingleFirst, rdbSinglePrint, rdbNo });
            BilllOrderSortSettingView.AddButton(this, "确定", 204, 95, btnCommit_Click);
            BilllOrderSortSettingView.AddButton(this, "取消", 297, 95, delegate { DialogResult = DialogResult.Cancel; });
        }

        public void SetRdb()
        {
            string saved = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
            rdbAll.Checked = saved == "ALL" || string.IsNullOrEmpty(saved);
            rdbSingleFirst.Checked = saved == "SingleFirst";
            rdbSinglePrint.Checked = saved == "SinglePrint";
            rdbNo.Checked = saved == "No";
        }

        private void btnCommit_Click(object sender, EventArgs e)
        {
            string selected = rdbAll.Checked ? "ALL" : rdbSingleFirst.Checked ? "SingleFirst" : rdbSinglePrint.Checked ? "SinglePrint" : rdbNo.Checked ? "No" : "";
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", selected);
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// 收货地区设置：省、市、区（地区库的省市区，淘宝的地区编号）
    /// </summary>
    public class DistinctSettingView : XtraForm
    {
        private const int AreaSysId = 1;
        private readonly ComboBox cmbProvince = new ComboBox { Location = new Point(60, 15), Width = 110, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "District", ValueMember = "Id" };
        private readonly ComboBox cmbCity = new ComboBox { Location = new Point(180, 15), Width = 110, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "District", ValueMember = "Id" };
        private readonly ComboBox cmbDistinct = new ComboBox { Location = new Point(300, 15), Width = 110, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "District", ValueMember = "Id" };

        public string LocationCity { get; private set; }

        public int DistinctId { get; private set; }

        public DistinctSettingView()
        {
            Text = "设置地区";
            ClientSize = new Size(425, 90);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            Controls.Add(new Label { Text = "地区", Location = new Point(12, 18), AutoSize = true });
            Controls.AddRange(new Control[] { cmbProvince, cmbCity, cmbDistinct });
            cmbProvince.SelectedIndexChanged += delegate { cmbCity.DataSource = Children(cmbProvince); };
            cmbCity.SelectedIndexChanged += delegate { cmbDistinct.DataSource = Children(cmbCity); };
            cmbProvince.DataSource = ToolServer.BaseData.GetDistrictByParentId(AreaSysId, 0);
            BilllOrderSortSettingView.AddButton(this, "确定", 240, 55, btnOk_Click);
            BilllOrderSortSettingView.AddButton(this, "取消", 330, 55, delegate { DialogResult = DialogResult.Cancel; });
        }

        private static IList<Sys_sysDistrict> Children(ComboBox parent)
        {
            Sys_sysDistrict district = parent.SelectedItem as Sys_sysDistrict;
            return district == null ? new List<Sys_sysDistrict>() : ToolServer.BaseData.GetDistrictByParentId(AreaSysId, district.Id);
        }

        /// <summary>
        /// 所选的最细一级地区及“省 市 区”
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            List<string> names = new List<string>();
            foreach (ComboBox cmb in new[] { cmbProvince, cmbCity, cmbDistinct })
            {
                Sys_sysDistrict district = cmb.SelectedItem as Sys_sysDistrict;
                if (district != null)
                {
                    names.Add(district.District);
                    DistinctId = district.Id;
                }
            }
            if (names.Count == 0)
            {
                XtraMessageBox.Show("请选择地区！", "提示信息");
                return;
            }
            LocationCity = string.Join(" ", names.ToArray());
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// 删除历史订单：网店与时间（此前下单的订单删除）
    /// </summary>
    public class BatchDeleteOrderView : XtraForm
    {
        private readonly ComboBox cmbShop = new ComboBox { Location = new Point(90, 12), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value" };
        private readonly DateTimePicker dtpBefore = new DateTimePicker { Location = new Point(90, 44), Width = 200, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd" };

        public int ShopId { get; private set; }

        public DateTime Before { get; private set; }

        public BatchDeleteOrderView()
        {
            Text = "删除历史订单";
            ClientSize = new Size(310, 120);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ToolServer.ToolBoxIcon;
            Controls.Add(new Label { Text = "网店", Location = new Point(12, 15), AutoSize = true });
            Controls.Add(new Label { Text = "此前下单", Location = new Point(12, 47), AutoSize = true });
            Controls.AddRange(new Control[] { cmbShop, dtpBefore });
            dtpBefore.Value = DateTime.Now.Date.AddMonths(-3);
            BilllOrderSortSettingView.AddButton(this, "删除", 120, 82, btnOk_Click);
            BilllOrderSortSettingView.AddButton(this, "取消", 210, 82, delegate { DialogResult = DialogResult.Cancel; });
        }

        public void InitView(IList<BeanWithImg> shops, int shopId)
        {
            cmbShop.DataSource = shops;
            cmbShop.SelectedValue = shopId.ToString();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ShopId = DataConvert.ToInt(cmbShop.SelectedValue);
            Before = dtpBefore.Value.Date;
            if (XtraMessageBox.Show("确定删除" + Before.ToString("yyyy-MM-dd") + "之前下单的订单吗？订单删除后不能恢复，需要时可重新下载。", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }

    /// <summary>
    /// 打印前的提示：所选订单有买家留言或卖家备注；可设为不再提示（OrderPrint/SetBuyerMessage/Show）
    /// </summary>
    public class BuyerMessageView : XtraForm
    {
        private readonly CheckBox chkNotShow = new CheckBox { Text = "不再提示", Location = new Point(20, 50), AutoSize = true };

        public BuyerMessageView()
        {
            Text = "买家留言";
            ClientSize = new Size(320, 100);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ToolServer.ToolBoxIcon;
            Controls.Add(new Label { Text = "所选订单中有买家留言或卖家备注，请注意查看。", Location = new Point(20, 20), AutoSize = true });
            Controls.Add(chkNotShow);
            BilllOrderSortSettingView.AddButton(this, "确定", 225, 65, delegate
            {
                ToolServer.ConfigData.SetUserConfig("OrderPrint", "SetBuyerMessage", "Show", (!chkNotShow.Checked).ToString().ToLower());
                DialogResult = DialogResult.OK;
            });
        }
    }

    /// <summary>
    /// 电子面单号的结果信息
    /// </summary>
    public class ShowLogisticsNoRecordView : XtraForm
    {
        private readonly TextBox txtMessage = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(10, 10), Size = new Size(440, 240) };

        public ShowLogisticsNoRecordView()
        {
            Text = "提示";
            ClientSize = new Size(460, 300);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            Controls.Add(txtMessage);
            BilllOrderSortSettingView.AddButton(this, "关闭", 370, 262, delegate { Close(); });
        }

        public void Start(string message)
        {
            txtMessage.Text = message;
        }
    }
}
