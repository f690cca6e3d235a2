// BatchSendSubItemView: the dialog of the ship of chosen sub-orders (拆单发货) of BatchProductSendItemPresenter; no part of this tool holds it,
// written in its plainest form after the HSQ tool's (itself after the Douyin and Eleme tools'): the products of the chosen orders, a waybill
// number to type for those to ship now, the courier for all of them (the express template's by default); 发货 hands the products with a number
// to the presenter (its service sends the products of one number as one package), the progress is shown, and each row its result. After part
// 246's dialog: 添加 lists the products of the orders of a typed or scanned waybill number; 拆单运单号 offers the chosen row's order's waybill numbers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.DYDDOrderPrint.View
{
    public class BatchSendSubItemView : XtraForm
    {
        private readonly ComboBox cmbCompany = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Shipcompanyname", ValueMember = "Shipcompanyid", Location = new Point(75, 12), Width = 150 };
        private readonly Label lblInfo = new Label { Location = new Point(240, 16), AutoSize = true };
        private readonly DataGridView dgvOrders = new DataGridView { Location = new Point(12, 45), Size = new Size(660, 260), AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly ProgressBar progressBar = new ProgressBar { Location = new Point(12, 315), Size = new Size(400, 20) };
        private readonly Label lblProgress = new Label { Location = new Point(12, 340), AutoSize = true };
        private readonly TextBox txtLogisticNo = new TextBox { Location = new Point(130, 372), Width = 160 };
        private readonly Label lblAdd = new Label { Text = "可将运单号匹配的订单添加到列表中", Location = new Point(370, 376), AutoSize = true, ForeColor = Color.DarkViolet };
        private readonly ComboBox cmbSplitNo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(130, 405), Width = 160 };

        public IBatchProductSendItemPresenter Presenter { get; set; }

        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; set; }

        /// <summary>
        /// 是否正在发货
        /// </summary>
        public bool IsSendItem { get; set; }

        public BatchSendSubItemView()
        {
            Text = "拆单发货";
            ClientSize = new Size(685, 440);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            foreach (string header in new[] { "订单编号", "子订单编号", "商品名称", "数量", "运单号", "发货结果" })
            {
                dgvOrders.Columns.Add(header, header);
                dgvOrders.Columns[dgvOrders.Columns.Count - 1].ReadOnly = header != "运单号";
            }
            dgvOrders.Columns[5].Width = 200;
            SimpleButton btnSend = new SimpleButton { Text = "发货", Location = new Point(513, 312), Size = new Size(75, 25) };
            SimpleButton btnClose = new SimpleButton { Text = "关闭", Location = new Point(596, 312), Size = new Size(75, 25) };
            btnSend.Click += delegate
            {
                dgvOrders.EndEdit();
                if (!IsSendItem)
                {
                    Send();
                }
            };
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
            dgvOrders.SelectionChanged += delegate { ShowSplitNos(); };
            // the number chosen goes to the chosen rows
            cmbSplitNo.SelectionChangeCommitted += delegate
            {
                foreach (DataGridViewRow row in dgvOrders.SelectedRows)
                {
                    row.Cells[4].Value = cmbSplitNo.Text;
                }
            };
            Controls.AddRange(new Control[] { new Label { Text = "快递公司", Location = new Point(12, 16), AutoSize = true }, cmbCompany, lblInfo, dgvOrders, progressBar, lblProgress, btnSend, btnClose,
                new Label { Text = "手动/扫描输入运单号", Location = new Point(12, 376), AutoSize = true }, txtLogisticNo, btnAdd, lblAdd,
                new Label { Text = "拆单运单号", Location = new Point(12, 409), AutoSize = true }, cmbSplitNo });
        }

        /// <summary>
        /// 添加：运单号匹配的待发货订单的未打包商品加到列表中；号码全选，下一次扫描替换它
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
                foreach (Bill_orderProduct product in Presenter.GetOrderProduct(order.Ordercode))
                {
                    // the order list's rule: products not yet packed, of orders 待发货 (1, 101)
                    if (string.IsNullOrEmpty(product.pack_id) && (order.State == 1 || order.State == 101))
                    {
                        product.Shopid = order.Shopid;
                        added += AddProduct(product) ? 1 : 0;
                    }
                }
            }
            lblAdd.Text = added > 0 ? "运单号匹配的订单已添加到列表中" : orders.Count == 0 ? "没有找到与输入运单号匹配的订单" : "运单号匹配的订单已在列表中或不能发货";
            lblAdd.ForeColor = added > 0 ? Color.DarkViolet : Color.Red;
        }

        private bool AddProduct(Bill_orderProduct product)
        {
            foreach (DataGridViewRow listed in dgvOrders.Rows)
            {
                if (((Bill_orderProduct)listed.Tag).Id == product.Id)
                {
                    return false;
                }
            }
            int row = dgvOrders.Rows.Add(product.Ordercode, product.ChildOrderCode, product.Productname, product.Nums, string.Empty, string.Empty);
            dgvOrders.Rows[row].Tag = product;
            return true;
        }

        /// <summary>
        /// 当前行订单的拆单运单号（以逗号分隔的多个号码，没有时为订单的运单号）
        /// </summary>
        private void ShowSplitNos()
        {
            cmbSplitNo.Items.Clear();
            if (dgvOrders.CurrentRow == null)
            {
                return;
            }
            string orderCode = ((Bill_orderProduct)dgvOrders.CurrentRow.Tag).Ordercode;
            string logisticsNos = Presenter.GetSpilitLogisticsNo(orderCode) ?? string.Empty;
            if (!logisticsNos.Contains(","))
            {
                logisticsNos = Presenter.GetOrderList(orderCode)[0].Logisticsno ?? string.Empty;
            }
            foreach (string logisticsNo in logisticsNos.Split(','))
            {
                if (logisticsNo.Length > 0)
                {
                    cmbSplitNo.Items.Add(logisticsNo);
                }
            }
        }

        public void BindView(int cannotSendCount, IList<Bill_orderProduct> orderList)
        {
            cmbCompany.DataSource = Presenter.GetShowShipCompnay();
            if (ShipTmpAndLogisticNoPresenter != null && ShipTmpAndLogisticNoPresenter.ShipTemplate != null)
            {
                cmbCompany.SelectedValue = ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid;
            }
            dgvOrders.Rows.Clear();
            foreach (Bill_orderProduct product in orderList)
            {
                AddProduct(product);
            }
            // one product alone takes its order's waybill number
            if (orderList.Count == 1)
            {
                dgvOrders.Rows[0].Cells[4].Value = Presenter.GetOrderList(orderList[0].Ordercode)[0].Logisticsno;
            }
            lblInfo.Text = "可发货商品" + orderList.Count + "个" + (cannotSendCount > 0 ? "，" + cannotSendCount + "个订单不是待发货订单，不能发货" : string.Empty);
        }

        /// <summary>
        /// 填了运单号的商品（运单号、快递公司）交给发货
        /// </summary>
        private void Send()
        {
            if (cmbCompany.SelectedValue == null)
            {
                XtraMessageBox.Show("请选择快递公司！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_orderProduct> products = new List<Bill_orderProduct>();
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                string logisticsNo = Convert.ToString(row.Cells[4].Value).Trim();
                if (logisticsNo.Length > 0)
                {
                    Bill_orderProduct product = (Bill_orderProduct)row.Tag;
                    product.logistics_code = logisticsNo;
                    product.logistics_companyId = DataConvert.ToString(cmbCompany.SelectedValue);
                    product.logistics_company = cmbCompany.Text;
                    products.Add(product);
                }
            }
            if (products.Count == 0)
            {
                XtraMessageBox.Show("请填写要发货的商品的运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Presenter.SendItem(products);
        }

        public void InitialView(string taskInfo, int maxValue, int minValue)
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

        /// <summary>
        /// 各商品的发货结果
        /// </summary>
        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                SendItemStateEntity state = listSendState.Find(s => s.orderId == ((Bill_orderProduct)row.Tag).Id);
                if (state != null)
                {
                    row.Cells[5].Value = state.Success ? "发货成功" : state.Errors;
                }
            }
        }
    }
}
