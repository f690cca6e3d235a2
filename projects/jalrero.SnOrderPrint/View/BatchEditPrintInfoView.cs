// BatchEditPrintInfoView: the 打印信息 dialog of BatchEditPrintInfoPresenter; no part of this tool holds it (the Pinduoduo tool's copy, part 236, is
// that platform's page), written in its plainest form from the presenter's calls: the chosen orders, the sender and express-slip template
// choosers of the print dialogs, 合并运单号, 确定 (saved to the orders) and 取消.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.SnOrderPrint.View
{
    public class BatchEditPrintInfoView : XtraForm
    {
        private readonly DataGridView dgvOrders = new DataGridView { Dock = DockStyle.Top, Height = 180, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly CheckBox chkUnite = new CheckBox { Text = "收货人相同的订单使用同一运单号", AutoSize = true };
        private IList<Bill_order> _orders = new List<Bill_order>();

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
            dgvOrders.Columns.Add("receiverName", "收货人");
            dgvOrders.Columns.Add("logisticsCompany", "快递公司");
            dgvOrders.Columns.Add("logisticsNo", "运单号");
            FlowLayoutPanel choosers = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            choosers.Controls.AddRange(new Control[] { ChooseSalerView1, ShipTmpAndLogisticNoView, chkUnite });
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button btnCancel = new Button { Text = "取消", Width = 80 };
            Button btnOk = new Button { Text = "确定", Width = 80 };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            btnOk.Click += btnOk_Click;
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.Add(choosers);
            Controls.Add(buttons);
            Controls.Add(dgvOrders);
        }

        public void BindView(IList<Bill_order> orders)
        {
            _orders = orders;
            dgvOrders.Rows.Clear();
            foreach (Bill_order order in orders)
            {
                dgvOrders.Rows.Add(order.Ordercode, order.Receivername, order.Logisticscompany, order.Logisticsno);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string error = Presenter.Check();
            if (string.IsNullOrEmpty(error))
            {
                error = Presenter.OnUpdateBill(_orders, chkUnite.Checked);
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
