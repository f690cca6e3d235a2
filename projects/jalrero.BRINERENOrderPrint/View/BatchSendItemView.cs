// BatchSendItemView: the ship dialog (发货) of BatchSendItemPresenter (part 169; no part of this tool holds the view), in its plainest form after the
// other order tools' BatchSendItemView: the orders that can be shipped with a waybill number to type for each, the courier for all of them
// (the express template's by default), 发货 (the orders' courier and waybill saved, then shipped by the presenter's service with the progress
// shown) and 停止; each order's result is shown when the ship ends; 添加 puts the orders of a typed or scanned waybill number on the list (after
// part 220's dialog). SendViewBase is the layout it shares with the sub-order ship dialog.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.BRINERENOrderPrint.View
{
    public abstract class SendViewBase : XtraForm
    {
        protected readonly ComboBox cmbCompany = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Shipcompanyname", ValueMember = "Shipcompanyid", Location = new Point(75, 12), Width = 150 };
        protected readonly Label lblInfo = new Label { Location = new Point(240, 16), AutoSize = true };
        protected readonly DataGridView dgvOrders = new DataGridView { Location = new Point(12, 45), Size = new Size(660, 260), AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly ProgressBar progressBar = new ProgressBar { Location = new Point(12, 315), Size = new Size(400, 20) };
        private readonly Label lblProgress = new Label { Location = new Point(12, 340), AutoSize = true };
        private readonly TextBox txtLogisticNo = new TextBox { Location = new Point(130, 372), Width = 160 };
        private readonly Label lblAdd = new Label { Text = "可将运单号匹配的订单添加到列表中", Location = new Point(370, 376), AutoSize = true, ForeColor = Color.DarkViolet };

        /// <summary>
        /// 是否正在发货
        /// </summary>
        public bool IsSendItem { get; set; }

        /// <summary>
        /// 快递模板Presenter（默认快递公司为当前快递单模板的）
        /// </summary>
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; set; }

        protected SendViewBase(string[] headers)
        {
            ClientSize = new Size(685, 405);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            foreach (string header in headers)
            {
                dgvOrders.Columns.Add(header, header);
            }
            foreach (DataGridViewColumn column in dgvOrders.Columns)
            {
                column.ReadOnly = column.HeaderText != "运单号";
            }
            dgvOrders.Columns[dgvOrders.Columns.Count - 1].Width = 200;
            SimpleButton btnSend = new SimpleButton { Text = "发货", Location = new Point(430, 312), Size = new Size(75, 25) };
            SimpleButton btnStop = new SimpleButton { Text = "停止", Location = new Point(513, 312), Size = new Size(75, 25) };
            SimpleButton btnClose = new SimpleButton { Text = "关闭", Location = new Point(596, 312), Size = new Size(75, 25) };
            btnSend.Click += delegate
            {
                dgvOrders.EndEdit();
                if (!IsSendItem)
                {
                    Send();
                }
            };
            btnStop.Click += delegate { Stop(); };
            btnClose.Click += delegate { Close(); };
            SimpleButton btnAdd = new SimpleButton { Text = "添加", Location = new Point(298, 369), Size = new Size(62, 25) };
            btnAdd.Click += delegate { Add(); };
            // a scanner ends its number with Enter
            txtLogisticNo.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Return)
                {
                    Add();
                }
            };
            Controls.AddRange(new Control[] { new Label { Text = "快递公司", Location = new Point(12, 16), AutoSize = true }, cmbCompany, lblInfo, dgvOrders, progressBar, lblProgress, btnSend, btnStop, btnClose,
                new Label { Text = "手动/扫描输入运单号", Location = new Point(12, 376), AutoSize = true }, txtLogisticNo, btnAdd, lblAdd });
            FormClosing += (s, e) => e.Cancel = IsSendItem && XtraMessageBox.Show("正在发货，确定停止发货并关闭吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK;
            FormClosed += delegate
            {
                if (IsSendItem)
                {
                    Stop();
                }
            };
        }

        protected abstract DataTable GetShowShipCompnay();

        protected abstract void Send();

        protected abstract void Stop();

        protected abstract IList<Bill_order> GetOrderByLogisticNo(string logisticNo);

        /// <summary>
        /// 订单加到列表中（已在列表中或不能发货的不加），返回是否加了
        /// </summary>
        protected abstract bool AddOrder(Bill_order order);

        /// <summary>
        /// 添加：运单号匹配的订单加到列表中；号码全选，下一次扫描替换它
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
            IList<Bill_order> orders = GetOrderByLogisticNo(logisticNo);
            int added = 0;
            foreach (Bill_order order in orders ?? new List<Bill_order>())
            {
                added += AddOrder(order) ? 1 : 0;
            }
            lblAdd.Text = added > 0 ? "运单号匹配的订单已添加到列表中" : orders == null || orders.Count == 0 ? "没有找到与输入运单号匹配的订单" : "运单号匹配的订单已在列表中或不能发货";
            lblAdd.ForeColor = added > 0 ? Color.DarkViolet : Color.Red;
        }

        /// <summary>
        /// 待发货或部分发货的订单可以发货（订单列表的规则）
        /// </summary>
        protected static bool CanSend(Bill_order order)
        {
            return order.State == (int)OrderStateEnum.待发货 || order.State == (int)OrderStateEnum.部分发货;
        }

        /// <summary>
        /// 快递公司（默认为当前快递单模板的）
        /// </summary>
        protected void BindCompanies()
        {
            cmbCompany.DataSource = GetShowShipCompnay();
            if (ShipTmpAndLogisticNoPresenter != null && ShipTmpAndLogisticNoPresenter.ShipTemplate != null)
            {
                cmbCompany.SelectedValue = ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid;
            }
        }

        /// <summary>
        /// 选择的快递公司写到订单上（没有选择时提示并返回false）
        /// </summary>
        protected bool SetCompany(Bill_order order)
        {
            if (cmbCompany.SelectedValue == null)
            {
                XtraMessageBox.Show("请选择快递公司！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            order.Logisticscompanyid = DataConvert.ToInt(cmbCompany.SelectedValue);
            order.Logisticscompany = cmbCompany.Text;
            return true;
        }

        /// <summary>
        /// 进度条初始化
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue = 0)
        {
            progressBar.Minimum = minValue;
            progressBar.Maximum = Math.Max(maxValue, minValue + 1);
            progressBar.Value = minValue;
            lblProgress.Text = taskInfo;
        }

        public void SetProgress(int curValue, string progressInfo)
        {
            progressBar.Value = Math.Min(Math.Max(curValue, progressBar.Minimum), progressBar.Maximum);
            lblProgress.Text = progressInfo;
        }

        public void ShowMessage(string message)
        {
            XtraMessageBox.Show(message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }

    public class BatchSendItemView : SendViewBase
    {
        public IBatchSendItemPresenter Presenter { get; set; }

        public BatchSendItemView()
            : base(new[] { "订单编号", "订单状态", "收货人", "运单号", "发货结果" })
        {
            Text = "批量发货";
        }

        protected override DataTable GetShowShipCompnay()
        {
            return Presenter.GetShowShipCompnay();
        }

        /// <summary>
        /// 列出可发货的订单（已有的运单号带出）
        /// </summary>
        public void BindView(int cannotSendCount, IList<Bill_order> orderList)
        {
            BindCompanies();
            dgvOrders.Rows.Clear();
            foreach (Bill_order order in orderList)
            {
                AddOrder(order);
            }
            lblInfo.Text = "可发货订单" + orderList.Count + "个" + (cannotSendCount > 0 ? "，" + cannotSendCount + "个订单不是待发货订单，不能发货" : string.Empty);
        }

        protected override IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return Presenter.GetOrderByLogisticNo(logisticNo);
        }

        protected override bool AddOrder(Bill_order order)
        {
            foreach (DataGridViewRow listed in dgvOrders.Rows)
            {
                if (((Bill_order)listed.Tag).Id == order.Id)
                {
                    return false;
                }
            }
            if (!CanSend(order))
            {
                return false;
            }
            int row = dgvOrders.Rows.Add(order.Ordercode, Presenter.GetOrderState(order.State), order.Receivername, order.Logisticsno, string.Empty);
            dgvOrders.Rows[row].Tag = order;
            return true;
        }

        protected override void Send()
        {
            IList<Bill_order> orders = new List<Bill_order>();
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                Bill_order order = (Bill_order)row.Tag;
                order.Logisticsno = Convert.ToString(row.Cells[3].Value).Trim();
                if (order.Logisticsno.Length == 0)
                {
                    XtraMessageBox.Show("请填写订单" + order.Ordercode + "的运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (!SetCompany(order))
                {
                    return;
                }
                orders.Add(order);
            }
            Presenter.UpdateBillOrder(orders);
            Presenter.SendItem(orders);
        }

        protected override void Stop()
        {
            Presenter.StopSend();
        }

        /// <summary>
        /// 显示各订单的发货结果
        /// </summary>
        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            foreach (SendItemStateEntity state in listSendState)
            {
                foreach (DataGridViewRow row in dgvOrders.Rows)
                {
                    if (((Bill_order)row.Tag).Id == state.orderId)
                    {
                        row.Cells[4].Value = state.Success ? "发货成功" : state.Errors;
                    }
                }
            }
        }
    }
}
