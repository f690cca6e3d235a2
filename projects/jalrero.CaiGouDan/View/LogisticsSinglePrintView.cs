// LogisticsSinglePrintView: the express-slip print window (打印快递单) and, with the delivery-note printer and template below it, the combined one (套打)
// that OrdersPrintPresenter opens; no part of this tool holds them (the Taobao tool's, part 137 and its written DeliveryAndLogisticsSinglePrintView,
// host its sender and template presenters), written in its plainest form from the presenter's calls: the chosen purchase orders, 快递单模板,
// 打印机, 发货人, 起始运单号 (the template's next number on that printer), 合并打印, 打印预览 and 立即打印.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.Presenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.CaiGouDan.View
{
    public class LogisticsSinglePrintView : XtraForm
    {
        private readonly DataGridView dgvOrders = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        protected readonly Panel plSettings = new Panel { Dock = DockStyle.Bottom, Height = 110 };
        private readonly ComboBox cmbShipTemplate = new ComboBox { Name = "cmbShipTemplate", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(85, 8), Width = 220, DisplayMember = "ShipTemplateName" };
        private readonly ComboBox cmbPrinter = new ComboBox { Name = "cmbPrinter", Location = new Point(400, 8), Width = 200 };
        private readonly ComboBox cmbSender = new ComboBox { Name = "cmbSender", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(85, 40), Width = 220, DisplayMember = "Contact" };
        private readonly TextBox txtFirstNo = new TextBox { Name = "txtFirstNo", Location = new Point(400, 40), Width = 200 };
        private readonly CheckBox chkMergePrint = new CheckBox { Name = "chkMergePrint", Text = "合并打印（同一收货人的订单打一张）", Location = new Point(10, 75), AutoSize = true };
        private IList<Bill_order> _billOrderList = new List<Bill_order>();

        public OrdersPrintPresenter Presenter { get; set; }

        /// <summary>
        /// 套打时的发货单打印机与模板（ChoosePrinterAndTmpPresenter 填写）
        /// </summary>
        public ChoosePrinterAndTmpView ChoosePrinterAndTmpView1 { get; private set; }

        public LogisticsSinglePrintView(bool withDelivery)
        {
            Name = GetType().Name;
            Text = withDelivery ? "套打（快递单与发货单）" : "打印快递单";
            ClientSize = new Size(720, withDelivery ? 470 : 400);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            dgvOrders.Columns.Add("ordercode", "订单编号");
            dgvOrders.Columns.Add("receivername", "收货人");
            dgvOrders.Columns.Add("address", "收货地址");
            dgvOrders.Columns.Add("logisticsno", "运单号");
            dgvOrders.Columns.Add("template", "快递单模板");
            plSettings.Controls.Add(new Label { Text = "快递单模板", Location = new Point(10, 11), AutoSize = true });
            plSettings.Controls.Add(new Label { Text = "打印机", Location = new Point(330, 11), AutoSize = true });
            plSettings.Controls.Add(new Label { Text = "发货人", Location = new Point(10, 43), AutoSize = true });
            plSettings.Controls.Add(new Label { Text = "起始运单号", Location = new Point(330, 43), AutoSize = true });
            plSettings.Controls.AddRange(new Control[] { cmbShipTemplate, cmbPrinter, cmbSender, txtFirstNo, chkMergePrint });
            cmbShipTemplate.SelectedIndexChanged += delegate { ShowNextLogisticsNo(); };
            cmbPrinter.TextChanged += delegate { ShowNextLogisticsNo(); };
            Panel plButtons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            SimpleButton btnPrintView = new SimpleButton { Name = "btnPrintView", Text = "打印预览", Location = new Point(450, 8), Size = new Size(80, 25) };
            SimpleButton btnPrint = new SimpleButton { Name = "btnPrint", Text = "立即打印", Location = new Point(540, 8), Size = new Size(80, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(630, 8), Size = new Size(80, 25) };
            btnPrintView.Click += btnPrintView_Click;
            btnPrint.Click += btnPrint_Click;
            btnCancel.Click += delegate { Close(); };
            plButtons.Controls.AddRange(new Control[] { btnPrintView, btnPrint, btnCancel });
            Controls.Add(dgvOrders);
            if (withDelivery)
            {
                ChoosePrinterAndTmpView1 = new ChoosePrinterAndTmpView { Dock = DockStyle.Bottom };
                Controls.Add(ChoosePrinterAndTmpView1);
            }
            Controls.Add(plSettings);
            Controls.Add(plButtons);
        }

        /// <summary>
        /// 初始化：订单、模板（默认为打印设置中的默认快递单模板）、打印机（默认为打印设置中的快递单打印机）、发货人（默认发货人）
        /// </summary>
        public void InitView(IList<Bill_order> billOrderList, IList<Sys_shipTemplate> templates, IList<string> printers, IList<Bill_deliveryAddress> senders, Bill_printSet printSet)
        {
            _billOrderList = billOrderList;
            dgvOrders.Rows.Clear();
            foreach (Bill_order order in billOrderList)
            {
                dgvOrders.Rows.Add(order.Ordercode, order.Receivername, order.Receiverdistrict + order.Receiverstreetaddress, order.Logisticsno, order.Logisticsprinttmpname);
            }
            cmbPrinter.Items.AddRange(printers.Cast<object>().ToArray());
            cmbPrinter.Text = printSet != null && !string.IsNullOrEmpty(printSet.Logisticsprinters) ? printSet.Logisticsprinters : printers.FirstOrDefault();
            cmbSender.DataSource = new List<Bill_deliveryAddress>(senders ?? new List<Bill_deliveryAddress>());
            cmbSender.SelectedItem = (senders ?? new List<Bill_deliveryAddress>()).FirstOrDefault(s => s.Isdefault);
            cmbShipTemplate.DataSource = new List<Sys_shipTemplate>(templates ?? new List<Sys_shipTemplate>());
            cmbShipTemplate.SelectedItem = (templates ?? new List<Sys_shipTemplate>()).FirstOrDefault(t => printSet != null && t.Id == printSet.Defaultlogisticsid) ?? cmbShipTemplate.SelectedItem;
        }

        private void ShowNextLogisticsNo()
        {
            Sys_shipTemplate template = cmbShipTemplate.SelectedItem as Sys_shipTemplate;
            txtFirstNo.Enabled = template != null && !template.IsDzmd;
            txtFirstNo.Text = template == null || template.IsDzmd || Presenter == null ? string.Empty : Presenter.GetNextLogisticsNo(template, cmbPrinter.Text);
        }

        protected virtual string PrintLogistics(IList<Bill_order> billOrderList, bool isView)
        {
            Bill_deliveryAddress sender = cmbSender.SelectedItem as Bill_deliveryAddress;
            return Presenter.LogisticsPrinted(billOrderList, cmbShipTemplate.SelectedItem as Sys_shipTemplate, cmbPrinter.Text.Trim(), sender == null ? 0 : sender.Id,
                txtFirstNo.Text.Trim(), chkMergePrint.Checked, isView);
        }

        private void Print(bool isView)
        {
            string msg = PrintLogistics(_billOrderList, isView);
            if (ChoosePrinterAndTmpView1 != null)
            {
                msg += Presenter.DeliveryPrinted(_billOrderList, chkMergePrint.Checked, isView);
            }
            if (!string.IsNullOrEmpty(msg))
            {
                XtraMessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            if (!isView)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void btnPrintView_Click(object sender, EventArgs e)
        {
            Print(true);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print(false);
        }
    }

    /// <summary>
    /// 多台打印机打印快递单（打印设置中选了多台打印机时）：每个订单用其打印信息中的模板与打印机
    /// </summary>
    public class LogisticsPluralityPrintView : LogisticsSinglePrintView
    {
        public LogisticsPluralityPrintView(bool withDelivery) : base(withDelivery)
        {
            Text = withDelivery ? "套打（多台打印机）" : "打印快递单（多台打印机）";
            plSettings.Controls.Clear();
            plSettings.Controls.Add(new Label { Text = "每个订单按其打印信息（快递单模板、打印机）打印；未设置的请先“批量修改 → 打印信息”。", Location = new Point(10, 11), AutoSize = true });
            plSettings.Height = 35;
        }

        protected override string PrintLogistics(IList<Bill_order> billOrderList, bool isView)
        {
            return Presenter.LogisticsPluralityPrinted(billOrderList, isView);
        }
    }
}
