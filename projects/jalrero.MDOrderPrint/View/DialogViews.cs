// The dialogs of the tool's order list (no part of this tool holds them), in their plainest form after the Weimob tool's and the other order
// tools' dialogs: DownloadView (the download conditions: 创建/修改时间 span, 支付状态, or 订单编号, after the Kuaishou tool's
// DownloadOfOrderDetailView), SellerNoteView (卖家备注 and 旗帜), ShipView (快递公司 and each order's 运单号), PrintChooseView (printer, express
// template, 预览), ColumnChooseView (the fields of 导出字段设置, after the Weimob tool's) and PrintSettingView (the print settings).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.DbEntity;
using jalrero.MDOrderPrint.DbEntity;
using jalrero.MDOrderPrint.DbEntity.Enum;
using jalrero.MDOrderPrint.DbEntity.ViewEntity;
using jalrero.MDOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.MDOrderPrint.View
{
    /// <summary>
    /// 对话框的共同外观：固定大小，居中，确定（校验后）和取消
    /// </summary>
    public class PlainDialog : XtraForm
    {
        public PlainDialog(string title, int width, int height)
        {
            Text = title;
            ClientSize = new Size(width, height);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Icon = ToolServer.ToolBoxIcon;
            SimpleButton btnOk = new SimpleButton { Text = "确定", Location = new Point(width - 170, height - 35), Size = new Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(width - 85, height - 35), Size = new Size(75, 25) };
            btnOk.Click += delegate
            {
                if (Check())
                {
                    DialogResult = DialogResult.OK;
                }
            };
            btnCancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { btnOk, btnCancel });
        }

        protected virtual bool Check()
        {
            return true;
        }

        protected static bool Fail(string message)
        {
            XtraMessageBox.Show(message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        protected void AddRow(int top, string label, Control control)
        {
            control.Location = new Point(100, top);
            Controls.Add(new Label { Text = label, Location = new Point(12, top + 3), AutoSize = true });
            Controls.Add(control);
        }
    }

    public class DownloadView : PlainDialog
    {
        private readonly IToolPresenter _presenter;
        private readonly int _shopId;
        private readonly ComboBox cmbTimeType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
        private readonly DateTimePicker dtStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Width = 170 };
        private readonly DateTimePicker dtEnd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Width = 170 };
        private readonly ComboBox cmbPayStatus = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
        private readonly TextBox txtOrderCodes = new TextBox { Width = 330 };
        private readonly CheckBox chkSupplierDelivery = new CheckBox { Text = "下载供应商代发订单", AutoSize = true };

        public DownloadView(IToolPresenter presenter, int shopId)
            : base("下载订单", 460, 240)
        {
            _presenter = presenter;
            _shopId = shopId;
            cmbTimeType.Items.AddRange(new object[] { "创建时间", "修改时间" });
            cmbTimeType.SelectedIndex = 0;
            cmbPayStatus.Items.AddRange(new object[] { "全部", "未付款", "已付款" });
            cmbPayStatus.SelectedIndex = 2;
            dtStart.Value = DateTime.Now.AddDays(-1);
            dtEnd.Value = DateTime.Now;
            AddRow(12, "时间条件", cmbTimeType);
            AddRow(42, "开始时间", dtStart);
            AddRow(72, "结束时间", dtEnd);
            AddRow(102, "支付状态", cmbPayStatus);
            AddRow(132, "订单编号", txtOrderCodes);
            AddRow(162, "", chkSupplierDelivery);
            Controls.Add(new Label { Text = "填写订单编号时按编号下载（多个用分号隔开）", Location = new Point(12, 215), AutoSize = true });
        }

        /// <summary>
        /// 下载：按订单编号或按条件（结束时间须晚于开始时间），下载完成后报告下载的个数和未下载的编号
        /// </summary>
        protected override bool Check()
        {
            string codes = txtOrderCodes.Text.Trim().Replace(",", ";").Replace("，", ";").Replace("；", ";");
            if (codes.Length == 0 && dtEnd.Value <= dtStart.Value)
            {
                return Fail("成交结束时间应该比开始时间大");
            }
            OrderConditionEntity condition = new OrderConditionEntity
            {
                ShopId = _shopId,
                IsSearchByCode = codes.Length > 0,
                OrderCodes = codes,
                IsCoverProperty = true,
                Is_Supplier_Delivery = chkSupplierDelivery.Checked,
                CreateOrUpdate = (cmbTimeType.SelectedIndex == 0 ? DownloadTypeEnum.Create : DownloadTypeEnum.Update).ToString(),
                StartTime = dtStart.Value,
                EndTime = dtEnd.Value,
                Pay_Status = cmbPayStatus.SelectedIndex == 0 ? null : (cmbPayStatus.SelectedIndex - 1).ToString()
            };
            Cursor = Cursors.WaitCursor;
            DownloadMessage message;
            try
            {
                message = _presenter.DownLoadOfOrderDetail(condition);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            if (!message.IsOk)
            {
                return Fail("下载订单失败！" + message.ErrorMessage);
            }
            string failCodes = condition.IsSearchByCode ? _presenter.GetFailCodes() : string.Empty;
            XtraMessageBox.Show("下载完成，共下载" + message.TotalResults + "个订单。" + (failCodes.Length > 0 ? "\n未下载的订单编号：" + failCodes : ""), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return true;
        }
    }

    public class SellerNoteView : PlainDialog
    {
        private readonly TextBox txtNote = new TextBox { Width = 300 };
        private readonly ComboBox cmbFlag = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };

        public SellerNoteView()
            : base("卖家备注", 420, 115)
        {
            cmbFlag.Items.AddRange(new object[] { "无", "红", "黄", "绿", "蓝", "粉" });
            cmbFlag.SelectedIndex = 0;
            AddRow(12, "卖家备注", txtNote);
            AddRow(42, "旗帜", cmbFlag);
        }

        public string Note { get { return txtNote.Text.Trim(); } }

        public int Flag { get { return cmbFlag.SelectedIndex; } }
    }

    public class ShipView : PlainDialog
    {
        private readonly ComboBox cmbCompany = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Id", Width = 200 };
        private readonly DataGridView gridOrders = new DataGridView { Location = new Point(12, 45), Size = new Size(436, 160), AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly IList<Bill_order> _orders;

        /// <summary>
        /// 快递公司，和每个订单的运单号（已有的带出）
        /// </summary>
        public ShipView(IList<Renrafen.ToolBox.DbEntity.Sys_shipCompany> companies, IList<Bill_order> orders)
            : base("发货", 460, 250)
        {
            _orders = orders;
            cmbCompany.DataSource = companies;
            Bill_order first = orders.FirstOrDefault(o => o.Logisticscompanyid > 0);
            if (first != null)
            {
                cmbCompany.SelectedValue = first.Logisticscompanyid;
            }
            AddRow(12, "快递公司", cmbCompany);
            gridOrders.Columns.Add("code", "订单编号");
            gridOrders.Columns.Add("no", "运单号");
            gridOrders.Columns["code"].ReadOnly = true;
            gridOrders.Columns["code"].Width = 200;
            gridOrders.Columns["no"].Width = 200;
            foreach (Bill_order order in orders)
            {
                gridOrders.Rows.Add(order.Ordercode, order.Logisticsno);
            }
            Controls.Add(gridOrders);
        }

        public int ShipCompanyId { get { return Renrafen.CommonUtil.DataConvert.ToInt(cmbCompany.SelectedValue); } }

        /// <summary>订单（运单号已填入）</summary>
        public IList<Bill_order> Orders { get { return _orders; } }

        protected override bool Check()
        {
            gridOrders.EndEdit();
            if (ShipCompanyId <= 0)
            {
                return Fail("请选择快递公司！");
            }
            for (int i = 0; i < _orders.Count; i++)
            {
                string no = Convert.ToString(gridOrders.Rows[i].Cells["no"].Value).Trim();
                if (no.Length == 0)
                {
                    return Fail("请填写订单" + _orders[i].Ordercode + "的运单号！");
                }
                _orders[i].Logisticsno = no;
            }
            return true;
        }
    }

    public class PrintChooseView : PlainDialog
    {
        private readonly ComboBox cmbPrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
        private readonly ComboBox cmbTemplate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "ShipTemplateName", Width = 220 };
        private readonly CheckBox chkPreview = new CheckBox { Text = "打印预览", AutoSize = true };

        /// <summary>
        /// 打印机，快递单模板（templates 为空时不选模板），是否预览
        /// </summary>
        public PrintChooseView(string title, IList<string> printers, IList<Sys_shipTemplate> templates)
            : base(title, 340, 145)
        {
            cmbPrinter.Items.AddRange(printers.Cast<object>().ToArray());
            if (printers.Count > 0)
            {
                cmbPrinter.SelectedIndex = 0;
            }
            AddRow(12, "打印机", cmbPrinter);
            if (templates != null)
            {
                cmbTemplate.DataSource = templates;
                AddRow(42, "快递单模板", cmbTemplate);
            }
            AddRow(72, "", chkPreview);
        }

        public string Printer { get { return cmbPrinter.Text; } }

        public Sys_shipTemplate ShipTemplate { get { return cmbTemplate.SelectedItem as Sys_shipTemplate; } }

        public bool Preview { get { return chkPreview.Checked; } }

        protected override bool Check()
        {
            if (cmbPrinter.SelectedIndex < 0)
            {
                return Fail("请选择打印机！");
            }
            if (cmbTemplate.DataSource != null && ShipTemplate == null)
            {
                return Fail("请选择快递单模板！");
            }
            return true;
        }
    }

    public class ColumnChooseView : PlainDialog
    {
        private readonly CheckedListBox lstColumns = new CheckedListBox { Location = new Point(12, 12), Size = new Size(200, 260), CheckOnClick = true };

        public ColumnChooseView(string title, string displayMember)
            : base(title, 320, 320)
        {
            lstColumns.DisplayMember = displayMember;
            SimpleButton btnUp = new SimpleButton { Text = "上移", Location = new Point(225, 12), Size = new Size(80, 25) };
            SimpleButton btnDown = new SimpleButton { Text = "下移", Location = new Point(225, 45), Size = new Size(80, 25) };
            btnUp.Click += delegate { Move(-1); };
            btnDown.Click += delegate { Move(1); };
            Controls.AddRange(new Control[] { lstColumns, btnUp, btnDown });
        }

        /// <summary>
        /// 载入：选中的在前（按其顺序）并勾选，其余在后
        /// </summary>
        public void LoadColumns(IEnumerable<object> chosen, IEnumerable<object> others)
        {
            foreach (object item in chosen)
            {
                lstColumns.Items.Add(item, true);
            }
            foreach (object item in others)
            {
                lstColumns.Items.Add(item, false);
            }
        }

        /// <summary>勾选的，按显示顺序</summary>
        public IList<object> Chosen
        {
            get { return lstColumns.Items.Cast<object>().Where((item, i) => lstColumns.GetItemChecked(i)).ToList(); }
        }

        /// <summary>未勾选的</summary>
        public IList<object> Hidden
        {
            get { return lstColumns.Items.Cast<object>().Where((item, i) => !lstColumns.GetItemChecked(i)).ToList(); }
        }

        private void Move(int step)
        {
            int index = lstColumns.SelectedIndex;
            if (index < 0 || index + step < 0 || index + step >= lstColumns.Items.Count)
            {
                return;
            }
            object item = lstColumns.Items[index];
            bool isChecked = lstColumns.GetItemChecked(index);
            lstColumns.Items.RemoveAt(index);
            lstColumns.Items.Insert(index + step, item);
            lstColumns.SetItemChecked(index + step, isChecked);
            lstColumns.SelectedIndex = index + step;
        }

        protected override bool Check()
        {
            return Chosen.Count > 0 || Fail("请至少选择一个导出字段！");
        }
    }

    public class PrintSettingView : PlainDialog
    {
        /// <summary>
        /// 打印设置（标题、联数、各联标题、纸张和偏移……），每项可改
        /// </summary>
        public PrintSettingView(InvoiceBillPrintSettingEntity setting)
            : base("打印设置", 420, 460)
        {
            Setting = setting;
            Controls.Add(new PropertyGrid { Location = new Point(12, 12), Size = new Size(396, 400), SelectedObject = setting, ToolbarVisible = false, HelpVisible = false });
        }

        public InvoiceBillPrintSettingEntity Setting { get; private set; }
    }
}
