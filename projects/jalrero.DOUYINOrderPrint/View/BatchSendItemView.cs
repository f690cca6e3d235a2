// BatchSendItemView: the ship (发货) dialog of BatchSendItemPresenter: the orders to ship with their courier and waybill number (editable),
// a progress line while the platform is called and each order's result after; the Douyin drop-shipping tool's copy (part 228) works through
// its template and waybill presenters, which this tool's presenter does not take, so it is written in the plainest form the presenter's calls need.
// After part 220's: 添加 puts the orders of a typed or scanned waybill number on the list.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.Presenter;

namespace jalrero.DOUYINOrderPrint.View
{
    public class BatchSendItemView : XtraForm
    {
        private DataGridView dgvOrders;
        private DataGridViewComboBoxColumn colCompany;
        private Label lblInfo;
        private ProgressBar progressBar;
        private SimpleButton btnSend;
        private TextBox txtLogisticNo;
        private Label lblAdd;
        private List<Bill_order> _orders;

        public BatchSendItemPresenter Presenter { get; set; }

        public BatchSendItemView()
        {
            Text = "批量发货";
            ClientSize = new Size(720, 420);
            StartPosition = FormStartPosition.CenterParent;
            dgvOrders = new DataGridView { Location = new Point(10, 65), Size = new Size(700, 270), AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            dgvOrders.Columns.Add(new DataGridViewTextBoxColumn { Name = "orderCode", HeaderText = "订单编号", ReadOnly = true, Width = 140 });
            dgvOrders.Columns.Add(new DataGridViewTextBoxColumn { Name = "receiverName", HeaderText = "收货人", ReadOnly = true, Width = 80 });
            colCompany = new DataGridViewComboBoxColumn { Name = "company", HeaderText = "快递公司", Width = 120, DisplayMember = "Name", ValueMember = "Id" };
            dgvOrders.Columns.Add(colCompany);
            dgvOrders.Columns.Add(new DataGridViewTextBoxColumn { Name = "logisticsNo", HeaderText = "运单号", Width = 140 });
            dgvOrders.Columns.Add(new DataGridViewTextBoxColumn { Name = "result", HeaderText = "发货结果", ReadOnly = true, Width = 200 });
            lblInfo = new Label { Location = new Point(10, 10), Size = new Size(700, 20) };
            txtLogisticNo = new TextBox { Location = new Point(130, 36), Width = 150 };
            lblAdd = new Label { Text = "可将运单号匹配的订单添加到列表中", Location = new Point(355, 39), AutoSize = true, ForeColor = Color.DarkViolet };
            SimpleButton btnAdd = new SimpleButton { Text = "添加", Location = new Point(288, 34), Size = new Size(60, 25) };
            btnAdd.Click += delegate { Add(); };
            // a scanner ends its number with Enter
            txtLogisticNo.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Return)
                {
                    Add();
                }
            };
            progressBar = new ProgressBar { Location = new Point(10, 345), Size = new Size(700, 18) };
            btnSend = new SimpleButton { Text = "发货", Location = new Point(550, 380), Size = new Size(75, 28) };
            SimpleButton btnClose = new SimpleButton { Text = "取消", Location = new Point(635, 380), Size = new Size(75, 28) };
            btnSend.Click += delegate { Send(); };
            btnClose.Click += delegate
            {
                // while shipping 取消 only offers to stop it
                if (btnSend.Enabled)
                {
                    Close();
                }
                else if (XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Presenter.StopSend();
                }
            };
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (!btnSend.Enabled)
                {
                    if (XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Presenter.StopSend();
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            };
            Controls.Add(lblInfo);
            Controls.AddRange(new Control[] { new Label { Text = "手动/扫描输入运单号", Location = new Point(10, 39), AutoSize = true }, txtLogisticNo, btnAdd, lblAdd });
            Controls.Add(dgvOrders);
            Controls.Add(progressBar);
            Controls.Add(btnSend);
            Controls.Add(btnClose);
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 显示要发货的订单（cannotSendCount：选中订单中不能发货的个数）
        /// </summary>
        public void BindView(int cannotSendCount, IList<Bill_order> orderList, IList<Sys_shipCompany> companies)
        {
            _orders = new List<Bill_order>();
            colCompany.DataSource = new List<Sys_shipCompany>(companies ?? new List<Sys_shipCompany>());
            dgvOrders.Rows.Clear();
            foreach (Bill_order order in orderList)
            {
                AddRow(order);
            }
            lblInfo.Text = "共" + orderList.Count + "个订单可以发货" + (cannotSendCount > 0 ? "，" + cannotSendCount + "个选中的订单不能发货" : "");
            progressBar.Value = 0;
            btnSend.Enabled = true;
        }

        private void AddRow(Bill_order order)
        {
            _orders.Add(order);
            int index = dgvOrders.Rows.Add();
            DataGridViewRow row = dgvOrders.Rows[index];
            row.Tag = order;
            row.Cells["orderCode"].Value = order.Ordercode;
            row.Cells["receiverName"].Value = order.Receivername;
            if (order.Logisticscompanyid > 0 && ((List<Sys_shipCompany>)colCompany.DataSource).Exists(c => c.Id == order.Logisticscompanyid))
            {
                row.Cells["company"].Value = order.Logisticscompanyid;
            }
            row.Cells["logisticsNo"].Value = order.Logisticsno;
        }

        /// <summary>
        /// 添加：运单号匹配的待发货订单加到列表中；号码全选，下一次扫描替换它
        /// </summary>
        private void Add()
        {
            string logisticNo = txtLogisticNo.Text.Trim();
            if (logisticNo.Length == 0)
            {
                return;
            }
            txtLogisticNo.Focus();
            txtLogisticNo.SelectAll();
            IList<Bill_order> orders = Presenter.GetOrderByLogisticNo(logisticNo) ?? new List<Bill_order>();
            int added = 0;
            foreach (Bill_order order in orders)
            {
                if (order.State == (int)OrderStateEnum.等待发货 && !_orders.Exists(o => o.Id == order.Id))
                {
                    AddRow(order);
                    added++;
                }
            }
            lblAdd.Text = added > 0 ? "运单号匹配的订单已添加到列表中" : orders.Count == 0 ? "没有找到与输入运单号匹配的订单" : "运单号匹配的订单已在列表中或不能发货";
            lblAdd.ForeColor = added > 0 ? Color.DarkViolet : Color.Red;
        }

        private void Send()
        {
            dgvOrders.EndEdit();
            List<Bill_order> toSend = new List<Bill_order>();
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                Bill_order order = (Bill_order)row.Tag;
                Sys_shipCompany company = ((List<Sys_shipCompany>)colCompany.DataSource).Find(c => object.Equals(c.Id, row.Cells["company"].Value));
                string logisticsNo = row.Cells["logisticsNo"].Value == null ? string.Empty : row.Cells["logisticsNo"].Value.ToString().Trim();
                if (company == null || logisticsNo.Length == 0)
                {
                    XtraMessageBox.Show("订单" + order.Ordercode + "请选择快递公司并填写运单号！", "提示");
                    return;
                }
                order.Logisticscompanyid = company.Id;
                order.Logisticscompany = company.Name;
                order.Logisticsno = logisticsNo;
                toSend.Add(order);
            }
            btnSend.Enabled = false;
            Presenter.SendItem(toSend);
        }

        public void InitialView(string info, int count)
        {
            lblInfo.Text = info;
            progressBar.Maximum = count > 0 ? count : 1;
            progressBar.Value = 0;
        }

        public void SetProgress(int curValue, string progressInfo)
        {
            progressBar.Value = curValue < progressBar.Maximum ? curValue : progressBar.Maximum;
            lblInfo.Text = progressInfo;
        }

        /// <summary>
        /// 显示每个订单的发货结果
        /// </summary>
        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            int success = 0;
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                Bill_order order = (Bill_order)row.Tag;
                SendItemStateEntity state = listSendState.FindLast(s => s.orderId == order.Id);
                if (state != null)
                {
                    row.Cells["result"].Value = state.Success ? "发货成功" : state.Errors;
                    success += state.Success ? 1 : 0;
                }
            }
            progressBar.Value = progressBar.Maximum;
            lblInfo.Text = "发货完成：" + success + "个成功，" + (_orders.Count - success) + "个失败";
            btnSend.Enabled = true;
        }
    }
}
