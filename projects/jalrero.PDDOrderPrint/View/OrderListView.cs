// OrderListView: the tool's order list (filters, buttons of the jobs, the grid of orders, the selected order's detail) that OrderListPresenter fills
// and drives; no part of this tool holds it (the other order tools' copies are written against their own presenters), written from
// OrderListPresenter's calls in its plainest form. Its filters carry the values the tool's OrderListDao reads (sorting 0..6, info names,
// unite -1/1), its buttons call the presenter's jobs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using jalrero.PDDOrderPrint.IPresenter;

namespace jalrero.PDDOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// 省份城市数据（偏远地区筛选用）
        /// </summary>
        public Dictionary<string, IList<Bean>> _dicProvinceCity;
        /// <summary>
        /// 地区筛选的省份
        /// </summary>
        public Dictionary<bool, string> _dicProvinceId;

        private ComboBox cmbShop, cmbOrderState, cmbPrintState, cmbShipCompany, cmbOrderTime, cmbSorting, cmbInfoName, cmbUnite, cmbDistrict, cmbExpressCompany;
        private TextBox txtKeyWord;
        private DataGridView grdOrders;
        private TextBox txtDetail;
        private DevExpress.XtraTab.XtraTabControl tabDetail;
        private Label lblMessage;
        private IList<Bill_order> _orders = new List<Bill_order>();
        private IList<Bill_gridColumn> _gridColumns = new List<Bill_gridColumn>();
        private OrderAndProductDetailEntity _preOrderEntity;
        private OrderListHighSearchConditionEntity _highSearchCondition;
        private Dictionary<string, string> _dicUnite = new Dictionary<string, string>();
        private string _locationCity = string.Empty;
        private int _distinctId;
        private int _decryptReportType;

        public OrderListView()
        {
            Name = "OrderListView";
            Size = new Size(965, 583);
            FlowLayoutPanel filters = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(3) };
            cmbShop = AddCombo(filters, 120);
            cmbOrderState = AddCombo(filters, 110);
            cmbPrintState = AddCombo(filters, 100);
            cmbShipCompany = AddCombo(filters, 110);
            cmbOrderTime = AddCombo(filters, 100);
            cmbDistrict = AddCombo(filters, 100);
            cmbSorting = AddCombo(filters, 100);
            cmbUnite = AddCombo(filters, 90);
            cmbInfoName = AddCombo(filters, 80);
            txtKeyWord = new TextBox { Width = 120 };
            filters.Controls.Add(txtKeyWord);
            AddButton(filters, "查询", delegate { CheckHighSearch(false); SearchData(); });
            AddButton(filters, "高级查询", delegate { OrderListPresenter.ShowHighSearchView(); });

            FlowLayoutPanel jobs = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(3) };
            AddButton(jobs, "下载订单", delegate { OrderListPresenter.DownloadOrder(string.Empty, SelectedShopId(), false); });
            AddButton(jobs, "修改备注", delegate { if (HasSelection()) { OrderListPresenter.OnBatchEditSellerNote(SelectedIds()); } });
            // the printed rows are read again after either print (as the sister tools' lists do): they show the courier and number, and a later job saves the rows' orders whole
            AddButton(jobs, "打印发货单", delegate { if (HasSelection()) { IList<Bill_order> printed = PrintNotices(SelectedOrders(), false); if (printed.Count > 0) { OrderListPresenter.PrintDelivery(printed); BatchEditRefresh(printed); } } });
            AddButton(jobs, "打印快递单", delegate { PrintLogistics(false); });
            AddButton(jobs, "发货", delegate { BatchSendGoods(); });
            AddButton(jobs, "扫描发货", delegate { OrderListPresenter.OnScanCodeSendItem(); });
            AddButton(jobs, "导出", delegate { OrderListPresenter.ShowExportView(SelectedIds(), false); });
            AddButton(jobs, "删除", delegate { OrderListPresenter.CloseTooltipView(); DeleteOrders(); });
            FlowLayoutPanel moreJobs = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(3) };
            AddButton(moreJobs, "修改发货人", delegate { if (HasSelection()) { OrderListPresenter.OnBatchEditSalerInfo(SelectedIds()); } });
            AddButton(moreJobs, "取消电子面单", delegate { if (HasSelection()) { OrderListPresenter.CancelMailNo(SelectedOrders()); } });
            AddButton(moreJobs, "删除历史订单", delegate { OrderListPresenter.OnBatchDeleteOrderList(SelectedShopId()); });
            AddButton(moreJobs, "订单迁移", delegate { OrderListPresenter.BatchMigrationOrderList(SelectedShopId()); });
            AddButton(moreJobs, "批量评价", delegate { if (HasSelection() && NoAbandoned(SelectedOrders(), "评价")) { OrderListPresenter.OnBatchTradeRateItem(0, SelectedIds()); } });
            AddButton(moreJobs, "打印提货单", delegate { if (HasSelection()) { OrderListPresenter.BillOfLoading(SelectedOrders()); } });
            AddButton(moreJobs, "打印设置", delegate { OrderListPresenter.OnPrintSet(); });
            AddButton(moreJobs, "商品简称库", delegate { OrderListPresenter.OnManageShortTitle(); });
            cmbExpressCompany = AddCombo(jobs, 110);
            lblMessage = new Label { AutoSize = true, Padding = new Padding(6, 6, 0, 0) };
            jobs.Controls.Add(lblMessage);

            grdOrders = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = true };
            grdOrders.SelectionChanged += delegate { if (grdOrders.CurrentRow != null && grdOrders.CurrentRow.Tag is Bill_order) { OrderListPresenter.LoadOrderDetails(((Bill_order)grdOrders.CurrentRow.Tag).Id); } };
            txtDetail = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            // the detail pane: 基本信息 and 快递跟踪 (OrderListView.SettingsMenu.cs)
            tabDetail = new DevExpress.XtraTab.XtraTabControl { Dock = DockStyle.Bottom, Height = 140 };
            DevExpress.XtraTab.XtraTabPage tabBaseInfo = new DevExpress.XtraTab.XtraTabPage { Text = "基本信息" };
            tabBaseInfo.Controls.Add(txtDetail);
            tabDetail.TabPages.Add(tabBaseInfo);

            Controls.Add(grdOrders);
            Controls.Add(tabDetail);
            Controls.Add(moreJobs);
            Controls.Add(jobs);
            Controls.Add(filters);
            InitSettingsMenu(filters, moreJobs);
            InitPaging();
            AddJobs(jobs, moreJobs);
            InitDetail(tabBaseInfo);
        }

        public IOrderListPresenter OrderListPresenter { get; set; }

        #region 筛选条件
        public void InitcmbShop(IList<BeanWithImg> shops)
        {
            Fill(cmbShop, shops.Select(s => new Bean { Name = s.Name, Value = s.Value }).ToList());
        }

        public void InitcmbOrderState(IList<Bean> states)
        {
            Fill(cmbOrderState, states);
        }

        public void InitcmbShipCompany(List<Bean> companies)
        {
            List<Bean> list = new List<Bean> { new Bean { Name = "全部快递公司", Value = "-1" } };
            list.AddRange(companies ?? new List<Bean>());
            Fill(cmbShipCompany, list);
        }

        public void InitcmbExpressCompany(IList<Bean> companies)
        {
            Fill(cmbExpressCompany, companies);
        }

        public void InitcmbPrintState(IList<Bean> printStates)
        {
            Fill(cmbPrintState, printStates);
        }

        public void InitcmbOrderTime(IList<Bean> orderDays)
        {
            Fill(cmbOrderTime, orderDays);
        }

        public void InitcmbDistrictScreening(IList<Bean> districts)
        {
            List<Bean> list = new List<Bean> { new Bean { Name = "全部地区", Value = "-1" } };
            list.AddRange(districts ?? new List<Bean>());
            list.Add(new Bean { Name = "设置筛选条件", Value = "-2" });
            Fill(cmbDistrict, list);
        }

        /// <summary>
        /// 排序方式（OrderListDao按0..6排序）
        /// </summary>
        public void InitcmbSorting()
        {
            string[] names = { "按下单时间", "按付款时间", "按付款方式", "按收货地区", "按运送方式", "按快递单打印", "按发货单打印" };
            Fill(cmbSorting, names.Select((n, i) => new Bean { Name = n, Value = i.ToString() }).ToList());
        }

        /// <summary>
        /// 合并订单显示
        /// </summary>
        public void InitcmbUnite()
        {
            Fill(cmbUnite, new List<Bean> { new Bean { Name = "默认显示", Value = "-1" }, new Bean { Name = "合并订单", Value = "1" } });
        }

        /// <summary>
        /// 关键字所查的信息
        /// </summary>
        public void InitcmbInfoName()
        {
            Fill(cmbInfoName, new List<Bean> { new Bean { Name = "全部信息", Value = "-1" }, new Bean { Name = "订单编号", Value = "OrderCode" },
                new Bean { Name = "收货人", Value = "Receiver" }, new Bean { Name = "运单号", Value = "LogisticsNo" } });
        }

        public void InitcmbSearchCondition()
        {
            txtKeyWord.Text = string.Empty;
        }

        public void InitRemoteArea()
        {
        }

        public void InitPromise()
        {
        }

        public Image GetPreferentialImage()
        {
            return new Bitmap(1, 1);
        }

        public void SettingDistinct(string locationCity, int distinctId)
        {
            _locationCity = locationCity;
            _distinctId = distinctId;
            txtCity.Text = locationCity;
        }

        public void SetRecipientMsg(int decryptReportType)
        {
            _decryptReportType = decryptReportType;
            SearchData();
        }
        #endregion

        #region 查询
        /// <summary>
        /// 按界面上的条件查询
        /// </summary>
        public void SearchData()
        {
            if (_highSearchCondition != null)
            {
                HighSearchData(_highSearchCondition);
                return;
            }
            OrderListSearchConditionEntity condition = new OrderListSearchConditionEntity();
            condition.shopId = SelectedShopId();
            condition.orderState = ValueOf(cmbOrderState, 0);
            condition.printState = ValueOf(cmbPrintState, -1);
            condition.keyWord = string.IsNullOrEmpty(_searchPropertyValue) ? txtKeyWord.Text.Trim() : _searchPropertyValue;
            condition.orderTimeValue = ValueOf(cmbOrderTime, -1);
            condition.sortingStyle = ValueOf(cmbSorting, 0);
            condition.unite = ValueOf(cmbUnite, -1);
            condition.combinationSort = "-1";
            condition.shipCompanyId = ValueOf(cmbShipCompany, -1);
            condition.infoName = cmbInfoName.SelectedValue == null ? "-1" : cmbInfoName.SelectedValue.ToString();
            condition.dicProvinceId = DistrictCondition();
            SearchData(condition);
        }

        public void SearchData(OrderListSearchConditionEntity condition)
        {
            SearchPage(condition);
        }

        public void HighSearchData(OrderListHighSearchConditionEntity condition)
        {
            _highSearchCondition = condition;
            SearchPage(condition);
        }

        /// <summary>
        /// 高级查询状态：为false时回到界面上的条件
        /// </summary>
        public void CheckHighSearch(bool isHighSearch)
        {
            if (!isHighSearch)
            {
                _highSearchCondition = null;
            }
        }

        public void SetUniteView(Dictionary<string, string> dicUnite, bool unite)
        {
            _dicUnite = dicUnite ?? new Dictionary<string, string>();
            if (unite)
            {
                InitPage(false);
                cmbUnite.SelectedValue = "1";
            }
        }

        public void LoadOrderListGridColumns(IList<Bill_gridColumn> gridColumns, IList<Bill_column> columns)
        {
            if (gridColumns == null || gridColumns.Count == 0)
            {
                return;
            }
            _gridColumns = gridColumns;
            grdOrders.Columns.Clear();
            foreach (Bill_gridColumn gridColumn in _gridColumns.OrderBy(c => c.Sortindex))
            {
                int index = grdOrders.Columns.Add(gridColumn.Columncode, gridColumn.Columnname);
                Bill_column column = columns == null ? null : columns.FirstOrDefault(c => string.Equals(c.Columncode, gridColumn.Columncode, StringComparison.OrdinalIgnoreCase));
                if (column != null && column.Width > 0)
                {
                    grdOrders.Columns[index].Width = column.Width;
                }
            }
        }

        public void LoadOrderListGridData(IList<Bill_order> orders)
        {
            _orders = orders ?? new List<Bill_order>();
            grdOrders.Rows.Clear();
            if (grdOrders.Columns.Count == 0)
            {
                // 合并订单的查询不带列设置：按订单的主要字段显示
                grdOrders.Columns.Add("orderCode", "订单编号");
                grdOrders.Columns.Add("receiverName", "收货人");
                grdOrders.Columns.Add("state", "订单状态");
                grdOrders.Columns.Add("payment", "实付金额");
                grdOrders.Columns.Add("logisticsNo", "运单号");
                grdOrders.Columns.Add("orderRemark", "卖家备注");
            }
            string backColor = BackColorSetting();
            foreach (Bill_order order in _orders)
            {
                int index = grdOrders.Rows.Add();
                DataGridViewRow row = grdOrders.Rows[index];
                row.Tag = order;
                foreach (DataGridViewColumn column in grdOrders.Columns)
                {
                    row.Cells[column.Index].Value = CellValue(order, column.Name);
                }
                PaintRow(row, order, backColor);
            }
            // Mono makes row 0 current (raising SelectionChanged) as the first row is added, before its Tag holds the order, so the detail
            // kept the order shown before: it shows the current row's order here, none when the list is empty
            if (grdOrders.CurrentRow != null && grdOrders.CurrentRow.Tag is Bill_order)
            {
                OrderListPresenter.LoadOrderDetails(((Bill_order)grdOrders.CurrentRow.Tag).Id);
            }
            else
            {
                ClearOrderProductDetail();
            }
            lblMessage.Text = "共" + _orders.Count + "个订单";
        }

        public void LoadOrderAndProductDetails(OrderAndProductDetailEntity detail)
        {
            _preOrderEntity = detail;
            if (detail == null || detail.billOrder == null)
            {
                ClearOrderProductDetail();
                return;
            }
            Bill_order order = detail.billOrder;
            List<string> lines = new List<string>();
            lines.Add("订单编号：" + order.Ordercode + "    买家：" + order.Buyernick + "    实付：" + order.Payment);
            lines.Add("收货人：" + order.Receivername + "  " + order.Receiverdistrict + "    运单号：" + order.Logisticsno);
            lines.Add("卖家备注：" + order.Orderremark);
            txtDetail.Lines = lines.ToArray();
            LoadProductList(detail.billOrderProductList ?? new List<Bill_orderProduct>(), order);
        }

        public OrderAndProductDetailEntity getPreOrderEntity()
        {
            return _preOrderEntity;
        }

        public void ClearOrderProductDetail()
        {
            _preOrderEntity = null;
            txtDetail.Text = string.Empty;
            dgvOrderProduct.Rows.Clear();
            txtSplitCode.Text = string.Empty;
        }
        #endregion

        #region 刷新
        /// <summary>
        /// 批量修改后刷新这些订单的行
        /// </summary>
        public void BatchEditRefresh(IList<Bill_order> orders)
        {
            if (orders == null || orders.Count == 0)
            {
                return;
            }
            foreach (Bill_order order in orders)
            {
                Bill_order fresh = OrderListPresenter.GetBillOrderById(order.Id) ?? order;
                for (int i = 0; i < _orders.Count; i++)
                {
                    if (_orders[i].Id == order.Id)
                    {
                        _orders[i] = fresh;
                    }
                }
            }
            LoadOrderListGridData(_orders);
        }

        public void BatchEditRefresh(IList<int> orderIds)
        {
            BatchEditRefresh(_orders.Where(o => orderIds.Contains(o.Id)).ToList());
        }

        public void BatchDeleteRefresh(IList<int> orderIds)
        {
            LoadOrderListGridData(_orders.Where(o => !orderIds.Contains(o.Id)).ToList());
        }

        /// <summary>
        /// 作废后：“所有订单”中作废的订单留在列表（灰色），其他状态下移出列表
        /// </summary>
        public void RefreshUserfulOrderList(IList<int> orderIds)
        {
            if (ValueOf(cmbOrderState, 0) != -1)
            {
                BatchDeleteRefresh(orderIds);
                return;
            }
            BatchEditRefresh(orderIds);
        }

        /// <summary>
        /// 恢复后：“已作废订单”中移出列表，其他状态下恢复原色
        /// </summary>
        public void RefreshAbandonOrderList(IList<int> orderIds)
        {
            if (ValueOf(cmbOrderState, 0) == 5)
            {
                BatchDeleteRefresh(orderIds);
                return;
            }
            BatchEditRefresh(orderIds);
        }

        /// <summary>
        /// 打印状态改变后：不再符合打印状态条件的订单移出列表（快递单：0、2 中设为已打印，3、1 中设为未打印；发货单：0、1 中设为已打印，3、2 中设为未打印）
        /// </summary>
        public void RefreshPrintState(IList<int> orderIds, bool isPrinted, bool isLogistisc)
        {
            int printState = ValueOf(cmbPrintState, -1);
            int[] leaving = isPrinted ? new[] { 0, isLogistisc ? 2 : 1 } : new[] { 3, isLogistisc ? 1 : 2 };
            if (leaving.Contains(printState))
            {
                BatchDeleteRefresh(orderIds);
                return;
            }
            BatchEditRefresh(orderIds);
        }

        public void ShowErrorMsg(string message)
        {
            XtraMessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        private static object CellValue(Bill_order order, string columnCode)
        {
            object value = order.EntityCustom.GetValue(columnCode.ToLower());
            if (value == null || value is DBNull)
            {
                Field field = order.EntityCustom.Fields.FirstOrDefault(f => string.Equals(f.FieldName, columnCode, StringComparison.OrdinalIgnoreCase));
                value = field == null ? null : field.FieldValue;
            }
            if (string.Equals(columnCode, "state", StringComparison.OrdinalIgnoreCase))
            {
                return OrderStateGetter.GetGetOrderStateByState(order.State);
            }
            return value;
        }

        private int SelectedShopId()
        {
            return ValueOf(cmbShop, 0);
        }

        private bool HasSelection()
        {
            if (grdOrders.SelectedRows.Count > 0)
            {
                return true;
            }
            ShowErrorMsg("请先选择订单");
            return false;
        }

        private IList<Bill_order> SelectedOrders()
        {
            return grdOrders.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Tag as Bill_order).Where(o => o != null).ToList();
        }

        private IList<int> SelectedIds()
        {
            return SelectedOrders().Select(o => o.Id).ToList();
        }

        private static int ValueOf(ComboBox combo, int defaultValue)
        {
            return combo.SelectedValue == null ? defaultValue : DataConvert.ToInt(combo.SelectedValue);
        }

        private static void Fill(ComboBox combo, IList<Bean> items)
        {
            combo.DataSource = new List<Bean>(items ?? new List<Bean>());
        }

        private static ComboBox AddCombo(Control parent, int width)
        {
            ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = width, DisplayMember = "Name", ValueMember = "Value" };
            parent.Controls.Add(combo);
            return combo;
        }

        private static SimpleButton AddButton(Control parent, string text, EventHandler click)
        {
            SimpleButton button = new SimpleButton { Text = text, AutoSize = true };
            button.Click += click;
            parent.Controls.Add(button);
            return button;
        }
    }
}
