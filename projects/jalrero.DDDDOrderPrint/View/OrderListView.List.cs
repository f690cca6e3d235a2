// OrderListView (list half): the rest of the order list whose menu handlers are part 111 (OrderListView.cs); no part holds it. Written after
// the Pinduoduo tool's plain list view (projects/jalrero.PDDOrderPrint) with the members the handlers and OrderListPresenter call: the
// filters, the grid of orders (with the hidden id column colOrderId the handlers read) and the chosen order's products, SearchData,
// GetSelectedOrderWithSort and BatchPrintLogistics, and one button or menu entry for each job, each calling the presenter.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDDDOrderPrint.IPresenter;

namespace jalrero.DDDDOrderPrint.View
{
    public partial class OrderListView
    {
        /// <summary>
        /// 按商品属性搜索时的属性值（只用于下一次查询）
        /// </summary>
        private string _searchPropertyValue = string.Empty;

        /// <summary>
        /// 本次快递单打印是否是退款（售后）订单的补打
        /// </summary>
        private bool _isPringRefund;

        public OrderListView()
        {
            InitializeComponent();
            foreach (Control button in pnlFilter.Controls.Cast<Control>().Concat(pnlJobs.Controls.Cast<Control>()).Where(c => c is SimpleButton))
            {
                button.AutoSize = true;
            }
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "colOrderId", Visible = false });
        }

        public IOrderListPresenter OrderListPresenter { get; set; }

        #region 筛选条件
        public void InitcmbShop(IList<BeanWithImg> shops)
        {
            List<Bean> list = new List<Bean> { new Bean { Name = "全部网店", Value = "0" } };
            list.AddRange((shops ?? new List<BeanWithImg>()).Select(s => new Bean { Name = s.Name, Value = s.Value }));
            Fill(cmbShop, list);
        }

        public void InitcmbOrderState(IList<Bean> states)
        {
            Fill(cmbOrderState, states);
            cmbOrderState.SelectedValue = "0";
        }

        public void InitcmbPrintState(IList<Bean> printStates)
        {
            Fill(cmbPrintState, printStates);
        }

        public void InitcmbOrderTime(IList<Bean> orderDays)
        {
            Fill(cmbOrderTime, orderDays);
        }

        private static void Fill(ComboBox combo, IList<Bean> items)
        {
            combo.DisplayMember = "Name";
            combo.ValueMember = "Value";
            combo.DataSource = new List<Bean>(items);
        }

        private static int ValueOf(ComboBox combo, int defaultValue)
        {
            return combo.SelectedValue == null ? defaultValue : DataConvert.ToInt(combo.SelectedValue);
        }
        #endregion

        #region 查询与列表
        /// <summary>
        /// 按界面上的条件查询（按商品属性搜索时以该属性为关键字）
        /// </summary>
        public void SearchData()
        {
            OrderListSearchConditionEntity condition = new OrderListSearchConditionEntity();
            condition.shopId = ValueOf(cmbShop, 0);
            condition.orderState = ValueOf(cmbOrderState, 0);
            condition.printState = ValueOf(cmbPrintState, -1);
            condition.keyWord = string.IsNullOrEmpty(_searchPropertyValue) ? txtKeyWord.Text.Trim() : _searchPropertyValue;
            condition.orderTimeValue = ValueOf(cmbOrderTime, -1);
            condition.sortingStyle = 0;
            condition.pageNum = 1;
            condition.unite = -1;
            condition.shipCompanyId = -1;
            OrderListPresenter.SearchColumnsAndData(condition);
        }

        public void LoadOrderListGridColumns(IList<Bill_gridColumn> gridColumns, IList<Bill_column> columns)
        {
            while (dgvOrderList.Columns.Count > 1)
            {
                dgvOrderList.Columns.RemoveAt(1);
            }
            foreach (Bill_gridColumn gridColumn in (gridColumns ?? new List<Bill_gridColumn>()).OrderBy(c => c.Sortindex))
            {
                int index = dgvOrderList.Columns.Add(gridColumn.Columncode, gridColumn.Columnname);
                Bill_column column = columns == null ? null : columns.FirstOrDefault(c => string.Equals(c.Columncode, gridColumn.Columncode, StringComparison.OrdinalIgnoreCase));
                if (column != null && column.Width > 0)
                {
                    dgvOrderList.Columns[index].Width = column.Width;
                }
            }
        }

        public void LoadOrderListGridData(IList<Bill_order> orders)
        {
            dgvOrderList.Rows.Clear();
            foreach (Bill_order order in orders ?? new List<Bill_order>())
            {
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(dgvOrderList);
                FillRow(row, order);
                dgvOrderList.Rows.Add(row);
            }
            lblMessage.Text = "共" + dgvOrderList.Rows.Count + "个订单";
        }

        private void FillRow(DataGridViewRow row, Bill_order order)
        {
            row.Tag = order;
            for (int i = 0; i < dgvOrderList.Columns.Count; i++)
            {
                row.Cells[i].Value = CellValue(order, dgvOrderList.Columns[i].Name);
            }
        }

        private static object CellValue(Bill_order order, string columnCode)
        {
            if (columnCode == "colOrderId")
            {
                return order.Id;
            }
            if (string.Equals(columnCode, "state", StringComparison.OrdinalIgnoreCase))
            {
                return OrderStateGetter.GetGetOrderStateByState(order.State);
            }
            object value = order.EntityCustom.GetValue(columnCode.ToLower());
            return value is DBNull ? null : value;
        }

        private void dgvOrderList_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvOrderList.CurrentRow != null && dgvOrderList.CurrentRow.Tag is Bill_order)
            {
                OrderListPresenter.LoadOrderDetails(((Bill_order)dgvOrderList.CurrentRow.Tag).Id);
            }
        }

        /// <summary>
        /// 显示所选订单的商品
        /// </summary>
        public void LoadOrderAndProductDetails(OrderAndProductDetailEntity detail)
        {
            dgvOrderProduct.Rows.Clear();
            if (dgvOrderProduct.Columns.Count == 0)
            {
                dgvOrderProduct.Columns.Add("productName", "商品名称");
                dgvOrderProduct.Columns.Add("productSellProperty", "商品属性");
                dgvOrderProduct.Columns.Add("outerCode", "商家编码");
                dgvOrderProduct.Columns.Add("price", "单价");
                dgvOrderProduct.Columns.Add("nums", "数量");
                dgvOrderProduct.Columns[0].Width = 260;
                dgvOrderProduct.Columns[1].Width = 160;
            }
            if (detail == null || detail.billOrderProductList == null)
            {
                return;
            }
            foreach (Bill_orderProduct product in detail.billOrderProductList)
            {
                dgvOrderProduct.Rows.Add(product.Productname, product.Productsellproperty, product.Outercode, product.Price, product.Nums);
            }
        }

        /// <summary>
        /// 修改后刷新这些订单的行
        /// </summary>
        public void BatchEditRefresh(IList<Bill_order> orders)
        {
            foreach (Bill_order order in orders ?? new List<Bill_order>())
            {
                Bill_order fresh = OrderListPresenter.GetBillOrderById(order.Id);
                foreach (DataGridViewRow row in dgvOrderList.Rows)
                {
                    if (fresh != null && row.Tag is Bill_order && ((Bill_order)row.Tag).Id == order.Id)
                    {
                        FillRow(row, fresh);
                    }
                }
            }
        }

        public void ShowErrorMsg(string message)
        {
            XtraMessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region 选中的订单
        /// <summary>
        /// 选中的订单（按列表的顺序），billOrderListForNotPrinted 为其中按所要打印的单据尚未打印的；没有选中订单时提示并返回 null
        /// </summary>
        private IList<Bill_order> GetSelectedOrderWithSort(bool isDelivery, bool isLogistics, bool isDelivertAndLogistics, ref IList<Bill_order> billOrderListForNotPrinted)
        {
            IList<Bill_order> selected = new List<Bill_order>();
            billOrderListForNotPrinted = new List<Bill_order>();
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                Bill_order order = row.Tag as Bill_order;
                if (!row.Selected || order == null)
                {
                    continue;
                }
                selected.Add(order);
                if ((isDelivery && order.Isdeliveryprinted == 0) || (isLogistics && order.Islogisticsprinted == 0)
                    || (isDelivertAndLogistics && order.Isdeliveryprinted == 0 && order.Islogisticsprinted == 0))
                {
                    billOrderListForNotPrinted.Add(order);
                }
            }
            if (selected.Count == 0)
            {
                XtraMessageBox.Show("请选择订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
            return selected;
        }

        private IList<int> SelectedIds()
        {
            IList<Bill_order> orders = new List<Bill_order>();
            IList<Bill_order> selected = GetSelectedOrderWithSort(false, false, false, ref orders);
            return selected == null ? null : selected.Select(o => o.Id).ToList();
        }

        /// <summary>
        /// 打印所选订单的快递单：售后订单只在补打退款打单记录时打印
        /// </summary>
        private void BatchPrintLogistics()
        {
            IList<Bill_order> notPrinted = new List<Bill_order>();
            IList<Bill_order> selected = GetSelectedOrderWithSort(false, true, false, ref notPrinted);
            bool isRefund = _isPringRefund;
            _isPringRefund = false;
            if (selected == null)
            {
                return;
            }
            IList<Bill_order> printable = selected.Where(o => isRefund == (o.State == (int)OrderStateEnum.InRefund)).ToList();
            if (printable.Count == 0)
            {
                XtraMessageBox.Show(isRefund ? "所选订单中没有退款（售后）订单！" : "所选订单都是退款（售后）订单，请使用“批量打印退款打单记录”！", "提示信息");
                return;
            }
            OrderListPresenter.PrintLogistics(printable);
        }
        #endregion

        #region 按钮与菜单
        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchData();
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            OrderListPresenter.DownloadOrder(ValueOf(cmbShop, 0), string.Empty);
        }

        private void btnEditRemark_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedIds();
            if (ids != null)
            {
                OrderListPresenter.OnBatchEditSellerNote(ids);
            }
        }

        private void btnPrintDelivery_Click(object sender, EventArgs e)
        {
            IList<Bill_order> notPrinted = new List<Bill_order>();
            IList<Bill_order> selected = GetSelectedOrderWithSort(true, false, false, ref notPrinted);
            if (selected != null)
            {
                OrderListPresenter.PrintDelivery(selected);
            }
        }

        private void btnPrintLogistics_Click(object sender, EventArgs e)
        {
            BatchPrintLogistics();
        }

        /// <summary>
        /// 回传发货：已回传的订单不再回传
        /// </summary>
        private void btnSendItem_Click(object sender, EventArgs e)
        {
            IList<Bill_order> notPrinted = new List<Bill_order>();
            IList<Bill_order> selected = GetSelectedOrderWithSort(false, false, false, ref notPrinted);
            if (selected == null)
            {
                return;
            }
            IList<Bill_order> sendable = selected.Where(o => o.State == (int)OrderStateEnum.等待发货).ToList();
            OrderListPresenter.OnBatchSendItem(selected.Count - sendable.Count, sendable);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedIds();
            if (ids != null)
            {
                OrderListPresenter.ShowExportView(ids, false);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnBatchDeleteOrderList(ValueOf(cmbShop, 0));
        }

        private void tsTradeRate_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedIds();
            if (ids != null)
            {
                OrderListPresenter.OnBatchTradeRate(ids);
            }
        }

        private void tsColumnSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnColumnShowSetting();
        }

        private void tsPrintSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnPrintSet();
        }

        private void tsManageDelevery_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageDelevery();
        }

        private void tsManageShortTitle_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageShortTitle();
        }

        private void tsInvoiceTmpManage_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnInvoiceTmpManage();
        }
        #endregion
    }
}
