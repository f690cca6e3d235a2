// PrintSetView: the print settings dialog of PrintSetPresenter (打印设置): whether several printers are used, the express-slip printer and
// default template, the delivery-note printer and default template (Bill_printSet); no part of this tool holds it, written in its plainest form.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.Presenter;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.DDDDOrderPrint.View
{
    public class PrintSetView : XtraForm
    {
        private readonly CheckBox chkMultiPrinter = new CheckBox { Text = "使用多台打印机打印快递单", Location = new Point(15, 12), AutoSize = true };
        private readonly ComboBox cmbLogisticsPrinter = Combo(42);
        private readonly ComboBox cmbLogisticsTemplate = Combo(72);
        private readonly ComboBox cmbInvoicePrinter = Combo(102);
        private readonly ComboBox cmbInvoiceTemplate = Combo(132);
        private Bill_printSet _printSet;

        public PrintSetPresenter Presenter { get; set; }

        public PrintSetView()
        {
            Text = "打印设置";
            ClientSize = new Size(360, 205);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(chkMultiPrinter);
            string[] labels = { "快递单打印机", "默认快递单模板", "发货单打印机", "默认发货单模板" };
            ComboBox[] combos = { cmbLogisticsPrinter, cmbLogisticsTemplate, cmbInvoicePrinter, cmbInvoiceTemplate };
            for (int i = 0; i < labels.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(15, 45 + i * 30), AutoSize = true });
                Controls.Add(combos[i]);
            }
            SimpleButton btnOk = new SimpleButton { Text = "保存", Location = new Point(190, 170), Size = new Size(75, 25) };
            btnOk.Click += delegate { Save(); };
            Controls.Add(btnOk);
            Controls.Add(new SimpleButton { Text = "取消", Location = new Point(272, 170), Size = new Size(75, 25), DialogResult = DialogResult.Cancel });
            Icon = ToolServer.ToolBoxIcon;
        }

        private static ComboBox Combo(int top)
        {
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(125, top), Width = 220 };
        }

        public void BindView(Bill_printSet printSet, IList<string> printers, IList<Sys_shipTemplate> shipTemplates, IList<Sys_invoiceTmp> invoiceTemplates)
        {
            _printSet = printSet;
            chkMultiPrinter.Checked = printSet.Usemultiprinter;
            cmbLogisticsPrinter.DataSource = new List<string>(printers);
            cmbInvoicePrinter.DataSource = new List<string>(printers);
            cmbLogisticsTemplate.DisplayMember = "ShipTemplateName";
            cmbLogisticsTemplate.DataSource = new List<Sys_shipTemplate>(shipTemplates);
            cmbInvoiceTemplate.DisplayMember = "Tmpname";
            cmbInvoiceTemplate.DataSource = new List<Sys_invoiceTmp>(invoiceTemplates);
            cmbLogisticsPrinter.SelectedItem = printSet.Logisticsprinters;
            cmbInvoicePrinter.SelectedItem = printSet.Invoicetmpprinter;
            cmbLogisticsTemplate.SelectedItem = shipTemplates.FirstOrDefault(t => t.Id == printSet.Defaultlogisticsid);
            cmbInvoiceTemplate.SelectedItem = invoiceTemplates.FirstOrDefault(t => t.Id == printSet.Defaultinvoicetmpid);
        }

        private void Save()
        {
            _printSet.Usemultiprinter = chkMultiPrinter.Checked;
            _printSet.Logisticsprinters = cmbLogisticsPrinter.SelectedItem as string;
            _printSet.Invoicetmpprinter = cmbInvoicePrinter.SelectedItem as string;
            Sys_shipTemplate shipTemplate = cmbLogisticsTemplate.SelectedItem as Sys_shipTemplate;
            _printSet.Defaultlogisticsid = shipTemplate == null ? 0 : shipTemplate.Id;
            Sys_invoiceTmp invoiceTemplate = cmbInvoiceTemplate.SelectedItem as Sys_invoiceTmp;
            _printSet.Defaultinvoicetmpid = invoiceTemplate == null ? 0 : invoiceTemplate.Id;
            Presenter.Save(_printSet);
            DialogResult = DialogResult.OK;
        }
    }
}
