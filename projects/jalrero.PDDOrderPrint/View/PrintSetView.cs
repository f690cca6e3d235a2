// PrintSetView: the print settings dialog (打印设置) of PrintSetPresenter (part 202), which no PDD part holds; written in its plainest form
// after the Kuaishou tool's (part 127): one or several express-slip printers, the default express template, the delivery-note printer and
// template, the default sender (发货人管理), the delivery-note template manager (发货单模板) and the e-waybill shop choice (电子面单店铺). After
// part 228's dialog: 选择快递单模板 (the templates the lists show), the printers of several express printers (选择打印机) with the template each
// prints (分配打印机, 固定模板), 打印前提醒买家留言和卖家备注 and 分配可打印店铺 (the e-waybill module's shops).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using Jalrero.OrderCommon.Common.DbEntity;
using IInvoiceTemplateManagePresenter = Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter;
using Jalrero.OrderCommon.LogisticsTmp.View;

namespace jalrero.PDDOrderPrint.View
{
    public class PrintSetView : XtraForm
    {
        private readonly CheckBox chkMultiPrinter = new CheckBox { Text = "使用多台打印机打印快递单", Location = new Point(15, 12), AutoSize = true };
        private readonly ComboBox cmbPrinter = Combo(42);
        private readonly ComboBox cmbShipTemplate = Combo(72);
        private readonly ComboBox cmbInvoicePrint = Combo(102);
        private readonly ComboBox cmbInvoceTmp = Combo(132);
        private readonly ComboBox cmbDeliver = Combo(162);
        private readonly TextBox txtPrinters = new TextBox { Location = new Point(125, 192), Width = 215, ReadOnly = true };
        private readonly CheckBox chkFixed = new CheckBox { Text = "固定模板", Location = new Point(15, 224), AutoSize = true };
        private readonly TextBox txtMatch = new TextBox { Location = new Point(125, 222), Width = 215, ReadOnly = true };
        private readonly CheckBox chkBuyerMessage = new CheckBox { Text = "打印前提醒买家留言和卖家备注", Location = new Point(125, 252), AutoSize = true };
        private Bill_printSet _printSet;
        private IList<Bill_printerToTemplate> _printerToTmps;

        public IPrintSetPresenter Presenter;
        public IManageDeleveryPresenter ManDeleveryPresenter;
        public IInvoiceTemplateManagePresenter InvoiceTmpPresenter;

        public PrintSetView()
        {
            Text = "打印设置";
            ClientSize = new Size(460, 320);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(chkMultiPrinter);
            string[] labels = { "快递单打印机", "默认快递单模板", "发货单打印机", "默认发货单模板", "默认发货人", "多台打印机" };
            ComboBox[] combos = { cmbPrinter, cmbShipTemplate, cmbInvoicePrint, cmbInvoceTmp, cmbDeliver };
            for (int i = 0; i < labels.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(15, 45 + i * 30), AutoSize = true });
                if (i < combos.Length)
                {
                    Controls.Add(combos[i]);
                }
            }
            Controls.AddRange(new Control[] { txtPrinters, chkFixed, txtMatch, chkBuyerMessage });
            AddButton("发货单模板", 350, 130, btnInvoice_Click);
            AddButton("发货人管理", 350, 160, btnDeliver_Click);
            AddButton("选择模板", 350, 70, delegate { ChooseShipTemplates(); });
            AddButton("选择打印机", 350, 190, delegate { ChoosePrinters(); });
            AddButton("分配打印机", 350, 220, delegate { ChoosePrinterTemplates(); });
            AddButton("电子面单店铺", 15, 285, delegate { Presenter.ShowPddSetShopView(); });
            AddButton("分配可打印店铺", 100, 285, delegate { Presenter.ShowSetShopView(); });
            AddButton("确定", 280, 285, btnConfirm_Click);
            AddButton("取消", 365, 285, btnCancel_Click);
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 选择快递单模板：勾选的模板在模板列表中显示（SelectShipTemplateView 存到模板上），默认模板从中选
        /// </summary>
        private void ChooseShipTemplates()
        {
            SelectShipTemplateView view = new SelectShipTemplateView { Presenter = Presenter };
            view.InitalView(Presenter.GetUserShipTemplate());
            if (view.ShowDialog(this) == DialogResult.OK)
            {
                string current = cmbShipTemplate.Text;
                cmbShipTemplate.DataSource = view.listUsesShipTemplate;
                cmbShipTemplate.Text = current;
            }
            view.Dispose();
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
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(125, top), Width = 215 };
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
        public void InitalView(Bill_printSet printSet, IList<Bill_deliveryAddress> listDelivers, IList<Sys_shipTemplate> listShipTemplate, IList<string> listPrinters, IList<Bill_printerToTemplate> listPrinterToTem, IList<Sys_invoiceTmp> listInvoiceTmp)
        {
            _printSet = printSet;
            cmbPrinter.DataSource = new List<string>(listPrinters ?? new List<string>());
            cmbInvoicePrint.DataSource = new List<string>(listPrinters ?? new List<string>());
            cmbShipTemplate.DisplayMember = "ShipTemplateName";
            cmbShipTemplate.DataSource = new List<Sys_shipTemplate>(listShipTemplate ?? new List<Sys_shipTemplate>());
            BindInvoiceTmp(listInvoiceTmp);
            BindDelivers(listDelivers);
            txtMatch.Text = PrintSetChoices.MatchText(listPrinterToTem);
            chkBuyerMessage.Checked = Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
            if (printSet != null)
            {
                chkMultiPrinter.Checked = printSet.Usemultiprinter;
                cmbPrinter.SelectedItem = printSet.Logisticsprinters;
                txtPrinters.Text = printSet.Usemultiprinter ? printSet.Logisticsprinters : string.Empty;
                chkFixed.Checked = printSet.Fixlogisticsprintertotmp;
                cmbInvoicePrint.SelectedItem = printSet.Invoicetmpprinter;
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
            string error = PrintSetChoices.CheckPrinters(chkMultiPrinter.Checked, chkFixed.Checked, txtPrinters.Text, txtMatch.Text);
            if (error != null)
            {
                XtraMessageBox.Show(error, "操作提示");
                return;
            }
            if (!chkMultiPrinter.Checked && cmbPrinter.SelectedIndex <= -1)
            {
                XtraMessageBox.Show("请选择单台打印机", "操作提示");
                return;
            }
            Bill_printSet printSet = new Bill_printSet();
            printSet.Id = _printSet == null ? 0 : _printSet.Id;
            printSet.Usemultiprinter = chkMultiPrinter.Checked;
            printSet.Logisticsprinters = chkMultiPrinter.Checked ? txtPrinters.Text : cmbPrinter.Text;
            printSet.Fixlogisticsprintertotmp = chkMultiPrinter.Checked && chkFixed.Checked;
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
            Presenter.SetBuyerMessage(chkBuyerMessage.Checked);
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
