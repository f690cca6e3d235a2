// The print dialogs that OrdersPrintPresenter opens (no part of this tool holds them), written from its calls in their plainest form:
// LogisticsSinglePrintView (express slips: printer, template, sender; the orders grouped by print number as RefDataGrid shows them; 打印/预览;
// ShowMsg), the dialogs its e-waybill half names for combined and multi-printer printing (DeliveryAndLogisticsSinglePrintView,
// LogisticsPrintSetView, LogisticsPluralityPrintView: the same dialog), and DeliveryPrintView (delivery notes: printer, template, sender).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IPresenter;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.DDDDOrderPrint.View
{
    /// <summary>
    /// 打印对话框的共同部分：打印机、模板、发件人和订单列表
    /// </summary>
    public class PrintDialogBase : XtraForm
    {
        protected ComboBox cmbPrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 12), Width = 220 };
        protected ComboBox cmbTemplate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 42), Width = 220 };
        protected ComboBox cmbSender = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 72), Width = 220 };
        protected DataGridView dgvOrders = new DataGridView { Location = new Point(12, 104), Size = new Size(516, 190), ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
        protected IList<Bill_order> _orders = new List<Bill_order>();

        public IOrdersPrintPresenter Presenter { get; set; }

        public PrintDialogBase(string caption, string templateLabel)
        {
            Text = caption;
            ClientSize = new Size(540, 340);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "打印机", Location = new Point(12, 15), AutoSize = true });
            Controls.Add(new Label { Text = templateLabel, Location = new Point(12, 45), AutoSize = true });
            Controls.Add(new Label { Text = "发件人", Location = new Point(12, 75), AutoSize = true });
            Controls.Add(cmbPrinter);
            Controls.Add(cmbTemplate);
            Controls.Add(cmbSender);
            Controls.Add(dgvOrders);
            dgvOrders.Columns.Add("printNo", "打印编号");
            dgvOrders.Columns.Add("orderCode", "订单编号");
            dgvOrders.Columns.Add("receiverName", "收货人");
            dgvOrders.Columns.Add("logisticsNo", "运单号");
            dgvOrders.Columns[1].Width = 150;
            dgvOrders.Columns[3].Width = 130;
            AddButton("打印", 290, delegate { PrintOrders(false); });
            AddButton("预览", 370, delegate { PrintOrders(true); });
            AddButton("关闭", 450, delegate { Close(); });
            Icon = ToolServer.ToolBoxIcon;
        }

        private void AddButton(string text, int x, EventHandler click)
        {
            SimpleButton button = new SimpleButton { Text = text, Location = new Point(x, 304), Size = new Size(75, 25) };
            button.Click += click;
            Controls.Add(button);
        }

        protected void BindCommon(IList<Bill_order> orders, IList<string> printers, IList<Bill_deliveryAddress> senders)
        {
            _orders = orders;
            cmbPrinter.DataSource = new List<string>(printers ?? new List<string>());
            List<Bill_deliveryAddress> list = new List<Bill_deliveryAddress>(senders ?? new List<Bill_deliveryAddress>());
            cmbSender.DisplayMember = "Contact";
            cmbSender.DataSource = list;
            Bill_deliveryAddress defaultSender = list.FirstOrDefault(a => a.Isdefault);
            if (defaultSender != null)
            {
                cmbSender.SelectedItem = defaultSender;
            }
            dgvOrders.Rows.Clear();
            int printNo = 1;
            foreach (Bill_order order in orders)
            {
                dgvOrders.Rows.Add(printNo++, order.Ordercode, order.Receivername, order.Logisticsno);
            }
        }

        /// <summary>
        /// 按打印编号显示要打印的订单
        /// </summary>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> trades)
        {
            dgvOrders.Rows.Clear();
            foreach (KeyValuePair<string, IList<Bill_order>> trade in trades)
            {
                foreach (Bill_order order in trade.Value)
                {
                    dgvOrders.Rows.Add(trade.Key, order.Ordercode, order.Receivername, order.Logisticsno);
                }
            }
        }

        public void ShowMsg(string message)
        {
            XtraMessageBox.Show(message, "提示");
        }

        /// <summary>
        /// 所选的打印机和发件人是否齐全；订单带上所选的发件人
        /// </summary>
        protected bool CheckChoice()
        {
            if (cmbPrinter.SelectedItem == null)
            {
                XtraMessageBox.Show("尚未安装打印机，请先安装打印机！", "提示");
                return false;
            }
            if (cmbTemplate.SelectedItem == null)
            {
                XtraMessageBox.Show("请选择模板！", "提示");
                return false;
            }
            Bill_deliveryAddress sender = cmbSender.SelectedItem as Bill_deliveryAddress;
            foreach (Bill_order order in _orders)
            {
                order.Deliveryaddressid = sender == null ? 0 : sender.Id;
            }
            return true;
        }

        protected virtual void PrintOrders(bool isView)
        {
        }
    }

    /// <summary>
    /// 打印快递单
    /// </summary>
    public class LogisticsSinglePrintView : PrintDialogBase
    {
        public LogisticsSinglePrintView() : base("打印快递单", "快递单模板") { }

        public void InitView(IList<Bill_order> orders, IList<string> printers, IList<Sys_shipTemplate> templates, IList<Bill_deliveryAddress> senders)
        {
            BindCommon(orders, printers, senders);
            cmbTemplate.DisplayMember = "ShipTemplateName";
            cmbTemplate.DataSource = new List<Sys_shipTemplate>(templates ?? new List<Sys_shipTemplate>());
            Bill_printSet printSet = Presenter.GetPrintSet();
            if (printSet != null)
            {
                Sys_shipTemplate template = ((List<Sys_shipTemplate>)cmbTemplate.DataSource).FirstOrDefault(t => t.Id == printSet.Defaultlogisticsid);
                if (template != null)
                {
                    cmbTemplate.SelectedItem = template;
                }
                if (!string.IsNullOrEmpty(printSet.Logisticsprinters) && cmbPrinter.Items.Contains(printSet.Logisticsprinters))
                {
                    cmbPrinter.SelectedItem = printSet.Logisticsprinters;
                }
            }
        }

        protected override void PrintOrders(bool isView)
        {
            if (CheckChoice())
            {
                Presenter.LogisticsPrinted(_orders, (Sys_shipTemplate)cmbTemplate.SelectedItem, (string)cmbPrinter.SelectedItem, isView);
                if (!isView)
                {
                    DialogResult = DialogResult.OK;
                }
            }
        }
    }

    /// <summary>
    /// 快递单与发货单连打
    /// </summary>
    public class DeliveryAndLogisticsSinglePrintView : LogisticsSinglePrintView
    {
    }

    /// <summary>
    /// 批量打印快递单的设置
    /// </summary>
    public class LogisticsPrintSetView : LogisticsSinglePrintView
    {
    }

    /// <summary>
    /// 多台打印机打印快递单
    /// </summary>
    public class LogisticsPluralityPrintView : LogisticsSinglePrintView
    {
    }

    /// <summary>
    /// 打印发货单
    /// </summary>
    public class DeliveryPrintView : PrintDialogBase
    {
        public DeliveryPrintView() : base("打印发货单", "发货单模板") { }

        public void InitView(IList<Bill_order> orders, IList<string> printers, IList<string> templates, IList<Bill_deliveryAddress> senders)
        {
            BindCommon(orders, printers, senders);
            cmbTemplate.DataSource = new List<string>(templates ?? new List<string>());
            Bill_printSet printSet = Presenter.GetPrintSet();
            if (printSet != null && !string.IsNullOrEmpty(printSet.Invoicetmpprinter) && cmbPrinter.Items.Contains(printSet.Invoicetmpprinter))
            {
                cmbPrinter.SelectedItem = printSet.Invoicetmpprinter;
            }
        }

        protected override void PrintOrders(bool isView)
        {
            if (CheckChoice())
            {
                Presenter.DeliveryPrinted(_orders, (string)cmbPrinter.SelectedItem, (string)cmbTemplate.SelectedItem, isView);
                if (!isView)
                {
                    DialogResult = DialogResult.OK;
                }
            }
        }
    }
}
