// PrintSetView: the print settings dialog (打印设置) that PrintSetService (part 057) serves; no part of this tool holds it, written in its plainest
// form after the Haoshiqi tool's PrintSetView with the settings that service keeps: the express-slip and delivery-note printers, chosen from the
// printers the service lists (or typed); 保存 keeps them (bill_printSet).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.MLSOrderPrint.DbEntity;
using jalrero.MLSOrderPrint.IPresenter;

namespace jalrero.MLSOrderPrint.View
{
    public class PrintSetView : XtraForm
    {
        private readonly ComboBox cmbLogisticsPrinter = new ComboBox { Location = new Point(130, 20), Width = 220 };
        private readonly ComboBox cmbInvoicePrinter = new ComboBox { Location = new Point(130, 55), Width = 220 };
        private Bill_printSet _printSet;

        public IToolPresenter Presenter { get; set; }

        public PrintSetView()
        {
            Text = "打印设置";
            ClientSize = new Size(380, 130);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            SimpleButton btnSave = new SimpleButton { Text = "保存", Location = new Point(195, 92), Size = new Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(275, 92), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            btnSave.Click += btnSave_Click;
            Controls.AddRange(new Control[] { new Label { Text = "快递单打印机", Location = new Point(12, 24), AutoSize = true }, cmbLogisticsPrinter,
                new Label { Text = "发货单打印机", Location = new Point(12, 59), AutoSize = true }, cmbInvoicePrinter, btnSave, btnCancel });
        }

        /// <summary>
        /// 显示当前的打印设置和本机打印机
        /// </summary>
        public void InitView(Bill_printSet entity, IList<string> printerList)
        {
            _printSet = entity ?? new Bill_printSet();
            foreach (ComboBox printers in new[] { cmbLogisticsPrinter, cmbInvoicePrinter })
            {
                foreach (string printer in printerList)
                {
                    printers.Items.Add(printer);
                }
            }
            cmbLogisticsPrinter.Text = _printSet.Logisticsprinters;
            cmbInvoicePrinter.Text = _printSet.Invoicetmpprinter;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            _printSet.Logisticsprinters = cmbLogisticsPrinter.Text.Trim();
            _printSet.Invoicetmpprinter = cmbInvoicePrinter.Text.Trim();
            _printSet.Modifytime = DateTime.Now;
            Presenter.SavePrintSet(_printSet);
            DialogResult = DialogResult.OK;
        }
    }
}
