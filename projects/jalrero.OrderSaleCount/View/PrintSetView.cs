// PrintSetView: the print settings (打印设置) of PrintSetPresenter (part 065); no part of this tool holds it. Written in its plainest form
// from the presenter's calls: the express-slip printer and default template, several printers or one, the delivery-note printer and
// template, and the default sender; 保存 keeps them (bill_printSet, the default bill_deliveryAddress). After part 228's dialog: 选择快递单模板
// (the templates the lists show), the printers of 快递单多打印机 (选择打印机) with the template each prints (分配打印机, 固定模板), 发货单模板 and
// 管理发货人 (the delivery-note module's and the senders' dialogs) and 打印前提醒买家留言和卖家备注.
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
using Jalrero.OrderCommon.LogisticsTmp.View;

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
        private readonly TextBox txtPrinters = new TextBox { Location = new Point(110, 190), Width = 220, ReadOnly = true };
        private readonly CheckBox chkFixed = new CheckBox { Text = "固定模板", Location = new Point(10, 222), AutoSize = true };
        private readonly TextBox txtMatch = new TextBox { Location = new Point(110, 220), Width = 220, ReadOnly = true };
        private readonly CheckBox chkBuyerMessage = new CheckBox { Text = "打印前提醒买家留言和卖家备注", Location = new Point(110, 250), AutoSize = true };
        private Bill_printSet _printSet;
        private IList<Bill_printerToTemplate> _printerToTmps;

        public PrintSetPresenter Presenter { get; set; }

        public IManageDeleveryPresenter ManDeleveryPresenter { get; set; }

        public IInvoiceTemplateManagePresenter InvoiceTmpPresenter { get; set; }

        public PrintSetView()
        {
            Text = "打印设置";
            ClientSize = new Size(450, 315);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            string[] labels = { "快递单打印机", "默认快递单模板", "", "发货单打印机", "发货单模板", "默认发货人", "多台打印机" };
            for (int i = 0; i < labels.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(10, 13 + 30 * i), AutoSize = true });
            }
            Button btnSave = new Button { Text = "保存", Location = new Point(255, 280), Width = 75 };
            Button btnCancel = new Button { Text = "取消", Location = new Point(335, 280), Width = 75 };
            btnSave.Click += btnSave_Click;
            btnCancel.Click += delegate { Close(); };
            Button btnShip = new Button { Text = "选择快递单模板", Location = new Point(335, 38), Width = 105 };
            Button btnInvoice = new Button { Text = "发货单模板", Location = new Point(335, 128), Width = 105 };
            Button btnDeliver = new Button { Text = "管理发货人", Location = new Point(335, 158), Width = 105 };
            Button btnSelectPrinter = new Button { Text = "选择打印机", Location = new Point(335, 188), Width = 105 };
            Button btnSetPrinter = new Button { Text = "分配打印机", Location = new Point(335, 218), Width = 105 };
            btnShip.Click += delegate { ChooseShipTemplates(); };
            btnSelectPrinter.Click += delegate { ChoosePrinters(); };
            btnSetPrinter.Click += delegate { ChoosePrinterTemplates(); };
            btnInvoice.Click += delegate
            {
                InvoiceTmpPresenter.Start();
                cmbInvoiceTmp.DataSource = new List<Sys_invoiceTmp>(InvoiceTmpPresenter.GetAllInvoiceTem());
            };
            btnDeliver.Click += delegate
            {
                Bill_deliveryAddress added;
                ManDeleveryPresenter.Start(out added);
                cmbDeliver.DataSource = new List<Bill_deliveryAddress>(Presenter.GetDelivers());
                if (added != null)
                {
                    cmbDeliver.SelectedValue = added.Id;
                }
            };
            Controls.AddRange(new Control[] { cmbLogisticsPrinter, cmbShipTemplate, chkMultiPrinter, cmbInvoicePrinter, cmbInvoiceTmp, cmbDeliver, btnSave, btnCancel,
                btnShip, btnInvoice, btnDeliver, txtPrinters, btnSelectPrinter, chkFixed, txtMatch, btnSetPrinter, chkBuyerMessage });
        }

        /// <summary>
        /// 选择快递单模板：勾选的模板在模板列表中显示，默认模板从中选
        /// </summary>
        private void ChooseShipTemplates()
        {
            List<Sys_shipTemplate> shown = PrintSetChoices.ChooseShipTemplates(this, Presenter.GetUserShipTemplate(), Presenter.SaveShipTemplate);
            if (shown != null)
            {
                string current = cmbShipTemplate.Text;
                cmbShipTemplate.DataSource = shown;
                cmbShipTemplate.Text = current;
            }
        }

        /// <summary>
        /// 选择多台打印快递单的打印机；换了打印机要重新分配模板
        /// </summary>
        private void ChoosePrinters()
        {
            string printers = PrintSetChoices.ChoosePrinters(this, Presenter.GetPrinters(), txtPrinters.Text);
            if (printers != null && printers != txtPrinters.Text)
            {
                txtMatch.Text = string.Empty;
                txtPrinters.Text = printers;
            }
        }

        /// <summary>
        /// 分配打印机：每台打印机固定打印的快递单模板
        /// </summary>
        private void ChoosePrinterTemplates()
        {
            IList<Bill_printerToTemplate> chosen = PrintSetChoices.ChoosePrinterTemplates(this, txtPrinters.Text, Presenter.GetUserShipTemplate, _printerToTmps ?? Presenter.GetAllPrinterToTmp(), Presenter.SavePrinterToTmp);
            if (chosen != null)
            {
                _printerToTmps = chosen;
                txtMatch.Text = PrintSetChoices.MatchText(chosen);
            }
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
            cmbLogisticsPrinter.SelectedItem = _printSet.Usemultiprinter ? null : _printSet.Logisticsprinters;
            txtPrinters.Text = _printSet.Usemultiprinter ? _printSet.Logisticsprinters : string.Empty;
            chkFixed.Checked = _printSet.Fixlogisticsprintertotmp;
            txtMatch.Text = PrintSetChoices.MatchText(printerToTem);
            chkBuyerMessage.Checked = Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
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
            if ((cmbLogisticsPrinter.SelectedIndex < 0 && !chkMultiPrinter.Checked) || cmbShipTemplate.SelectedIndex < 0)
            {
                XtraMessageBox.Show("请选择快递单打印机和快递单模板！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string error = PrintSetChoices.CheckPrinters(chkMultiPrinter.Checked, chkFixed.Checked, txtPrinters.Text, txtMatch.Text);
            if (error != null)
            {
                XtraMessageBox.Show(error, "操作提示");
                return;
            }
            _printSet.Logisticsprinters = chkMultiPrinter.Checked ? txtPrinters.Text : cmbLogisticsPrinter.Text;
            _printSet.Fixlogisticsprintertotmp = chkMultiPrinter.Checked && chkFixed.Checked;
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
            Presenter.SetBuyerMessage(chkBuyerMessage.Checked);
            DialogResult = DialogResult.OK;
        }
    }
}
