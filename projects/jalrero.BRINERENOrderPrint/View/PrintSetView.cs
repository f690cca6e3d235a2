// PrintSetView: the print settings dialog (打印设置) of PrintSetPresenter (part 169; no part of this tool holds the view), in its plainest form
// after the other order tools' PrintSetView: the default express template and the express printer, the default delivery-note template and its
// printer (the printers installed, or one typed), the default sender, whether a print reminds of the orders' buyer messages and notes; 管理发货人 and
// 发货单模板 open the senders' and the delivery-note module's template dialogs; 保存 keeps them (bill_printSet, the default sender). After part
// 228's dialog: 选择快递单模板 (the templates the lists show), several express printers (选择打印机) with the template each prints (分配打印机,
// 固定打印指定快递单模板) and 分配可打印店铺 (the e-waybill module's shops).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.LogisticsTmp.View;

namespace jalrero.BRINERENOrderPrint.View
{
    public class PrintSetView : XtraForm
    {
        private readonly ComboBox cmbShipTemplate = NewCombo(20, "ShipTemplateName", "Id");
        private readonly ComboBox cmbLogisticsPrinter = new ComboBox { Location = new Point(130, 50), Width = 220 };
        private readonly ComboBox cmbInvoiceTmp = NewCombo(85, "Tmpname", "Id");
        private readonly ComboBox cmbInvoicePrinter = new ComboBox { Location = new Point(130, 120), Width = 220 };
        private readonly ComboBox cmbDeliver = NewCombo(155, "Contact", "Id");
        private readonly CheckBox chkBuyerMessage = new CheckBox { Text = "打印前提醒买家留言和卖家备注", Location = new Point(130, 190), AutoSize = true };
        private readonly CheckBox chkMultiPrinter = new CheckBox { Text = "多台打印机", Location = new Point(12, 222), AutoSize = true };
        private readonly TextBox txtPrinters = new TextBox { Location = new Point(130, 220), Width = 220, ReadOnly = true };
        private readonly CheckBox chkFixed = new CheckBox { Text = "固定模板", Location = new Point(12, 254), AutoSize = true };
        private readonly TextBox txtMatch = new TextBox { Location = new Point(130, 252), Width = 220, ReadOnly = true };
        private Bill_printSet _printSet;
        private IList<Bill_printerToTemplate> _printerToTmps;

        public IPrintSetPresenter Presenter { get; set; }

        public IManageDeleveryPresenter ManDeleveryPresenter { get; set; }

        public IInvoiceTemplateManagePresenter InvoiceTmpPresenter { get; set; }

        private static ComboBox NewCombo(int top, string displayMember, string valueMember)
        {
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = displayMember, ValueMember = valueMember, Location = new Point(130, top), Width = 220 };
        }

        public PrintSetView()
        {
            Text = "打印设置";
            ClientSize = new Size(480, 325);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            SimpleButton btnInvoiceTmp = new SimpleButton { Text = "发货单模板", Location = new Point(365, 83), Size = new Size(95, 25) };
            SimpleButton btnDeliver = new SimpleButton { Text = "管理发货人", Location = new Point(365, 153), Size = new Size(95, 25) };
            SimpleButton btnSave = new SimpleButton { Text = "保存", Location = new Point(300, 288), Size = new Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(385, 288), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            SimpleButton btnShip = new SimpleButton { Text = "选择快递单模板", Location = new Point(365, 18), Size = new Size(95, 25) };
            SimpleButton btnSelectPrinter = new SimpleButton { Text = "选择打印机", Location = new Point(365, 218), Size = new Size(95, 25) };
            SimpleButton btnSetPrinter = new SimpleButton { Text = "分配打印机", Location = new Point(365, 250), Size = new Size(95, 25) };
            SimpleButton btnSetShop = new SimpleButton { Text = "分配可打印店铺", Location = new Point(12, 288), Size = new Size(110, 25) };
            btnShip.Click += delegate { ChooseShipTemplates(); };
            btnSelectPrinter.Click += delegate { ChoosePrinters(); };
            btnSetPrinter.Click += delegate { ChoosePrinterTemplates(); };
            btnSetShop.Click += delegate { Presenter.ShowSetShopView(); };
            btnInvoiceTmp.Click += delegate { InvoiceTmpPresenter.Start(); };
            btnDeliver.Click += delegate
            {
                ManDeleveryPresenter.Start();
                cmbDeliver.DataSource = new List<Bill_deliveryAddress>(Presenter.GetDelivers());
            };
            btnSave.Click += btnSave_Click;
            Controls.AddRange(new Control[] {
                Caption("默认快递单模板", 24), cmbShipTemplate, Caption("快递单打印机", 54), cmbLogisticsPrinter,
                Caption("默认发货单模板", 89), cmbInvoiceTmp, btnInvoiceTmp, Caption("发货单打印机", 124), cmbInvoicePrinter,
                Caption("默认发货人", 159), cmbDeliver, btnDeliver, chkBuyerMessage, btnSave, btnCancel,
                btnShip, chkMultiPrinter, txtPrinters, btnSelectPrinter, chkFixed, txtMatch, btnSetPrinter, btnSetShop });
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

        private static Label Caption(string text, int top)
        {
            return new Label { Text = text, Location = new Point(12, top), AutoSize = true };
        }

        /// <summary>
        /// 显示当前的打印设置
        /// </summary>
        public void InitalView(Bill_printSet entity, IList<Bill_deliveryAddress> billDeliverys, IList<Sys_shipTemplate> shipTemplates, IList<string> printerList,
            IList<Bill_printerToTemplate> printerToTmps, IList<Sys_invoiceTmp> invoceTmpList)
        {
            _printSet = entity ?? new Bill_printSet();
            cmbShipTemplate.DataSource = new List<Sys_shipTemplate>(shipTemplates);
            cmbInvoiceTmp.DataSource = new List<Sys_invoiceTmp>(invoceTmpList);
            cmbDeliver.DataSource = new List<Bill_deliveryAddress>(billDeliverys);
            foreach (ComboBox printers in new[] { cmbLogisticsPrinter, cmbInvoicePrinter })
            {
                printers.Items.Clear();
                foreach (string printer in printerList)
                {
                    printers.Items.Add(printer);
                }
            }
            if (_printSet.Defaultlogisticsid > 0)
            {
                cmbShipTemplate.SelectedValue = _printSet.Defaultlogisticsid;
            }
            if (_printSet.Defaultinvoicetmpid > 0)
            {
                cmbInvoiceTmp.SelectedValue = _printSet.Defaultinvoicetmpid;
            }
            cmbLogisticsPrinter.Text = _printSet.Usemultiprinter ? string.Empty : _printSet.Logisticsprinters;
            chkMultiPrinter.Checked = _printSet.Usemultiprinter;
            txtPrinters.Text = _printSet.Usemultiprinter ? _printSet.Logisticsprinters : string.Empty;
            chkFixed.Checked = _printSet.Fixlogisticsprintertotmp;
            txtMatch.Text = PrintSetChoices.MatchText(printerToTmps);
            cmbInvoicePrinter.Text = _printSet.Invoicetmpprinter;
            foreach (Bill_deliveryAddress deliver in billDeliverys)
            {
                if (deliver.Isdefault)
                {
                    cmbDeliver.SelectedValue = deliver.Id;
                }
            }
            chkBuyerMessage.Checked = Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            _printSet.Defaultlogisticsid = Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue);
            string error = PrintSetChoices.CheckPrinters(chkMultiPrinter.Checked, chkFixed.Checked, txtPrinters.Text, txtMatch.Text);
            if (error != null)
            {
                XtraMessageBox.Show(error, "操作提示");
                return;
            }
            _printSet.Usemultiprinter = chkMultiPrinter.Checked;
            _printSet.Logisticsprinters = chkMultiPrinter.Checked ? txtPrinters.Text : cmbLogisticsPrinter.Text.Trim();
            _printSet.Fixlogisticsprintertotmp = chkMultiPrinter.Checked && chkFixed.Checked;
            _printSet.Defaultinvoicetmpid = Renrafen.CommonUtil.DataConvert.ToInt(cmbInvoiceTmp.SelectedValue);
            _printSet.Invoicetmpprinter = cmbInvoicePrinter.Text.Trim();
            _printSet.Modifytime = DateTime.Now;
            Presenter.SavePrintSet(_printSet);
            if (cmbDeliver.SelectedValue != null)
            {
                Presenter.SaveDefaultDeliver(Renrafen.CommonUtil.DataConvert.ToInt(cmbDeliver.SelectedValue));
            }
            Presenter.SetBuyerMessage(chkBuyerMessage.Checked);
            DialogResult = DialogResult.OK;
        }
    }
}
