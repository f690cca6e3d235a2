// BatchSendItemView: the 批量发货 dialog that this tool's BatchSendItemPresenter opens; no part of this tool holds it, written after the Kuaishou
// tool's copy (projects/jalrero.KSOrderPrint): the chosen orders with their courier and waybill (from the express slip's print, 打印信息 or the
// order's 快递信息), 发货 and 取消, the progress and each order's result; 取消 and closing while shipping ask to stop it, and 添加 puts the
// orders of a typed or scanned waybill number on the list (after part 220's).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IPresenter;

namespace jalrero.VPHOrderPrint.View
{
    public class BatchSendItemView : XtraForm
    {
        private readonly DataGridView dgvOrders = new DataGridView();
        private readonly Label lblInfo = new Label();
        private readonly Button btnSend = new Button();
        private readonly Button btnClose = new Button();
        private readonly TextBox txtLogisticNo = new TextBox { Location = new Point(130, 7), Width = 150 };
        private readonly Label lblAdd = new Label { Text = "可将运单号匹配的订单添加到列表中", Location = new Point(355, 10), AutoSize = true, ForeColor = Color.DarkViolet };
        private List<Bill_order> _orderList = new List<Bill_order>();

        /// <summary>
        /// 正在发货（发货期间不能关闭）
        /// </summary>
        public bool IsSendItem;

        public IBatchSendItemPresenter Presenter { get; set; }

        public BatchSendItemView()
        {
            Text = "批量发货";
            ClientSize = new Size(760, 420);
            StartPosition = FormStartPosition.CenterParent;
            dgvOrders.Dock = DockStyle.Fill;
            dgvOrders.AllowUserToAddRows = false;
            dgvOrders.ReadOnly = true;
            dgvOrders.Columns.Add("orderCode", "订单编号");
            dgvOrders.Columns.Add("receiverName", "收货人");
            dgvOrders.Columns.Add("logisticsCompany", "快递公司");
            dgvOrders.Columns.Add("logisticsNo", "运单号");
            dgvOrders.Columns.Add("state", "发货结果");
            dgvOrders.Columns["state"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            lblInfo.SetBounds(10, 12, 500, 20);
            btnSend.Text = "发货";
            btnSend.SetBounds(580, 8, 75, 25);
            btnClose.Text = "取消";
            btnClose.SetBounds(665, 8, 75, 25);
            btnSend.Click += btnSend_Click;
            // while shipping 取消 only offers to stop it
            btnClose.Click += delegate
            {
                if (!IsSendItem)
                {
                    Close();
                }
                else if (XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Presenter.StopSend();
                }
            };
            bottom.Controls.Add(lblInfo);
            bottom.Controls.Add(btnSend);
            bottom.Controls.Add(btnClose);
            Panel top = new Panel { Dock = DockStyle.Top, Height = 36 };
            Button btnAdd = new Button { Text = "添加", Location = new Point(288, 6), Width = 60 };
            btnAdd.Click += delegate { Add(); };
            // a scanner ends its number with Enter
            txtLogisticNo.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Return)
                {
                    Add();
                }
            };
            top.Controls.AddRange(new Control[] { new Label { Text = "手动/扫描输入运单号", Location = new Point(10, 10), AutoSize = true }, txtLogisticNo, btnAdd, lblAdd });
            Controls.Add(dgvOrders);
            Controls.Add(top);
            Controls.Add(bottom);
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (IsSendItem)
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
                if (order.State == (int)OrderStateEnum.等待发货 && !_orderList.Exists(o => o.Id == order.Id))
                {
                    _orderList.Add(order);
                    dgvOrders.Rows.Add(order.Ordercode, order.Receivername, order.Logisticscompany, order.Logisticsno, string.Empty);
                    added++;
                }
            }
            lblAdd.Text = added > 0 ? "运单号匹配的订单已添加到列表中" : orders.Count == 0 ? "没有找到与输入运单号匹配的订单" : "运单号匹配的订单已在列表中或不能发货";
            lblAdd.ForeColor = added > 0 ? Color.DarkViolet : Color.Red;
            btnSend.Enabled = _orderList.Count > 0;
        }

        public void BindView(int cannotSendCount, IList<Bill_order> listOrder)
        {
            _orderList = new List<Bill_order>(listOrder ?? new List<Bill_order>());
            dgvOrders.Rows.Clear();
            foreach (Bill_order order in _orderList)
            {
                dgvOrders.Rows.Add(order.Ordercode, order.Receivername, order.Logisticscompany, order.Logisticsno, string.Empty);
            }
            lblInfo.Text = "共" + _orderList.Count + "个订单可以发货" + (cannotSendCount > 0 ? "，" + cannotSendCount + "个订单不能发货" : string.Empty);
            btnSend.Enabled = _orderList.Count > 0;
        }

        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            btnSend.Enabled = false;
            lblInfo.Text = taskInfo;
        }

        public void SetProgress(int curValue, string progressInfo)
        {
            OnUi(() => lblInfo.Text = progressInfo);
        }

        /// <summary>
        /// Each order's row shows 发货成功 or the reason it failed.
        /// </summary>
        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            OnUi(() =>
            {
                foreach (SendItemStateEntity state in listSendState)
                {
                    int index = -1;
                    for (int i = 0; i < _orderList.Count; i++)
                    {
                        if (_orderList[i].Id == state.orderId)
                        {
                            index = i;
                        }
                    }
                    if (index >= 0)
                    {
                        dgvOrders.Rows[index].Cells["state"].Value = state.Success ? "发货成功" : "发货失败：" + state.Errors;
                    }
                }
                lblInfo.Text = "发货结束";
                btnClose.Enabled = true;
            });
        }

        public void ShowMessage(string message)
        {
            OnUi(() => XtraMessageBox.Show(message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information));
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            Presenter.SendItem(_orderList);
        }

        private void OnUi(Action action)
        {
            if (InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
