// The print dialogs that this tool's OrdersPrintPresenter opens (快递单, 拆单快递单, 发货单, 套打, 提货单) and the print settings dialog; no part of
// this tool holds them. Written in their plainest form after the Kuaishou and 1688 tools' (part 127, projects/jalrero.IxvonexOrderPrint/View):
// the chosen orders, the sender, printers and templates (the print settings' defaults first), the starting waybill number of a plain
// express-slip template, 合并打印, and 打印 / 预览 / 取消, each handing its print to the presenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.PQDOrderPrint.DbEntity;
using jalrero.PQDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.PQDOrderPrint.View
{
    public class OrdersPrintView : XtraForm
    {
        public enum PrintKind { Logistics, SplitLogistics, Delivery, DeliveryAndLogistics, BillOfLoading }

        private readonly IOrdersPrintPresenter _presenter;
        private readonly IList<Bill_order> _orders;
        private readonly PrintKind _kind;
        private readonly DataGridView dgvOrders = new DataGridView { Location = new Point(10, 10), Size = new Size(620, 180), AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly ComboBox cmbSender = NewCombo();
        private readonly ComboBox cmbLogisticsPrinter = NewCombo();
        private readonly ComboBox cmbShipTemplate = NewCombo();
        private readonly TextBox txtFirstNo = new TextBox { Width = 200 };
        private readonly NumericUpDown numCopies = new NumericUpDown { Width = 60, Minimum = 2, Maximum = 10, Value = 2 };
        private readonly ComboBox cmbDeliveryPrinter = NewCombo();
        private readonly ComboBox cmbInvoiceTemplate = NewCombo();
        private readonly CheckBox chkUnite = new CheckBox { Text = "合并打印（收货人相同的订单打在一张发货单上）", AutoSize = true };
        private int _row;

        public OrdersPrintView(IOrdersPrintPresenter presenter, IList<Bill_order> orders, PrintKind kind)
        {
            _presenter = presenter;
            _orders = orders;
            _kind = kind;
            Text = kind == PrintKind.Delivery ? "打印发货单" : kind == PrintKind.BillOfLoading ? "打印提货单" : kind == PrintKind.DeliveryAndLogistics ? "套打（快递单+发货单）"
                : kind == PrintKind.SplitLogistics ? "打印多个运单号（拆单）" : "打印快递单";
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            foreach (string[] column in new[] { new[] { "shop", "网店" }, new[] { "orderCode", "订单编号" }, new[] { "receiver", "收货人" }, new[] { "address", "收货地址" }, new[] { "logisticsNo", "运单号" } })
            {
                dgvOrders.Columns.Add(column[0], column[1]);
            }
            foreach (Bill_order order in orders)
            {
                Sys_shop shop = presenter.GetShopById(order.Shopid);
                dgvOrders.Rows.Add(shop == null ? string.Empty : shop.Name, order.Ordercode, order.Receivername, order.Receiverdistrict + " " + order.Receiverstreetaddress, order.Logisticsno);
            }
            Controls.Add(dgvOrders);
            _row = 200;
            Bill_printSet printSet = presenter.GetPrintSet() ?? new Bill_printSet();
            IList<string> printers = presenter.GetPrinters();
            bool logistics = kind == PrintKind.Logistics || kind == PrintKind.SplitLogistics || kind == PrintKind.DeliveryAndLogistics;
            bool delivery = kind == PrintKind.Delivery || kind == PrintKind.DeliveryAndLogistics || kind == PrintKind.BillOfLoading;
            if (kind != PrintKind.BillOfLoading)
            {
                AddRow("发货人", cmbSender);
                List<Bean> senders = new List<Bean>();
                string defaultSender = string.Empty;
                foreach (Bill_deliveryAddress address in presenter.GetDeliveryAddresses())
                {
                    senders.Add(new Bean(address.Contact + " " + address.Province + address.City + address.District + address.Streetaddress, address.Id.ToString()));
                    if (address.Isdefault || orders[0].Deliveryaddressid == address.Id)
                    {
                        defaultSender = address.Id.ToString();
                    }
                }
                Bind(cmbSender, senders, defaultSender);
            }
            if (logistics)
            {
                AddRow("快递单打印机", cmbLogisticsPrinter);
                Bind(cmbLogisticsPrinter, Beans(printers), printSet.Logisticsprinters);
                AddRow("快递单模板", cmbShipTemplate);
                List<Bean> templates = new List<Bean>();
                foreach (Sys_shipTemplate template in presenter.GetShipTemplates())
                {
                    templates.Add(new Bean(template.ShipTemplateName, template.Id.ToString()));
                }
                Bind(cmbShipTemplate, templates, printSet.Defaultlogisticsid.ToString());
                AddRow("起始运单号", txtFirstNo);
                if (kind == PrintKind.SplitLogistics)
                {
                    AddRow("每单张数", numCopies);
                }
                cmbShipTemplate.SelectedIndexChanged += delegate { ShowNextLogisticsNo(); };
                cmbLogisticsPrinter.SelectedIndexChanged += delegate { ShowNextLogisticsNo(); };
                ShowNextLogisticsNo();
            }
            if (delivery)
            {
                AddRow(kind == PrintKind.BillOfLoading ? "提货单打印机" : "发货单打印机", cmbDeliveryPrinter);
                Bind(cmbDeliveryPrinter, Beans(printers), printSet.Invoicetmpprinter);
                AddRow(kind == PrintKind.BillOfLoading ? "提货单模板" : "发货单模板", cmbInvoiceTemplate);
                List<Bean> invoices = new List<Bean>();
                foreach (Sys_invoiceTmp invoice in presenter.GetInvoiceTemplates())
                {
                    invoices.Add(new Bean(invoice.Tmpname, invoice.Id.ToString()));
                }
                Bind(cmbInvoiceTemplate, invoices, printSet.Defaultinvoicetmpid.ToString());
                if (kind != PrintKind.BillOfLoading)
                {
                    chkUnite.Location = new Point(110, _row);
                    Controls.Add(chkUnite);
                    _row += 28;
                }
            }
            BilllOrderSortSettingView.AddButton(this, "打印", 370, _row + 5, delegate { Print(false); });
            BilllOrderSortSettingView.AddButton(this, "预览", 460, _row + 5, delegate { Print(true); });
            BilllOrderSortSettingView.AddButton(this, "取消", 550, _row + 5, delegate { Close(); });
            ClientSize = new Size(640, _row + 40);
        }

        private static ComboBox NewCombo()
        {
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300, DisplayMember = "Name", ValueMember = "Value" };
        }

        private static IList<Bean> Beans(IList<string> names)
        {
            List<Bean> beans = new List<Bean>();
            foreach (string name in names)
            {
                beans.Add(new Bean(name, name));
            }
            return beans;
        }

        private static void Bind(ComboBox comboBox, IList<Bean> beans, string defaultValue)
        {
            comboBox.DataSource = beans;
            if (!string.IsNullOrEmpty(defaultValue))
            {
                comboBox.SelectedValue = defaultValue;
            }
            if (comboBox.SelectedIndex < 0 && beans.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        private void AddRow(string caption, Control control)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(10, _row + 3), AutoSize = true });
            control.Location = new Point(110, _row);
            Controls.Add(control);
            _row += 28;
        }

        private Sys_shipTemplate ShipTemplate
        {
            get
            {
                foreach (Sys_shipTemplate template in _presenter.GetShipTemplates())
                {
                    if (template.Id.ToString() == DataConvert.ToString(cmbShipTemplate.SelectedValue))
                    {
                        return template;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 普通模板：起始运单号为该模板在该打印机上的下一个运单号；电子面单模板的运单号打印时向电子面单接口取
        /// </summary>
        private void ShowNextLogisticsNo()
        {
            Sys_shipTemplate template = ShipTemplate;
            txtFirstNo.Enabled = template != null && !template.IsDzmd;
            txtFirstNo.Text = template == null || template.IsDzmd ? string.Empty : _presenter.GetNextLogisticsNo(template, cmbLogisticsPrinter.Text);
        }

        /// <summary>
        /// 打印前的检查：打印机、模板（与快递单的发货人）
        /// </summary>
        private string Check()
        {
            string error = string.Empty;
            if (cmbLogisticsPrinter.Parent != null && (string.IsNullOrEmpty(cmbLogisticsPrinter.Text) || ShipTemplate == null))
            {
                error += "快递单打印机与快递单模板不能为空；";
            }
            if (cmbLogisticsPrinter.Parent != null && cmbSender.SelectedValue == null)
            {
                error += "请选择发货人（系统设置 → 发货人管理）；";
            }
            if (cmbDeliveryPrinter.Parent != null && (string.IsNullOrEmpty(cmbDeliveryPrinter.Text) || string.IsNullOrEmpty(cmbInvoiceTemplate.Text)))
            {
                error += "打印机与模板不能为空；";
            }
            return error;
        }

        private void Print(bool isView)
        {
            string error = Check();
            if (string.IsNullOrEmpty(error))
            {
                int senderId = DataConvert.ToInt(cmbSender.SelectedValue);
                if (cmbLogisticsPrinter.Parent != null)
                {
                    Sys_shipTemplate template = ShipTemplate;
                    error = template.IsDzmd ? _presenter.LogisticsPrintedDzmd(_orders, template, cmbLogisticsPrinter.Text, senderId, isView)
                        : _presenter.LogisticsPrinted(_orders, template, cmbLogisticsPrinter.Text, senderId, txtFirstNo.Text.Trim(), _kind == PrintKind.SplitLogistics ? (int)numCopies.Value : 1, isView);
                }
                if (string.IsNullOrEmpty(error) && _kind == PrintKind.BillOfLoading)
                {
                    error = _presenter.BillOfLoadingPrinted(_orders, cmbDeliveryPrinter.Text, cmbInvoiceTemplate.Text, isView);
                }
                else if (string.IsNullOrEmpty(error) && cmbDeliveryPrinter.Parent != null)
                {
                    error = _presenter.DeliveryPrinted(_orders, cmbDeliveryPrinter.Text, cmbInvoiceTemplate.Text, chkUnite.Checked, isView);
                }
            }
            if (!string.IsNullOrEmpty(error))
            {
                XtraMessageBox.Show(error, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (!isView)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }

    /// <summary>
    /// 打印设置：快递单与发货单的打印机、默认快递单与发货单模板、默认发货人
    /// </summary>
    public class PrintSetView : XtraForm
    {
        private readonly ComboBox cmbLogisticsPrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 12), Width = 250 };
        private readonly ComboBox cmbShipTemplate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 42), Width = 250, DisplayMember = "Name", ValueMember = "Value" };
        private readonly ComboBox cmbDeliveryPrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 72), Width = 250 };
        private readonly ComboBox cmbInvoiceTemplate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 102), Width = 250, DisplayMember = "Name", ValueMember = "Value" };
        private readonly ComboBox cmbSender = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 132), Width = 250, DisplayMember = "Name", ValueMember = "Value" };
        private Bill_printSet _printSet;

        public IPrintSetPresenter Presenter { get; set; }

        public PrintSetView()
        {
            Text = "打印设置";
            ClientSize = new Size(390, 205);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ToolServer.ToolBoxIcon;
            string[] captions = { "快递单打印机", "默认快递单模板", "发货单打印机", "默认发货单模板", "默认发货人" };
            for (int i = 0; i < captions.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], Location = new Point(12, 15 + i * 30), AutoSize = true });
            }
            Controls.AddRange(new Control[] { cmbLogisticsPrinter, cmbShipTemplate, cmbDeliveryPrinter, cmbInvoiceTemplate, cmbSender });
            BilllOrderSortSettingView.AddButton(this, "确定", 200, 170, btnOk_Click);
            BilllOrderSortSettingView.AddButton(this, "取消", 290, 170, delegate { DialogResult = DialogResult.Cancel; });
        }

        public void InitalView(Bill_printSet printSet, IList<string> printers, IList<Sys_shipTemplate> shipTemplates, IList<Sys_invoiceTmp> invoiceTemplates, IList<Bill_deliveryAddress> senders)
        {
            _printSet = printSet;
            foreach (string printer in printers)
            {
                cmbLogisticsPrinter.Items.Add(printer);
                cmbDeliveryPrinter.Items.Add(printer);
            }
            cmbLogisticsPrinter.Text = printSet.Logisticsprinters;
            cmbDeliveryPrinter.Text = printSet.Invoicetmpprinter;
            List<Bean> templates = new List<Bean>();
            foreach (Sys_shipTemplate template in shipTemplates)
            {
                templates.Add(new Bean(template.ShipTemplateName, template.Id.ToString()));
            }
            cmbShipTemplate.DataSource = templates;
            cmbShipTemplate.SelectedValue = printSet.Defaultlogisticsid.ToString();
            List<Bean> invoices = new List<Bean>();
            foreach (Sys_invoiceTmp invoice in invoiceTemplates)
            {
                invoices.Add(new Bean(invoice.Tmpname, invoice.Id.ToString()));
            }
            cmbInvoiceTemplate.DataSource = invoices;
            cmbInvoiceTemplate.SelectedValue = printSet.Defaultinvoicetmpid.ToString();
            List<Bean> addresses = new List<Bean> { new Bean("", "0") };
            foreach (Bill_deliveryAddress address in senders)
            {
                addresses.Add(new Bean(address.Contact + " " + address.Province + address.City + address.District + address.Streetaddress, address.Id.ToString()));
                if (address.Isdefault)
                {
                    cmbSender.Tag = address.Id.ToString();
                }
            }
            cmbSender.DataSource = addresses;
            cmbSender.SelectedValue = DataConvert.ToString(cmbSender.Tag ?? "0");
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cmbLogisticsPrinter.Text))
            {
                XtraMessageBox.Show("请选择快递单打印机！", "提示信息");
                return;
            }
            _printSet.Logisticsprinters = cmbLogisticsPrinter.Text;
            _printSet.Defaultlogisticsid = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
            _printSet.Invoicetmpprinter = cmbDeliveryPrinter.Text;
            _printSet.Defaultinvoicetmpid = DataConvert.ToInt(cmbInvoiceTemplate.SelectedValue);
            _printSet.Usemultiprinter = false;
            Presenter.SavePrintSet(_printSet, DataConvert.ToInt(cmbSender.SelectedValue));
            DialogResult = DialogResult.OK;
        }
    }
}
