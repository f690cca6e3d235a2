// The print dialogs that this tool's OrdersPrintPresenter opens (快递单, 发货单, 快递单+发货单) and the choosers they hold (发货人, 发货单打印机与模板),
// with the buyer-message setting and the print settings dialog; no part of this tool holds them. Written in their plainest form after the
// Kuaishou and C2M tools' (parts 127, 246): the chosen orders, the choosers, 合并打印, 打印 / 预览 / 取消, each handing its print to the presenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.IxvonexOrderPrint.View
{
    /// <summary>
    /// 打印窗体的共同部分：订单列表、合并打印、打印/预览/取消
    /// </summary>
    public abstract class OrdersPrintDialog : XtraForm
    {
        protected readonly DataGridView dgvOrders = new DataGridView { Dock = DockStyle.Top, Height = 200, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        protected readonly FlowLayoutPanel panelChoose = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
        protected readonly CheckBox chkMergePrint = new CheckBox { Text = "合并打印（收货人相同的订单打在一张上）", AutoSize = true };
        private readonly Button btnPrint = new Button { Text = "打印", Width = 80 };
        private readonly Button btnPrintView = new Button { Text = "预览", Width = 80 };
        private readonly Button btnCancle = new Button { Text = "取消", Width = 80 };
        protected IList<Bill_order> _billOrderList;

        public IOrdersPrintPresenter Presenter { get; set; }

        protected OrdersPrintDialog(string title)
        {
            Text = title;
            ClientSize = new Size(640, 560);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            dgvOrders.Columns.Add("Shop", "网店");
            dgvOrders.Columns.Add("OrderCode", "订单编号");
            dgvOrders.Columns.Add("Receiver", "收货人");
            dgvOrders.Columns.Add("Address", "收货地址");
            dgvOrders.Columns.Add("LogisticsNo", "运单号");
            FlowLayoutPanel panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            panelButtons.Controls.AddRange(new Control[] { btnCancle, btnPrintView, btnPrint });
            Controls.Add(panelChoose);
            Controls.Add(panelButtons);
            Controls.Add(dgvOrders);
            btnPrint.Click += delegate { Print(false); };
            btnPrintView.Click += delegate { Print(true); };
            btnCancle.Click += delegate { Close(); };
        }

        public UserControl AddChooser(UserControl chooser)
        {
            panelChoose.Controls.Add(chooser);
            return chooser;
        }

        public void InitView(IList<Bill_order> billOrderList)
        {
            _billOrderList = billOrderList;
            panelChoose.Controls.Add(chkMergePrint);
            foreach (Bill_order order in billOrderList)
            {
            	Renrafen.ToolBox.DbEntity.Sys_shop shop = Presenter.GetShopById(order.Shopid);
                dgvOrders.Rows.Add(shop == null ? "" : shop.Name, order.Ordercode, order.Receivername, order.Receiverdistrict + " " + order.Receiverstreetaddress, order.Logisticsno);
            }
        }

        private void Print(bool isView)
        {
            string error = Check();
            if (!string.IsNullOrEmpty(error))
            {
                XtraMessageBox.Show(error, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            error = DoPrint(isView);
            if (!string.IsNullOrEmpty(error))
            {
                XtraMessageBox.Show(error, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!isView)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// 打印前的检查，返回错误（空为通过）
        /// </summary>
        protected abstract string Check();

        /// <summary>
        /// 打印或预览，返回错误
        /// </summary>
        protected abstract string DoPrint(bool isView);
    }

    public class LogisticsSinglePrintView : OrdersPrintDialog
    {
        public readonly ChooseSalerView ChooseSalerView1 = new ChooseSalerView();
        public readonly ShipTmpAndLogisticNoView ShipTmpAndLogisticNoView = new ShipTmpAndLogisticNoView();

        public LogisticsSinglePrintView() : this("打印快递单")
        {
        }

        protected LogisticsSinglePrintView(string title) : base(title)
        {
            AddChooser(ChooseSalerView1);
            AddChooser(ShipTmpAndLogisticNoView);
            chkMergePrint.CheckedChanged += delegate { ShowPrintCount(); };
            VisibleChanged += delegate
            {
                if (Visible)
                {
                    ShowPrintCount();
                }
            };
        }

        /// <summary>
        /// 合并打印或拆分打印后共打几单（part 228 的打印窗口）
        /// </summary>
        private void ShowPrintCount()
        {
            int count = Presenter.GetTotalPrintCount(_billOrderList, chkMergePrint.Checked);
            chkMergePrint.Text = (chkMergePrint.Checked ? "合并打印(合并后共" : "拆分打印(拆分后共") + count + ")单";
        }

        /// <summary>
        /// 电子面单模板不是错误：运单号在打印时向电子面单接口取
        /// </summary>
        protected override string Check()
        {
            string error = Presenter.CheckSaler() + Presenter.CheckShipTmpAndLogisticNo();
            return error == "电子面单" ? string.Empty : error;
        }

        protected override string DoPrint(bool isView)
        {
            if (Presenter.CheckShipTmpAndLogisticNo() == "电子面单")
            {
                return Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isView);
            }
            return isView ? Presenter.LogisticsPrintedView(_billOrderList, chkMergePrint.Checked) : Presenter.LogisticsPrinted(_billOrderList, chkMergePrint.Checked);
        }
    }

    public class DeliveryPrintView : OrdersPrintDialog
    {
        public readonly ChooseSalerView ChooseSalerView1 = new ChooseSalerView();
        public readonly ChoosePrinterAndTmpView ChoosePrinterAndTmpView1 = new ChoosePrinterAndTmpView();

        public DeliveryPrintView() : base("打印发货单")
        {
            AddChooser(ChooseSalerView1);
            AddChooser(ChoosePrinterAndTmpView1);
        }

        protected override string Check()
        {
            return Presenter.CheckSaler() + Presenter.CheckPrinterAndTmp();
        }

        protected override string DoPrint(bool isView)
        {
            if (isView)
            {
                Presenter.DeliveryPrintedView(_billOrderList, chkMergePrint.Checked);
            }
            else
            {
                Presenter.DeliveryPrinted(_billOrderList, chkMergePrint.Checked);
            }
            return string.Empty;
        }
    }

    public class DeliveryAndLogisticsSinglePrintView : LogisticsSinglePrintView
    {
        public readonly ChoosePrinterAndTmpView ChoosePrinterAndTmpView1 = new ChoosePrinterAndTmpView();

        public DeliveryAndLogisticsSinglePrintView() : base("打印快递单+发货单")
        {
            AddChooser(ChoosePrinterAndTmpView1);
        }

        protected override string Check()
        {
            return base.Check() + Presenter.CheckPrinterAndTmp();
        }

        /// <summary>
        /// 先打快递单（分配运单号），成功后打发货单
        /// </summary>
        protected override string DoPrint(bool isView)
        {
            string error = base.DoPrint(isView);
            if (string.IsNullOrEmpty(error))
            {
                if (isView)
                {
                    Presenter.DeliveryPrintedView(_billOrderList, chkMergePrint.Checked);
                }
                else
                {
                    Presenter.DeliveryPrinted(_billOrderList, chkMergePrint.Checked);
                }
            }
            return error;
        }
    }

    /// <summary>
    /// 发货人选择：所有发货人，默认发货人预选；管理发货人
    /// </summary>
    public class ChooseSalerView : XtraUserControl
    {
        private readonly ComboBox cmbDeliver = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(75, 5), Width = 310 };
        private readonly Button btnManage = new Button { Text = "管理发货人", Location = new Point(75, 32), Width = 100 };

        public IChooseSalerPresenter Presenter { get; set; }

        public ChooseSalerView()
        {
            Size = new Size(400, 60);
            Controls.Add(new Label { Text = "发货人", Location = new Point(5, 8), AutoSize = true });
            Controls.Add(cmbDeliver);
            Controls.Add(btnManage);
            btnManage.Click += delegate { Presenter.OnChooseDeliver(); };
        }

        public void InitalView(IList<Bill_deliveryAddress> addresses, Bill_deliveryAddress defaultAddress)
        {
            List<Bean> beans = new List<Bean>();
            foreach (Bill_deliveryAddress address in addresses)
            {
                beans.Add(new Bean(address.Contact + " " + GetSimpleAddress(address), address.Id.ToString()));
            }
            cmbDeliver.DataSource = beans;
            cmbDeliver.DisplayMember = "Name";
            cmbDeliver.ValueMember = "Value";
            if (defaultAddress != null)
            {
                cmbDeliver.SelectedValue = defaultAddress.Id.ToString();
            }
            _addresses = addresses;
        }

        private IList<Bill_deliveryAddress> _addresses = new List<Bill_deliveryAddress>();

        private static string GetSimpleAddress(Bill_deliveryAddress bill)
        {
            return (bill.Province + " " + bill.City + " " + bill.District + " " + bill.Streetaddress).Trim();
        }

        /// <summary>
        /// 给每个订单记下所选发货人
        /// </summary>
        public IList<Bill_order> GetOrder(IList<Bill_order> orderList)
        {
            int id = DataConvert.ToInt(cmbDeliver.SelectedValue);
            foreach (Bill_deliveryAddress address in _addresses)
            {
                if (address.Id == id)
                {
                    foreach (Bill_order order in orderList)
                    {
                        order.Deliveryaddressid = id;
                        order.Deliveryaddress = GetSimpleAddress(address);
                    }
                }
            }
            return orderList;
        }

        public string Check()
        {
            return cmbDeliver.SelectedIndex < 0 ? "请选择发货人!" : string.Empty;
        }
    }

    /// <summary>
    /// 发货单打印机与发货单模板
    /// </summary>
    public class ChoosePrinterAndTmpView : XtraUserControl
    {
        private readonly ComboBox cmbPrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(95, 5), Width = 290 };
        private readonly ComboBox cmbInvoiceTmp = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(95, 33), Width = 290 };

        public IChoosePrinterAndTmpPresenter Presenter { get; set; }

        public ChoosePrinterAndTmpView()
        {
            Size = new Size(400, 62);
            Controls.Add(new Label { Text = "发货单打印机", Location = new Point(5, 8), AutoSize = true });
            Controls.Add(new Label { Text = "发货单模板", Location = new Point(5, 36), AutoSize = true });
            Controls.Add(cmbPrinter);
            Controls.Add(cmbInvoiceTmp);
        }

        public void InitialView(Bill_printSet printSet, IList<string> printers, IList<Sys_invoiceTmp> invoiceTmps)
        {
            foreach (string printer in printers)
            {
                cmbPrinter.Items.Add(printer);
            }
            cmbInvoiceTmp.DisplayMember = "Tmpname";
            cmbInvoiceTmp.ValueMember = "Id";
            cmbInvoiceTmp.DataSource = new List<Sys_invoiceTmp>(invoiceTmps);
            if (printSet != null)
            {
                cmbPrinter.SelectedItem = printSet.Invoicetmpprinter;
                cmbInvoiceTmp.SelectedValue = printSet.Defaultinvoicetmpid;
            }
            if (cmbPrinter.SelectedIndex < 0 && cmbPrinter.Items.Count > 0)
            {
                cmbPrinter.SelectedIndex = 0;
            }
        }

        public string Printer
        {
            get { return cmbPrinter.Text; }
        }

        public string InvoiceTmp
        {
            get { return cmbInvoiceTmp.Text; }
        }

        public int InvoiceTmpId
        {
            get { return DataConvert.ToInt(cmbInvoiceTmp.SelectedValue); }
        }

        /// <summary>
        /// 每单一个打印单号（已打印过发货单的沿用）
        /// </summary>
        public Dictionary<string, IList<Bill_order>> SeperateOrderLogisticNo(IList<Bill_order> orders)
        {
            Dictionary<string, IList<Bill_order>> result = new Dictionary<string, IList<Bill_order>>();
            long deliverPrintNo = DataConvert.ToLong(Presenter.GetLastDeliverPrintNo());
            foreach (Bill_order order in orders)
            {
                if (string.IsNullOrEmpty(order.Deliveryprintno))
                {
                    deliverPrintNo++;
                    order.Deliveryprintno = string.Format("{0:d9}", deliverPrintNo);
                }
                if (!result.ContainsKey(order.Deliveryprintno))
                {
                    result[order.Deliveryprintno] = new List<Bill_order>();
                }
                result[order.Deliveryprintno].Add(order);
            }
            Presenter.SaveLastDeliverPrintNo(string.Format("{0:d9}", deliverPrintNo));
            return result;
        }

        /// <summary>
        /// 合并：收货人、手机、地区、地址都相同的订单共用一个打印单号
        /// </summary>
        public Dictionary<string, IList<Bill_order>> UniteOrderLogisticNo(IList<Bill_order> orders)
        {
            Dictionary<string, string> printNoOfReceiver = new Dictionary<string, string>();
            foreach (Bill_order order in orders)
            {
                string key = order.Shopid + "_" + order.Receivername + "_" + order.Receivermobile + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress;
                if (printNoOfReceiver.ContainsKey(key))
                {
                    order.Deliveryprintno = printNoOfReceiver[key];
                }
                else
                {
                    order.Deliveryprintno = string.Empty;
                    SeperateOrderLogisticNo(new List<Bill_order> { order });
                    printNoOfReceiver[key] = order.Deliveryprintno;
                }
            }
            return SeperateOrderLogisticNo(orders);
        }
    }

    /// <summary>
    /// 买家留言设置：打印快递单时是否提示买家留言与卖家备注
    /// </summary>
    public class BuyerMessageView : XtraForm
    {
        private readonly CheckBox chkShowMessage = new CheckBox { Text = "所选订单中有买家留言或卖家备注，打印时提示", Location = new Point(20, 20), AutoSize = true };

        public IOrderListPresenter Presenter { get; set; }

        public BuyerMessageView()
        {
            Text = "买家留言";
            ClientSize = new Size(360, 100);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ToolServer.ToolBoxIcon;
            Button btnOk = new Button { Text = "确定", Location = new Point(180, 60), Width = 75 };
            Button btnCancel = new Button { Text = "取消", Location = new Point(265, 60), Width = 75 };
            btnOk.Click += delegate { Presenter.SetBuyerMessage(chkShowMessage.Checked); DialogResult = DialogResult.OK; };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            Controls.AddRange(new Control[] { chkShowMessage, btnOk, btnCancel });
            Load += delegate { chkShowMessage.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true")); };
        }
    }

    /// <summary>
    /// 打印设置：快递单打印机与默认快递单模板，发货单打印机与默认发货单模板，默认发货人
    /// </summary>
    public class PrintSetView : XtraForm
    {
        private readonly ComboBox cmbLogisticsPrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 15), Width = 250 };
        private readonly ComboBox cmbShipTemplate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 45), Width = 250 };
        private readonly ComboBox cmbInvoicePrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 75), Width = 250 };
        private readonly ComboBox cmbInvoiceTmp = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 105), Width = 250 };
        private readonly ComboBox cmbDeliver = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 135), Width = 250 };
        private Bill_printSet _printSet;

        public IPrintSetPresenter Presenter { get; set; }

        public PrintSetView()
        {
            Text = "打印设置";
            ClientSize = new Size(390, 210);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ToolServer.ToolBoxIcon;
            string[] labels = { "快递单打印机", "默认快递单模板", "发货单打印机", "默认发货单模板", "默认发货人" };
            for (int i = 0; i < labels.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(15, 18 + 30 * i), AutoSize = true });
            }
            Button btnSave = new Button { Text = "确定", Location = new Point(210, 170), Width = 75 };
            Button btnCancel = new Button { Text = "取消", Location = new Point(295, 170), Width = 75 };
            btnSave.Click += btnSave_Click;
            btnCancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { cmbLogisticsPrinter, cmbShipTemplate, cmbInvoicePrinter, cmbInvoiceTmp, cmbDeliver, btnSave, btnCancel });
        }

        public void InitalView(Bill_printSet printSet, IList<Bill_deliveryAddress> delivers, IList<Sys_shipTemplate> shipTemplates, IList<string> printers, IList<Sys_invoiceTmp> invoiceTmps)
        {
            _printSet = printSet ?? new Bill_printSet();
            foreach (string printer in printers)
            {
                cmbLogisticsPrinter.Items.Add(printer);
                cmbInvoicePrinter.Items.Add(printer);
            }
            cmbShipTemplate.DisplayMember = "ShipTemplateName";
            cmbShipTemplate.ValueMember = "Id";
            cmbShipTemplate.DataSource = new List<Sys_shipTemplate>(shipTemplates);
            cmbInvoiceTmp.DisplayMember = "Tmpname";
            cmbInvoiceTmp.ValueMember = "Id";
            cmbInvoiceTmp.DataSource = new List<Sys_invoiceTmp>(invoiceTmps);
            List<Bean> deliverBeans = new List<Bean>();
            foreach (Bill_deliveryAddress deliver in delivers)
            {
                deliverBeans.Add(new Bean(deliver.Contact + " " + deliver.Province + deliver.City + deliver.District + deliver.Streetaddress, deliver.Id.ToString()));
                if (deliver.Isdefault)
                {
                    _defaultDeliver = deliver.Id.ToString();
                }
            }
            cmbDeliver.DataSource = deliverBeans;
            cmbDeliver.DisplayMember = "Name";
            cmbDeliver.ValueMember = "Value";
            Load += delegate
            {
                cmbLogisticsPrinter.SelectedItem = _printSet.Logisticsprinters;
                cmbInvoicePrinter.SelectedItem = _printSet.Invoicetmpprinter;
                if (_printSet.Defaultlogisticsid > 0)
                {
                    cmbShipTemplate.SelectedValue = _printSet.Defaultlogisticsid;
                }
                if (_printSet.Defaultinvoicetmpid > 0)
                {
                    cmbInvoiceTmp.SelectedValue = _printSet.Defaultinvoicetmpid;
                }
                if (_defaultDeliver != null)
                {
                    cmbDeliver.SelectedValue = _defaultDeliver;
                }
            };
        }

        private string _defaultDeliver;

        private void btnSave_Click(object sender, EventArgs e)
        {
            _printSet.Usemultiprinter = false;
            _printSet.Logisticsprinters = cmbLogisticsPrinter.Text;
            _printSet.Defaultlogisticsid = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
            _printSet.Invoicetmpprinter = cmbInvoicePrinter.Text;
            _printSet.Defaultinvoicetmpid = DataConvert.ToInt(cmbInvoiceTmp.SelectedValue);
            _printSet.Modifytime = DateTime.Now;
            Presenter.SavePrintSet(_printSet);
            if (cmbDeliver.SelectedValue != null)
            {
                Presenter.SaveDefaultDeliver(DataConvert.ToInt(cmbDeliver.SelectedValue));
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
