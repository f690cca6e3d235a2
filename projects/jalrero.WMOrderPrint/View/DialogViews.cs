// The dialogs of the tool's ToolPresenter (no part of this tool holds them), in their plainest form after the other order tools' dialogs:
// DownloadView (the download dialog around the condition control OrderConditionView, after the Kuaishou tool's DownloadOfOrderDetailView),
// ColumnChooseView (the fields of 导出字段设置 and the columns of 排序设置, after the Mengtui tool's ExportColumnSetView and the Kuaishou tool's
// BilllOrderSortSettingView: checked ones in the order shown) and PrintSetView (the printers of 打印设置, after the Kuaishou tool's PrintSetView).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.WMOrderPrint.DbEntity;
using jalrero.WMOrderPrint.DbEntity.ViewEntity;
using jalrero.WMOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.WMOrderPrint.View
{
    public class DownloadView : XtraForm
    {
        private readonly IToolPresenter _presenter;
        private readonly int _shopId;
        private readonly TextBox txtOrderCodes = new TextBox { Location = new Point(70, 95), Width = 380 };
        private readonly CheckBox chkSupplierDelivery = new CheckBox { Text = "下载供应商代发订单", Location = new Point(470, 95), AutoSize = true };

        public DownloadView(IToolPresenter presenter, UserControl conditionView, int shopId)
        {
            _presenter = presenter;
            _shopId = shopId;
            Text = "下载订单";
            ClientSize = new Size(780, 170);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            conditionView.Location = new Point(0, 5);
            Label lblCodes = new Label { Text = "订单编号", Location = new Point(14, 98), AutoSize = true };
            Label lblHint = new Label { Text = "填写订单编号时按编号下载（多个用分号隔开），否则按上面的条件下载", Location = new Point(14, 125), AutoSize = true };
            SimpleButton btnDownload = new SimpleButton { Text = "下载", Location = new Point(480, 135), Size = new Size(75, 25) };
            SimpleButton btnClose = new SimpleButton { Text = "关闭", Location = new Point(565, 135), Size = new Size(75, 25) };
            btnDownload.Click += btnDownload_Click;
            btnClose.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { conditionView, lblCodes, txtOrderCodes, chkSupplierDelivery, lblHint, btnDownload, btnClose });
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 下载：按订单编号或按条件（条件先检查），下载完成后报告下载的个数和未下载的编号
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            string codes = txtOrderCodes.Text.Trim().Replace(",", ";").Replace("，", ";").Replace("；", ";");
            if (codes.Length == 0 && !_presenter.CheckCondition())
            {
                return;
            }
            OrderConditionEntity condition = _presenter.GetConditionValue(_shopId);
            condition.IsSearchByCode = codes.Length > 0;
            condition.OrderCodes = codes;
            condition.IsCoverProperty = true;
            condition.Is_Supplier_Delivery = chkSupplierDelivery.Checked;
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
                XtraMessageBox.Show("下载订单失败！" + message.ErrorMessage, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string failCodes = condition.IsSearchByCode ? _presenter.GetFailCodes() : string.Empty;
            XtraMessageBox.Show("下载完成，共下载" + message.TotalResults + "个订单。" + (failCodes.Length > 0 ? "\n未下载的订单编号：" + failCodes : ""), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }

    public class ColumnChooseView : XtraForm
    {
        private readonly CheckedListBox lstColumns = new CheckedListBox { Location = new Point(12, 12), Size = new Size(200, 300), CheckOnClick = true };
        private readonly ComboBox cmbSortType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(225, 110), Width = 80 };
        private readonly bool _isSort;

        /// <summary>
        /// isSort: 排序设置（可以不选列，另选升序或降序）；否则为导出字段（至少选一个）
        /// </summary>
        public ColumnChooseView(string title, string displayMember, bool isSort)
        {
            _isSort = isSort;
            Text = title;
            ClientSize = new Size(320, 325);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            lstColumns.DisplayMember = displayMember;
            cmbSortType.Items.AddRange(new object[] { "升序", "降序" });
            cmbSortType.SelectedIndex = 0;
            cmbSortType.Visible = isSort;
            SimpleButton btnUp = new SimpleButton { Text = "上移", Location = new Point(225, 12), Size = new Size(80, 25) };
            SimpleButton btnDown = new SimpleButton { Text = "下移", Location = new Point(225, 45), Size = new Size(80, 25) };
            SimpleButton btnOk = new SimpleButton { Text = "确定", Location = new Point(225, 255), Size = new Size(80, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(225, 287), Size = new Size(80, 25) };
            btnUp.Click += delegate { Move(-1); };
            btnDown.Click += delegate { Move(1); };
            btnOk.Click += btnOk_Click;
            btnCancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { lstColumns, btnUp, btnDown, cmbSortType, btnOk, btnCancel });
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

        /// <summary>排序方式：ASC 或 DESC</summary>
        public string SortType
        {
            get { return cmbSortType.SelectedIndex == 1 ? "DESC" : "ASC"; }
            set { cmbSortType.SelectedIndex = string.Equals(value, "DESC", StringComparison.OrdinalIgnoreCase) ? 1 : 0; }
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

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!_isSort && Chosen.Count == 0)
            {
                XtraMessageBox.Show("请至少选择一个导出字段！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }

    public class PrintSetView : XtraForm
    {
        private readonly Bill_printSet _printSet;
        private readonly ComboBox cmbPrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 15), Width = 220 };
        private readonly ComboBox cmbInvoicePrint = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 50), Width = 220 };

        /// <summary>
        /// 打印机清单和打印设置；确定时把选中的打印机写回打印设置
        /// </summary>
        public PrintSetView(IList<string> printers, Bill_printSet printSet)
        {
            _printSet = printSet;
            Text = "打印设置";
            ClientSize = new Size(340, 125);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            cmbPrinter.Items.AddRange(printers.Cast<object>().ToArray());
            cmbInvoicePrint.Items.AddRange(printers.Cast<object>().ToArray());
            cmbPrinter.SelectedItem = printers.Contains(printSet.Logisticsprinters) ? printSet.Logisticsprinters : printers.FirstOrDefault();
            cmbInvoicePrint.SelectedItem = printers.Contains(printSet.Invoicetmpprinter) ? printSet.Invoicetmpprinter : printers.FirstOrDefault();
            SimpleButton btnOk = new SimpleButton { Text = "确定", Location = new Point(160, 88), Size = new Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(245, 88), Size = new Size(75, 25) };
            btnOk.Click += btnOk_Click;
            btnCancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { new Label { Text = "快递单打印机", Location = new Point(12, 18), AutoSize = true }, cmbPrinter,
                new Label { Text = "发货单打印机", Location = new Point(12, 53), AutoSize = true }, cmbInvoicePrint, btnOk, btnCancel });
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (cmbPrinter.SelectedIndex <= -1)
            {
                XtraMessageBox.Show("请选择单台打印机", "操作提示");
                return;
            }
            _printSet.Logisticsprinters = cmbPrinter.Text;
            _printSet.Invoicetmpprinter = cmbInvoicePrint.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
