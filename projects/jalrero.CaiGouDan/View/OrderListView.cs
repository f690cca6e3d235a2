// OrderListView: the purchase-order list that OrderListAndDetailView holds and OrderListPresenter fills; no part of this tool holds it (the Taobao tool's, part 137, is a
// grid of many pages and menus), written from OrderListPresenter's calls in its plainest form: the conditions, 下载采购单, 搜索, 发货 and 管理发货人, the list and the chosen order's products.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.DbEntity.ViewEntity;
using jalrero.CaiGouDan.IPresenter;

namespace jalrero.CaiGouDan.View
{
    public partial class OrderListView : XtraUserControl
    {
        private readonly ComboBox cmbShop = new ComboBox();
        private readonly ComboBox cmbOrderState = new ComboBox();
        private readonly ComboBox cmbPrintState = new ComboBox();
        private readonly ComboBox cmbOrderTime = new ComboBox();
        private readonly TextBox txtKeyWord = new TextBox();
        private readonly Button btnDownload = new Button();
        private readonly Button btnSearch = new Button();
        private readonly Button btnSend = new Button();
        private readonly Button btnManageDelevery = new Button();
        private readonly DataGridView gridOrders = new DataGridView();
        private readonly DataGridView gridProducts = new DataGridView();
        private readonly Label lblMessage = new Label();
        private IList<Bill_order> _billOrderList = new List<Bill_order>();
        private IList<Bill_gridColumn> _gridColumns = new List<Bill_gridColumn>();
        private OrderAndProductDetailEntity _preOrderEntity;

        public OrderListView()
        {
            FlowLayoutPanel conditions = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, Name = "plConditions" };
            cmbShop.Name = "cmbShop";
            cmbOrderState.Name = "cmbOrderState";
            cmbPrintState.Name = "cmbPrintState";
            cmbOrderTime.Name = "cmbOrderTime";
            foreach (ComboBox cmb in new[] { cmbShop, cmbOrderState, cmbPrintState, cmbOrderTime })
            {
                cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                cmb.DisplayMember = "Name";
                cmb.ValueMember = "Value";
                cmb.Width = 130;
            }
            txtKeyWord.Name = "txtKeyWord";
            txtKeyWord.Width = 150;
            btnSearch.Name = "btnSearch";
            btnSearch.Text = "搜索";
            btnSearch.Click += (s, e) => SearchData();
            btnDownload.Name = "btnDownload";
            btnDownload.Text = "下载采购单";
            btnDownload.Width = 90;
            btnDownload.Click += btnDownload_Click;
            btnSend.Name = "btnSend";
            btnSend.Text = "发货";
            btnSend.Click += (s, e) => OrderListPresenter.OnBatchSendItem(0, GetSelectedOrders());
            btnManageDelevery.Name = "btnManageDelevery";
            btnManageDelevery.Text = "管理发货人";
            btnManageDelevery.Width = 90;
            btnManageDelevery.Click += (s, e) => OrderListPresenter.OnManageDelevery();
            conditions.Controls.AddRange(new Control[] { cmbShop, cmbOrderState, cmbPrintState, cmbOrderTime, txtKeyWord, btnSearch, btnDownload, btnSend, btnManageDelevery });

            foreach (DataGridView grid in new[] { gridOrders, gridProducts })
            {
                grid.ReadOnly = true;
                grid.AllowUserToAddRows = false;
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grid.Dock = DockStyle.Fill;
            }
            gridOrders.Name = "gridOrders";
            gridProducts.Name = "gridProducts";
            gridOrders.SelectionChanged += gridOrders_SelectionChanged;
            gridProducts.Columns.Add("productname", "商品名称");
            gridProducts.Columns.Add("outercode", "商家编码");
            gridProducts.Columns.Add("nums", "数量");
            gridProducts.Columns.Add("price", "单价");
            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, SplitterDistance = 300 };
            split.Panel1.Controls.Add(gridOrders);
            split.Panel2.Controls.Add(gridProducts);
            lblMessage.Dock = DockStyle.Bottom;
            lblMessage.Name = "lblMessage";
            Controls.Add(split);
            Controls.Add(conditions);
            Controls.Add(lblMessage);
            Name = "OrderListView";
            Size = new Size(965, 583);
            InitPrintJobs();
            InitOrdersJobs();
        }

        public IOrderListPresenter OrderListPresenter { get; set; }

        public void InitcmbShop(IList<BeanWithImg> shopListImg)
        {
            cmbShop.DataSource = shopListImg;
        }

        public void InitcmbOrderState(IList<Bean> orderStateList)
        {
            cmbOrderState.DataSource = orderStateList;
            // OrderListPresenter.Start lists 等待发货 first
            cmbOrderState.SelectedValue = ((int)OrderStateEnum.WaitForBuyerAccepte).ToString();
        }

        public void InitcmbPrintState(IList<Bean> printStateList)
        {
            cmbPrintState.DataSource = printStateList;
        }

        public void InitcmbOrderTime(IList<Bean> allOrderTimeList)
        {
            cmbOrderTime.DataSource = allOrderTimeList;
        }


        /// <summary>
        /// 按当前条件重新查询
        /// </summary>
        public void SearchData()
        {
            OrderListPresenter.SearchColumnsAndData(DataConvert.ToInt(cmbShop.SelectedValue), DataConvert.ToInt(cmbOrderState.SelectedValue),
                DataConvert.ToInt(cmbPrintState.SelectedValue), txtKeyWord.Text.Trim(), DataConvert.ToInt(cmbOrderTime.SelectedValue),
                cmbSorting.SelectedIndex, DataConvert.ToInt(cmbSearchCondition.SelectedValue), DataConvert.ToInt(cmbUnite.SelectedValue));
        }

        public void LoadOrderListGridColumns(IList<Bill_gridColumn> billGridColumnList, IList<Bill_column> billColumnList)
        {
            _gridColumns = (billGridColumnList ?? new List<Bill_gridColumn>()).OrderBy(c => c.Sortindex).ToList();
            gridOrders.Columns.Clear();
            foreach (Bill_gridColumn column in _gridColumns)
            {
                gridOrders.Columns.Add(column.Columncode, column.Columnname);
            }
        }

        public void LoadOrderListGridData(IList<Bill_order> billOrderList)
        {
            _billOrderList = billOrderList ?? new List<Bill_order>();
            gridOrders.Rows.Clear();
            foreach (Bill_order order in _billOrderList)
            {
                gridOrders.Rows.Add(_gridColumns.Select(c => CellValue(order, c.Columncode)).ToArray());
            }
            lblMessage.Text = "共" + _billOrderList.Count + "条采购单";
        }

        private static object CellValue(Bill_order order, string columnCode)
        {
            if (string.Equals(columnCode, "state", StringComparison.OrdinalIgnoreCase))
            {
                return OrderStateGetter.GetNameByStoredState(order.State);
            }
            return order.EntityCustom[columnCode];
        }

        public void LoadOrderAndProductDetails(OrderAndProductDetailEntity orderAndProductDetailEntity)
        {
            _preOrderEntity = orderAndProductDetailEntity;
            gridProducts.Rows.Clear();
            if (orderAndProductDetailEntity != null && orderAndProductDetailEntity.billOrderProductList != null)
            {
                foreach (Bill_orderProduct product in orderAndProductDetailEntity.billOrderProductList)
                {
                    gridProducts.Rows.Add(product.Productname, product.Outercode, product.Nums, product.Price);
                }
            }
        }

        public OrderAndProductDetailEntity getPreOrderEntity()
        {
            return _preOrderEntity;
        }

        public void BatchEditRefresh(IList<Bill_order> billOrderList)
        {
            SearchData();
        }

        public void BatchDeleteRefresh(IList<int> orderIds)
        {
            SearchData();
        }

        public void RefreshUserfulOrderList(IList<int> codeList)
        {
            SearchData();
        }

        public void RefreshAbandonOrderList(IList<int> codeList)
        {
            SearchData();
        }

        public void RefreshPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            SearchData();
        }

        public void ShowErrorMsg(string msg)
        {
            XtraMessageBox.Show(msg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 选中的采购单
        /// </summary>
        public IList<Bill_order> GetSelectedOrders()
        {
            return gridOrders.SelectedRows.Cast<DataGridViewRow>().Where(r => r.Index < _billOrderList.Count).Select(r => _billOrderList[r.Index]).ToList();
        }

        private void gridOrders_SelectionChanged(object sender, EventArgs e)
        {
            IList<Bill_order> selected = GetSelectedOrders();
            if (selected.Count > 0 && OrderListPresenter != null)
            {
                OrderListPresenter.LoadOrderDetails(selected[0].Id);
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            OrderListPresenter.DownloadOrder(string.Empty, DataConvert.ToInt(cmbShop.SelectedValue), false, true);
        }
    }
}
