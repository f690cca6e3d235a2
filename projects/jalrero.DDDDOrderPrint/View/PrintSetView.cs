// PrintSetView: the print settings dialog of PrintSetPresenter (打印设置): whether several printers are used, the express-slip printer and
// default template, the delivery-note printer and default template (Bill_printSet); no part of this tool holds it, written in its plainest form.
// After part 228's dialog: the default sender (管理发货人), 发货单模板 (the delivery-note module's templates), 选择快递单模板 (the templates the
// lists show), the printers of several express printers (选择打印机) with the template each prints (分配打印机, 固定模板), 打印前提醒买家留言和
// 卖家备注 and 分配可打印店铺 (the e-waybill module's shops).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.Presenter;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.View;

namespace jalrero.DDDDOrderPrint.View
{
    public class PrintSetView : XtraForm
    {
        private readonly CheckBox chkMultiPrinter = new CheckBox { Text = "使用多台打印机打印快递单", Location = new Point(15, 12), AutoSize = true };
        private readonly ComboBox cmbLogisticsPrinter = Combo(42);
        private readonly ComboBox cmbLogisticsTemplate = Combo(72);
        private readonly ComboBox cmbInvoicePrinter = Combo(102);
        private readonly ComboBox cmbInvoiceTemplate = Combo(132);
        private readonly ComboBox cmbDeliver = Combo(162);
        private readonly TextBox txtPrinters = new TextBox { Location = new Point(125, 192), Width = 220, ReadOnly = true };
        private readonly CheckBox chkFixed = new CheckBox { Text = "固定模板", Location = new Point(15, 224), AutoSize = true };
        private readonly TextBox txtMatch = new TextBox { Location = new Point(125, 222), Width = 220, ReadOnly = true };
        private readonly CheckBox chkBuyerMessage = new CheckBox { Text = "打印前提醒买家留言和卖家备注", Location = new Point(125, 252), AutoSize = true };
        private Bill_printSet _printSet;
        private IList<Bill_printerToTemplate> _printerToTmps;

        public PrintSetPresenter Presenter { get; set; }

        public IManageDeleveryPresenter ManDeleveryPresenter { get; set; }

        public Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter InvoiceTmpPresenter { get; set; }

        public PrintSetView()
        {
            Text = "打印设置";
            ClientSize = new Size(470, 325);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(chkMultiPrinter);
            string[] labels = { "快递单打印机", "默认快递单模板", "发货单打印机", "默认发货单模板", "默认发货人", "多台打印机" };
            ComboBox[] combos = { cmbLogisticsPrinter, cmbLogisticsTemplate, cmbInvoicePrinter, cmbInvoiceTemplate, cmbDeliver };
            for (int i = 0; i < labels.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(15, 45 + i * 30), AutoSize = true });
                if (i < combos.Length)
                {
                    Controls.Add(combos[i]);
                }
            }
            SimpleButton btnOk = new SimpleButton { Text = "保存", Location = new Point(290, 288), Size = new Size(75, 25) };
            btnOk.Click += delegate { Save(); };
            Controls.Add(btnOk);
            Controls.Add(new SimpleButton { Text = "取消", Location = new Point(375, 288), Size = new Size(75, 25), DialogResult = DialogResult.Cancel });
            Controls.AddRange(new Control[] { txtPrinters, chkFixed, txtMatch, chkBuyerMessage });
            AddButton("选择快递单模板", 355, 70, delegate { ChooseShipTemplates(); });
            AddButton("发货单模板", 355, 130, delegate
            {
                InvoiceTmpPresenter.Start();
                cmbInvoiceTemplate.DataSource = new List<Sys_invoiceTmp>(InvoiceTmpPresenter.GetAllInvoiceTem());
            });
            AddButton("管理发货人", 355, 160, delegate
            {
                Bill_deliveryAddress added;
                ManDeleveryPresenter.Start(out added);
                BindDelivers(Presenter.GetDelivers(), _printerToTmps);
            });
            AddButton("选择打印机", 355, 190, delegate { ChoosePrinters(); });
            AddButton("分配打印机", 355, 220, delegate { ChoosePrinterTemplates(); });
            AddButton("分配可打印店铺", 15, 288, delegate { Presenter.ShowSetShopView(); });
            Icon = ToolServer.ToolBoxIcon;
        }

        private void AddButton(string text, int left, int top, EventHandler click)
        {
            SimpleButton button = new SimpleButton { Text = text, Location = new Point(left, top), Size = new Size(100, 25) };
            button.Click += click;
            Controls.Add(button);
        }

        /// <summary>
        /// 发货人（默认的选中）、打印机与模板的对应、备注提示
        /// </summary>
        public void BindDelivers(IList<Bill_deliveryAddress> delivers, IList<Bill_printerToTemplate> printerToTmps)
        {
            List<Bill_deliveryAddress> list = new List<Bill_deliveryAddress>(delivers ?? new List<Bill_deliveryAddress>());
            cmbDeliver.DisplayMember = "Contact";
            cmbDeliver.DataSource = list;
            cmbDeliver.SelectedItem = list.FirstOrDefault(d => d.Isdefault);
            txtMatch.Text = PrintSetChoices.MatchText(printerToTmps);
            chkBuyerMessage.Checked = Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
        }

        /// <summary>
        /// 选择快递单模板：勾选的模板在模板列表中显示，默认模板从中选
        /// </summary>
        private void ChooseShipTemplates()
        {
            List<Sys_shipTemplate> shown = PrintSetChoices.ChooseShipTemplates(this, Presenter.GetUserShipTemplate(), Presenter.SaveShipTemplate);
            if (shown != null)
            {
                string current = cmbLogisticsTemplate.Text;
                cmbLogisticsTemplate.DataSource = shown;
                cmbLogisticsTemplate.Text = current;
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
            txtPrinters.Text = printSet.Usemultiprinter ? printSet.Logisticsprinters : string.Empty;
            chkFixed.Checked = printSet.Fixlogisticsprintertotmp;
            cmbInvoicePrinter.SelectedItem = printSet.Invoicetmpprinter;
            cmbLogisticsTemplate.SelectedItem = shipTemplates.FirstOrDefault(t => t.Id == printSet.Defaultlogisticsid);
            cmbInvoiceTemplate.SelectedItem = invoiceTemplates.FirstOrDefault(t => t.Id == printSet.Defaultinvoicetmpid);
        }

        private void Save()
        {
            string error = PrintSetChoices.CheckPrinters(chkMultiPrinter.Checked, chkFixed.Checked, txtPrinters.Text, txtMatch.Text);
            if (error != null)
            {
                XtraMessageBox.Show(error, "操作提示");
                return;
            }
            _printSet.Usemultiprinter = chkMultiPrinter.Checked;
            _printSet.Logisticsprinters = chkMultiPrinter.Checked ? txtPrinters.Text : cmbLogisticsPrinter.SelectedItem as string;
            _printSet.Fixlogisticsprintertotmp = chkMultiPrinter.Checked && chkFixed.Checked;
            _printSet.Invoicetmpprinter = cmbInvoicePrinter.SelectedItem as string;
            Sys_shipTemplate shipTemplate = cmbLogisticsTemplate.SelectedItem as Sys_shipTemplate;
            _printSet.Defaultlogisticsid = shipTemplate == null ? 0 : shipTemplate.Id;
            Sys_invoiceTmp invoiceTemplate = cmbInvoiceTemplate.SelectedItem as Sys_invoiceTmp;
            _printSet.Defaultinvoicetmpid = invoiceTemplate == null ? 0 : invoiceTemplate.Id;
            Presenter.Save(_printSet);
            Bill_deliveryAddress deliver = cmbDeliver.SelectedItem as Bill_deliveryAddress;
            if (deliver != null)
            {
                Presenter.SaveDefaultDeliver(deliver.Id);
            }
            Presenter.SetBuyerMessage(chkBuyerMessage.Checked);
            DialogResult = DialogResult.OK;
        }
    }
}
