// OrderListView's code half (part 234 holds its designer half; no part holds this one): its start and the handlers that half wires, written
// after the Youzan tool's main view (part 104, whose designer half this one's follows) with the members this tool's OrderListPresenter calls:
// the boxes it fills, the search, the grid built from the saved column layout, the order detail and its save (note, receiver, waybill), the
// express tracking, and each button and menu handing its job, for the selected orders, to the presenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.VPHOrderPrint.View
{
    public partial class OrderListView
    {
        private const string SearchPrompt = "订单编号/运单号/商品名称/收货人/买家昵称/手机号/多个订单号(运单号)用,分割";
        private readonly List<string> _allColumns = new List<string>();
        /// <summary>
        /// 物流跟踪缓存：运单号 → (提示文字, 跟踪记录)，每个运单号只查一次
        /// </summary>
        private readonly Dictionary<string, KeyValuePair<string, IList<DeliveryDetails>>> _expressInfoDic = new Dictionary<string, KeyValuePair<string, IList<DeliveryDetails>>>();
        private IList<Sys_shop> _shopList = new List<Sys_shop>();
        private int _orderId;
        private int _expressCompanyId;

        public OrderListView()
        {
            InitializeComponent();
            InitFrozenColumn();
            splitContainerForAll.Panel2.Resize += delegate { PlaceDetailButtons(); };
            splitContainerForAll.Panel1.Resize += delegate { PlaceListAndSearch(); };
            panel1.Resize += delegate { PlaceListAndSearch(); };
            txtSearchCondition.Text = SearchPrompt;
        }

        public IOrderListPresenter OrderListPresenter { get; set; }

        #region 条件框
        public void InitcmbShop(IList<BeanWithImg> shopListImg)
        {
            string shopId = cmbShop.SelectedIndex < 0 ? string.Empty : DataConvert.ToString(cmbShop.SelectedValue);
            cmbShop.SelectedIndexChanged -= cmbCondition_SelectedIndexChanged;
            cmbShop.DisplayMember = "Name";
            cmbShop.ValueMember = "Value";
            cmbShop.DataSource = new List<BeanWithImg>(shopListImg ?? new List<BeanWithImg>());
            if (cmbShop.Items.Count > 0)
            {
                cmbShop.SelectedIndex = 0;
                if (!string.IsNullOrEmpty(shopId))
                {
                    cmbShop.SelectedValue = shopId;
                }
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
        /// 排序方式：值即列表序号（查询时传 SelectedIndex）
        /// </summary>
        public void InitcmbSorting()
        {
            cmbSorting.SelectedIndexChanged -= cmbSorting_SelectedIndexChanged;
            BindBeans(cmbSorting, new List<Bean> { new Bean("按下单时间排序", "0"), new Bean("按付款时间排序", "1"), new Bean("按交易类型排序", "2"),
                new Bean("按收货人所在地区排序", "3"), new Bean("按配送方式排序", "4"), new Bean("按快递单打印状态排序", "5"), new Bean("按发货单打印状态排序", "6") }, "0");
            cmbSorting.SelectedIndexChanged -= cmbCondition_SelectedIndexChanged;
            cmbSorting.SelectedIndexChanged += cmbSorting_SelectedIndexChanged;
        }

        /// <summary>
        /// 关联查询：值为排序子句（"0" 不按关联排序）
        /// </summary>
        public void InitcmbSearchCondition()
        {
            BindBeans(cmbSearchCondition, new List<Bean> { new Bean("", "-1"), new Bean("相同商品订单排在一起", "productName"), new Bean("相同收货人订单排在一起", "receiverName") }, "-1");
        }

        /// <summary>
        /// 合并、留言与数量筛选
        /// </summary>
        public void InitcmbUnite()
        {
            BindBeans(cmbUnite, new List<Bean> { new Bean("", "0"), new Bean("仅显示可合并订单", "1"), new Bean("仅显示不可合并订单", "2"), new Bean("仅显示有买家留言订单", "3"),
                new Bean("仅显示无买家留言订单", "4"), new Bean("仅显示数量大于1的订单", "5"), new Bean("仅显示数量等于1订单", "6") }, "0");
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
            cmbExpressCompany.DataSource = new List<Bean>(expressCompanyList);
            cmbExpressCompany.DisplayMember = "Name";
            cmbExpressCompany.ValueMember = "Value";
        }

        /// <summary>
        /// 选项框：先选默认值再挂查询事件，初始化时不查询
        /// </summary>
        private void BindBeans(ComboBox comboBox, IList<Bean> beans, string defaultValue)
        {
            comboBox.SelectedIndexChanged -= cmbCondition_SelectedIndexChanged;
            comboBox.DisplayMember = "Name";
            comboBox.ValueMember = "Value";
            comboBox.DataSource = new List<Bean>(beans ?? new List<Bean>());
            comboBox.SelectedValue = defaultValue;
            comboBox.SelectedIndexChanged += cmbCondition_SelectedIndexChanged;
        }

        private void cmbCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }

        private void cmbSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }
        #endregion

        #region 查询
        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchData();
        }

        private void txtSearchCondition_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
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
        /// 当前网店
        /// </summary>
        public int ShopId
        {
            get { return DataConvert.ToInt(cmbShop.SelectedValue); }
        }

        /// <summary>
        /// 按条件（网店、订单状态、打印状态、时间、排序、关联、备注与数量、关键字）查询第一页订单
        /// </summary>
        public void SearchData()
        {
            if (OrderListPresenter == null)
            {
                return;
            }
            OrderListSearchConditionEntity searchEntity = new OrderListSearchConditionEntity();
            searchEntity.shopId = ShopId;
            searchEntity.orderState = cmbOrderState.SelectedValue == null ? 0 : DataConvert.ToInt(cmbOrderState.SelectedValue);
            searchEntity.printState = cmbPrintState.SelectedValue == null ? -1 : DataConvert.ToInt(cmbPrintState.SelectedValue);
            searchEntity.orderTimeValue = cmbOrderTime.SelectedValue == null ? -1 : DataConvert.ToInt(cmbOrderTime.SelectedValue);
            searchEntity.sortingStyle = Math.Max(cmbSorting.SelectedIndex, 0);
            searchEntity.combinationSort = cmbSearchCondition.SelectedValue == null ? "-1" : DataConvert.ToString(cmbSearchCondition.SelectedValue);
            searchEntity.unite = DataConvert.ToInt(cmbUnite.SelectedValue);
            string keyWord = txtSearchCondition.Text.Trim();
            searchEntity.keyWord = keyWord == SearchPrompt ? string.Empty : keyWord.Replace("，", ",");
            searchEntity.infoName = "-1";
            searchEntity.shipCompanyId = -1;
            searchEntity.message = string.Empty;
            searchEntity.pageNum = 1;
            searchEntity.dicProvinceId = new Dictionary<bool, string>();
            ClearOrderProductDetail();
            OrderListPresenter.SearchColumnsAndData(searchEntity);
        }
        #endregion

        #region 订单列表
        /// <summary>
        /// 固定的系统列：复选框、订单ID、网店ID、状态、作废标记、网店、备注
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
        /// 按保存的列表字段重建列（固定列之外），列宽取自 bill_column
        /// </summary>
        public void LoadOrderListGridColumns(IList<Bill_gridColumn> billGridColumnList, IList<Bill_column> billColumnList)
        {
            _shopList = OrderListPresenter.GetAllShop() ?? new List<Sys_shop>();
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
            foreach (Bill_gridColumn column in billGridColumnList ?? new List<Bill_gridColumn>())
            {
                if (_allColumns.Contains(column.Columncode))
                {
                    continue;
                }
                _allColumns.Add(column.Columncode);
                DataGridViewTextBoxColumn gridColumn = new DataGridViewTextBoxColumn { Name = column.Columncode, HeaderText = column.Columnname, SortMode = DataGridViewColumnSortMode.Automatic };
                foreach (Bill_column saved in billColumnList ?? new List<Bill_column>())
                {
                    if ((saved.Columncode == column.Columncode || saved.Columnname == column.Columnname) && saved.Width > 0)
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
            foreach (Bill_order order in billOrderList ?? new List<Bill_order>())
            {
                DataGridViewRow row = dgvOrderList.Rows[dgvOrderList.Rows.Add()];
                row.Tag = order;
                FillRow(row, order);
            }
            dgvOrderList.SortRowHeaderIndex();
            dgvOrderList.ClearSelection();
            dgvOrderList.NotCauseSelectionChanged = false;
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
            foreach (string code in _allColumns)
            {
                row.Cells[code].Value = GetCellValue(order, code);
            }
            row.DefaultCellStyle.BackColor = order.Isdelete == 1 ? Color.LightGray : Color.Empty;
            // 待发货订单按打印状态着色（列表背景色标识设置：整行、首列、快递单打印状态列或不着色）
            if (order.Isdelete != 1 && DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
            {
                Color color = order.Islogisticsprinted == 0 ? Color.FromArgb(0xf1, 0xba, 0xba) : Color.FromArgb(0xbb, 0xe3, 0x74);
                string userConfig = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                if (userConfig == "ALL")
                {
                    row.DefaultCellStyle.BackColor = color;
                }
                else if (userConfig == "SingleFirst")
                {
                    row.Cells[0].Style.BackColor = color;
                }
                else if ((userConfig == "SinglePrint" || string.IsNullOrEmpty(userConfig)) && _allColumns.Contains("isLogisticsPrinted"))
                {
                    row.Cells["isLogisticsPrinted"].Style.BackColor = color;
                }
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
                case "tradeTime": return FormatTime(order.Tradetime);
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
                foreach (Bill_order order in billOrderList ?? new List<Bill_order>())
                {
                    if (DataConvert.ToInt(row.Cells["colOrderId"].Value) == order.Id)
                    {
                        row.Tag = order;
                        FillRow(row, order);
                    }
                }
            }
        }

        /// <summary>
        /// 从列表中去掉这些订单的行
        /// </summary>
        public void BatchDeleteRefresh(IList<int> orderIds)
        {
            for (int i = dgvOrderList.Rows.Count - 1; i >= 0; i--)
            {
                if (orderIds.Contains(DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value)))
                {
                    dgvOrderList.Rows.RemoveAt(i);
                }
            }
            dgvOrderList.SortRowHeaderIndex();
            ClearOrderProductDetail();
        }

        /// <summary>
        /// 改了打印状态的订单：行里的状态随之改
        /// </summary>
        public void RefreshPrintState(IList<int> orderIds, bool isPrinted, bool isLogistisc)
        {
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                Bill_order order = row.Tag as Bill_order;
                if (order != null && orderIds.Contains(order.Id))
                {
                    if (isLogistisc)
                    {
                        order.Islogisticsprinted = isPrinted ? 1 : 0;
                    }
                    else
                    {
                        order.Isdeliveryprinted = isPrinted ? 1 : 0;
                    }
                    FillRow(row, order);
                }
            }
        }

        private void dgvOrderList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (e.Column.Frozen || OrderListPresenter == null)
            {
                return;
            }
            Bill_column billColumn = new Bill_column();
            billColumn.Columnname = e.Column.HeaderText;
            billColumn.Width = e.Column.Width;
            OrderListPresenter.UpdateBillColumn(billColumn);
        }

        /// <summary>
        /// 右键菜单：按订单状态显示作废或恢复
        /// </summary>
        private void dgvOrderList_MouseDown(object sender, MouseEventArgs e)
        {
            string state = DataConvert.ToString(cmbOrderState.SelectedValue);
            tsRecoveryOrder.Visible = state == "5" || state == "-1";
            tsAbandonOrder.Visible = state != "5";
            if (e.Button == MouseButtons.Right)
            {
                dgvOrderList.ContextMenuStrip = contextMenuOrder;
            }
        }

        /// <summary>
        /// 右键点在未选中的行上时只选中该行
        /// </summary>
        private void dgvOrderList_CellMouseDown_1(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && !dgvOrderList.Rows[e.RowIndex].Selected)
            {
                dgvOrderList.ClearSelection();
                dgvOrderList.Rows[e.RowIndex].Selected = true;
            }
        }

        /// <summary>
        /// 订单详情区保持设计时的高度（251）
        /// </summary>
        private void splitContainerForAll_Paint(object sender, PaintEventArgs e)
        {
            int distance = splitContainerForAll.Height - 255;
            if (distance > splitContainerForAll.Panel1MinSize && distance != splitContainerForAll.SplitterDistance)
            {
                splitContainerForAll.SplitterDistance = distance;
            }
        }

        /// <summary>
        /// 订单详情与其下的保存、重新下载按钮保持设计时的位置和高度（按钮距右边的距离不变；Mono 下它们的右锚定不随容器移动）
        /// </summary>
        /// <summary>
        /// 条件区与订单列表保持在上半部分之内（与设计时同样的边距）：Mono 下它们的右锚定、下锚定越出容器，查询、漏单查询、排序按钮和列表的滚动条被挡住
        /// </summary>
        private void PlaceListAndSearch()
        {
            Size size = splitContainerForAll.Panel1.ClientSize;
            panelSearch.Width = Math.Max(0, panel1.ClientSize.Width - panelSearch.Left);
            dgvOrderList.Size = new Size(Math.Max(0, size.Width - dgvOrderList.Left - 4), Math.Max(0, size.Height - dgvOrderList.Top - 2));
        }

        private void PlaceDetailButtons()
        {
            int width = splitContainerForAll.Panel2.ClientSize.Width;
            TabControl.Height = 222;
            // placed by their own widths, which the font scaling (AutoScaleMode.Font) widens: at the designed offsets
            // 重新下载该订单 ran past the pane's right edge
            btnRedownloadOrder.Location = new Point(width - 4 - btnRedownloadOrder.Width, 224);
            btnSave.Location = new Point(btnRedownloadOrder.Left - 6 - btnSave.Width, 224);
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
                btnSave.Enabled = true;
                btnRedownloadOrder.Enabled = true;
                if (TabControl.SelectedTabPage == tabExpressQuery)
                {
                    LoadPackageOpreationInfo();
                }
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
            txtBuyerMessage.Text = order.Buyermessage;
            txtSellerRemark.Text = order.Orderremark;
            txtOrderTime.Text = FormatTime(order.Tradetime);
            txtTotalPrice.Text = order.Totalfee.ToString();
            txtCouPon.Text = order.Discountfee.ToString();
            txtPostFee.Text = order.Postfee.ToString();
            txtPayTotalPrice.Text = order.Payment.ToString();
            txtReceiver.Text = order.Receivername;
            txtCellPhone.Text = order.Receivermobile;
            txtPhone.Text = order.Receiverphone;
            txtCity.Text = order.Receiverdistrict;
            txtCity.Tag = order.Receiverdistrictid;
            txtStreetAddress.Text = order.Receiverstreetaddress;
            txtZipCode.Text = order.Receiverzip;
            txtCustomer_1.Text = order.Buyercustom1;
            txtCustomer_2.Text = order.Buyercustom2;
            txtCustomer_3.Text = order.Buyercustom3;
            txtInvoiceHead.Text = order.Invoicename;
            txtlogisticsNo.Text = order.Logisticsno;
            cmbExpressCompany.SelectedValue = order.Logisticscompanyid.ToString();
            _expressCompanyId = order.Logisticscompanyid;
            Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(order.Logisticscompanyid);
            btnGotoPageSearch.Tag = shipCompany == null ? string.Empty : shipCompany.Url;
            btnGotoPageSearch.Enabled = !string.IsNullOrEmpty(DataConvert.ToString(btnGotoPageSearch.Tag));
            btnFollowLogistic.Enabled = !string.IsNullOrEmpty(order.Logisticsno);
            btnRefresh.Enabled = !string.IsNullOrEmpty(order.Logisticsno);
            Bill_LogisticsNoCount split = OrderListPresenter.GetLogisticsNoCountByOrderCode(order.Ordercode);
            txtSplitCode.Text = split == null ? string.Empty : split.LogisticsNo;
            foreach (Bill_orderProduct product in orderAndProductDetailEntity.billOrderProductList ?? new List<Bill_orderProduct>())
            {
                DataGridViewRow row = dgvOrderProduct.Rows[dgvOrderProduct.Rows.Add()];
                row.Cells[childOrderCode.Name].Value = product.ChildOrderCode;
                row.Cells[colId.Name].Value = product.Id;
                row.Cells[colShopId.Name].Value = order.Shopid;
                row.Cells[colOnlineKey.Name].Value = product.Productonlinekey;
                row.Cells[bill_orderId.Name].Value = product.Bill_order_id;
                row.Cells[colProductName.Name].Value = product.Productname;
                row.Cells[colProductShortName.Name].Value = product.Shorttitle;
                row.Cells[colSellProp.Name].Value = product.Productsellproperty;
                row.Cells[colProductCode.Name].Value = product.Outercode;
                row.Cells[colPrice.Name].Value = product.Price;
                row.Cells[colNums.Name].Value = product.Nums;
                row.Cells[colPreferential.Name].Value = product.Adjustfee;
                row.Cells[colTotalPrice.Name].Value = product.Totalprice;
                row.Cells[colRefoundState.Name].Value = product.Refundstate == 0 ? "无退款" : "退款中";
            }
        }

        public void ClearOrderProductDetail()
        {
            foreach (Control control in new Control[] { txtOrderCode, txtBuyerMessage, txtSellerRemark, txtOrderTime, txtTotalPrice, txtCouPon, txtPostFee, txtPayTotalPrice,
                txtReceiver, txtCellPhone, txtPhone, txtCity, txtStreetAddress, txtZipCode, txtCustomer_1, txtCustomer_2, txtCustomer_3, txtInvoiceHead, txtlogisticsNo, txtSplitCode })
            {
                control.Text = string.Empty;
            }
            txtCity.Tag = null;
            dgvOrderProduct.Rows.Clear();
            ClearPackageOperationInfo();
        }

        /// <summary>
        /// 所在地区对话框选定后：地区与其ID
        /// </summary>
        public void SettingDistinct(string locationCity, int distinctId)
        {
            txtCity.Text = locationCity;
            txtCity.Tag = distinctId;
        }

        private void btnSettingCity_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SettingLocationCity(0);
        }

        /// <summary>
        /// 保存所选订单的详情：卖家备注、收货信息、快递公司与运单号
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count != 1)
            {
                XtraMessageBox.Show("请选择单条订单，多条订单无法保存", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DataGridViewRow row = dgvOrderList.SelectedRows[0];
            Bill_order order = row.Tag as Bill_order;
            order.Id = _orderId;
            order.Orderremark = txtSellerRemark.Text.Trim();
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
            order.Receiverdistrictid = DataConvert.ToInt(txtCity.Tag);
            order.Receiverstreetaddress = txtStreetAddress.Text.Trim();
            order.Receiverzip = txtZipCode.Text.Trim();
            order.Buyercustom1 = txtCustomer_1.Text.Trim();
            order.Buyercustom2 = txtCustomer_2.Text.Trim();
            order.Buyercustom3 = txtCustomer_3.Text.Trim();
            if (OrderListPresenter.SaveOrderDetail(order))
            {
                FillRow(row, order);
                XtraMessageBox.Show("保存成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                XtraMessageBox.Show("保存出错！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnRedownloadOrder_Click(object sender, EventArgs e)
        {
            if (txtOrderCode.Text.Trim().Length > 0 && dgvOrderList.SelectedRows.Count > 0)
            {
                OrderListPresenter.DownloadOrder(txtOrderCode.Text.Trim(), DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colOrderShopId"].Value), true);
            }
        }

        /// <summary>
        /// 商品简称与销售属性：改后保存
        /// </summary>
        private void dgvOrderProduct_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            DataGridViewRow row = dgvOrderProduct.Rows[e.RowIndex];
            string value = DataConvert.ToString(row.Cells[e.ColumnIndex].Value);
            if (dgvOrderProduct.Columns[e.ColumnIndex].Name == colProductShortName.Name)
            {
                Bill_itemShortName entity = new Bill_itemShortName();
                entity.Itemshortname = value;
                entity.Onlinekey = DataConvert.ToString(row.Cells[colOnlineKey.Name].Value);
                entity.Itemname = DataConvert.ToString(row.Cells[colProductName.Name].Value);
                entity.Code = DataConvert.ToString(row.Cells[colProductCode.Name].Value);
                entity.Shopid = DataConvert.ToInt(row.Cells[colShopId.Name].Value);
                OrderListPresenter.SaveProductShortName(entity);
            }
            else if (dgvOrderProduct.Columns[e.ColumnIndex].Name == colSellProp.Name)
            {
                Bill_orderProduct product = new Bill_orderProduct();
                product.Id = DataConvert.ToInt(row.Cells[colId.Name].Value);
                product.Productsellproperty = value;
                OrderListPresenter.SaveProductDetail(product);
            }
        }

        /// <summary>
        /// 右键点在商品上时选中该行（复制商品名称用）
        /// </summary>
        private void dgvOrderProduct_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                dgvOrderProduct.ClearSelection();
                dgvOrderProduct.Rows[e.RowIndex].Selected = true;
            }
        }

        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            if (dgvOrderProduct.SelectedRows.Count > 0)
            {
                CopyText(DataConvert.ToString(dgvOrderProduct.SelectedRows[0].Cells[colProductName.Name].Value));
            }
        }
        #endregion

        #region 快递信息与跟踪
        private void TabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (TabControl.SelectedTabPage == tabExpressQuery)
            {
                LoadPackageOpreationInfo();
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            _expressInfoDic.Remove(txtlogisticsNo.Text.Trim());
            LoadPackageOpreationInfo();
        }

        private void ClearPackageOperationInfo()
        {
            txtExpressCompanyName.Text = string.Empty;
            txtSendGoodsTime.Text = string.Empty;
            txtLogististNumber.Text = string.Empty;
            lblMessage.Text = "物流信息";
            dgvPackageFollowing.Rows.Clear();
        }

        /// <summary>
        /// 所选订单的物流跟踪（每个运单号查询一次，失败时提示到官网查询）
        /// </summary>
        private void LoadPackageOpreationInfo()
        {
            ClearPackageOperationInfo();
            Bill_order order = dgvOrderList.SelectedRows.Count > 0 ? dgvOrderList.SelectedRows[0].Tag as Bill_order : null;
            if (order == null || string.IsNullOrEmpty(order.Logisticsno))
            {
                return;
            }
            txtExpressCompanyName.Text = order.Logisticscompany;
            txtSendGoodsTime.Text = FormatTime(order.Deliverytime);
            txtLogististNumber.Text = order.Logisticsno;
            KeyValuePair<string, IList<DeliveryDetails>> info;
            if (!_expressInfoDic.TryGetValue(order.Logisticsno, out info))
            {
                string message = string.Empty;
                IList<DeliveryDetails> details = OrderListPresenter.GetPackageDeliveryInfo(order.Logisticsno, order.Logisticscompanyid, ref message);
                info = new KeyValuePair<string, IList<DeliveryDetails>>(message == "ok" ? "物流信息" : "查询物流信息失败，建议点击官网查询按钮到官网查询", details);
                _expressInfoDic[order.Logisticsno] = info;
            }
            lblMessage.Text = info.Key;
            foreach (DeliveryDetails detail in info.Value ?? new List<DeliveryDetails>())
            {
                dgvPackageFollowing.Rows.Add(detail.ftime, detail.context);
            }
        }

        private void btnGotoPageSearch_Click(object sender, EventArgs e)
        {
            string url = DataConvert.ToString(btnGotoPageSearch.Tag);
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        private void btnFollowLogistic_Click(object sender, EventArgs e)
        {
            OrderListPresenter.FollowLogistisc();
        }

        private void btnSearchOutlets_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowOutletsSearchPage(txtCity.Text.Trim() + txtStreetAddress.Text.Trim(), _expressCompanyId);
        }
        #endregion

        #region 选中的订单
        /// <summary>
        /// 所选订单的ID；没有选中时提示并返回 null
        /// </summary>
        private IList<int> GetSelectCode()
        {
            List<int> orderIds = new List<int>();
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                if (row.Selected)
                {
                    orderIds.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                }
            }
            if (orderIds.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            return orderIds;
        }

        /// <summary>
        /// 所选订单（按列表次序）；没有选中时提示并返回 null
        /// </summary>
        private IList<Bill_order> GetSelectedOrders()
        {
            if (GetSelectCode() == null)
            {
                return null;
            }
            IList<Bill_order> orders = new List<Bill_order>();
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                Bill_order order = row.Tag as Bill_order;
                if (row.Selected && order != null)
                {
                    orders.Add(order);
                }
            }
            return orders;
        }

        /// <summary>
        /// 电子面单操作的订单：所选订单都须有运单号，否则提示并返回 null（如有赞工具的右键回收、重新获取单号）
        /// </summary>
        private IList<Bill_order> GetWaybillOrders(string job)
        {
            IList<Bill_order> orders = GetSelectedOrders();
            foreach (Bill_order order in orders ?? new List<Bill_order>())
            {
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单" + job + "操作！");
                    return null;
                }
            }
            return orders;
        }

        /// <summary>
        /// 要打印的订单：不含已作废的订单
        /// </summary>
        private IList<Bill_order> GetPrintOrders()
        {
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders == null)
            {
                return null;
            }
            foreach (Bill_order order in orders)
            {
                if (order.Isdelete == 1)
                {
                    XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return null;
                }
            }
            return orders;
        }

        private void tsSelectAll_Click(object sender, EventArgs e)
        {
            dgvOrderList.SelectAll();
        }

        private void tsReverseSelect_Click(object sender, EventArgs e)
        {
            dgvOrderList.ReverseSelect();
        }

        private void tsClearSelect_Click(object sender, EventArgs e)
        {
            dgvOrderList.ClearSelect();
        }

        /// <summary>
        /// 选中与所选订单同一买家（昵称与收货人相同）的全部订单
        /// </summary>
        private void tsMenuSelectOrderForOnePerson_Click(object sender, EventArgs e)
        {
            Bill_order current = dgvOrderList.SelectedRows.Count > 0 ? dgvOrderList.SelectedRows[0].Tag as Bill_order : null;
            if (current == null)
            {
                return;
            }
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                Bill_order order = row.Tag as Bill_order;
                row.Selected = order != null && order.Buyernick == current.Buyernick && order.Receivername == current.Receivername;
            }
        }

        private void txMenuCopyOrderCode_Click(object sender, EventArgs e)
        {
            CopySelected(delegate(Bill_order order) { return order.Ordercode; });
        }

        private void tsCopylogisticsNo_Click(object sender, EventArgs e)
        {
            CopySelected(delegate(Bill_order order) { return order.Logisticsno; });
        }

        private void CopySelected(Func<Bill_order, string> value)
        {
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders == null)
            {
                return;
            }
            List<string> texts = new List<string>();
            foreach (Bill_order order in orders)
            {
                if (!string.IsNullOrEmpty(value(order)))
                {
                    texts.Add(value(order));
                }
            }
            CopyText(string.Join(",", texts.ToArray()));
        }

        private static void CopyText(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                Clipboard.SetText(text);
            }
        }
        #endregion

        #region 工具栏与右键菜单
        private void tsbDownload_Click(object sender, EventArgs e)
        {
            OrderListPresenter.DownloadOrder(null, ShopId, false);
        }

        /// <summary>
        /// 重新下载选中订单（按网店分别下载）
        /// </summary>
        private void tsReDownloadOrder_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders == null)
            {
                return;
            }
            // 每个网店一次，订单编号以分号隔开（末尾不带分号：只有一个编号时下载服务按原样查询该编号）
            Dictionary<int, List<string>> codesByShop = new Dictionary<int, List<string>>();
            foreach (Bill_order order in orders)
            {
                if (!codesByShop.ContainsKey(order.Shopid))
                {
                    codesByShop[order.Shopid] = new List<string>();
                }
                codesByShop[order.Shopid].Add(order.Ordercode);
            }
            foreach (KeyValuePair<int, List<string>> pair in codesByShop)
            {
                OrderListPresenter.DownloadOrder(string.Join(";", pair.Value.ToArray()), pair.Key, true);
            }
        }

        private void tsPrintInfo_Click(object sender, EventArgs e)
        {
            IList<int> ids = GetSelectCode();
            if (ids != null)
            {
                OrderListPresenter.OnBatchEditPrintInfo(ids);
            }
        }

        private void tsBatchEditPrintInfo_Click(object sender, EventArgs e)
        {
            tsPrintInfo_Click(sender, e);
        }

        private void tsSellerRemark_Click(object sender, EventArgs e)
        {
            IList<int> ids = GetSelectCode();
            if (ids != null)
            {
                OrderListPresenter.OnBatchEditSellerNote(ids);
            }
        }

        private void tsBatchEditSellerRemark_Click(object sender, EventArgs e)
        {
            tsSellerRemark_Click(sender, e);
        }

        private void tsSellerInfo_Click(object sender, EventArgs e)
        {
            IList<int> ids = GetSelectCode();
            if (ids != null)
            {
                OrderListPresenter.OnBatchEditSalerInfo(ids);
            }
        }

        private void tsBatchSenderInfo_Click(object sender, EventArgs e)
        {
            tsSellerInfo_Click(sender, e);
        }

        private void SetPrintState(bool isPrinted, bool isLogistisc)
        {
            IList<int> ids = GetSelectCode();
            if (ids != null)
            {
                OrderListPresenter.SetLogistiscOrDeliveryPrintState(ids, isPrinted, isLogistisc);
            }
        }

        private void tsbSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            SetPrintState(true, true);
        }

        private void tsbSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            SetPrintState(false, true);
        }

        private void tsbSetDeliveryPrinted_Click(object sender, EventArgs e)
        {
            SetPrintState(true, false);
        }

        private void tsbSetDeliveryNotPrinted_Click(object sender, EventArgs e)
        {
            SetPrintState(false, false);
        }

        private void tsSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            SetPrintState(true, true);
        }

        private void tsSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            SetPrintState(false, true);
        }

        private void tsSetDeliveryPrinted_Click(object sender, EventArgs e)
        {
            SetPrintState(true, false);
        }

        private void tsDeliveryNotPrint_Click(object sender, EventArgs e)
        {
            SetPrintState(false, false);
        }

        private void tsdPrintLogistics_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetPrintOrders();
            if (orders != null)
            {
                OrderListPresenter.PrintLogistics(orders);
            }
        }

        private void tsPrintLogistics_Click(object sender, EventArgs e)
        {
            tsdPrintLogistics_Click(sender, e);
        }

        private void tsdPrintDelivery_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetPrintOrders();
            if (orders != null)
            {
                OrderListPresenter.PrintDelivery(orders);
            }
        }

        private void tsPrintDelivery_Click(object sender, EventArgs e)
        {
            tsdPrintDelivery_Click(sender, e);
        }

        private void tsdPrintTogher_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetPrintOrders();
            if (orders != null)
            {
                OrderListPresenter.PrintDeliveryAndLogistics(orders);
            }
        }

        private void tsPrintTogher_Click(object sender, EventArgs e)
        {
            tsdPrintTogher_Click(sender, e);
        }

        private void tsPrintSplitLogistics_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetPrintOrders();
            if (orders != null)
            {
                OrderListPresenter.PrintSplitLogistics(orders);
            }
        }

        private void tsPrintBillOfLoading_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetPrintOrders();
            if (orders != null)
            {
                OrderListPresenter.BillOfLoading(orders);
            }
        }

        /// <summary>
        /// 发货：只有未作废的待发货订单可以发货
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
                if (order.State == (int)OrderStateEnum.等待发货 && order.Isdelete != 1)
                {
                    canSend.Add(order);
                }
            }
            if (canSend.Count == 0)
            {
                XtraMessageBox.Show("所选订单中没有可发货的订单（只有待发货的订单可以发货）。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            OrderListPresenter.OnBatchSendItem(orders.Count - canSend.Count, canSend);
        }

        private void tsBatchSendGoods_Click(object sender, EventArgs e)
        {
            tsbBatchSendGoods_Click(sender, e);
        }

        /// <summary>
        /// 批量发货提醒：给所选订单的收货人发发货提醒短信
        /// </summary>
        private void toolStripSmsSend_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders != null)
            {
                OrderListPresenter.SendSmsMessage(orders);
            }
        }

        /// <summary>
        /// 批量评价：只有交易成功的订单可以评价
        /// </summary>
        private void tsBatchEovalute_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders == null)
            {
                return;
            }
            IList<int> canRate = new List<int>();
            foreach (Bill_order order in orders)
            {
                if (order.State == (int)OrderStateEnum.交易成功)
                {
                    canRate.Add(order.Id);
                }
            }
            if (canRate.Count == 0)
            {
                XtraMessageBox.Show("所选订单中没有可评价的订单（只有交易成功的订单可以评价）。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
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

        private void DeleteSelected()
        {
            IList<int> ids = GetSelectCode();
            if (ids != null)
            {
                OrderListPresenter.OnBatchDeleteOrder(ids);
            }
        }

        /// <summary>
        /// 删除订单按钮：展开它的菜单（删除订单、删除历史订单）
        /// </summary>
        private void tsbBatchDelete_Click(object sender, EventArgs e)
        {
            tsbBatchDelete.ShowDropDown();
        }

        private void tsbBatchDelete_ButtonClick(object sender, EventArgs e)
        {
            DeleteSelected();
        }

        private void tsBatchDelete_Click(object sender, EventArgs e)
        {
            DeleteSelected();
        }

        private void tsDeleteOrder_Click(object sender, EventArgs e)
        {
            DeleteSelected();
        }

        private void tsbBatchHisDelete_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnBatchDeleteOrderList(ShopId);
        }

        private void tsAbandonOrder_Click(object sender, EventArgs e)
        {
            IList<int> ids = GetSelectCode();
            if (ids != null && XtraMessageBox.Show("订单作废后不可以在进行批量修改、快递单打印、发货单打印，发货、评价等操作。" + Environment.NewLine + "确定要作废已选中的订单？",
                "操作提示", MessageBoxButtons.OKCancel) != DialogResult.Cancel)
            {
                OrderListPresenter.AbandonOrder(ids);
            }
        }

        private void tsRecoveryOrder_Click(object sender, EventArgs e)
        {
            IList<int> ids = GetSelectCode();
            if (ids != null)
            {
                OrderListPresenter.RecoveryOrder(ids);
            }
        }

        private void tsCancelWaybillCode_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetWaybillOrders("取消");
            if (orders != null)
            {
                OrderListPresenter.Cancel(orders);
            }
        }

        private void tsCancelMailNo_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetWaybillOrders("取消");
            if (orders != null)
            {
                OrderListPresenter.CancelMailNo(orders);
            }
        }

        private void tsGetNewWaybillCode_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetWaybillOrders("重新获取单号");
            if (orders != null)
            {
                OrderListPresenter.GetNewDzmdCode(orders);
            }
        }

        /// <summary>
        /// 创建百世供应链订单：所选订单须是百世（汇通）快递且有运单号
        /// </summary>
        private void tsCreateGYLOrder_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders == null)
            {
                return;
            }
            string info = string.Empty;
            IList<int> orderIds = new List<int>();
            foreach (Bill_order order in orders)
            {
                if (!DataConvert.ToString(order.Logisticscompany).Contains("汇通"))
                {
                    info = "当前订单中包含有非百世快递的订单，无法创建百世供应链订单！";
                }
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    info = "当前订单没有运单号，无法创建百世供应链订单！";
                }
                orderIds.Add(order.Id);
            }
            if (string.IsNullOrEmpty(info))
            {
                string result = OrderListPresenter.CreateBSOrder(orderIds);
                info = string.IsNullOrEmpty(result) ? "创建百世供应链订单成功" : result;
            }
            ShowErrorMsg(info);
        }

        public void ShowErrorMsg(string message)
        {
            XtraMessageBox.Show(message, "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region 系统设置
        private void tsPrintSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnPrintSet();
        }

        private void tsManageLogistics_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnShipTemplateManage();
        }

        private void tsManagerDelivery_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnInvoiceTmpManage();
        }

        private void tsCanDzmdManage_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CanDzmdManage();
        }

        private void tsManagerSender_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageDelevery();
        }

        private void tsProductShortName_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageShortTitle();
        }

        private void tsDefaultProvince_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowDefaultProvince();
        }

        private void tsColumnVisableSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnColumnShowSetting();
        }

        private void tsSetDzmdAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ModifyKdInfo();
        }

        private void tsPrintedLogisticsNo_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowLogisticsNoCount((int)Common.ShopType.VipShop);
        }

        private void tsSetDGVBackColor_Click(object sender, EventArgs e)
        {
            SetDGVBackColorView setColor = new SetDGVBackColorView();
            setColor.setRdb();
            if (setColor.ShowDialog() == DialogResult.OK)
            {
                SearchData();
            }
        }

        private void toolStripMenuItemUniteSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderUnite();
        }

        private void tsExpressTransferSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowExperessTransferSet();
        }

        private void tsSetSFAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowSFSet();
        }

        private void tsWaybillCount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowWaybillCount();
        }
        #endregion
    }
}
