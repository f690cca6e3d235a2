// BatchSendSubItemView: the dialog of the ship of chosen sub-orders (拆单发货) of BatchProductSendItemPresenter (part 169; no part of this tool
// holds the view), in its plainest form after the Douyin and Eleme tools' copies: the products (sub-orders) not yet shipped of the orders
// that can be shipped, a waybill number to type for those to ship now, the courier for all of them; 发货 sends each order's products of one
// waybill as one delivery (the order with those sub-orders in Buyercustom2), and each row shows its result when the ship ends. After part 246's
// dialog: 添加 lists the products of the orders of a typed or scanned waybill number; 拆单运单号 offers the chosen row's order's waybill numbers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IPresenter;

namespace jalrero.BRINERENOrderPrint.View
{
    public class BatchSendSubItemView : SendViewBase
    {
        /// <summary>
        /// 已发出的包裹（订单及其子订单行），与发货结果顺序相同
        /// </summary>
        private readonly List<List<DataGridViewRow>> _sentRows = new List<List<DataGridViewRow>>();
        private readonly ComboBox cmbSplitNo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(130, 405), Width = 160 };

        public IBatchProductSendItemPresenter Presenter { get; set; }

        public BatchSendSubItemView()
            : base(new[] { "订单编号", "子订单编号", "商品名称", "数量", "运单号", "发货结果" })
        {
            Text = "拆单发货";
            ClientSize = new Size(685, 440);
            Controls.Add(new Label { Text = "拆单运单号", Location = new Point(12, 409), AutoSize = true });
            Controls.Add(cmbSplitNo);
            dgvOrders.SelectionChanged += delegate { ShowSplitNos(); };
            // the number chosen goes to the chosen rows
            cmbSplitNo.SelectionChangeCommitted += delegate
            {
                foreach (DataGridViewRow row in dgvOrders.SelectedRows)
                {
                    row.Cells[4].Value = cmbSplitNo.Text;
                }
            };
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
            string logisticsNos = Presenter.GetSpilitLogisticsNo(orderCode);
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

        protected override DataTable GetShowShipCompnay()
        {
            return Presenter.GetShowShipCompnay();
        }

        public void BindView(int cannotSendCount, IList<Bill_orderProduct> orderList)
        {
            BindCompanies();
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

        protected override IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return Presenter.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 可发货的订单的未发货商品加到列表中
        /// </summary>
        protected override bool AddOrder(Bill_order order)
        {
            bool added = false;
            if (CanSend(order))
            {
                foreach (Bill_orderProduct product in Presenter.GetOrderProduct(order.Ordercode))
                {
                    if (product.Productstate != Service.BatchProductSendItemService.ProductShipped)
                    {
                        product.Ordercode = order.Ordercode;
                        added = AddProduct(product) || added;
                    }
                }
            }
            return added;
        }

        /// <summary>
        /// 填了运单号的子订单按订单和运单号分包发货
        /// </summary>
        protected override void Send()
        {
            Dictionary<string, List<DataGridViewRow>> packages = new Dictionary<string, List<DataGridViewRow>>();
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                string logisticsNo = Convert.ToString(row.Cells[4].Value).Trim();
                if (logisticsNo.Length > 0)
                {
                    string key = ((Bill_orderProduct)row.Tag).Ordercode + "|" + logisticsNo;
                    if (!packages.ContainsKey(key))
                    {
                        packages.Add(key, new List<DataGridViewRow>());
                    }
                    packages[key].Add(row);
                }
            }
            if (packages.Count == 0)
            {
                XtraMessageBox.Show("请填写要发货的商品的运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> orders = new List<Bill_order>();
            _sentRows.Clear();
            foreach (KeyValuePair<string, List<DataGridViewRow>> package in packages)
            {
                Bill_order order = Presenter.GetOrderList(package.Key.Split('|')[0])[0];
                if (!SetCompany(order))
                {
                    return;
                }
                order.Logisticsno = package.Key.Split('|')[1];
                List<string> childCodes = new List<string>();
                foreach (DataGridViewRow row in package.Value)
                {
                    childCodes.Add(((Bill_orderProduct)row.Tag).ChildOrderCode);
                }
                order.Buyercustom2 = string.Join(",", childCodes.ToArray());
                orders.Add(order);
                _sentRows.Add(package.Value);
            }
            Presenter.SendItem(orders);
        }

        protected override void Stop()
        {
        }

        /// <summary>
        /// 显示各包裹的发货结果
        /// </summary>
        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            for (int i = 0; i < listSendState.Count && i < _sentRows.Count; i++)
            {
                foreach (DataGridViewRow row in _sentRows[i])
                {
                    row.Cells[5].Value = listSendState[i].Success ? "发货成功" : listSendState[i].Errors;
                }
            }
        }
    }
}
