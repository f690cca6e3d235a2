// BatchSendSubItemView: the dialog of the ship of chosen sub-orders (拆单/合并发货) of BatchProductSendItemPresenter: this tool's copy of the Douyin factory tool's written one (itself after the HSQ tool's),
// written in its plainest form after the HSQ tool's (itself after the Douyin and Eleme tools'): the products of the chosen orders, a waybill
// number to type for those to ship now, the courier for all of them (the express template's by default); 发货 hands the products with a number
// to the presenter (its service sends the products of one number as one package), the progress is shown, and each row its result.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.View
{
    public class BatchSendSubItemView : XtraForm
    {
        private readonly ComboBox cmbCompany = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Shipcompanyname", ValueMember = "Shipcompanyid", Location = new Point(75, 12), Width = 150 };
        private readonly Label lblInfo = new Label { Location = new Point(240, 16), AutoSize = true };
        private readonly DataGridView dgvOrders = new DataGridView { Location = new Point(12, 45), Size = new Size(660, 260), AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly ProgressBar progressBar = new ProgressBar { Location = new Point(12, 315), Size = new Size(400, 20) };
        private readonly Label lblProgress = new Label { Location = new Point(12, 340), AutoSize = true };

        public IBatchProductSendItemPresenter Presenter { get; set; }

        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; set; }

        /// <summary>
        /// 是否正在发货
        /// </summary>
        public bool IsSendItem { get; set; }

        public BatchSendSubItemView()
        {
            Text = "拆单发货";
            ClientSize = new Size(685, 370);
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
            Controls.AddRange(new Control[] { new Label { Text = "快递公司", Location = new Point(12, 16), AutoSize = true }, cmbCompany, lblInfo, dgvOrders, progressBar, lblProgress, btnSend, btnClose });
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
                int row = dgvOrders.Rows.Add(product.Ordercode, product.ChildOrderCode, product.Productname, product.Nums, string.Empty, string.Empty);
                dgvOrders.Rows[row].Tag = product;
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
