// BatchEditSalerInfoView: the sender dialog (批量修改 → 发货人信息) of BatchEditSalerInfoPresenter; no part of this tool holds it, written in its plainest form from the
// presenter's calls, as the Suning tool's copy: the chosen orders with their current sender, the sender chooser, 确定 (the chosen sender is saved to the orders) and 取消.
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
    public class BatchEditSalerInfoView : XtraForm
    {
        private readonly DataGridView dgvOrders = new DataGridView { Dock = DockStyle.Top, Height = 220, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private IList<Bill_order> _orders = new List<Bill_order>();

        /// <summary>
        /// 发货人选择
        /// </summary>
        public readonly ChooseSalerView chooseSalerView = new ChooseSalerView { Dock = DockStyle.Fill };

        public IBatchEditSalerInfoPresenter Presenter { get; set; }

        public BatchEditSalerInfoView()
        {
            Text = "修改发货人信息";
            ClientSize = new Size(560, 340);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            dgvOrders.Columns.Add("orderCode", "订单编号");
            dgvOrders.Columns.Add("receiverName", "收货人");
            dgvOrders.Columns.Add("deliver", "当前发货人");
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button btnCancel = new Button { Text = "取消", Width = 80 };
            Button btnOk = new Button { Text = "确定", Width = 80 };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            btnOk.Click += btnOk_Click;
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.Add(chooseSalerView);
            Controls.Add(buttons);
            Controls.Add(dgvOrders);
        }

        /// <summary>
        /// 订单及其当前发货人
        /// </summary>
        public void BindView(IList<Bill_order> orders)
        {
            _orders = orders;
            dgvOrders.Rows.Clear();
            foreach (Bill_order order in orders)
            {
                Bill_deliveryAddress address = order.Deliveryaddressid > 0 ? Presenter.Presenter.GetDeliveryAddress(order.Deliveryaddressid) : null;
                dgvOrders.Rows.Add(order.Ordercode, order.Receivername, address == null ? string.Empty : address.Contact);
            }
        }

        public void ShowErrors()
        {
            XtraMessageBox.Show("没有可修改发货人的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string error = Presenter.Check();
            if (!string.IsNullOrEmpty(error))
            {
                XtraMessageBox.Show(error, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Presenter.OnUpdateAddredd(_orders);
            DialogResult = DialogResult.OK;
        }
    }
}
