// BatchSendItemView: the batch ship dialog (批量发货) of BatchSendItemPresenter (part 065); no part of this tool holds it. The 1688 tool's
// written one (projects/jalrero.IxvonexOrderPrint/View/DialogViews.cs), with the members this tool's presenter calls. After part 220's dialog:
// 添加 puts the orders of a typed or scanned waybill number on the list; 取消 and closing while shipping ask to stop it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.View
{
    /// <summary>
    /// 批量发货：所选订单，每单的快递公司与运单号可改；发货后显示每单的结果
    /// </summary>
    public class BatchSendItemView : XtraForm
    {
        private readonly DataGridView dgvOrders = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly Label lblInfo = new Label { Location = new Point(10, 12), Size = new Size(500, 20) };
        private readonly Button btnSend = new Button { Text = "发货", Location = new Point(580, 8), Width = 75 };
        private readonly Button btnClose = new Button { Text = "取消", Location = new Point(665, 8), Width = 75 };
        private readonly TextBox txtLogisticNo = new TextBox { Location = new Point(130, 7), Width = 150 };
        private readonly Label lblAdd = new Label { Text = "可将运单号匹配的订单添加到列表中", Location = new Point(355, 10), AutoSize = true, ForeColor = Color.DarkViolet };
        private List<Bill_order> _orderList = new List<Bill_order>();
        private List<Bean> _companies = new List<Bean>();

        /// <summary>
        /// 正在发货（发货期间不能关闭）
        /// </summary>
        public bool IsSendItem;

        public IBatchSendItemPresenter Presenter { get; set; }

        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; set; }

        public BatchSendItemView()
        {
            Text = "批量发货";
            ClientSize = new Size(760, 420);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            dgvOrders.Columns.Add(new DataGridViewTextBoxColumn { Name = "orderCode", HeaderText = "订单编号", ReadOnly = true, Width = 130 });
            dgvOrders.Columns.Add(new DataGridViewTextBoxColumn { Name = "receiverName", HeaderText = "收货人", ReadOnly = true });
            dgvOrders.Columns.Add(new DataGridViewComboBoxColumn { Name = "logisticsCompany", HeaderText = "快递公司", DisplayMember = "Name", ValueMember = "Value", Width = 120 });
            dgvOrders.Columns.Add(new DataGridViewTextBoxColumn { Name = "logisticsNo", HeaderText = "运单号", Width = 130 });
            dgvOrders.Columns.Add(new DataGridViewTextBoxColumn { Name = "state", HeaderText = "发货结果", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            bottom.Controls.AddRange(new Control[] { lblInfo, btnSend, btnClose });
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
                if (order.State == (int)OrderStateEnum.WAIT_SELLER_SEND_GOODS && !_orderList.Exists(o => o.Id == order.Id))
                {
                    AddRow(order);
                    added++;
                }
            }
            lblAdd.Text = added > 0 ? "运单号匹配的订单已添加到列表中" : orders.Count == 0 ? "没有找到与输入运单号匹配的订单" : "运单号匹配的订单已在列表中或不能发货";
            lblAdd.ForeColor = added > 0 ? Color.DarkViolet : Color.Red;
        }

        private void AddRow(Bill_order order)
        {
            _orderList.Add(order);
            int index = dgvOrders.Rows.Add(order.Ordercode, order.Receivername, null, order.Logisticsno, string.Empty);
            if (_companies.Exists(c => c.Value == order.Logisticscompanyid.ToString()))
            {
                dgvOrders.Rows[index].Cells["logisticsCompany"].Value = order.Logisticscompanyid.ToString();
            }
        }

        public void BindView(int cannotSendCount, IList<Bill_order> listOrder)
        {
            _orderList = new List<Bill_order>();
            _companies = new List<Bean>();
            foreach (DataRow row in Presenter.GetShowShipCompnay().Rows)
            {
                _companies.Add(new Bean(DataConvert.ToString(row["Shipcompanyname"]), DataConvert.ToString(row["Shipcompanyid"])));
            }
            DataGridViewComboBoxColumn companyColumn = (DataGridViewComboBoxColumn)dgvOrders.Columns["logisticsCompany"];
            companyColumn.DataSource = _companies;
            dgvOrders.Rows.Clear();
            foreach (Bill_order order in listOrder)
            {
                AddRow(order);
            }
            lblInfo.Text = "共" + listOrder.Count + "个订单可以发货" + (cannotSendCount > 0 ? "，" + cannotSendCount + "个订单不能发货" : string.Empty);
        }

        public void InitialView(string taskInfo, int maxValue, int curValue)
        {
            btnSend.Enabled = false;
            lblInfo.Text = taskInfo;
        }

        public void SetProgress(int curValue, string progressInfo)
        {
            OnUi(() => lblInfo.Text = progressInfo);
        }

        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            OnUi(() =>
            {
                foreach (SendItemStateEntity state in listSendState)
                {
                    for (int i = 0; i < _orderList.Count; i++)
                    {
                        if (_orderList[i].Id == state.orderId)
                        {
                            dgvOrders.Rows[i].Cells["state"].Value = state.Success ? "发货成功" : "发货失败：" + state.Errors;
                        }
                    }
                }
                lblInfo.Text = "发货结束";
            });
        }

        /// <summary>
        /// 记下每单的快递公司与运单号（缺少时提示），保存后发货
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            dgvOrders.EndEdit();
            for (int i = 0; i < _orderList.Count; i++)
            {
                DataGridViewRow row = dgvOrders.Rows[i];
                string logisticsNo = DataConvert.ToString(row.Cells["logisticsNo"].Value).Trim();
                DataGridViewComboBoxCell company = (DataGridViewComboBoxCell)row.Cells["logisticsCompany"];
                if (company.Value == null || string.IsNullOrEmpty(logisticsNo))
                {
                    XtraMessageBox.Show("订单" + _orderList[i].Ordercode + "请选择快递公司并填写运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                _orderList[i].Logisticscompanyid = DataConvert.ToInt(company.Value);
                _orderList[i].Logisticscompany = company.FormattedValue as string;
                _orderList[i].Logisticsno = logisticsNo;
            }
            Presenter.UpdateBillOrder(_orderList);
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
