// OrderListView's fields, start and handlers (no part of this tool holds them; part 116 holds its print, merge and IM pieces), written after the
// C2M tool's main view (part 246) with what those pieces and this view's buttons use: the boxes the presenter fills, the search and paging,
// the grid built from the saved column layout, the order detail and its save (note, flag, receiver, waybill), the selected orders for each
// job, and each button handing its job to the presenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.DbEntity.ViewEntity;
using jalrero.IxvonexOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.IxvonexOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        private const string SearchPrompt = "订单编号/运单号/商品名称/收货人/买家昵称/手机号/多个订单号(运单号)用,分割";
        private readonly List<string> _allColumns = new List<string>();
        private IList<Sys_shop> _shopList = new List<Sys_shop>();
        private Dictionary<string, string> _dicUnite = new Dictionary<string, string>();
        private bool _isUnite;
        private bool _isPringCantSend;
        private bool _isCheckRefund = true;
        private int _orderId;
        private int _pageNum = 1;
        private int _pageCount;
        private int _orderCount;

        public OrderListView()
        {
            InitializeComponent();
            InitFrozenColumn();
            txtSearchCondition.Text = SearchPrompt;
            txtSearchCondition.Enter += delegate { if (txtSearchCondition.Text == SearchPrompt) txtSearchCondition.Text = string.Empty; };
        }

        public IOrderListPresenter OrderListPresenter { get; set; }

        #region 条件框
        public void InitcmbShop(IList<BeanWithImg> shopListImg)
        {
            cmbShop.SelectedIndexChanged -= cmbCondition_SelectedIndexChanged;
            cmbShop.DataSource = shopListImg;
            cmbShop.DisplayMember = "Name";
            cmbShop.ValueMember = "Value";
            if (shopListImg != null && shopListImg.Count > 0)
            {
                cmbShop.SelectedIndex = 0;
            }
            cmbShop.SelectedIndexChanged += cmbCondition_SelectedIndexChanged;
        }

        public void InitcmbOrderState(IList<Bean> orderStateList)
        {
            BindBeans(cmbOrderState, orderStateList, "0");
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
        /// 快递公司（订单详情）
        /// </summary>
        public void InitcmbExpressCompany(IList<Bean> expressCompanyList)
        {
            if (expressCompanyList == null)
            {
                return;
            }
            cmbExpressCompany.DataSource = expressCompanyList;
            cmbExpressCompany.DisplayMember = "Name";
            cmbExpressCompany.ValueMember = "Value";
        }

        /// <summary>
        /// 备注旗帜（订单详情）
        /// </summary>
        public void InitcmbEvolateImage(IList<Bean> remarkColors)
        {
            cmbEvolateImage.DataSource = remarkColors;
            cmbEvolateImage.DisplayMember = "Name";
            cmbEvolateImage.ValueMember = "Value";
        }

        /// <summary>
        /// 选项框：先选默认值再挂查询事件，初始化时不查询
        /// </summary>
        private void BindBeans(ComboBox comboBox, IList<Bean> beans, string defaultValue)
        {
            comboBox.SelectedIndexChanged -= cmbCondition_SelectedIndexChanged;
            comboBox.DataSource = beans;
            comboBox.DisplayMember = "Name";
            comboBox.ValueMember = "Value";
            comboBox.SelectedValue = defaultValue;
            comboBox.SelectedIndexChanged += cmbCondition_SelectedIndexChanged;
        }

        private void cmbCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            _pageNum = 1;
            SearchData();
        }
        #endregion

        #region 查询与分页
        private void btnSearch_Click(object sender, EventArgs e)
        {
            _pageNum = 1;
            SearchData();
        }

        private void txtSearchCondition_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                _pageNum = 1;
                SearchData();
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (_pageNum > 1)
            {
                _pageNum--;
                SearchData();
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (_pageNum < _pageCount)
            {
                _pageNum++;
                SearchData();
            }
        }

        /// <summary>
        /// 按条件（网店、订单状态、打印状态、下单/付款时间、关键字）查询当前页的订单
        /// </summary>
        public void SearchData()
        {
            OrderListSearchConditionEntity searchEntity = new OrderListSearchConditionEntity();
            searchEntity.shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            searchEntity.orderState = DataConvert.ToInt(cmbOrderState.SelectedValue);
            searchEntity.printState = DataConvert.ToInt(cmbPrintState.SelectedValue);
            searchEntity.orderTimeValue = DataConvert.ToInt(cmbOrderTime.SelectedValue);
            string keyWord = txtSearchCondition.Text.Trim();
            searchEntity.keyWord = keyWord == SearchPrompt ? string.Empty : keyWord.Replace("，", ",");
            searchEntity.unite = -1;
            searchEntity.combinationSort = "0";
            searchEntity.shipCompanyId = -1;
            searchEntity.sortingStyle = 0;
            searchEntity.message = string.Empty;
            searchEntity.dicProvinceId = new Dictionary<bool, string>();
            _pageCount = OrderListPresenter.GetTotalPageCount(searchEntity, out _orderCount);
            if (_pageNum > _pageCount)
            {
                _pageNum = Math.Max(_pageCount, 1);
            }
            searchEntity.pageNum = _pageNum;
            ClearOrderProductDetail();
            OrderListPresenter.SearchColumnsAndData(searchEntity);
            lblPageMessage.Text = "共" + _pageCount + "页,当前第" + (_pageCount > 0 ? _pageNum : 0) + "页,总共" + _orderCount + "条订单";
            btnPrev.Enabled = _pageNum > 1;
            btnNext.Enabled = _pageNum < _pageCount;
        }

        public void SetUniteView(Dictionary<string, string> dicUnite, bool unite)
        {
            _isUnite = unite;
            _dicUnite = dicUnite;
        }
        #endregion

        #region 订单列表
        /// <summary>
        /// 固定的系统列：复选框、订单ID、网店ID、状态、作废标记、网店
        /// </summary>
        private void InitFrozenColumn()
        {
            dgvOrderList.AddCheckBoxColumn();
            dgvOrderList.CheckBoxColumnVisible = true;
            foreach (string name in new[] { "colOrderId", "colOrderShopId", "colSate", "isDelete" })
            {
                dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = name, HeaderText = name, Visible = false, Frozen = true });
            }
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "colShop", HeaderText = "网店", Frozen = true, Width = 90 });
        }

        /// <summary>
        /// 按保存的列表字段重建列（固定列之外）
        /// </summary>
        public void LoadOrderListGridColumns(IList<Bill_gridColumn> billGridColumnList, IList<Bill_column> billColumnList)
        {
            _shopList = OrderListPresenter.GetAllShop();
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
        }

        public void LoadOrderListGridData(IList<Bill_order> billOrderList)
        {
            dgvOrderList.Rows.Clear();
            foreach (Bill_order order in billOrderList)
            {
                DataGridViewRow row = dgvOrderList.Rows[dgvOrderList.Rows.Add()];
                row.Tag = order;
                FillRow(row, order);
            }
            dgvOrderList.SortRowHeaderIndex();
            if (dgvOrderList.Rows.Count > 0)
            {
                dgvOrderList.Rows[0].Selected = false;
            }
        }

        private void FillRow(DataGridViewRow row, Bill_order order)
        {
            row.Cells["colOrderId"].Value = order.Id;
            row.Cells["colOrderShopId"].Value = order.Shopid;
            row.Cells["colSate"].Value = order.State;
            row.Cells["isDelete"].Value = order.Isdelete;
            foreach (Sys_shop shop in _shopList)
            {
                if (shop.Id == order.Shopid)
                {
                    row.Cells["colShop"].Value = shop.Name;
                }
            }
            if (order.Isdelete == 1)
            {
                row.DefaultCellStyle.BackColor = Color.LightGray;
            }
            foreach (string code in _allColumns)
            {
                row.Cells[code].Value = GetCellValue(order, code);
            }
        }

        /// <summary>
        /// 列表字段（bill_column 的编码）对应的订单值
        /// </summary>
        private static object GetCellValue(Bill_order order, string code)
        {
            switch (code)
            {
                case "orderCode": return order.Ordercode;
                case "state": return OrderStateGetter.GetGetOrderStateByState(order.State);
                case "buyerNick": return order.Buyernick;
                case "receiverName": return order.Receivername;
                case "receiverMobile": return order.Receivermobile;
                case "receiverPhone": return order.Receiverphone;
                case "receiverDistrict": return order.Receiverdistrict;
                case "receiverStreetAddress": return order.Receiverstreetaddress;
                case "receiverZip": return order.Receiverzip;
                case "productName": return order.Productname;
                case "nums": return order.Nums;
                case "payment": return order.Payment;
                case "postFee": return order.Postfee;
                case "totalFee": return order.Totalfee;
                case "payTime": return FormatTime(order.Paytime);
                case "TradeTime": return FormatTime(order.Tradetime);
                case "deliveryTime": return FormatTime(order.Deliverytime);
                case "logisticsCompany": return order.Logisticscompany;
                case "logisticsNo": return order.Logisticsno;
                case "logisticsPrintTime": return FormatTime(order.Logisticsprinttime);
                case "isLogisticsPrinted": return order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                case "isDeliveryPrinted": return order.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                case "printCount": return order.PrintCount;
                case "orderRemark": return order.Orderremark;
                case "buyerMessage": return order.Buyermessage;
                case "outerCode": return order.Outercode;
                case "productSellPropertys": return order.ProductSellPropertys;
            }
            return null;
        }

        private static string FormatTime(DateTime time)
        {
            return time.Year <= 1 ? "" : time.ToString("yyyy-MM-dd HH:mm:ss");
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
                        row.Tag = order;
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
        }
        #endregion

        #region 订单详情
        private void dgvOrderList_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvOrderList.NotCauseSelectionChanged || OrderListPresenter == null)
            {
                return;
            }
            _orderId = 0;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                _orderId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colOrderId"].Value);
                OrderListPresenter.LoadOrderDetails(_orderId);
            }
            else
            {
                ClearOrderProductDetail();
            }
        }

        public void LoadOrderAndProductDetails(OrderAndProductDetailEntity orderAndProductDetailEntity)
        {
            ClearOrderProductDetail();
            Bill_order order = orderAndProductDetailEntity == null ? null : orderAndProductDetailEntity.billOrder;
            if (order == null)
            {
                return;
            }
            txtOrderCode.Text = order.Ordercode;
            txtBuyerNick.Text = order.Buyernick;
            pbIM.Tag = new IMContext(order.Shopid, order.Buyernick);
            pbIM.Image = ((IMContext)pbIM.Tag).GetBitmap();
            txtReceiver.Text = order.Receivername;
            txtCellPhone.Text = order.Receivermobile;
            txtPhone.Text = order.Receiverphone;
            txtCity.Text = order.Receiverdistrict;
            txtCity.Tag = order.Receiverdistrictid;
            txtStreetAddress.Text = order.Receiverstreetaddress;
            txtZipCode.Text = order.Receiverzip;
            txtlogisticsNo.Text = order.Logisticsno;
            txtBuyerMessage.Text = order.Buyermessage;
            txtSellerRemark.Text = order.Orderremark;
            cmbExpressCompany.SelectedValue = order.Logisticscompanyid.ToString();
            cmbEvolateImage.SelectedValue = order.Orderremarkflag.ToString();
            if (orderAndProductDetailEntity.billOrderProductList != null)
            {
                foreach (Bill_orderProduct product in orderAndProductDetailEntity.billOrderProductList)
                {
                    dgvOrderProduct.Rows.Add(product.Productname, product.Productsellproperty, product.Outercode, product.Price, product.Nums, product.Totalprice);
                }
            }
        }

        private void ClearOrderProductDetail()
        {
            foreach (TextBox textBox in new[] { txtOrderCode, txtBuyerNick, txtReceiver, txtCellPhone, txtPhone, txtCity, txtStreetAddress, txtZipCode, txtlogisticsNo, txtBuyerMessage, txtSellerRemark })
            {
                textBox.Text = string.Empty;
            }
            txtCity.Tag = null;
            pbIM.Tag = null;
            pbIM.Image = null;
            dgvOrderProduct.Rows.Clear();
        }

        /// <summary>
        /// 保存所选订单的详情：卖家备注与旗帜、收货信息、快递公司与运单号
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count != 1)
            {
                XtraMessageBox.Show("请选择单条订单，多条订单无法保存", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Bill_order order = dgvOrderList.SelectedRows[0].Tag as Bill_order;
            order.Id = _orderId;
            order.Orderremark = txtSellerRemark.Text.Trim();
            order.Orderremarkflag = DataConvert.ToInt(cmbEvolateImage.SelectedValue);
            Bean company = cmbExpressCompany.SelectedItem as Bean;
            if (company != null)
            {
                order.Logisticscompanyid = DataConvert.ToInt(company.Value);
                order.Logisticscompany = company.Name;
            }
            order.Logisticsno = txtlogisticsNo.Text.Trim();
            order.Receivername = txtReceiver.Text.Trim();
            order.Receivermobile = txtCellPhone.Text.Trim();
            order.Receiverphone = txtPhone.Text.Trim();
            order.Receiverdistrict = txtCity.Text.Trim();
            order.Receiverstreetaddress = txtStreetAddress.Text.Trim();
            order.Receiverzip = txtZipCode.Text.Trim();
            if (OrderListPresenter.SaveOrderDetail(order))
            {
                FillRow(dgvOrderList.SelectedRows[0], order);
                XtraMessageBox.Show("保存成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                XtraMessageBox.Show("保存出错！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //旺旺交谈
        private void pbIM_Click(object sender, EventArgs e)
        {
            IMContext context = pbIM.Tag as IMContext;
            if (context != null)
            {
                context.StartIM();
            }
        }

        public static void OpenUrlUseDefaultBrowser(string url)
        {
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
        #endregion

        #region 选中的订单
        /// <summary>
        /// 所选订单的ID；没有选中时提示并返回 null
        /// </summary>
        private IList<int> GetSelectCode()
        {
            List<int> orderIds = new List<int>();
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                orderIds.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
            }
            if (orderIds.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return null;
            }
            return orderIds;
        }

        /// <summary>
        /// 所选订单（按列表次序）：键为全部所选（无需物流的除外），值为其中未打印的（按发货单、快递单或两者都未打印）
        /// </summary>
        private Dictionary<IList<Bill_order>, IList<Bill_order>> GetSelectedOrderWithSort(bool isDelivery, bool isLogistics, bool isDelivertAndLogistics)
        {
            IList<Bill_order> selectedOrders = new List<Bill_order>();
            IList<Bill_order> notPrinted = new List<Bill_order>();
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                Bill_order order = row.Tag as Bill_order;
                if (!row.Selected || order == null || order.Logisticstype == 1)
                {
                    continue;
                }
                selectedOrders.Add(order);
                if ((isDelivery && order.Isdeliveryprinted == 0) || (isLogistics && order.Islogisticsprinted == 0)
                    || (isDelivertAndLogistics && order.Islogisticsprinted == 0 && order.Isdeliveryprinted == 0))
                {
                    notPrinted.Add(order);
                }
            }
            return new Dictionary<IList<Bill_order>, IList<Bill_order>> { { selectedOrders, notPrinted } };
        }

        /// <summary>
        /// 判断选中的订单中是否包含已作废的订单
        /// </summary>
        public bool DecideOrderContainsAbandonOrder()
        {
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                if (DataConvert.ToInt(row.Cells["isDelete"].Value) == 1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 移除不可发货的订单：未付款的，和有不可发货商品的待发货订单
        /// </summary>
        public void RemoveCantSendOrder(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            IList<Bill_order> cantSend = new List<Bill_order>();
            foreach (Bill_order order in selectedOrders)
            {
                if (order.State == (int)OrderStateEnum.waitbuyerpay)
                {
                    cantSend.Add(order);
                }
                else if (order.State == (int)OrderStateEnum.waitsellersend)
                {
                    foreach (Bill_orderProduct product in OrderListPresenter.GetOrderProductListByOrderCode(order.Ordercode))
                    {
                        if (DataConvert.ToString(product.CanSendGoods).ToLower() == "false")
                        {
                            cantSend.Add(order);
                            break;
                        }
                    }
                }
            }
            foreach (Bill_order order in cantSend)
            {
                selectedOrders.Remove(order);
                selectedOrdersNotPrented.Remove(order);
            }
            if (cantSend.Count > 0)
            {
                XtraMessageBox.Show("选择的订单中包含有不可发货订单，将会被自动过滤。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 过滤售后订单（在进度条中执行）：返回 [过滤后的所选, 过滤后的未打印, 提示, 售后订单]
        /// </summary>
        private object GetAfterSaleOrdersLoading(params object[] parms)
        {
            IList<Bill_order> selectedOrders = parms[0] as IList<Bill_order>;
            IList<Bill_order> notPrinted = parms[1] as IList<Bill_order>;
            AfterSaleFilter filter = (parms[2] as IList<AfterSaleFilter>)[0];
            IList<Bill_order> sendList = new List<Bill_order>();
            IList<Bill_order> afterSale = OrderListPresenter.GetAfterSaleOrders(selectedOrders, filter.isCheckRefund, filter.Scenes, ref sendList);
            string message = string.Empty;
            if (afterSale != null && afterSale.Count > 0)
            {
                List<Bill_order> keptSelected = new List<Bill_order>(selectedOrders);
                List<Bill_order> keptNotPrinted = new List<Bill_order>(notPrinted);
                foreach (Bill_order order in afterSale)
                {
                    keptSelected.RemoveAll(o => o.Id == order.Id);
                    keptNotPrinted.RemoveAll(o => o.Id == order.Id);
                }
                selectedOrders = keptSelected;
                notPrinted = keptNotPrinted;
                message = "选择的订单中包含有售后订单，将会被自动过滤。";
            }
            return new List<object> { selectedOrders, notPrinted, message, afterSale ?? new List<Bill_order>() };
        }
        #endregion

        #region 工具栏
        private void tsbDownload_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnDownloadOrder();
        }

        private void tsdPrintLogistics_Click(object sender, EventArgs e)
        {
            _isPringCantSend = false;
            BatchPrintLogistics();
        }

        private void tsdPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }

        private void tsdPrintTogher_Click(object sender, EventArgs e)
        {
            BatchEditTogher();
        }

        /// <summary>
        /// 为所选订单获取电子面单号（订单需已选好电子面单模板）
        /// </summary>
        private void tsGetNewWaybillCode_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders != null)
            {
                OrderListPresenter.GetNewDzmdCode(orders);
            }
        }

        /// <summary>
        /// 发货：只有待发货的订单可以发货
        /// </summary>
        private void tsbBatchSendGoods_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders == null)
            {
                return;
            }
            IList<Bill_order> canSend = new List<Bill_order>();
            foreach (Bill_order order in orders)
            {
                if (order.State == (int)OrderStateEnum.waitsellersend && order.Isdelete != 1)
                {
                    canSend.Add(order);
                }
            }
            if (canSend.Count == 0)
            {
                XtraMessageBox.Show("所选订单中没有可发货的订单（只有等待卖家发货的订单可以发货）。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            OrderListPresenter.OnBatchSendItem(orders.Count - canSend.Count, canSend);
        }

        /// <summary>
        /// 批量评价：只有交易成功的订单可以评价
        /// </summary>
        private void tsbBatchEovalute_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders == null)
            {
                return;
            }
            IList<int> canRate = new List<int>();
            foreach (Bill_order order in orders)
            {
                if (order.State == (int)OrderStateEnum.success)
                {
                    canRate.Add(order.Id);
                }
            }
            if (canRate.Count == 0)
            {
                XtraMessageBox.Show("所选订单中没有可评价的订单（只有交易成功的订单可以评价）。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            OrderListPresenter.OnBatchTradeRateItem(orders.Count - canRate.Count, canRate);
        }

        private void tsbExport_Click(object sender, EventArgs e)
        {
            IList<int> ids = GetSelectCode();
            if (ids != null)
            {
                OrderListPresenter.ShowExportView(ids);
            }
        }

        private void tsBatchDelete_Click(object sender, EventArgs e)
        {
            IList<int> ids = GetSelectCode();
            if (ids != null)
            {
                OrderListPresenter.OnBatchDeleteOrder(ids);
            }
        }

        private IList<Bill_order> GetSelectedOrders()
        {
            if (GetSelectCode() == null)
            {
                return null;
            }
            foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> kv in GetSelectedOrderWithSort(false, false, false))
            {
                return kv.Key;
            }
            return null;
        }

        private void tsPrintSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnPrintSet();
        }

        private void tsManagerDelivery_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnInvoiceTmpManage();
        }

        private void tsManagerSender_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageDelevery();
        }

        private void tsCanDzmdManage_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CanDzmdManage();
        }

        private void tsSetDzmdAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ModifyKdInfo();
        }

        private void tsProductShortName_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageShortTitle();
        }

        private void tsColumnVisableSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnColumnShowSetting();
        }
        #endregion
    }

    /// <summary>
    /// 售后订单过滤条件（是否检查退款，调用场景）
    /// </summary>
    public class AfterSaleFilter
    {
        public bool isCheckRefund { get; set; }

        public string Scenes { get; set; }
    }
}
