// PrintSetView: the print settings dialog (打印设置) of this tool's PrintSetPresenter; no part of this tool holds it, the Pinduoduo tool's written
// one (projects/jalrero.PDDOrderPrint/View/PrintSetView.cs, after the Kuaishou tool's, part 127) in this tool's namespace: one or several
// express-slip printers, the default express template, the delivery-note printer and template, the default sender (发货人管理) and the
// delivery-note template manager (发货单模板); the printers may be typed (none may be installed).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IPresenter;
using jalrero.CaiGouDan.Presenter;
using Jalrero.OrderCommon.Common.DbEntity;
using IInvoiceTemplateManagePresenter = Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter;

namespace jalrero.CaiGouDan.View
{
    public class PrintSetView : XtraForm
    {
        private readonly CheckBox chkMultiPrinter = new CheckBox { Text = "使用多台打印机打印快递单", Location = new Point(15, 12), AutoSize = true };
        private readonly ComboBox cmbPrinter = Combo(42, ComboBoxStyle.DropDown);
        private readonly ComboBox cmbShipTemplate = Combo(72);
        private readonly ComboBox cmbInvoicePrint = Combo(102, ComboBoxStyle.DropDown);
        private readonly ComboBox cmbInvoceTmp = Combo(132);
        private readonly ComboBox cmbDeliver = Combo(162);
        private Bill_printSet _printSet;

        public PrintSetPresenter Presenter;
        public IManageDeleveryPresenter ManDeleveryPresenter;
        public IInvoiceTemplateManagePresenter InvoiceTmpPresenter;

        public PrintSetView()
        {
            Text = "打印设置";
            ClientSize = new Size(460, 240);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(chkMultiPrinter);
            string[] labels = { "快递单打印机", "默认快递单模板", "发货单打印机", "默认发货单模板", "默认发货人" };
            ComboBox[] combos = { cmbPrinter, cmbShipTemplate, cmbInvoicePrint, cmbInvoceTmp, cmbDeliver };
            for (int i = 0; i < labels.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(15, 45 + i * 30), AutoSize = true });
                Controls.Add(combos[i]);
            }
            AddButton("发货单模板", 350, 130, btnInvoice_Click);
            AddButton("发货人管理", 350, 160, btnDeliver_Click);
            AddButton("确定", 280, 205, btnConfirm_Click);
            AddButton("取消", 365, 205, btnCancel_Click);
            Icon = ToolServer.ToolBoxIcon;
        }

        private static ComboBox Combo(int top, ComboBoxStyle style = ComboBoxStyle.DropDownList)
        {
            return new ComboBox { DropDownStyle = style, Location = new Point(125, top), Width = 215 };
        }

        private void AddButton(string text, int left, int top, EventHandler click)
        {
            SimpleButton button = new SimpleButton { Text = text, Location = new Point(left, top), Size = new Size(80, 25) };
            button.Click += click;
            Controls.Add(button);
        }

        /// <summary>
        /// 初始化打印设置界面
        /// </summary>
        public void InitalView(Bill_printSet printSet, IList<Bill_deliveryAddress> listDelivers, IList<Sys_shipTemplate> listShipTemplate, IList<string> listPrinters, IList<Sys_invoiceTmp> listInvoiceTmp)
        {
            _printSet = printSet;
            cmbPrinter.DataSource = new List<string>(listPrinters ?? new List<string>());
            cmbInvoicePrint.DataSource = new List<string>(listPrinters ?? new List<string>());
            cmbShipTemplate.DisplayMember = "ShipTemplateName";
            cmbShipTemplate.DataSource = new List<Sys_shipTemplate>(listShipTemplate ?? new List<Sys_shipTemplate>());
            BindInvoiceTmp(listInvoiceTmp);
            BindDelivers(listDelivers);
            if (printSet != null)
            {
                chkMultiPrinter.Checked = printSet.Usemultiprinter;
                cmbPrinter.Text = printSet.Logisticsprinters;
                cmbInvoicePrint.Text = printSet.Invoicetmpprinter;
                cmbShipTemplate.SelectedItem = (listShipTemplate ?? new List<Sys_shipTemplate>()).FirstOrDefault(t => t.Id == printSet.Defaultlogisticsid);
                cmbInvoceTmp.SelectedItem = (listInvoiceTmp ?? new List<Sys_invoiceTmp>()).FirstOrDefault(t => t.Id == printSet.Defaultinvoicetmpid);
            }
        }

        private void BindInvoiceTmp(IList<Sys_invoiceTmp> listInvoiceTmp)
        {
            cmbInvoceTmp.DisplayMember = "Tmpname";
            cmbInvoceTmp.DataSource = new List<Sys_invoiceTmp>(listInvoiceTmp ?? new List<Sys_invoiceTmp>());
        }

        private void BindDelivers(IList<Bill_deliveryAddress> listDelivers)
        {
            List<Bill_deliveryAddress> delivers = new List<Bill_deliveryAddress>(listDelivers ?? new List<Bill_deliveryAddress>());
            cmbDeliver.DisplayMember = "Contact";
            cmbDeliver.DataSource = delivers;
            cmbDeliver.SelectedItem = delivers.FirstOrDefault(d => d.Isdefault);
        }

        private void btnDeliver_Click(object sender, EventArgs e)
        {
            Bill_deliveryAddress delivery;
            ManDeleveryPresenter.Start(out delivery);
            BindDelivers(Presenter.GetDelivers());
        }

        private void btnInvoice_Click(object sender, EventArgs e)
        {
            InvoiceTmpPresenter.Start();
            BindInvoiceTmp(InvoiceTmpPresenter.GetAllInvoiceTem());
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cmbPrinter.Text))
            {
                XtraMessageBox.Show("请选择单台打印机", "操作提示");
                return;
            }
            Bill_printSet printSet = new Bill_printSet();
            printSet.Id = _printSet == null ? 0 : _printSet.Id;
            printSet.Usemultiprinter = chkMultiPrinter.Checked;
            printSet.Logisticsprinters = cmbPrinter.Text;
            Sys_shipTemplate shipTemplate = cmbShipTemplate.SelectedItem as Sys_shipTemplate;
            printSet.Defaultlogisticsid = shipTemplate == null ? 0 : shipTemplate.Id;
            printSet.Invoicetmpprinter = cmbInvoicePrint.Text;
            Sys_invoiceTmp invoiceTmp = cmbInvoceTmp.SelectedItem as Sys_invoiceTmp;
            printSet.Defaultinvoicetmpid = invoiceTmp == null ? 0 : invoiceTmp.Id;
            printSet.Modifytime = DateTime.Now;
            // The single-printer name goes to the user configuration when switching from several printers to one or when it changed.
            if (_printSet != null && !printSet.Usemultiprinter && (_printSet.Usemultiprinter || printSet.Logisticsprinters != _printSet.Logisticsprinters))
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "Printer", printSet.Logisticsprinters);
            }
            Presenter.SavePrintSet(printSet);
            Bill_deliveryAddress deliver = cmbDeliver.SelectedItem as Bill_deliveryAddress;
            if (deliver != null)
            {
                Presenter.SaveDefaultDeliver(deliver.Id);
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // When no settings existed, cancelling still saves a single-printer record built from the current combos.
            if (_printSet == null)
            {
                _printSet = new Bill_printSet();
                _printSet.Usemultiprinter = false;
                _printSet.Logisticsprinters = cmbPrinter.Text;
                Sys_invoiceTmp invoiceTmp = cmbInvoceTmp.SelectedItem as Sys_invoiceTmp;
                _printSet.Defaultinvoicetmpid = invoiceTmp == null ? 0 : invoiceTmp.Id;
                Sys_shipTemplate shipTemplate = cmbShipTemplate.SelectedItem as Sys_shipTemplate;
                _printSet.Defaultlogisticsid = shipTemplate == null ? 0 : shipTemplate.Id;
                _printSet.Modifytime = DateTime.Now;
                Presenter.SavePrintSet(_printSet);
            }
            Close();
        }
    }
}
