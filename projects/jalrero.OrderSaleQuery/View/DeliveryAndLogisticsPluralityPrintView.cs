// DeliveryAndLogisticsPluralityPrintView: the window (several printers) in which OrdersPrintPresenter.StartDeliveryAndLogisticsPluralityView prints the
// delivery notes of the orders and sets each order's express printer and slip; no part of this tool holds it. Written after the DYDD tool's
// (projects/jalrero.DYDDOrderPrint/View), with the controls its presenter and its buttons touch, laid out plainly.
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;

namespace jalrero.OrderSaleQuery.View
{
    public class DeliveryAndLogisticsPluralityPrintView : DevExpress.XtraEditors.XtraForm
    {
        private readonly DataGridView dgvPrintInfo = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true };
        private readonly ChooseSalerView chooseSalerView1 = new ChooseSalerView();
        private readonly ChoosePrinterAndTmpView choosePrinterAndTmpView1 = new ChoosePrinterAndTmpView();
        private readonly CheckBox chkMergePrint = new CheckBox { AutoSize = true, Checked = true, Text = "合并打印" };
        private IList<Bill_order> _billOrderList;

        public DeliveryAndLogisticsPluralityPrintView()
        {
            Text = "打印发货单和快递单（多台打印机）";
            Icon = ToolServer.ToolBoxIcon;
            Width = 900;
            Height = 600;
            StartPosition = FormStartPosition.CenterParent;
            string[] columns = { "orderCode", "buyerNick", "logisticsCompany", "logisticsNo", "isDeliveryPrinted" };
            string[] headers = { "订单编号", "买家昵称", "快递公司", "运单号", "发货单" };
            for (int i = 0; i < columns.Length; i++)
            {
                dgvPrintInfo.Columns.Add(columns[i], headers[i]);
            }
            FlowLayoutPanel settings = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            settings.Controls.AddRange(new Control[] { chooseSalerView1, choosePrinterAndTmpView1 });
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.Add(chkMergePrint);
            DeliveryAndLogisticsSinglePrintView.AddButton(buttons, "设置快递单", (s, e) => Presenter.StartLogisticsPrintSetView(_billOrderList));
            DeliveryAndLogisticsSinglePrintView.AddButton(buttons, "打印发货单", (s, e) => PrintDelivery(true));
            DeliveryAndLogisticsSinglePrintView.AddButton(buttons, "预览发货单", (s, e) => PrintDelivery(false));
            DeliveryAndLogisticsSinglePrintView.AddButton(buttons, "取消", (s, e) => Close());
            Controls.Add(dgvPrintInfo);
            Controls.Add(settings);
            Controls.Add(buttons);
        }

        public IOrdersPrintPresenter Presenter { get; set; }

        public DevExpress.XtraEditors.XtraUserControl ChooseSalerView1
        {
            get { return chooseSalerView1; }
        }

        public DevExpress.XtraEditors.XtraUserControl ChoosePrinterAndTmpView1
        {
            get { return choosePrinterAndTmpView1; }
        }

        public void InitView(IList<Bill_order> billOrderList)
        {
            dgvPrintInfo.Rows.Clear();
            _billOrderList = billOrderList;
            foreach (Bill_order order in billOrderList)
            {
                dgvPrintInfo.Rows.Add(order.Ordercode, order.Buyernick, order.Logisticscompany, order.Logisticsno, order.Isdeliveryprinted == 1 ? "已打印" : "未打印");
            }
        }

        private void PrintDelivery(bool isPrint)
        {
            string errMsg = Presenter.CheckSaler() + Presenter.CheckPrinterAndTmp();
            if (!string.IsNullOrEmpty(errMsg))
            {
                MessageBox.Show(errMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (isPrint)
            {
                Presenter.DeliveryPrinted(_billOrderList, chkMergePrint.Checked);
            }
            else
            {
                Presenter.DeliveryPrintedView(_billOrderList, chkMergePrint.Checked);
            }
        }
    }
}
