// BatchSendItemView: the ship dialog of the tool's order list (no part of this tool holds it), in its plainest form after the other order tools'
// BatchSendItemView: the chosen orders with a waybill number to type for each, the courier for all of them, and 发货, which ships them through
// the order list presenter and shows each order's result.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.PelvaRix.View
{
    public class BatchSendItemView : XtraForm
    {
        private readonly ComboBox cmbCompany = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Location = new Point(75, 12), Width = 150 };
        private readonly DataGridView dgvOrders = new DataGridView { Location = new Point(12, 45), Size = new Size(560, 260), AllowUserToAddRows = false, RowHeadersVisible = false };

        public IOrderListPresenter OrderListPresenter { get; set; }

        public BatchSendItemView()
        {
            Text = "批量发货";
            ClientSize = new Size(585, 350);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            dgvOrders.Columns.Add("订单编号", "订单编号");
            dgvOrders.Columns.Add("收货人", "收货人");
            dgvOrders.Columns.Add("运单号", "运单号");
            dgvOrders.Columns.Add("结果", "发货结果");
            dgvOrders.Columns[0].ReadOnly = true;
            dgvOrders.Columns[1].ReadOnly = true;
            dgvOrders.Columns[3].ReadOnly = true;
            dgvOrders.Columns[3].Width = 200;
            SimpleButton btnSend = new SimpleButton { Text = "发货", Location = new Point(412, 315), Size = new Size(75, 25) };
            SimpleButton btnClose = new SimpleButton { Text = "关闭", Location = new Point(497, 315), Size = new Size(75, 25) };
            btnSend.Click += btnSend_Click;
            btnClose.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { new Label { Text = "快递公司", Location = new Point(12, 16), AutoSize = true }, cmbCompany, dgvOrders, btnSend, btnClose });
            Load += delegate { cmbCompany.DataSource = OrderListPresenter.GetAllExpressCompany(); };
        }

        /// <summary>
        /// 列出要发货的订单（已有的运单号带出）
        /// </summary>
        public void LoadOrders(IList<Bill_order> orders)
        {
            foreach (Bill_order order in orders)
            {
                int row = dgvOrders.Rows.Add(order.Ordercode, order.Receivername, order.Logisticsno, string.Empty);
                dgvOrders.Rows[row].Tag = order;
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            dgvOrders.EndEdit();
            if (cmbCompany.SelectedValue == null)
            {
                XtraMessageBox.Show("请选择快递公司！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> orders = new List<Bill_order>();
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                Bill_order order = (Bill_order)row.Tag;
                order.Logisticsno = Convert.ToString(row.Cells[2].Value).Trim();
                if (order.Logisticsno.Length == 0)
                {
                    XtraMessageBox.Show("请填写订单" + order.Ordercode + "的运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                order.Logisticscompanyid = DataConvert.ToInt(cmbCompany.SelectedValue);
                order.Logisticscompany = cmbCompany.Text;
                orders.Add(order);
            }
            int success = 0;
            foreach (SendItemStateEntity state in OrderListPresenter.SendItem(orders))
            {
                foreach (DataGridViewRow row in dgvOrders.Rows)
                {
                    if (((Bill_order)row.Tag).Id == state.orderId)
                    {
                        row.Cells[3].Value = state.Success ? "发货成功" : state.Errors;
                    }
                }
                success += state.Success ? 1 : 0;
            }
            XtraMessageBox.Show("发货完成：成功" + success + "个，失败" + (orders.Count - success) + "个。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
