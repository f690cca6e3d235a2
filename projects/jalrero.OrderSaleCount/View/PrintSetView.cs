// PrintSetView: the print settings (打印设置) of PrintSetPresenter (part 065); no part of this tool holds it. Written in its plainest form
// from the presenter's calls: the express-slip printer and default template, several printers or one, the delivery-note printer and
// template, and the default sender; 保存 keeps them (bill_printSet, the default bill_deliveryAddress).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.Presenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.View
{
    public class PrintSetView : XtraForm
    {
        private readonly ComboBox cmbLogisticsPrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 10), Width = 220 };
        private readonly ComboBox cmbShipTemplate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 40), Width = 220, DisplayMember = "ShipTemplateName", ValueMember = "Id" };
        private readonly CheckBox chkMultiPrinter = new CheckBox { Text = "快递单多打印机", Location = new Point(110, 70), AutoSize = true };
        private readonly ComboBox cmbInvoicePrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 100), Width = 220 };
        private readonly ComboBox cmbInvoiceTmp = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 130), Width = 220, DisplayMember = "Tmpname", ValueMember = "Id" };
        private readonly ComboBox cmbDeliver = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 160), Width = 220, DisplayMember = "Deliveryname", ValueMember = "Id" };
        private Bill_printSet _printSet;

        public PrintSetPresenter Presenter { get; set; }

        public IManageDeleveryPresenter ManDeleveryPresenter { get; set; }

        public IInvoiceTemplateManagePresenter InvoiceTmpPresenter { get; set; }

        public PrintSetView()
        {
            Text = "打印设置";
            ClientSize = new Size(350, 235);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            string[] labels = { "快递单打印机", "默认快递单模板", "", "发货单打印机", "发货单模板", "默认发货人" };
            for (int i = 0; i < labels.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(10, 13 + 30 * i), AutoSize = true });
            }
            Button btnSave = new Button { Text = "保存", Location = new Point(175, 195), Width = 75 };
            Button btnCancel = new Button { Text = "取消", Location = new Point(255, 195), Width = 75 };
            btnSave.Click += btnSave_Click;
            btnCancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { cmbLogisticsPrinter, cmbShipTemplate, chkMultiPrinter, cmbInvoicePrinter, cmbInvoiceTmp, cmbDeliver, btnSave, btnCancel });
        }

        public void InitalView(Bill_printSet printSet, IList<Bill_deliveryAddress> deliverys, IList<Sys_shipTemplate> shipTemplate, IList<string> printers,
            IList<Bill_printerToTemplate> printerToTem, IList<Sys_invoiceTmp> invoiceTmp)
        {
            _printSet = printSet ?? new Bill_printSet();
            foreach (ComboBox printer in new[] { cmbLogisticsPrinter, cmbInvoicePrinter })
            {
                printer.Items.Clear();
                foreach (string name in printers)
                {
                    printer.Items.Add(name);
                }
            }
            cmbLogisticsPrinter.SelectedItem = _printSet.Logisticsprinters;
            cmbInvoicePrinter.SelectedItem = _printSet.Invoicetmpprinter;
            chkMultiPrinter.Checked = _printSet.Usemultiprinter;
            cmbShipTemplate.DataSource = new List<Sys_shipTemplate>(shipTemplate);
            cmbShipTemplate.SelectedValue = _printSet.Defaultlogisticsid;
            cmbInvoiceTmp.DataSource = new List<Sys_invoiceTmp>(invoiceTmp);
            cmbInvoiceTmp.SelectedValue = _printSet.Defaultinvoicetmpid;
            cmbDeliver.DataSource = new List<Bill_deliveryAddress>(deliverys);
            foreach (Bill_deliveryAddress deliver in deliverys)
            {
                if (deliver.Isdefault)
                {
                    cmbDeliver.SelectedValue = deliver.Id;
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (cmbLogisticsPrinter.SelectedIndex < 0 || cmbShipTemplate.SelectedIndex < 0)
            {
                XtraMessageBox.Show("请选择快递单打印机和快递单模板！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            _printSet.Logisticsprinters = cmbLogisticsPrinter.Text;
            _printSet.Defaultlogisticsid = Convert.ToInt32(cmbShipTemplate.SelectedValue);
            _printSet.Usemultiprinter = chkMultiPrinter.Checked;
            _printSet.Invoicetmpprinter = cmbInvoicePrinter.Text;
            _printSet.Defaultinvoicetmpid = cmbInvoiceTmp.SelectedValue == null ? 0 : Convert.ToInt32(cmbInvoiceTmp.SelectedValue);
            _printSet.Modifytime = DateTime.Now;
            Presenter.SavePrintSet(_printSet);
            if (cmbDeliver.SelectedValue != null)
            {
                Presenter.SaveDefaultDeliver(Convert.ToInt32(cmbDeliver.SelectedValue));
            }
            DialogResult = DialogResult.OK;
        }
    }
}
