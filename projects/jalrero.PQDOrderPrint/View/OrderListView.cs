// OrderListView: the code half of the Pinquduo tool's main view (part 073 holds its designer half, OrderListView.Designer.cs); no part holds
// it. Written after the Kuaishou tool's view (part 127, whose designer this one's follows) with the fields and handlers that InitializeComponent
// wires and what its presenter (OrderListPresenter) calls: the condition boxes, the search and paging, the grid built from the saved column
// layout, the order detail and its save. The buttons' and menus' handlers are in OrderListView.Jobs.cs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.PQDOrderPrint.Common;
using jalrero.PQDOrderPrint.DbEntity;
using jalrero.PQDOrderPrint.DbEntity.ViewEntity;
using jalrero.PQDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.PQDOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        private const string SearchPrompt = "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割";
        private readonly List<string> _allColumns = new List<string>();
        private IList<Sys_shop> _shopList = new List<Sys_shop>();
        private Dictionary<string, string> _dicUnite = new Dictionary<string, string>();
        private int _orderId;
        private int _pageNum = 1;
        private int _pageCount;
        private int _orderCount;
        private bool _isTurnPage;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private System.Windows.Forms.SplitContainer splitContainerForAll;
        private System.Windows.Forms.Label lblSelectCount;
        private DevExpress.XtraEditors.SimpleButton btnResetPageSize;
        private DevExpress.XtraEditors.TextEdit txtPage;
        private DevExpress.XtraEditors.LabelControl lblPageMessage;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnturn;
        private DevExpress.XtraEditors.SimpleButton btnPrev;
        private Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvOrderList;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton tsbDownload;
        private System.Windows.Forms.ToolStripDropDownButton tsdBatchEdit;
        private System.Windows.Forms.ToolStripMenuItem tsPrintInfo;
        private System.Windows.Forms.ToolStripMenuItem tsSellerRemark;
        private System.Windows.Forms.ToolStripMenuItem tsSellerInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem tsbSetLogisticsPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsbSetLogisticsNotPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsbSetDeliveryPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsbSetDeliveryNotPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsBatchDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsdPrintLogistics;
        private System.Windows.Forms.ToolStripSplitButton tsdPrintDelivery;
        private System.Windows.Forms.ToolStripMenuItem tsPrintBillOfLoading;
        private System.Windows.Forms.ToolStripButton tsdPrintTogher;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbBatchSendGoods;
        private System.Windows.Forms.ToolStripDropDownButton toolStripSplitBtDelete;
        private System.Windows.Forms.ToolStripMenuItem 删除订单ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDeleteOrders;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripDropDownButton tsdSysSetting;
        private System.Windows.Forms.ToolStripMenuItem tsPrintSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem tsManageLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsManagerDelivery;
        private System.Windows.Forms.ToolStripMenuItem tsCanDzmdManage;
        private System.Windows.Forms.ToolStripMenuItem tsManagerSender;
        private System.Windows.Forms.ToolStripMenuItem tsProductShortName;
        private System.Windows.Forms.ToolStripMenuItem tsDefaultProvince;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem tsColumnVisableSetting;
        private System.Windows.Forms.ToolStripMenuItem tsPrintedLogisticsNo;
        private System.Windows.Forms.ToolStripMenuItem tsSetDzmdAccount;
        private System.Windows.Forms.ToolStripMenuItem tsSetDGVBackColor;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemUinteSetting;
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.SimpleButton btnSearchMissedOrder;
        private System.Windows.Forms.ComboBox cmbSorting;
        private System.Windows.Forms.ComboBox cmbOrderState;
        private DevExpress.XtraEditors.SimpleButton btnHighSearch;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraEditors.TextEdit txtSearchCondition;
        private System.Windows.Forms.ComboBox cmbPrintState;
        private System.Windows.Forms.ComboBox cmbOrderTime;
        private System.Windows.Forms.ComboBox cmbSearchCondition;
        private System.Windows.Forms.ComboBox cmbUnite;
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbShop;
        private DevExpress.XtraEditors.SimpleButton btSortSetting;
        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage tabBaseInfo;
        private System.Windows.Forms.SplitContainer splitContainerForBaseInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.TextEdit txtOrderCode;
        private DevExpress.XtraEditors.LabelControl lblOrderCode;
        private DevExpress.XtraEditors.LabelControl lblExpressCompany;
        private System.Windows.Forms.ComboBox cmbExpressCompany;
        private DevExpress.XtraEditors.TextEdit txtlogisticsNo;
        private DevExpress.XtraEditors.LabelControl lblLogisticsNo;
        private DevExpress.XtraEditors.TextEdit txtTotalPrice;
        private DevExpress.XtraEditors.LabelControl lblReceiver;
        private DevExpress.XtraEditors.TextEdit txtReceiver;
        private DevExpress.XtraEditors.TextEdit txtPayTotalPrice;
        private DevExpress.XtraEditors.LabelControl lblPayTotalPrice;
        private DevExpress.XtraEditors.LabelControl lblCellPhone;
        private DevExpress.XtraEditors.TextEdit txtCellPhone;
        private DevExpress.XtraEditors.LabelControl lblCity;
        private DevExpress.XtraEditors.TextEdit txtCity;
        private DevExpress.XtraEditors.LabelControl lblStreeAddress;
        private DevExpress.XtraEditors.TextEdit txtStreetAddress;
        private DevExpress.XtraEditors.SimpleButton btnSettingCity;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.DataGridView dgvOrderProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOnlineKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShopId;
        private System.Windows.Forms.DataGridViewTextBoxColumn bill_orderId;
        private System.Windows.Forms.DataGridViewImageColumn lblImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductShortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSellProp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNums;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPreferential;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotalPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn RefundState;
        private DevExpress.XtraEditors.SimpleButton btnRedownloadOrder;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private System.Windows.Forms.ContextMenuStrip contextMenuOrderProduct;
        private System.Windows.Forms.ToolStripMenuItem tsCopyProductName;
        private System.Windows.Forms.ContextMenuStrip contextMenuOrder;
        private System.Windows.Forms.ToolStripMenuItem tsPrintLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsPrintDelivery;
        private System.Windows.Forms.ToolStripMenuItem tsPrintTogher;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 批量修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsBatchEditPrintInfo;
        private System.Windows.Forms.ToolStripMenuItem tsBatchEditSellerRemark;
        private System.Windows.Forms.ToolStripMenuItem tsBatchSenderInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem tsSetLogisticsPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsSetLogisticsNotPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsSetDeliveryPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsDeliveryNotPrint;
        private System.Windows.Forms.ToolStripMenuItem tsBatchSendGoods;
        private System.Windows.Forms.ToolStripMenuItem toolStripSmsSend;
        private System.Windows.Forms.ToolStripMenuItem tsBatchEovalute;
        private System.Windows.Forms.ToolStripMenuItem tsbExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem tsCancelWaybillCode;
        private System.Windows.Forms.ToolStripMenuItem tsCancelMailNo;
        private System.Windows.Forms.ToolStripMenuItem tsPrintSplitLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsGetNewWaybillCode;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem tsSelectAll;
        private System.Windows.Forms.ToolStripMenuItem tsReverseSelect;
        private System.Windows.Forms.ToolStripMenuItem tsClearSelect;
        private System.Windows.Forms.ToolStripMenuItem tsMenuSelectOrderForOnePerson;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem txMenuCopyOrderCode;
        private System.Windows.Forms.ToolStripMenuItem tsCopylogisticsNo;
        private System.Windows.Forms.ToolStripMenuItem tsReDownloadOrder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem tsDeleteOrder;
        private System.Windows.Forms.ToolStripMenuItem tsAbandonOrder;
        private System.Windows.Forms.ToolStripMenuItem tsRecoveryOrder;
        private System.Windows.Forms.ToolStripMenuItem tsPruIn;
        private System.Windows.Forms.ToolStripMenuItem tsPurOut;
        private System.Windows.Forms.ToolStripMenuItem tsSOut;
        private System.Windows.Forms.ToolStripMenuItem tsSIn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem tsNewDownloadTask1;
        private System.Windows.Forms.ToolStripMenuItem tsNewUploadTask1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem tsStockSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem tsPurchaseIn;
        private System.Windows.Forms.ToolStripMenuItem tsPurchaseOut;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem tsSaleOut;
        private System.Windows.Forms.ToolStripMenuItem tsSaleIn;
        private System.Windows.Forms.ToolStripMenuItem tsbLogisticsTmp;
        private System.Windows.Forms.ToolStripMenuItem tsmStockDeliveryTmpSet;
        private System.Windows.Forms.ToolStripMenuItem tsbStocksSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem tsbSysSetting;
        private DevExpress.XtraEditors.TextEdit txtCreatTime;
        private DevExpress.XtraEditors.LabelControl labelControl2;

        public OrderListView()
        {
            InitializeComponent();
            InitFrozenColumn();
            // the detail pane is pinned at its contents' height (down to 保存 and 重新下载该订单), which the font scaling (AutoScaleMode.Font)
            // makes taller than the 250 px that splitContainerForAll_Paint pins it at
            Jalrero.OrderCommon.Common.DetailPane.Pin(splitContainerForAll, splitContainerForAll_Paint, btnSave);
            lblImage.DefaultCellStyle.NullValue = null;
            txtSearchCondition.Text = SearchPrompt;
        }

        public IOrderListPresenter OrderListPresenter { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 条件框
        public void InitcmbShop(IList<BeanWithImg> shopListImg)
        {
            cmbShop.SelectedIndexChanged -= cmbCondition_SelectedIndexChanged;
            string selected = DataConvert.ToString(cmbShop.SelectedValue);
            cmbShop.DataSource = shopListImg;
            cmbShop.DisplayMember = "Name";
            cmbShop.ValueMember = "Value";
            if (!string.IsNullOrEmpty(selected))
            {
                cmbShop.SelectedValue = selected;
            }
            if (cmbShop.SelectedIndex < 0 && shopListImg.Count > 0)
            {
                cmbShop.SelectedIndex = 0;
            }
            cmbShop.SelectedIndexChanged += cmbCondition_SelectedIndexChanged;
        }

        /// <summary>
        /// 订单状态（默认待发货订单）
        /// </summary>
        public void InitcmbOrderState(IList<Bean> orderStateList)
        {
            BindBeans(cmbOrderState, orderStateList, ((int)OrderStateEnum.等待发货).ToString());
        }

        public void InitcmbPrintState(IList<Bean> printStateList)
        {
            BindBeans(cmbPrintState, printStateList, "-1");
        }

        public void InitcmbOrderTime(IList<Bean> allOrderTimeList)
        {
            BindBeans(cmbOrderTime, allOrderTimeList, "-1");
        }

        /// <summary>
        /// 排序方式：值为排序框的序号（OrderListDao 按它排序）
        /// </summary>
        public void InitcmbSorting()
        {
            BindBeans(cmbSorting, new List<Bean> { new Bean("按下单时间排序", "0"), new Bean("按付款时间排序", "1"), new Bean("按交易类型排序", "2"), new Bean("按收货人所在地区排序", "3"),
                new Bean("按配送方式排序", "4"), new Bean("按快递单打印状态排序", "5"), new Bean("按发货单打印状态排序", "6") }, "0");
            // the designer half wires this box to its own handler
            cmbSorting.SelectedIndexChanged -= cmbCondition_SelectedIndexChanged;
        }

        /// <summary>
        /// 组合条件：相同收货人、相同销售属性的订单排在一起
        /// </summary>
        public void InitcmbSearchCondition()
        {
            BindBeans(cmbSearchCondition, new List<Bean> { new Bean("", "0"), new Bean("相同收货人订单排在一起", "1"), new Bean("相同销售属性订单排在一起", "2") }, "0");
        }

        public void InitcmbUnite()
        {
            BindBeans(cmbUnite, new List<Bean> { new Bean("", "0"), new Bean("仅显示可合并订单", "1"), new Bean("仅显示不可合并订单", "4"), new Bean("仅显示有卖家备注订单", "5"),
                new Bean("仅显示无卖家备注订单", "6"), new Bean("仅显示数量大于1的订单", "2"), new Bean("仅显示数量等于1的订单", "3") }, "0");
        }

        public void InitcmbExpressCompany(IList<Bean> expressCompanyList)
        {
            cmbExpressCompany.Items.Clear();
            cmbExpressCompany.DataSource = expressCompanyList;
            cmbExpressCompany.DisplayMember = "Name";
            cmbExpressCompany.ValueMember = "Value";
        }

        private void BindBeans(ComboBox comboBox, IList<Bean> beans, string defaultValue)
        {
            comboBox.SelectedIndexChanged -= cmbCondition_SelectedIndexChanged;
            comboBox.Items.Clear();
            comboBox.DataSource = beans;
            comboBox.DisplayMember = "Name";
            comboBox.ValueMember = "Value";
            comboBox.SelectedValue = defaultValue;
            comboBox.SelectedIndexChanged += cmbCondition_SelectedIndexChanged;
        }

        /// <summary>
        /// 任一条件框改变时重新查询（第一页）
        /// </summary>
        private void cmbCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }

        private void cmbSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (OrderListPresenter != null)
            {
                SearchData();
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchData();
        }

        private void txtSearchCondition_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SearchData();
            }
        }

        private void txtSearchCondition_MouseEnter(object sender, EventArgs e)
        {
            if (txtSearchCondition.Text == SearchPrompt)
            {
                txtSearchCondition.Text = string.Empty;
            }
        }

        private void btnHighSearch_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowHighSearchView();
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                ClearOrderProductDetail();
            }
        }

        private void btnSearchMissedOrder_Click(object sender, EventArgs e)
        {
            OrderListPresenter.MissedOrderSearchView();
        }

        private void btSortSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderSort();
            SearchData();
        }

        /// <summary>
        /// 按条件（网店、订单状态、打印状态、下单/付款时间、关键字、合并筛选、组合条件、排序）查询当前页的订单；翻页之外都回到第一页
        /// </summary>
        public void SearchData()
        {
            if (OrderListPresenter == null)
            {
                return;
            }
            OrderListSearchConditionEntity searchEntity = new OrderListSearchConditionEntity();
            searchEntity.shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            searchEntity.orderState = cmbOrderState.SelectedValue == null ? (int)OrderStateEnum.等待发货 : DataConvert.ToInt(cmbOrderState.SelectedValue);
            searchEntity.printState = cmbPrintState.SelectedValue == null ? -1 : DataConvert.ToInt(cmbPrintState.SelectedValue);
            searchEntity.orderTimeValue = cmbOrderTime.SelectedValue == null ? -1 : DataConvert.ToInt(cmbOrderTime.SelectedValue);
            searchEntity.sortingStyle = Math.Max(cmbSorting.SelectedIndex, 0);
            searchEntity.combinationSort = cmbSearchCondition.SelectedValue == null ? "0" : DataConvert.ToString(cmbSearchCondition.SelectedValue);
            searchEntity.unite = DataConvert.ToInt(cmbUnite.SelectedValue);
            string keyWord = txtSearchCondition.Text.Trim();
            searchEntity.keyWord = keyWord == SearchPrompt ? string.Empty : keyWord.Replace("，", ",");
            if (!_isTurnPage)
            {
                _pageNum = 1;
                _pageCount = OrderListPresenter.GetTotalPageCount(searchEntity, out _orderCount);
            }
            _isTurnPage = false;
            searchEntity.pageNum = _pageNum;
            ClearOrderProductDetail();
            OrderListPresenter.SearchColumnsAndData(searchEntity);
            ShowPageMessage();
        }

        /// <summary>
        /// 显示查询结果（高级查询、漏单查询）：不分页
        /// </summary>
        public void ShowSearchResult(IList<Bill_order> billOrderList)
        {
            LoadOrderListGridData(billOrderList);
            _pageNum = 1;
            _pageCount = billOrderList.Count > 0 ? 1 : 0;
            _orderCount = billOrderList.Count;
            ShowPageMessage();
        }

        public void SetUniteView(Dictionary<string, string> dicUnite)
        {
            _dicUnite = dicUnite;
        }
        #endregion

        #region 分页
        private void ShowPageMessage()
        {
            int pageSize = OrderListPresenter.GetPageSize();
            lblPageMessage.Text = "共" + _pageCount + "页,当前第" + (_pageCount > 0 ? _pageNum : 0) + "页,每页" + pageSize + "条订单,总共" + _orderCount + "条订单";
            btnPrev.Enabled = _pageNum > 1;
            btnNext.Enabled = _pageNum < _pageCount;
            btnturn.Enabled = txtPage.Enabled = _pageCount > 1;
        }

        private void TurnPage(int pageNum)
        {
            if (_pageCount <= 0)
            {
                return;
            }
            _pageNum = Math.Min(Math.Max(pageNum, 1), _pageCount);
            _isTurnPage = true;
            SearchData();
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            TurnPage(_pageNum - 1);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            TurnPage(_pageNum + 1);
        }

        /// <summary>
        /// 页码框只接受数字
        /// </summary>
        private void txtPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void btnturn_Click(object sender, EventArgs e)
        {
            int page = DataConvert.ToInt(txtPage.Text.Trim());
            if (page > 0 && page != _pageNum)
            {
                TurnPage(page);
            }
            txtPage.Text = string.Empty;
        }

        private void btnResetPageSize_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter.OnStartPageSizeView() == DialogResult.OK)
            {
                SearchData();
            }
        }
        #endregion

        #region 订单列表
        /// <summary>
        /// 固定的系统列：复选框、订单ID、网店ID、状态、作废标记、网店
        /// </summary>
        private void InitFrozenColumn()
        {
            dgvOrderList.AddCheckBoxColumn();
            foreach (string name in new[] { "colOrderId", "colOrderShopId", "colSate", "isDelete" })
            {
                dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = name, HeaderText = name, Visible = false, Frozen = true });
            }
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "colShop", HeaderText = "网店", Frozen = true, Width = 90 });
        }

        /// <summary>
        /// 按保存的列表字段（及其宽度）重建固定列之外的列
        /// </summary>
        public void LoadOrderListGridColumns(IList<Bill_gridColumn> billGridColumnList, IList<Bill_column> billColumnList)
        {
            _shopList = OrderListPresenter.GetAllShop();
            dgvOrderList.ColumnWidthChanged -= dgvOrderList_ColumnWidthChanged;
            dgvOrderList.Rows.Clear();
            for (int i = dgvOrderList.Columns.Count - 1; i >= 0; i--)
            {
                if (!dgvOrderList.Columns[i].Frozen)
                {
                    dgvOrderList.Columns.RemoveAt(i);
                }
            }
            _allColumns.Clear();
            foreach (Bill_gridColumn column in billGridColumnList)
            {
                if (_allColumns.Contains(column.Columncode))
                {
                    continue;
                }
                _allColumns.Add(column.Columncode);
                DataGridViewTextBoxColumn gridColumn = new DataGridViewTextBoxColumn { Name = column.Columncode, HeaderText = column.Columnname, SortMode = DataGridViewColumnSortMode.Automatic };
                foreach (Bill_column saved in billColumnList)
                {
                    if (saved.Columncode == column.Columncode && saved.Width > 0)
                    {
                        gridColumn.Width = saved.Width;
                    }
                }
                dgvOrderList.Columns.Add(gridColumn);
            }
            dgvOrderList.ColumnWidthChanged += dgvOrderList_ColumnWidthChanged;
        }

        public void LoadOrderListGridData(IList<Bill_order> billOrderList)
        {
            dgvOrderList.NotCauseSelectionChanged = true;
            dgvOrderList.Rows.Clear();
            foreach (Bill_order order in billOrderList)
            {
                DataGridViewRow row = dgvOrderList.Rows[dgvOrderList.Rows.Add()];
                FillRow(row, order);
            }
            dgvOrderList.SortRowHeaderIndex();
            dgvOrderList.ClearSelection();
            dgvOrderList.NotCauseSelectionChanged = false;
            SetDataGridViewSelectedCount();
        }

        /// <summary>
        /// 一行订单：可合并的待发货订单按列表背景色设置标识（整行、首列、快递单打印列或不标识），作废的订单灰色
        /// </summary>
        private void FillRow(DataGridViewRow row, Bill_order order)
        {
            row.Tag = order;
            row.Cells["colOrderId"].Value = order.Id;
            row.Cells["colOrderShopId"].Value = order.Shopid;
            row.Cells["colSate"].Value = order.State;
            row.Cells["isDelete"].Value = order.Isdelete;
            row.Cells["colShop"].Value = string.Empty;
            foreach (Sys_shop shop in _shopList)
            {
                if (shop.Id == order.Shopid)
                {
                    row.Cells["colShop"].Value = shop.Name;
                }
            }
            foreach (string code in _allColumns)
            {
                row.Cells[code].Value = OrderFields.GetValue(order, code);
            }
            row.DefaultCellStyle.BackColor = Color.Empty;
            if (order.Isdelete == 1)
            {
                row.DefaultCellStyle.BackColor = Color.LightGray;
            }
            else if (_dicUnite.ContainsKey(order.Ordercode))
            {
                Color color = Color.FromArgb(255, 220, 180);
                switch (ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", ""))
                {
                    case "SingleFirst":
                        row.Cells["colShop"].Style.BackColor = color;
                        break;
                    case "SinglePrint":
                        if (_allColumns.Contains("isLogisticsPrinted"))
                        {
                            row.Cells["isLogisticsPrinted"].Style.BackColor = color;
                        }
                        break;
                    case "No":
                        break;
                    default:
                        row.DefaultCellStyle.BackColor = color;
                        break;
                }
            }
        }

        /// <summary>
        /// 刷新列表中这些订单的行
        /// </summary>
        public void BatchEditRefresh(IList<Bill_order> billOrderList)
        {
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                foreach (Bill_order order in billOrderList)
                {
                    if (DataConvert.ToInt(row.Cells["colOrderId"].Value) == order.Id)
                    {
                        FillRow(row, order);
                    }
                }
            }
        }

        public void BatchDeleteRefresh(IList<int> orderIds)
        {
            List<DataGridViewRow> removeRows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                if (orderIds.Contains(DataConvert.ToInt(row.Cells["colOrderId"].Value)))
                {
                    removeRows.Add(row);
                }
            }
            foreach (DataGridViewRow row in removeRows)
            {
                dgvOrderList.Rows.Remove(row);
            }
            dgvOrderList.SortRowHeaderIndex();
            ClearOrderProductDetail();
            SetDataGridViewSelectedCount();
        }

        private void SetDataGridViewSelectedCount()
        {
            lblSelectCount.Text = "当前选中" + dgvOrderList.SelectedRows.Count + "条订单";
        }

        /// <summary>
        /// 记下调整后的列宽
        /// </summary>
        private void dgvOrderList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!e.Column.Frozen && _allColumns.Contains(e.Column.Name))
            {
                OrderListPresenter.UpdateBillColumn(e.Column.Name, e.Column.Width);
            }
        }

        /// <summary>
        /// 详情区占下方固定高度
        /// </summary>
        private void splitContainerForAll_Paint(object sender, PaintEventArgs e)
        {
            int distance = splitContainerForAll.Height - 250;
            if (distance > splitContainerForAll.Panel1MinSize && distance != splitContainerForAll.SplitterDistance)
            {
                splitContainerForAll.SplitterDistance = distance;
            }
        }
        #endregion

        #region 订单详情
        private void dgvOrderList_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvOrderList.NotCauseSelectionChanged || OrderListPresenter == null)
            {
                return;
            }
            SetDataGridViewSelectedCount();
            _orderId = 0;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                _orderId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colOrderId"].Value);
                OrderListPresenter.LoadOrderDetails(_orderId);
                btnSave.Enabled = true;
                btnRedownloadOrder.Enabled = true;
            }
            else
            {
                ClearOrderProductDetail();
            }
        }

        public void LoadOrderAndProductDetails(OrderAndProductDetailEntity orderAndProductDetailEntity)
        {
            dgvOrderProduct.Rows.Clear();
            Bill_order order = orderAndProductDetailEntity == null ? null : orderAndProductDetailEntity.billOrder;
            if (order == null)
            {
                return;
            }
            txtOrderCode.Text = order.Ordercode;
            txtCreatTime.Text = OrderFields.FormatTime(order.Tradetime);
            cmbExpressCompany.SelectedValue = order.Logisticscompanyid > 0 ? order.Logisticscompanyid.ToString() : "-1";
            txtlogisticsNo.Text = order.Logisticsno;
            txtTotalPrice.Text = order.Totalfee.ToString();
            txtPayTotalPrice.Text = order.Payment.ToString();
            txtReceiver.Text = order.Receivername;
            txtCellPhone.Text = order.Receivermobile;
            txtCity.Text = order.Receiverdistrict;
            txtCity.Tag = order.Receiverdistrictid;
            txtStreetAddress.Text = order.Receiverstreetaddress;
            if (orderAndProductDetailEntity.billOrderProductList != null)
            {
                foreach (Bill_orderProduct product in orderAndProductDetailEntity.billOrderProductList)
                {
                    DataGridViewRow row = dgvOrderProduct.Rows[dgvOrderProduct.Rows.Add()];
                    row.Cells["colId"].Value = product.Id;
                    row.Cells["colOnlineKey"].Value = product.Productonlinekey;
                    row.Cells["colShopId"].Value = order.Shopid;
                    row.Cells["bill_orderId"].Value = product.Bill_order_id;
                    row.Cells["colProductName"].Value = product.Productname;
                    row.Cells["colProductShortName"].Value = product.Shorttitle;
                    row.Cells["colSellProp"].Value = product.Productsellproperty;
                    row.Cells["colProductCode"].Value = product.Outercode;
                    row.Cells["colPrice"].Value = product.Price;
                    row.Cells["colNums"].Value = product.Nums;
                    row.Cells["colPreferential"].Value = product.Adjustfee;
                    row.Cells["colTotalPrice"].Value = product.Totalprice;
                    row.Cells["RefundState"].Value = product.Refundstate > 0 ? "退款中" : string.Empty;
                }
            }
        }

        public void ClearOrderProductDetail()
        {
            dgvOrderProduct.Rows.Clear();
            foreach (TextEdit textEdit in new[] { txtOrderCode, txtCreatTime, txtlogisticsNo, txtTotalPrice, txtPayTotalPrice, txtReceiver, txtCellPhone, txtCity, txtStreetAddress })
            {
                textEdit.Text = string.Empty;
            }
            txtCity.Tag = null;
            if (cmbExpressCompany.DataSource != null)
            {
                cmbExpressCompany.SelectedValue = "-1";
            }
            btnSave.Enabled = false;
            btnRedownloadOrder.Enabled = false;
        }

        /// <summary>
        /// 保存所选订单的详情：快递公司、运单号、收货人、手机、地区、街道地址；收货信息只能在待发货订单上修改
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count == 0 || _orderId == 0)
            {
                return;
            }
            Bill_order order = dgvOrderList.SelectedRows[0].Tag as Bill_order;
            bool receiverChanged = txtReceiver.Text.Trim() != (order.Receivername ?? string.Empty) || txtCellPhone.Text.Trim() != (order.Receivermobile ?? string.Empty)
                || txtStreetAddress.Text.Trim() != (order.Receiverstreetaddress ?? string.Empty) || txtCity.Text.Trim() != (order.Receiverdistrict ?? string.Empty);
            if (receiverChanged && order.State != (int)OrderStateEnum.等待发货)
            {
                XtraMessageBox.Show("只允许更新待发货订单的收件人信息", "提示");
                return;
            }
            order.Logisticscompanyid = DataConvert.ToInt(cmbExpressCompany.SelectedValue);
            Bean company = cmbExpressCompany.SelectedItem as Bean;
            order.Logisticscompany = company != null && order.Logisticscompanyid > 0 ? company.Name : string.Empty;
            order.Logisticsno = txtlogisticsNo.Text.Trim();
            order.Receivername = txtReceiver.Text.Trim();
            order.Receivermobile = txtCellPhone.Text.Trim();
            order.Receiverdistrict = txtCity.Text.Trim();
            order.Receiverdistrictid = DataConvert.ToInt(txtCity.Tag);
            order.Receiverstreetaddress = txtStreetAddress.Text.Trim();
            Bill_order saved = OrderListPresenter.SaveOrderDetail(order);
            if (saved != null)
            {
                XtraMessageBox.Show("保存成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                BatchEditRefresh(new List<Bill_order> { saved });
            }
            else
            {
                XtraMessageBox.Show("保存出错！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnSettingCity_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SettingLocationCity();
        }

        /// <summary>
        /// 地区设置的结果
        /// </summary>
        public void SettingDistinct(string distinct, int distinctId)
        {
            txtCity.Text = distinct;
            txtCity.Tag = distinctId;
        }

        /// <summary>
        /// 从平台重新下载该订单
        /// </summary>
        private void btnRedownloadOrder_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count == 0 || txtOrderCode.Text.Trim().Length == 0)
            {
                return;
            }
            OrderListPresenter.DownloadOrder(txtOrderCode.Text.Trim(), DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colOrderShopId"].Value));
        }

        /// <summary>
        /// 商品简称（双击编辑）：结束编辑时按网店与商品保存
        /// </summary>
        private void dgvOrderProduct_CellEndEdit_1(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || dgvOrderProduct.Columns[e.ColumnIndex].Name != "colProductShortName")
            {
                return;
            }
            DataGridViewRow row = dgvOrderProduct.Rows[e.RowIndex];
            Bill_itemShortName itemShort = new Bill_itemShortName();
            itemShort.Itemshortname = DataConvert.ToString(row.Cells["colProductShortName"].Value);
            itemShort.Onlinekey = DataConvert.ToString(row.Cells["colOnlineKey"].Value);
            itemShort.Itemname = DataConvert.ToString(row.Cells["colProductName"].Value);
            itemShort.Code = DataConvert.ToString(row.Cells["colProductCode"].Value);
            itemShort.Shopid = DataConvert.ToInt(row.Cells["colShopId"].Value);
            OrderListPresenter.SaveProductShortName(itemShort);
        }

        private void dgvOrderProduct_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                dgvOrderProduct.CurrentCell = dgvOrderProduct.Rows[e.RowIndex].Cells["colProductName"];
                contextMenuOrderProduct.Show(MousePosition);
            }
        }

        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            if (dgvOrderProduct.CurrentRow != null)
            {
                Clipboard.SetText(DataConvert.ToString(dgvOrderProduct.CurrentRow.Cells["colProductName"].Value));
            }
        }
        #endregion
    }
}
