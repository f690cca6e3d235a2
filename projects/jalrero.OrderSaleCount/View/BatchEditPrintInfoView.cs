// BatchEditPrintInfoView: the 批量设置打印信息 dialog of BatchEditPrintInfoPresenter (part 065); no part of this tool holds it. Written in its
// plainest form from the presenter's calls, after the Suning tool's written one (projects/jalrero.SnOrderPrint/View/BatchEditPrintInfoView.cs):
// the chosen orders, the express-slip template and waybill-number chooser (ViewShip), 合并运单号, 确定 (numbered and saved to the orders), 取消.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.View
{
    public class BatchEditPrintInfoView : XtraForm
    {
        private readonly DataGridView dgvOrders = new DataGridView { Dock = DockStyle.Top, Height = 180, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly CheckBox chkUnite = new CheckBox { Text = "收货人相同的订单使用同一运单号", AutoSize = true };
        private readonly Label lblShowInfo = new Label { AutoSize = true, ForeColor = Color.DarkViolet };
        private IList<Bill_order> _orders = new List<Bill_order>();

        public readonly ShipTmpAndLogisticNoView ViewShip = new ShipTmpAndLogisticNoView();

        public IBatchEditPrintInfoPresenter Presenter { get; set; }

        public BatchEditPrintInfoView()
        {
            Text = "批量设置打印信息";
            ClientSize = new Size(560, 400);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            dgvOrders.Columns.Add("orderCode", "订单编号");
            dgvOrders.Columns.Add("productName", "商品名称");
            dgvOrders.Columns.Add("logisticsPrintTmpName", "快递模板");
            dgvOrders.Columns.Add("logisticsNo", "运单号");
            FlowLayoutPanel choosers = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            choosers.Controls.AddRange(new Control[] { lblShowInfo, ViewShip, chkUnite });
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

        public void BindView(IList<Bill_order> orders, Dictionary<int, string> productNames)
        {
            _orders = orders;
            dgvOrders.Rows.Clear();
            foreach (Bill_order order in orders)
            {
                dgvOrders.Rows.Add(order.Ordercode, productNames != null && productNames.ContainsKey(order.Id) ? productNames[order.Id] : order.Productname, order.Logisticsprinttmpname, order.Logisticsno);
            }
        }

        public void ShowTips()
        {
            XtraMessageBox.Show("只有待付款、待发货的订单才能修改订单打印信息\r\n由于没有符合条件的数据，因此不予显示!", "重要提示");
        }

        /// <summary>
        /// 是：修改全部订单；否：仅修改未打印订单
        /// </summary>
        public DialogResult ShowChoose()
        {
            return XtraMessageBox.Show("当前修改的订单中，存在已打印订单，修改打印信息后，将改变原来的快递公司、运单号等信息。\n您确定要修改全部吗？选择[是]修改全部订单，选择[否]仅修改未打印订单", "操作提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public void Show(int count)
        {
            if (count > 0)
            {
                lblShowInfo.Text = "只有待付款、待发货的订单才能修改订单打印信息。有 " + count + " 条订单不符合条件将不予显示";
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string error = Presenter.Check();
            if (string.IsNullOrEmpty(error))
            {
                Presenter.AutoCreateLogisticNo(_orders, chkUnite.Checked, out error);
            }
            if (!string.IsNullOrEmpty(error))
            {
                XtraMessageBox.Show(error, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Presenter.OnUpdateBill(_orders);
            Presenter.SavePrintSet();
            DialogResult = DialogResult.OK;
        }
    }
}
