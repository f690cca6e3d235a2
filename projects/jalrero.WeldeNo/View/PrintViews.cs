// The print dialogs that this tool's OrdersPrintPresenter opens (快递单, 快递单 by several printers, 发货单, 快递单+发货单) and the choosers they hold
// (发货人, 发货单打印机与模板); no part of this tool holds them. Written in their plainest form after the Ixvonex tool's (projects/jalrero.IxvonexOrderPrint,
// itself after parts 127 and 246): the chosen orders with their waybill numbers, the choosers, 合并打印, 打印 / 预览 / 取消, each handing its print to
// the presenter (its halves in part 215: LogisticsPrinted, LogisticsPrintedView, LogisticsPrintedViewDzmd).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.WeldeNo.View
{
    /// <summary>
    /// 打印窗体的共同部分：订单列表（含运单号）、合并打印、打印/预览/取消
    /// </summary>
    public abstract class OrdersPrintDialog : XtraForm
    {
        protected readonly DataGridView dgvOrders = new DataGridView { Dock = DockStyle.Top, Height = 180, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        protected readonly FlowLayoutPanel panelChoose = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true };
        protected readonly CheckBox chkMergePrint = new CheckBox { Text = "合并打印（收货人相同的订单打在一张上）", AutoSize = true };
        private readonly Label lblMsg = new Label { AutoSize = true, ForeColor = Color.Red };
        private readonly Button btnPrint = new Button { Text = "打印", Width = 80 };
        private readonly Button btnPrintView = new Button { Text = "预览", Width = 80 };
        private readonly Button btnCancle = new Button { Text = "取消", Width = 80 };
        protected IList<Bill_order> _billOrderList;

        public IOrdersPrintPresenter Presenter { get; set; }

        protected OrdersPrintDialog(string title)
        {
            Text = title;
            ClientSize = new Size(760, 640);
            StartPosition = FormStartPosition.CenterParent;
            dgvOrders.Columns.Add("OrderCode", "订单编号");
            dgvOrders.Columns.Add("Receiver", "收货人");
            dgvOrders.Columns.Add("Address", "收货地址");
            dgvOrders.Columns.Add("LogisticsCompany", "快递公司");
            dgvOrders.Columns.Add("LogisticsNo", "运单号");
            FlowLayoutPanel panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            panelButtons.Controls.AddRange(new Control[] { btnCancle, btnPrintView, btnPrint, lblMsg });
            Controls.Add(panelChoose);
            Controls.Add(panelButtons);
            Controls.Add(dgvOrders);
            btnPrint.Click += delegate { Print(false); };
            btnPrintView.Click += delegate { Print(true); };
            btnCancle.Click += delegate { Close(); };
            // the choosers scale themselves to the font as they are made (under Mono wider and taller than designed): the window takes them whole
            Load += delegate { ClientSize += new Size(Math.Max(0, panelChoose.PreferredSize.Width - panelChoose.Width), Math.Max(0, panelChoose.PreferredSize.Height - panelChoose.Height)); };
        }

        protected void AddChooser(Control chooser)
        {
            panelChoose.Controls.Add(chooser);
        }

        public void InitView(IList<Bill_order> billOrderList)
        {
            _billOrderList = billOrderList;
            lblMsg.Text = string.Empty;
            if (!panelChoose.Controls.Contains(chkMergePrint))
            {
                panelChoose.Controls.Add(chkMergePrint);
            }
            FillGrid(billOrderList);
        }

        private void FillGrid(IEnumerable<Bill_order> orders)
        {
            dgvOrders.Rows.Clear();
            foreach (Bill_order order in orders)
            {
                dgvOrders.Rows.Add(order.Ordercode, order.Receivername, order.Receiverdistrict + " " + order.Receiverstreetaddress, order.Logisticscompany, order.Logisticsno);
            }
        }

        /// <summary>
        /// 打印后显示各订单取得的运单号（键为打印单号）
        /// </summary>
        public void RefDataGrid(IDictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            List<Bill_order> orders = new List<Bill_order>();
            foreach (IList<Bill_order> list in dicPrintNoAndOrderList.Values)
            {
                orders.AddRange(list);
            }
            FillGrid(orders);
        }

        public void ShowMsg(string message)
        {
            lblMsg.Text = message;
        }

        private void Print(bool isView)
        {
            string error = Check();
            if (!string.IsNullOrEmpty(error))
            {
                XtraMessageBox.Show(error.Trim('，', ','), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            lblMsg.Text = string.Empty;
            DoPrint(isView);
        }

        /// <summary>
        /// 打印前的检查，返回错误（空为通过）
        /// </summary>
        protected abstract string Check();

        protected abstract void DoPrint(bool isView);
    }

    /// <summary>
    /// 打印快递单：发货人、快递单模板与打印机、运单号（ShipTmpAndLogisticNoView，part 131）
    /// </summary>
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
            int count = Presenter.ShipTmpAndLogisticNoPresenter.GetTotalPrintCount(_billOrderList, chkMergePrint.Checked);
            chkMergePrint.Text = (chkMergePrint.Checked ? "合并打印(合并后共" : "拆分打印(拆分后共") + count + ")单";
        }

        protected override string Check()
        {
            return Presenter.ShipTmpAndLogisticNoPresenter.Check() + Presenter.ChooseSalerPresenter.Check();
        }

        /// <summary>
        /// 电子面单模板向电子面单接口取号后打印；普通模板用面板里的运单号（自动生成或输入）打印
        /// </summary>
        protected override void DoPrint(bool isView)
        {
            Sys_shipTemplate template = Presenter.ShipTmpAndLogisticNoPresenter.ShipTemplate;
            if (Presenter.ShipTmpAndLogisticNoPresenter.IsDzmd(template.ShipTemplateName))
            {
                Presenter.LogisticsPrintedViewDzmd(template.Shipcompanyname, _billOrderList, chkMergePrint.Checked, IsLogisticsAndDelivery, isView, true);
            }
            else if (isView)
            {
                Presenter.LogisticsPrintedView(_billOrderList, chkMergePrint.Checked, IsLogisticsAndDelivery);
            }
            else
            {
                Presenter.LogisticsPrinted(_billOrderList, chkMergePrint.Checked);
            }
        }

        protected virtual bool IsLogisticsAndDelivery
        {
            get { return false; }
        }
    }

    /// <summary>
    /// 打印快递单+发货单：快递单打完（运单号已定）再打发货单
    /// </summary>
    public class DeliveryAndLogisticsSinglePrintView : LogisticsSinglePrintView
    {
        public readonly ChoosePrinterAndTmpView ChoosePrinterAndTmpView1 = new ChoosePrinterAndTmpView();

        public DeliveryAndLogisticsSinglePrintView() : base("打印快递单+发货单")
        {
            AddChooser(ChoosePrinterAndTmpView1);
        }

        protected override bool IsLogisticsAndDelivery
        {
            get { return true; }
        }

        protected override string Check()
        {
            return base.Check() + Presenter.ChoosePrinterAndTmpPresenter.Check();
        }

        protected override void DoPrint(bool isView)
        {
            base.DoPrint(isView);
            Presenter.DeliveryPrinted(_billOrderList, chkMergePrint.Checked, isView);
        }
    }

    /// <summary>
    /// 多台打印机打印快递单：每个快递单模板用它设置的打印机（打印机与模板的对应），运单号由面板给出
    /// </summary>
    public class LogisticsPrintSetView : LogisticsSinglePrintView
    {
        public LogisticsPrintSetView() : base("多台打印机打印快递单")
        {
        }

        protected override void DoPrint(bool isView)
        {
            Sys_shipTemplate template = Presenter.ShipTmpAndLogisticNoPresenter.ShipTemplate;
            if (Presenter.ShipTmpAndLogisticNoPresenter.IsDzmd(template.ShipTemplateName))
            {
                Presenter.LogisticsPrintedViewDzmd(template.Shipcompanyname, _billOrderList, chkMergePrint.Checked, false, isView, false);
                return;
            }
            base.DoPrint(isView);
        }
    }

    /// <summary>
    /// 打印发货单：发货人、发货单打印机与模板
    /// </summary>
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
            return Presenter.ChooseSalerPresenter.Check() + Presenter.ChoosePrinterAndTmpPresenter.Check();
        }

        protected override void DoPrint(bool isView)
        {
            Presenter.DeliveryPrinted(_billOrderList, chkMergePrint.Checked, isView);
            if (!isView)
            {
                Close();
            }
        }
    }

    /// <summary>
    /// 发货人选择：所有发货人，默认发货人预选；管理发货人
    /// </summary>
    public class ChooseSalerView : XtraUserControl
    {
        private readonly ComboBox cmbDeliver = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(75, 5), Width = 400 };
        private IList<Bill_deliveryAddress> _addresses = new List<Bill_deliveryAddress>();

        public IChooseSalerPresenter Presenter { get; set; }

        public ChooseSalerView()
        {
            Size = new Size(720, 32);
            Controls.Add(new Label { Text = "发货人", Location = new Point(5, 8), AutoSize = true });
            Controls.Add(cmbDeliver);
        }

        public void InitalView(IList<Bill_deliveryAddress> addresses, Bill_deliveryAddress defaultAddress)
        {
            _addresses = addresses ?? new List<Bill_deliveryAddress>();
            List<Bean> beans = new List<Bean>();
            foreach (Bill_deliveryAddress address in _addresses)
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
        }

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
            foreach (Bill_order order in orderList)
            {
                order.Deliveryaddressid = id;
            }
            return orderList;
        }

        public string Check()
        {
            return cmbDeliver.SelectedIndex < 0 ? "请选择发货人，" : string.Empty;
        }
    }

    /// <summary>
    /// 发货单打印机与发货单模板
    /// </summary>
    public class ChoosePrinterAndTmpView : XtraUserControl
    {
        private readonly ComboBox cmbPrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(95, 5), Width = 380 };
        private readonly ComboBox cmbInvoiceTmp = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(95, 33), Width = 380 };

        public ChoosePrinterAndTmpView()
        {
            Size = new Size(720, 62);
            Controls.Add(new Label { Text = "发货单打印机", Location = new Point(5, 8), AutoSize = true });
            Controls.Add(new Label { Text = "发货单模板", Location = new Point(5, 36), AutoSize = true });
            Controls.Add(cmbPrinter);
            Controls.Add(cmbInvoiceTmp);
        }

        public void InitialView(Bill_printSet printSet, IList<string> printers, IList<Sys_invoiceTmp> invoiceTmps)
        {
            cmbPrinter.Items.Clear();
            foreach (string printer in printers)
            {
                cmbPrinter.Items.Add(printer);
            }
            cmbInvoiceTmp.DisplayMember = "Tmpname";
            cmbInvoiceTmp.ValueMember = "Id";
            cmbInvoiceTmp.DataSource = new List<Sys_invoiceTmp>(invoiceTmps ?? new List<Sys_invoiceTmp>());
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
    }

    /// <summary>
    /// 快递到达地检查：无法到达的订单在前，可改状态；打印全部、跳过无法到达的（ReturnDic：被剔除的订单）或取消。
    /// Taken from the Haoshiqi tool's copy (projects/jalrero.BRINERENOrderPrint/View), with the SF check's list form.
    /// </summary>
    public class ProvincesOrderListView : Form
    {
        private const string Reached = "可以到达";
        private const string NotReached = "无法到达";
        private readonly DataGridView dataGridView1 = new DataGridView { Location = new Point(12, 12), Size = new Size(760, 330), AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly Button btnPrintAll = new Button { Location = new Point(12, 352), Width = 200 };
        private readonly Button btnPrintRight = new Button { Location = new Point(222, 352), Width = 220 };
        private readonly Button btnCancle = new Button { Location = new Point(452, 352), Width = 120 };

        public string ReturnValue { get; protected set; }

        public Dictionary<Bill_order, bool> ReturnDic { get; protected set; }

        public ProvincesOrderListView()
        {
            this.Text = "快递到达地检查";
            this.ClientSize = new Size(784, 390);
            this.StartPosition = FormStartPosition.CenterParent;
            dataGridView1.Columns.Add("orderCode", "订单编号");
            dataGridView1.Columns.Add("buyerNick", "买家");
            dataGridView1.Columns.Add("receiveDistrict", "收货地址");
            dataGridView1.Columns.Add("Can", "可到达");
            dataGridView1.Columns.Add("Cannot", "不可到达");
            dataGridView1.Columns.Add("Reason", "原因");
            DataGridViewComboBoxColumn status = new DataGridViewComboBoxColumn { Name = "status", HeaderText = "状态" };
            status.Items.AddRange(Reached, NotReached);
            dataGridView1.Columns.Insert(3, status);
            this.Controls.AddRange(new Control[] { dataGridView1, btnPrintAll, btnPrintRight, btnCancle });
            btnPrintAll.Click += (s, e) => Close("PRINTALL");
            btnPrintRight.Click += btnPrintRight_Click;
            btnCancle.Click += (s, e) => Close("CANCLE");
        }

        public void showView(Dictionary<Bill_order, bool> dicList, Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> DicInfo, Dictionary<Bill_order, string> DicReason, bool isPrint)
        {
            this.ReturnDic = dicList;
            this.ReturnValue = null;
            string job = isPrint ? "打印" : "预览";
            btnPrintAll.Text = job + "全部，忽略提示";
            btnPrintRight.Text = "继续" + job + "，跳过无法到达订单";
            btnCancle.Text = "取消" + job;
            dataGridView1.Rows.Clear();
            foreach (bool reached in new[] { false, true })
            {
                foreach (Bill_order item in dicList.Keys)
                {
                    if (dicList[item] != reached)
                    {
                        continue;
                    }
                    DataGridViewRow row = dataGridView1.Rows[dataGridView1.Rows.Add()];
                    row.Tag = item;
                    row.Cells["orderCode"].Value = item.Ordercode;
                    row.Cells["buyerNick"].Value = item.Buyernick;
                    row.Cells["receiveDistrict"].Value = item.Receiverdistrict + " " + item.Receiverstreetaddress;
                    row.Cells["status"].Value = reached ? Reached : NotReached;
                    if (DicInfo.ContainsKey(item))
                    {
                        row.Cells["Can"].Value = DicInfo[item].CoverRemark;
                        row.Cells["Cannot"].Value = DicInfo[item].UncoverRemark;
                    }
                    if (DicReason.ContainsKey(item))
                    {
                        row.Cells["Reason"].Value = DicReason[item];
                    }
                    if (!reached && string.IsNullOrEmpty(DataConvert.ToString(row.Cells["Can"].Value)) && string.IsNullOrEmpty(DataConvert.ToString(row.Cells["Cannot"].Value)))
                    {
                        row.Cells["Cannot"].Value = "该区（县）无法派送";
                    }
                }
            }
            this.ShowDialog();
        }

        /// <summary>
        /// 顺丰：wrongList 无法到达（原因为订单的 ErrorMsg），rightList 可以到达
        /// </summary>
        public void showSFView(IList<Bill_order> rightList, IList<Bill_order> wrongList)
        {
            Dictionary<Bill_order, bool> dicList = new Dictionary<Bill_order, bool>();
            Dictionary<Bill_order, string> dicReason = new Dictionary<Bill_order, string>();
            foreach (Bill_order item in wrongList)
            {
                dicList[item] = false;
                dicReason[item] = item.ErrorMsg;
            }
            foreach (Bill_order item in rightList ?? new List<Bill_order>())
            {
                dicList[item] = true;
            }
            showView(dicList, new Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner>(), dicReason, true);
        }

        private void btnPrintRight_Click(object sender, EventArgs e)
        {
            this.ReturnDic = new Dictionary<Bill_order, bool>();
            foreach (DataGridViewRow item in dataGridView1.Rows)
            {
                if (DataConvert.ToString(item.Cells["status"].Value) != Reached)
                {
                    this.ReturnDic[(Bill_order)item.Tag] = false;
                }
            }
            Close("PRINTRIGHT");
        }

        private void Close(string returnValue)
        {
            this.ReturnValue = returnValue;
            this.Close();
        }
    }
}
