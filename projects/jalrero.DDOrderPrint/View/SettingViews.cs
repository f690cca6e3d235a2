// The smaller dialogs of this tool's order list (no part of this tool holds them), written in their plainest form after the Youzan tool's
// (part 104 and its written views: 高级查询, 漏单查询, 所在城市, 合并功能设置, 列表背景色) and the Kuaishou and 1688 tools' batch dialogs, with the
// controls their presenters' calls touch: 卖家备注, 发货人信息, 删除历史订单, 提货单, 高级查询, 排序, 漏单查询, 所在城市, 列表背景色,
// 合并功能设置.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DDOrderPrint.Dao;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.DDOrderPrint.View
{
    /// <summary>
    /// 对话框的共同样式：标题、大小、居中、图标，确定/取消
    /// </summary>
    public class PlainDialog : XtraForm
    {
        protected PlainDialog(string title, int width, int height)
        {
            Text = title;
            ClientSize = new Size(width, height);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ToolServer.ToolBoxIcon;
        }

        protected Button AddButton(string text, int x, int y, EventHandler click)
        {
            Button button = new Button { Text = text, Location = new Point(x, y), Width = 80 };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        protected T AddField<T>(string label, int y, T control) where T : Control
        {
            Controls.Add(new Label { Text = label, Location = new Point(12, y + 3), AutoSize = true });
            control.Location = new Point(100, y);
            Controls.Add(control);
            return control;
        }

        protected static DataGridView NewGrid(int x, int y, int width, int height)
        {
            return new DataGridView { Location = new Point(x, y), Size = new Size(width, height), AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        }
    }

    /// <summary>
    /// 批量修改卖家备注：备注与旗帜（追加或覆盖），修改后显示进度
    /// </summary>
    public class BatchEditSellerNoteView : PlainDialog
    {
        private readonly TextBox txtNote = new TextBox { Width = 400, Height = 60, Multiline = true };
        private readonly ComboBox cmbFlag = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
        private readonly CheckBox chkAppend = new CheckBox { Text = "追加到原备注之后", AutoSize = true };
        private readonly Label lblInfo = new Label { Location = new Point(12, 140), Size = new Size(500, 20) };
        private readonly Button btnOk;
        private IList<Bill_order> _orders = new List<Bill_order>();
        private bool _isUpdating;

        public IBatchEditSellerNotePresenter Presenter { get; set; }

        public BatchEditSellerNoteView() : base("批量修改卖家备注", 520, 200)
        {
            AddField("卖家备注", 10, txtNote);
            AddField("旗帜", 80, cmbFlag);
            chkAppend.Location = new Point(240, 82);
            Controls.Add(chkAppend);
            Controls.Add(lblInfo);
            cmbFlag.DisplayMember = "Name";
            cmbFlag.ValueMember = "Value";
            cmbFlag.DataSource = Enum.GetValues(typeof(DbEntity.Enum.RemarkColorEnum)).Cast<DbEntity.Enum.RemarkColorEnum>().Select(c => new Bean(c.ToString(), ((int)c).ToString())).ToList();
            btnOk = AddButton("确定", 340, 165, btnOk_Click);
            AddButton("关闭", 430, 165, delegate { Close(); });
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (_isUpdating)
                {
                    Presenter.Stop();
                }
            };
        }

        public void BindView(IList<Bill_order> orders, Dictionary<int, string> dicInfo)
        {
            _orders = orders;
            lblInfo.Text = "共选择了" + orders.Count + "个订单";
            if (orders.Count == 1)
            {
                txtNote.Text = orders[0].Orderremark;
                cmbFlag.SelectedValue = orders[0].Orderremarkflag.ToString();
            }
        }

        public void SetProgress(string info)
        {
            lblInfo.Text = info;
        }

        public void UpdateFinish()
        {
            _isUpdating = false;
            lblInfo.Text = "修改完成，共" + _orders.Count + "个订单";
            btnOk.Enabled = true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            foreach (Bill_order order in _orders)
            {
                order.Orderremark = chkAppend.Checked ? order.Orderremark + txtNote.Text.Trim() : txtNote.Text.Trim();
                order.Orderremarkflag = DataConvert.ToInt(cmbFlag.SelectedValue);
            }
            _isUpdating = true;
            btnOk.Enabled = false;
            Presenter.Update(_orders);
        }
    }

    /// <summary>
    /// 批量修改发货人信息：选一个发货人，可设为这些订单网店的默认发货人
    /// </summary>
    public class BatchEditSalerInfoView : PlainDialog
    {
        private readonly ComboBox cmbDeliver = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 320 };
        private readonly CheckBox chkShopDefault = new CheckBox { Text = "设为这些订单网店的默认发货人", AutoSize = true, Location = new Point(100, 45) };
        private IList<Bill_order> _orders = new List<Bill_order>();
        private IList<Bill_deliveryAddress> _addresses = new List<Bill_deliveryAddress>();

        public IBatchEditSalerInfoPresenter Presenter { get; set; }

        public BatchEditSalerInfoView() : base("批量修改发货人信息", 440, 120)
        {
            AddField("发货人", 12, cmbDeliver);
            Controls.Add(chkShopDefault);
            AddButton("确定", 250, 80, btnOk_Click);
            AddButton("取消", 340, 80, delegate { Close(); });
        }

        public void BindView(IList<Bill_order> orders, IList<Bill_deliveryAddress> addresses, Bill_deliveryAddress current)
        {
            _orders = orders;
            _addresses = addresses;
            cmbDeliver.DisplayMember = "Name";
            cmbDeliver.ValueMember = "Value";
            cmbDeliver.DataSource = addresses.Select(a => new Bean((a.Contact + " " + a.Province + a.City + a.District + a.Streetaddress).Trim(), a.Id.ToString())).ToList();
            int selected = current != null ? current.Id : orders.Count > 0 ? orders[0].Deliveryaddressid : 0;
            if (selected > 0)
            {
                cmbDeliver.SelectedValue = selected.ToString();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Bill_deliveryAddress address = _addresses.FirstOrDefault(a => a.Id.ToString() == DataConvert.ToString(cmbDeliver.SelectedValue));
            if (address == null)
            {
                XtraMessageBox.Show("请选择发货人！没有发货人时先在系统设置→发货人管理中添加。", "提示信息");
                return;
            }
            Presenter.Save(_orders, address, chkShopDefault.Checked);
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// 删除历史订单：网店、下单时间早于
    /// </summary>
    public class BatchDeleteOrderListView : PlainDialog
    {
        private readonly ComboBox cmbShop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly DateTimePicker dtpTime = new DateTimePicker { Width = 200, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm" };

        public IBatchDeleteOrderListPresenter Presenter { get; set; }

        public BatchDeleteOrderListView() : base("删除历史订单", 330, 120)
        {
            AddField("网店", 12, cmbShop);
            AddField("下单时间早于", 42, dtpTime);
            dtpTime.Value = DateTime.Now.AddMonths(-3);
            AddButton("删除", 140, 82, btnDelete_Click);
            AddButton("取消", 230, 82, delegate { Close(); });
        }

        public void BindShop(IList<BeanWithImg> shops)
        {
            cmbShop.DisplayMember = "Name";
            cmbShop.ValueMember = "Value";
            cmbShop.DataSource = shops;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("确定删除" + dtpTime.Value.ToString("yyyy-MM-dd HH:mm") + "以前下单的订单吗？删除后不能恢复。", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            int count = Presenter.Delete(dtpTime.Value, DataConvert.ToInt(cmbShop.SelectedValue));
            XtraMessageBox.Show("共删除了" + count + "个订单。", "提示信息");
            DialogResult = count > 0 ? DialogResult.OK : DialogResult.Cancel;
        }
    }

    /// <summary>
    /// 提货单：所选订单的商品合计，打印机，打印/预览
    /// </summary>
    public class BillOfLoadingView : PlainDialog
    {
        private readonly DataGridView dgvProducts = NewGrid(10, 10, 560, 250);
        private readonly ComboBox cmbPrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 250 };
        private IList<Bill_order> _orders = new List<Bill_order>();

        public IBillOfLoadingPresenter Presenter { get; set; }

        public BillOfLoadingView() : base("打印提货单", 580, 340)
        {
            Controls.Add(dgvProducts);
            dgvProducts.ReadOnly = true;
            dgvProducts.Columns.Add("productName", "商品名称");
            dgvProducts.Columns.Add("sellProperty", "销售属性");
            dgvProducts.Columns.Add("outerCode", "商家编码");
            dgvProducts.Columns.Add("nums", "数量");
            AddField("打印机", 270, cmbPrinter);
            AddButton("打印", 310, 305, delegate { Print(false); });
            AddButton("预览", 400, 305, delegate { Print(true); });
            AddButton("取消", 490, 305, delegate { Close(); });
        }

        public void BindView(IList<Bill_order> orders, IList<Bill_orderProduct> products, IList<string> printers, string printer)
        {
            _orders = orders;
            foreach (Bill_orderProduct product in products)
            {
                dgvProducts.Rows.Add(product.Productname, product.Productsellproperty, product.Outercode, product.Nums);
            }
            foreach (string name in printers)
            {
                cmbPrinter.Items.Add(name);
            }
            cmbPrinter.SelectedItem = printer;
            if (cmbPrinter.SelectedIndex < 0 && cmbPrinter.Items.Count > 0)
            {
                cmbPrinter.SelectedIndex = 0;
            }
        }

        private void Print(bool isView)
        {
            Presenter.Print(_orders, cmbPrinter.Text, isView);
            if (!isView)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }

    /// <summary>
    /// 高级查询：网店、订单状态、打印状态、下单时间段、收货人、买家昵称、收货地区、关键字
    /// </summary>
    public class HighSearchView : PlainDialog
    {
        private readonly ComboBox cmbShop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 240 };
        private readonly ComboBox cmbOrderState = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 240 };
        private readonly ComboBox cmbPrintState = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 240 };
        private readonly DateTimePicker dtpStart = new DateTimePicker { Width = 240, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", ShowCheckBox = true, Checked = false };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Width = 240, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", ShowCheckBox = true, Checked = false };
        private readonly TextBox txtReceiver = new TextBox { Width = 240 };
        private readonly TextBox txtBuyerNick = new TextBox { Width = 240 };
        private readonly TextBox txtDistrict = new TextBox { Width = 240 };
        private readonly TextBox txtKeyWord = new TextBox { Width = 240 };

        public HighSearchView() : base("高级查询", 360, 330)
        {
            AddField("网店", 10, cmbShop);
            AddField("订单状态", 40, cmbOrderState);
            AddField("打印状态", 70, cmbPrintState);
            AddField("下单时间从", 100, dtpStart);
            AddField("下单时间到", 130, dtpEnd);
            AddField("收货人", 160, txtReceiver);
            AddField("买家昵称", 190, txtBuyerNick);
            AddField("收货地区", 220, txtDistrict);
            AddField("关键字", 250, txtKeyWord);
            AddButton("查询", 170, 290, delegate { DialogResult = DialogResult.OK; });
            AddButton("取消", 260, 290, delegate { DialogResult = DialogResult.Cancel; });
        }

        public void InitView(IList<BeanWithImg> shops, IList<Bean> orderStates, IList<Bean> printStates)
        {
            Bind(cmbShop, shops.Select(s => new Bean(s.Name, s.Value)).ToList());
            Bind(cmbOrderState, orderStates);
            Bind(cmbPrintState, printStates);
        }

        private static void Bind(ComboBox comboBox, IList<Bean> beans)
        {
            comboBox.DisplayMember = "Name";
            comboBox.ValueMember = "Value";
            comboBox.DataSource = beans;
        }

        public OrderListSearchConditionEntity GetAllCondition()
        {
            return new OrderListSearchConditionEntity
            {
                shopId = DataConvert.ToInt(cmbShop.SelectedValue),
                orderState = DataConvert.ToInt(cmbOrderState.SelectedValue),
                printState = DataConvert.ToInt(cmbPrintState.SelectedValue),
                orderTimeValue = -1,
                shipCompanyId = -1,
                unite = -1,
                startTime = dtpStart.Checked ? dtpStart.Value : (DateTime?)null,
                endTime = dtpEnd.Checked ? dtpEnd.Value : (DateTime?)null,
                receiverName = txtReceiver.Text.Trim(),
                buyerNick = txtBuyerNick.Text.Trim(),
                receiverDistrict = txtDistrict.Text.Trim(),
                keyWord = txtKeyWord.Text.Trim().Replace("，", ",")
            };
        }
    }

    /// <summary>
    /// 多条件排序设置：至多三个排序字段，各自升序或降序
    /// </summary>
    public class BillOrderSortSettingView : PlainDialog
    {
        private static readonly string[][] Fields =
        {
            new[] { "", "（不排序）" }, new[] { "tradetime", "下单时间" }, new[] { "paytime", "付款时间" }, new[] { "receiverdistrict", "收货地区" }, new[] { "receivername", "收货人" },
            new[] { "productname", "商品名称" }, new[] { "outercode", "商家编码" }, new[] { "payment", "实付金额" }, new[] { "logisticscompany", "快递公司" }, new[] { "ordercode", "订单编号" }
        };
        private readonly List<ComboBox> _fields = new List<ComboBox>();
        private readonly List<CheckBox> _descs = new List<CheckBox>();

        public string CombinationSort { get; private set; }

        public BillOrderSortSettingView(string combinationSort) : base("订单排序", 340, 150)
        {
            string[] parts = (combinationSort ?? string.Empty).Split(',');
            for (int i = 0; i < 3; i++)
            {
                ComboBox field = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150, DisplayMember = "Name", ValueMember = "Value" };
                AddField("排序" + (i + 1), 10 + 30 * i, field);
                field.DataSource = Fields.Select(f => new Bean(f[1], f[0])).ToList();
                CheckBox desc = new CheckBox { Text = "降序", AutoSize = true, Location = new Point(260, 12 + 30 * i) };
                Controls.Add(desc);
                _fields.Add(field);
                _descs.Add(desc);
                string[] items = i < parts.Length ? parts[i].Trim().Split(' ') : new string[0];
                if (items.Length > 0 && OrderListDao.SortFields.Contains(items[0]))
                {
                    int index = i;
                    Load += delegate { field.SelectedValue = items[0]; };
                    desc.Checked = items.Length > 1 && items[1] == "desc";
                }
            }
            AddButton("确定", 150, 112, btnOk_Click);
            AddButton("取消", 240, 112, delegate { DialogResult = DialogResult.Cancel; });
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            List<string> sorts = new List<string>();
            for (int i = 0; i < _fields.Count; i++)
            {
                string field = DataConvert.ToString(_fields[i].SelectedValue);
                if (!string.IsNullOrEmpty(field))
                {
                    sorts.Add(field + (_descs[i].Checked ? " desc" : " asc"));
                }
            }
            CombinationSort = string.Join(",", sorts.ToArray());
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// 漏单查询：快递单的一次打印（打印时间）中某些序号的订单（如 3、1,4、2-5；空为整批）
    /// </summary>
    public class MissedOrderView : PlainDialog
    {
        private readonly ComboBox cmbPrintTime = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly TextBox txtPrintIndex = new TextBox { Width = 200 };

        public MissedOrderView() : base("漏单查询", 330, 120)
        {
            AddField("打印批次", 12, cmbPrintTime);
            AddField("打印序号", 42, txtPrintIndex);
            AddButton("查询", 140, 82, btnOk_Click);
            AddButton("取消", 230, 82, delegate { DialogResult = DialogResult.Cancel; });
        }

        public string PrintTime
        {
            get { return cmbPrintTime.Text; }
        }

        public string PrintIndex
        {
            get { return txtPrintIndex.Text.Trim(); }
        }

        public void InitalView(IList<string> printTimes)
        {
            foreach (string time in printTimes)
            {
                cmbPrintTime.Items.Add(time);
            }
            if (cmbPrintTime.Items.Count > 0)
            {
                cmbPrintTime.SelectedIndex = 0;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (cmbPrintTime.SelectedIndex < 0)
            {
                XtraMessageBox.Show("还没有打印过快递单！", "提示信息");
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// 所在城市：省、市、区（外壳程序的地区数据；没有时可直接输入）
    /// </summary>
    public class DistinctSettingView : PlainDialog
    {
        private readonly ComboBox cmbProvince = new ComboBox { Width = 200, DisplayMember = "District" };
        private readonly ComboBox cmbCity = new ComboBox { Width = 200, DisplayMember = "District" };
        private readonly ComboBox cmbDistrict = new ComboBox { Width = 200, DisplayMember = "District" };

        public string LocationCity { get; private set; }

        public int DistinctId { get; private set; }

        public DistinctSettingView() : base("设置所在城市", 330, 150)
        {
            AddField("省", 12, cmbProvince);
            AddField("市", 42, cmbCity);
            AddField("区/县", 72, cmbDistrict);
            LoadChildren(cmbProvince, 0);
            cmbProvince.SelectedIndexChanged += delegate { LoadChildren(cmbCity, Selected(cmbProvince)); };
            cmbCity.SelectedIndexChanged += delegate { LoadChildren(cmbDistrict, Selected(cmbCity)); };
            AddButton("确定", 140, 112, btnOk_Click);
            AddButton("取消", 230, 112, delegate { DialogResult = DialogResult.Cancel; });
        }

        private static int Selected(ComboBox comboBox)
        {
            Sys_sysDistrict district = comboBox.SelectedItem as Sys_sysDistrict;
            return district == null ? -1 : district.Id;
        }

        private static void LoadChildren(ComboBox comboBox, int parentId)
        {
            comboBox.Items.Clear();
            if (parentId >= 0)
            {
                foreach (Sys_sysDistrict district in ToolServer.BaseData.GetDistrictByParentId(1, parentId) ?? new List<Sys_sysDistrict>())
                {
                    comboBox.Items.Add(district);
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            LocationCity = (cmbProvince.Text + " " + cmbCity.Text + " " + cmbDistrict.Text).Trim();
            if (string.IsNullOrEmpty(LocationCity))
            {
                XtraMessageBox.Show("请选择或输入所在城市！", "提示信息");
                return;
            }
            ComboBox last = Selected(cmbDistrict) > 0 ? cmbDistrict : Selected(cmbCity) > 0 ? cmbCity : cmbProvince;
            DistinctId = Math.Max(Selected(last), 0);
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// 列表背景色标识设置：已打印订单整行着色、只着色网店列、只着色打印状态列、不着色
    /// </summary>
    public class SetDGVBackColorView : PlainDialog
    {
        private static readonly string[][] Modes = { new[] { "ALL", "已打印的订单整行着色" }, new[] { "SingleFirst", "只着色网店列" }, new[] { "SinglePrint", "只着色打印状态列" }, new[] { "No", "不着色" } };
        private readonly List<RadioButton> _radios = new List<RadioButton>();

        public SetDGVBackColorView() : base("列表背景色标识设置", 300, 170)
        {
            string mode = ToolServer.ConfigData.GetUserConfig("AppConfig", "DDDGVBackColor", "DGVBackColor", "ALL");
            for (int i = 0; i < Modes.Length; i++)
            {
                RadioButton radio = new RadioButton { Text = Modes[i][1], Tag = Modes[i][0], AutoSize = true, Location = new Point(20, 12 + 26 * i), Checked = Modes[i][0] == mode };
                _radios.Add(radio);
                Controls.Add(radio);
            }
            AddButton("确定", 110, 130, delegate
            {
                RadioButton selected = _radios.FirstOrDefault(r => r.Checked);
                ToolServer.ConfigData.SetUserConfig("AppConfig", "DDDGVBackColor", "DGVBackColor", selected == null ? "ALL" : (string)selected.Tag);
                DialogResult = DialogResult.OK;
            });
            AddButton("取消", 200, 130, delegate { DialogResult = DialogResult.Cancel; });
        }
    }

    /// <summary>
    /// 合并功能设置：打印时合并打印是否默认勾选（收货人相同的订单打在一张上）
    /// </summary>
    public class SetBillOrderUnitView : PlainDialog
    {
        private readonly CheckBox chkUnite = new CheckBox { Text = "开启合并打印（收货人相同的订单打在一张上）", AutoSize = true, Location = new Point(20, 20) };

        public SetBillOrderUnitView() : base("合并功能设置", 340, 100)
        {
            Controls.Add(chkUnite);
            chkUnite.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "DDUnite", "DDIsUnite", "false"));
            AddButton("确定", 150, 60, delegate
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "DDUnite", "DDIsUnite", chkUnite.Checked.ToString().ToLower());
                DialogResult = DialogResult.OK;
            });
            AddButton("取消", 240, 60, delegate { DialogResult = DialogResult.Cancel; });
        }
    }
}
