// BatchEditPrintInfoView: the 打印信息 dialog of BatchEditPrintInfoPresenter; no part of this tool holds it (the Kuaishou tool's, part 127, is laid out for
// that tool's print choices), written in its plainest form from the presenter's calls, as the Suning tool's copy: the chosen orders, the sender and
// express-slip template choosers of the print dialogs (the latter's 合并运单号: one waybill number for the orders of one receiver), 确定 (saved to the orders) and 取消.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.YZOrderPrint.View
{
    public class BatchEditPrintInfoView : XtraForm
    {
        private readonly DataGridView dgvOrders = new DataGridView { Dock = DockStyle.Top, Height = 180, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private IList<Bill_order> _billOrdersList = new List<Bill_order>();

        public readonly ChooseSalerView ChooseSalerView1 = new ChooseSalerView();
        public readonly ShipTmpAndLogisticNoView ShipTmpAndLogisticNoView = new ShipTmpAndLogisticNoView();

        public IBatchEditPrintInfoPresenter Presenter { get; set; }

        public BatchEditPrintInfoView()
        {
            Text = "修改打印信息";
            ClientSize = new Size(560, 460);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            dgvOrders.Columns.Add("orderCode", "订单编号");
            dgvOrders.Columns.Add("productName", "商品");
            dgvOrders.Columns.Add("receiverName", "收货人");
            dgvOrders.Columns.Add("logisticsCompany", "快递公司");
            dgvOrders.Columns.Add("logisticsNo", "运单号");
            FlowLayoutPanel choosers = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            choosers.Controls.AddRange(new Control[] { ChooseSalerView1, ShipTmpAndLogisticNoView });
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button btnCancel = new Button { Text = "取消", Width = 80 };
            Button btnOK = new Button { Text = "确定", Width = 80 };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            btnOK.Click += btnOK_Click;
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.Add(choosers);
            Controls.Add(buttons);
            Controls.Add(dgvOrders);
        }

        public void BindView(IList<Bill_order> billOrdersList, Dictionary<int, string> orderProductNames)
        {
            _billOrdersList = billOrdersList;
            dgvOrders.Rows.Clear();
            foreach (Bill_order order in billOrdersList)
            {
                string productName;
                orderProductNames.TryGetValue(order.Id, out productName);
                dgvOrders.Rows.Add(order.Ordercode, productName, order.Receivername, order.Logisticscompany, order.Logisticsno);
            }
        }

        public void ShowTips()
        {
            XtraMessageBox.Show("只有待付款、待发货的订单才能修改订单打印信息\r\n由于没有符合条件的数据，因此不予显示!", "重要提示");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string error = Presenter.Check();
            if (string.IsNullOrEmpty(error))
            {
                error = Presenter.OnUpdateBill(_billOrdersList, ShipTmpAndLogisticNoView.UniteLogisticNo);
            }
            if (!string.IsNullOrEmpty(error))
            {
                XtraMessageBox.Show(error, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
