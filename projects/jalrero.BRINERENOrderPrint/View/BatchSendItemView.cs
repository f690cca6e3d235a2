// BatchSendItemView: the ship dialog (发货) of BatchSendItemPresenter (part 169; no part of this tool holds the view), in its plainest form after the
// other order tools' BatchSendItemView: the orders that can be shipped with a waybill number to type for each, the courier for all of them
// (the express template's by default), 发货 (the orders' courier and waybill saved, then shipped by the presenter's service with the progress
// shown) and 停止; each order's result is shown when the ship ends. SendViewBase is the layout it shares with the sub-order ship dialog.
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
            ClientSize = new Size(685, 370);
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
            Controls.AddRange(new Control[] { new Label { Text = "快递公司", Location = new Point(12, 16), AutoSize = true }, cmbCompany, lblInfo, dgvOrders, progressBar, lblProgress, btnSend, btnStop, btnClose });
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
                int row = dgvOrders.Rows.Add(order.Ordercode, Presenter.GetOrderState(order.State), order.Receivername, order.Logisticsno, string.Empty);
                dgvOrders.Rows[row].Tag = order;
            }
            lblInfo.Text = "可发货订单" + orderList.Count + "个" + (cannotSendCount > 0 ? "，" + cannotSendCount + "个订单不是待发货订单，不能发货" : string.Empty);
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
