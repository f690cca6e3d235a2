// OrderListView's code half: the fields of its start, its boxes and list, and the handlers that its designer half (part 198) wires; no part
// of this tool holds it. Written after the Youzan tool's main view (part 104, whose designer half this one's follows) and the 1688 tool's
// written half, with what this view's buttons and menus use: the boxes the presenter fills, the search, the grid built from the saved column
// layout, the order detail and its save (note, flag, receiver, courier and waybill), the selected orders for each job, and each button
// handing its job to the presenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.DbEntity.Enum;
using jalrero.DDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDOrderPrint.IPresenter;
using jalrero.DDOrderPrint.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.DDOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        private const string SearchPrompt = "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割";
        private readonly List<string> _allColumns = new List<string>();
        private IDictionary<int, string> _shopNames = new Dictionary<int, string>();
        private int _orderId;
        private string _combinationSort = string.Empty;
        private OrderListSearchConditionEntity _highSearch;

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
            BindBeans(cmbOrderState, orderStateList, ((int)OrderListStateEnum.WaitSend).ToString());
        }

        public void InitcmbPrintState(IList<Bean> printStateList)
        {
            BindBeans(cmbPrintState, printStateList, "-1");
        }

        public void InitcmbOrderTime(IList<Bean> allOrderTimeList)
        {
            cmbOrderTime.Items.Clear();
            BindBeans(cmbOrderTime, allOrderTimeList, "-1");
        }

        /// <summary>
        /// 快递公司：查询条件中的（第一项为全部），订单详情中的
        /// </summary>
        public void InitcmbExpressCompany(IList<Bean> expressCompanyList)
        {
            List<Bean> condition = new List<Bean> { new Bean("全部快递公司", "-1") };
            condition.AddRange(expressCompanyList);
            BindBeans(cmbSearchCondition, condition, "-1");
            cmbExpressCompany.DataSource = expressCompanyList;
            cmbExpressCompany.DisplayMember = "Name";
            cmbExpressCompany.ValueMember = "Value";
        }

        public void InitcmbUnite(IList<Bean> uniteList)
        {
            BindBeans(cmbUnite, uniteList, "-1");
        }

        /// <summary>
        /// 列表排序（当前列表中的顺序）
        /// </summary>
        public void InitcmbSorting(IList<Bean> sortingList)
        {
            cmbSorting.SelectedIndexChanged -= cmbSorting_SelectedIndexChanged;
            cmbSorting.DataSource = sortingList;
            cmbSorting.DisplayMember = "Name";
            cmbSorting.ValueMember = "Value";
            cmbSorting.SelectedIndexChanged += cmbSorting_SelectedIndexChanged;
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
            _highSearch = null;
            SearchData();
        }
        #endregion

        #region 查询
        private void btnSearch_Click(object sender, EventArgs e)
        {
            _highSearch = null;
            SearchData();
        }

        private void txtSearchCondition_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                _highSearch = null;
                SearchData();
            }
        }

        /// <summary>
        /// 鼠标进入搜索框时，如果是初始文字内容，则清空
        /// </summary>
        private void txtSearchCondition_MouseEnter(object sender, EventArgs e)
        {
            if (txtSearchCondition.Text == SearchPrompt)
            {
                txtSearchCondition.Text = string.Empty;
            }
        }

        /// <summary>
        /// 当前的查询条件：条件框、关键字、排序设置（高级查询时为其条件）
        /// </summary>
        public OrderListSearchConditionEntity GetSearchCondition()
        {
            if (_highSearch != null)
            {
                return _highSearch;
            }
            OrderListSearchConditionEntity searchEntity = new OrderListSearchConditionEntity();
            searchEntity.shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            searchEntity.orderState = cmbOrderState.SelectedValue == null ? (int)OrderListStateEnum.WaitSend : DataConvert.ToInt(cmbOrderState.SelectedValue);
            searchEntity.printState = cmbPrintState.SelectedValue == null ? -1 : DataConvert.ToInt(cmbPrintState.SelectedValue);
            searchEntity.orderTimeValue = cmbOrderTime.SelectedValue == null ? -1 : DataConvert.ToInt(cmbOrderTime.SelectedValue);
            searchEntity.shipCompanyId = cmbSearchCondition.SelectedValue == null ? -1 : DataConvert.ToInt(cmbSearchCondition.SelectedValue);
            searchEntity.unite = cmbUnite.SelectedValue == null ? -1 : DataConvert.ToInt(cmbUnite.SelectedValue);
            string keyWord = txtSearchCondition.Text.Trim();
            searchEntity.keyWord = keyWord == SearchPrompt ? string.Empty : keyWord.Replace("，", ",");
            searchEntity.combinationSort = _combinationSort;
            return searchEntity;
        }

        /// <summary>
        /// 按当前条件查询订单
        /// </summary>
        public void SearchData()
        {
            if (OrderListPresenter == null)
            {
                return;
            }
            ClearOrderProductDetail();
            OrderListPresenter.SearchColumnsAndData(GetSearchCondition());
        }

        /// <summary>
        /// 高级查询的条件：查询并记下（条件框改变或点查询时不再用它）
        /// </summary>
        public void SetHighSearchCondition(OrderListSearchConditionEntity condition)
        {
            _highSearch = condition;
            SearchData();
        }

        /// <summary>
        /// 排序设置的多条件排序
        /// </summary>
        public void SetCombinationSort(string combinationSort)
        {
            _combinationSort = combinationSort;
            SearchData();
        }

        private void btnHighSearch_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowHighSearchView();
        }

        private void btSortSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderSort(_combinationSort);
        }

        private void btnSearchMissedOrder_Click(object sender, EventArgs e)
        {
            OrderListPresenter.MissedOrderSearchView();
        }

        /// <summary>
        /// 列表排序：按所选列升序
        /// </summary>
        private void cmbSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            string column = DataConvert.ToString(cmbSorting.SelectedValue);
            if (!string.IsNullOrEmpty(column) && dgvOrderList.Columns.Contains(column))
            {
                dgvOrderList.Sort(dgvOrderList.Columns[column], System.ComponentModel.ListSortDirection.Ascending);
                dgvOrderList.SortRowHeaderIndex();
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
        /// 按保存的列表字段重建列（固定列之外），列宽取保存的
        /// </summary>
        public void LoadOrderListGridColumns(IList<Bill_gridColumn> billGridColumnList, IList<Bill_column> billColumnList, IDictionary<int, string> shopNames)
        {
            _shopNames = shopNames;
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
            string shopName;
            row.Cells["colShop"].Value = _shopNames.TryGetValue(order.Shopid, out shopName) ? shopName : string.Empty;
            row.DefaultCellStyle.BackColor = order.Isdelete == 1 ? Color.LightGray : Color.Empty;
            foreach (string code in _allColumns)
            {
                row.Cells[code].Value = OrderListService.GetFieldValue(order, code, _shopNames);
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
                        row.Tag = order;
                        FillRow(row, order);
                    }
                }
            }
        }

        /// <summary>
        /// 从列表中去掉这些订单
        /// </summary>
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

        private void dgvOrderList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!e.Column.Frozen && OrderListPresenter != null)
            {
                OrderListPresenter.UpdateBillColumnWidth(e.Column.HeaderText, e.Column.Width);
            }
        }

        /// <summary>
        /// 右键菜单：已作废的列表显示恢复订单，其余的显示作废订单，全部订单两者都显示
        /// </summary>
        private void dgvOrderList_MouseDown(object sender, MouseEventArgs e)
        {
            int state = cmbOrderState.SelectedValue == null ? -1 : DataConvert.ToInt(cmbOrderState.SelectedValue);
            tsRecoveryOrder.Visible = state == (int)OrderListStateEnum.Abandon || state == (int)OrderListStateEnum.All;
            tsAbandonOrder.Visible = state != (int)OrderListStateEnum.Abandon;
            if (e.Button == MouseButtons.Right)
            {
                dgvOrderList.ContextMenuStrip = contextMenuOrder;
            }
        }

        /// <summary>
        /// 右键点在未选中的行上时选中该行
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
        /// 订单详情（下方）保持250像素高
        /// </summary>
        private void splitContainerForAll_Paint(object sender, PaintEventArgs e)
        {
            if (splitContainerForAll.Height > 250 + splitContainerForAll.Panel1MinSize)
            {
                splitContainerForAll.SplitterDistance = splitContainerForAll.Height - 250;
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
            txtUserId.Text = order.Buyernick;
            txtOrderTime.Text = FormatTime(order.Tradetime);
            txtPayType.Text = FormatTime(order.Paytime);
            txtTotalPrice.Text = (order.Payment - order.Postfee + order.Discountfee).ToString("0.00");
            txtPostFee.Text = order.Postfee.ToString("0.00");
            txtCouPon.Text = order.Discountfee.ToString("0.00");
            txtPayTotalPrice.Text = order.Payment.ToString("0.00");
            txtBuyerMessage.Text = order.Buyermessage;
            txtSellerRemark.Text = order.Orderremark;
            cmbEvolateImage.SelectedValue = order.Orderremarkflag.ToString();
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
            txtInvoiceInfo.Text = order.Invoiceinformation;
            txtlogisticsNo.Text = order.Logisticsno;
            txtSplitCode.Text = order.JdLogisticsNo;
            cmbExpressCompany.SelectedValue = order.Logisticscompanyid.ToString();
            LoadPackageInfo(order);
            if (orderAndProductDetailEntity.billOrderProductList != null)
            {
                foreach (Bill_orderProduct product in orderAndProductDetailEntity.billOrderProductList)
                {
                    DataGridViewRow row = dgvOrderProduct.Rows[dgvOrderProduct.Rows.Add()];
                    row.Tag = product;
                    row.Cells["colId"].Value = product.Id;
                    row.Cells["colShopId"].Value = product.Shopid;
                    row.Cells["colOnlineKey"].Value = product.Productonlinekey;
                    row.Cells["bill_orderId"].Value = product.Bill_order_id;
                    row.Cells["childOrderCode"].Value = product.ChildOrderCode;
                    row.Cells["colProductName"].Value = product.Productname;
                    row.Cells["colProductShortName"].Value = product.Shorttitle;
                    row.Cells["colSellProp"].Value = product.Productsellproperty;
                    row.Cells["colProductCode"].Value = product.Outercode;
                    row.Cells["colPrice"].Value = product.Price.ToString("0.00");
                    row.Cells["colNums"].Value = product.Nums;
                    row.Cells["colPreferential"].Value = product.Adjustfee.ToString("0.00");
                    row.Cells["colTotalPrice"].Value = product.Totalprice.ToString("0.00");
                    row.Cells["colRefoundState"].Value = product.Refundstate > 0 ? "退款中" : "无退款";
                }
            }
            bool editable = order.Isdelete != 1 && (order.State == (int)OrderStateEnum.WaitSend || order.State == (int)OrderStateEnum.WaitPay);
            btnSave.Enabled = order.Isdelete != 1;
            btnRedownloadOrder.Enabled = true;
            btnSettingCity.Enabled = txtReceiver.Enabled = txtStreetAddress.Enabled = txtCellPhone.Enabled = txtPhone.Enabled = txtZipCode.Enabled = editable;
        }

        private static string FormatTime(DateTime time)
        {
            return time.Year <= 1900 ? string.Empty : time.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private void ClearOrderProductDetail()
        {
            foreach (TextBox textBox in new TextBox[] { txtOrderCode, txtUserId, txtOrderTime, txtPayType, txtTotalPrice, txtPostFee, txtCouPon, txtPayTotalPrice, txtBuyerMessage, txtSellerRemark,
                txtReceiver, txtCellPhone, txtPhone, txtCity, txtStreetAddress, txtZipCode, txtCustomer_1, txtCustomer_2, txtCustomer_3, txtInvoiceHead, txtInvoiceInfo, txtlogisticsNo, txtSplitCode,
                txtLogististNumber, txtSendGoodsTime, txtExpressCompanyName })
            {
                textBox.Text = string.Empty;
            }
            txtCity.Tag = null;
            btnSave.Enabled = btnRedownloadOrder.Enabled = false;
            dgvOrderProduct.Rows.Clear();
            dgvPackageFollowing.Rows.Clear();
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
            Bill_order order = OrderListPresenter.GetBillOrderById(_orderId);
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
            order.Receiverdistrictid = DataConvert.ToInt(txtCity.Tag);
            order.Receiverstreetaddress = txtStreetAddress.Text.Trim();
            order.Receiverzip = txtZipCode.Text.Trim();
            order.Buyercustom1 = txtCustomer_1.Text.Trim();
            order.Buyercustom2 = txtCustomer_2.Text.Trim();
            order.Buyercustom3 = txtCustomer_3.Text.Trim();
            if (OrderListPresenter.SaveOrderDetail(order))
            {
                dgvOrderList.SelectedRows[0].Tag = order;
                FillRow(dgvOrderList.SelectedRows[0], order);
                XtraMessageBox.Show("保存成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                XtraMessageBox.Show("保存出错！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 所在城市：选择省市区
        /// </summary>
        private void btnSettingCity_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SettingLocationCity();
        }

        public void SettingDistinct(string city, int districtId)
        {
            txtCity.Text = city;
            txtCity.Tag = districtId;
        }

        /// <summary>
        /// 展示手机、姓名、地址：当当的收货信息在下载时已解密，显示订单中保存的
        /// </summary>
        private void Showdata(object sender, EventArgs e)
        {
            Bill_order order = _orderId > 0 ? OrderListPresenter.GetBillOrderById(_orderId) : null;
            if (order == null)
            {
                return;
            }
            if (sender == simpleButton1)
            {
                txtCellPhone.Text = order.Receivermobile;
            }
            else if (sender == simpleButton2)
            {
                txtPhone.Text = order.Receiverphone;
            }
            else if (sender == simpleButton3)
            {
                txtReceiver.Text = order.Receivername;
            }
            else
            {
                txtStreetAddress.Text = order.Receiverstreetaddress;
            }
        }

        private void btnSearchOutlets_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowOutletsSearchPage(txtCity.Text.Trim() + txtStreetAddress.Text.Trim(), DataConvert.ToInt(cmbExpressCompany.SelectedValue));
        }

        private void btnRedownloadOrder_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count > 0 && txtOrderCode.Text.Trim().Length > 0)
            {
                OrderListPresenter.DownloadOrder(new List<string> { txtOrderCode.Text.Trim() }, DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colOrderShopId"].Value));
            }
        }

        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            if (dgvOrderProduct.CurrentRow != null)
            {
                Clipboard.SetText(DataConvert.ToString(dgvOrderProduct.CurrentRow.Cells["colProductName"].Value));
            }
        }

        /// <summary>
        /// 右键点在商品上：选中该商品（复制商品名称）
        /// </summary>
        private void dgvOrderProduct_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.Button == MouseButtons.Right)
            {
                dgvOrderProduct.CurrentCell = dgvOrderProduct.Rows[e.RowIndex].Cells[e.ColumnIndex];
            }
        }

        /// <summary>
        /// 商品简称（双击可编辑）：保存该商品的简称；作废订单的商品不能改
        /// </summary>
        private void dgvOrderProduct_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || dgvOrderProduct.Columns[e.ColumnIndex].Name != "colProductShortName")
            {
                return;
            }
            Bill_orderProduct product = dgvOrderProduct.Rows[e.RowIndex].Tag as Bill_orderProduct;
            if (product == null)
            {
                return;
            }
            if (dgvOrderList.SelectedRows.Count > 0 && DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1)
            {
                XtraMessageBox.Show("作废订单不能修改商品简称！", "提示信息");
                dgvOrderProduct.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = product.Shorttitle;
                return;
            }
            product.Shorttitle = DataConvert.ToString(dgvOrderProduct.Rows[e.RowIndex].Cells[e.ColumnIndex].Value).Trim();
            OrderListPresenter.SaveProductDetail(product);
        }
        #endregion

        #region 快递跟踪
        /// <summary>
        /// 快递跟踪：订单的快递公司、运单号与发货时间
        /// </summary>
        private void LoadPackageInfo(Bill_order order)
        {
            txtLogististNumber.Text = order.Logisticsno;
            txtExpressCompanyName.Text = order.Logisticscompany;
            txtSendGoodsTime.Text = FormatTime(order.Deliverytime);
            btnGotoPageSearch.Tag = order.Logisticscompanyid;
            dgvPackageFollowing.Rows.Clear();
            if (!string.IsNullOrEmpty(order.Logisticsno))
            {
                dgvPackageFollowing.Rows.Add(FormatTime(order.Deliverytime), order.Logisticscompany + " " + order.Logisticsno + " 已发货");
            }
        }

        private void TabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (TabControl.SelectedTabPage == tabExpressQuery)
            {
                btnRefresh_Click(sender, e);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            Bill_order order = _orderId > 0 ? OrderListPresenter.GetBillOrderById(_orderId) : null;
            if (order != null)
            {
                LoadPackageInfo(order);
            }
        }

        private void btnFollowLogistic_Click(object sender, EventArgs e)
        {
            TabControl.SelectedTabPage = tabExpressQuery;
        }

        /// <summary>
        /// 去快递公司官网查询
        /// </summary>
        private void btnGotoPageSearch_Click(object sender, EventArgs e)
        {
            OrderListPresenter.FollowLogistisc(DataConvert.ToInt(btnGotoPageSearch.Tag));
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
        /// 所选订单（按列表次序）；没有选中时提示并返回 null
        /// </summary>
        private IList<Bill_order> GetSelectedOrders()
        {
            if (GetSelectCode() == null)
            {
                return null;
            }
            List<Bill_order> orders = new List<Bill_order>();
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                if (row.Selected && row.Tag is Bill_order)
                {
                    orders.Add((Bill_order)row.Tag);
                }
            }
            return orders;
        }

        /// <summary>
        /// 所选订单中不含作废的（打印、批量修改、发货用）；含作废订单时提示并返回 null
        /// </summary>
        private IList<Bill_order> GetSelectedNormalOrders()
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
                    XtraMessageBox.Show("选中的订单中包含已作废的订单，请先恢复订单！", "操作提示", MessageBoxButtons.OK);
                    return null;
                }
            }
            return orders;
        }

        /// <summary>
        /// Runs a job on the chosen orders, when they are chosen and none of them is voided (GetSelectedNormalOrders says why not).
        /// </summary>
        private void ForSelectedOrders(Action<IList<Bill_order>> job)
        {
            IList<Bill_order> orders = GetSelectedNormalOrders();
            if (orders != null)
            {
                job(orders);
            }
        }

        private void tsSelectAll_Click(object sender, EventArgs e)
        {
            dgvOrderList.SelectAll();
        }

        private void tsReverseSelect_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                row.Selected = !row.Selected;
            }
        }

        private void tsClearSelect_Click(object sender, EventArgs e)
        {
            dgvOrderList.ClearSelection();
        }

        /// <summary>
        /// 选中该买家（同一收货人、手机）的所有订单
        /// </summary>
        private void tsMenuSelectOrderForOnePerson_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.CurrentRow == null)
            {
                return;
            }
            Bill_order current = (Bill_order)dgvOrderList.CurrentRow.Tag;
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                Bill_order order = (Bill_order)row.Tag;
                row.Selected = order.Receivername == current.Receivername && order.Receivermobile == current.Receivermobile;
            }
        }

        private void txMenuCopyOrderCode_Click(object sender, EventArgs e)
        {
            CopySelected("colOrderId", o => o.Ordercode);
        }

        private void tsCopylogisticsNo_Click(object sender, EventArgs e)
        {
            CopySelected("colOrderId", o => o.Logisticsno);
        }

        /// <summary>
        /// 复制所选订单的值（以;分隔，空的跳过）
        /// </summary>
        private void CopySelected(string column, Func<Bill_order, string> value)
        {
            List<string> values = new List<string>();
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                string text = value((Bill_order)row.Tag);
                if (!string.IsNullOrEmpty(text))
                {
                    values.Add(text);
                }
            }
            if (values.Count > 0)
            {
                Clipboard.SetText(string.Join(";", values.ToArray()));
            }
        }
        #endregion

        #region 工具栏与右键菜单
        private void tsbDownload_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnDownloadOrder();
        }

        private void tsReDownloadOrder_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders == null)
            {
                return;
            }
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
                OrderListPresenter.DownloadOrder(pair.Value, pair.Key);
            }
        }

        private void tsPrintInfo_Click(object sender, EventArgs e)
        {
            ForSelectedOrders(OrderListPresenter.OnBatchEditPrintInfo);
        }

        private void tsBatchEditPrintInfo_Click(object sender, EventArgs e)
        {
            tsPrintInfo_Click(sender, e);
        }

        private void tsSellerRemark_Click(object sender, EventArgs e)
        {
            ForSelectedOrders(OrderListPresenter.OnBatchEditSellerNote);
        }

        private void tsBatchEditSellerRemark_Click(object sender, EventArgs e)
        {
            tsSellerRemark_Click(sender, e);
        }

        private void tsSellerInfo_Click(object sender, EventArgs e)
        {
            ForSelectedOrders(OrderListPresenter.OnBatchEditSalerInfo);
        }

        private void tsBatchSenderInfo_Click(object sender, EventArgs e)
        {
            tsSellerInfo_Click(sender, e);
        }

        /// <summary>
        /// 设置所选订单的快递单或发货单打印状态，并刷新它们的行
        /// </summary>
        private void SetPrintState(bool isPrinted, bool isLogistics)
        {
            IList<int> ids = GetSelectCode();
            if (ids != null && OrderListPresenter.SetLogistiscOrDeliveryPrintState(ids, isPrinted, isLogistics))
            {
                BatchEditRefresh(OrderListPresenter.GetOrderListByIds(ids));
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
            ForSelectedOrders(OrderListPresenter.PrintLogistics);
        }

        private void tsPrintLogistics_Click(object sender, EventArgs e)
        {
            tsdPrintLogistics_Click(sender, e);
        }

        private void tsdPrintDelivery_Click(object sender, EventArgs e)
        {
            ForSelectedOrders(OrderListPresenter.PrintDelivery);
        }

        private void tsPrintDelivery_Click(object sender, EventArgs e)
        {
            tsdPrintDelivery_Click(sender, e);
        }

        private void tsdPrintTogher_Click(object sender, EventArgs e)
        {
            ForSelectedOrders(OrderListPresenter.PrintDeliveryAndLogistics);
        }

        private void tsPrintTogher_Click(object sender, EventArgs e)
        {
            tsdPrintTogher_Click(sender, e);
        }

        private void tsPrintBillOfLoading_Click(object sender, EventArgs e)
        {
            ForSelectedOrders(OrderListPresenter.BillOfLoading);
        }

        private void tsPrintSplitLogistics_Click(object sender, EventArgs e)
        {
            ForSelectedOrders(OrderListPresenter.PrintSplitLogistics);
        }

        /// <summary>
        /// 为所选订单获取新的电子面单号（订单需已用电子面单模板打印过快递单）
        /// </summary>
        private void tsGetNewWaybillCode_Click(object sender, EventArgs e)
        {
            ForSelectedOrders(OrderListPresenter.GetNewDzmdCode);
        }

        /// <summary>
        /// 回收运单号：所选订单都要有电子面单打印的运单号
        /// </summary>
        private void CancelWaybill(string kind)
        {
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders == null)
            {
                return;
            }
            foreach (Bill_order order in orders)
            {
                if (string.IsNullOrEmpty(order.Logisticsno) || order.Islogisticsprinted != 1)
                {
                    XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！", "提示信息");
                    return;
                }
            }
            if (XtraMessageBox.Show("确定要回收已选中订单的运单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                OrderListPresenter.CancelWaybill(orders, kind);
            }
        }

        private void tsCancelPddWaybillCode_Click(object sender, EventArgs e)
        {
            CancelWaybill("PDD");
        }

        private void tsCancelWaybillCode_Click(object sender, EventArgs e)
        {
            CancelWaybill("CN");
        }

        private void tsCancelMailNo_Click(object sender, EventArgs e)
        {
            CancelWaybill("KDN");
        }

        /// <summary>
        /// 百世供应链订单：只有有运单号的百世（汇通）快递订单
        /// </summary>
        private void tsCreateGYLOrder_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedNormalOrders();
            if (orders == null)
            {
                return;
            }
            foreach (Bill_order order in orders)
            {
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    XtraMessageBox.Show("当前订单没有运单号，无法创建百世供应链订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (!DataConvert.ToString(order.Logisticscompany).Contains("汇通") && !DataConvert.ToString(order.Logisticscompany).Contains("百世"))
                {
                    XtraMessageBox.Show("当前订单中包含有非百世快递的订单，无法创建百世供应链订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            OrderListPresenter.CreateBSOrder(orders);
        }

        /// <summary>
        /// 发货：只有等待发货的订单可以发货
        /// </summary>
        private void tsbBatchSendGoods_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedNormalOrders();
            if (orders == null)
            {
                return;
            }
            IList<Bill_order> canSend = new List<Bill_order>();
            foreach (Bill_order order in orders)
            {
                if (order.State == (int)OrderStateEnum.WaitSend)
                {
                    canSend.Add(order);
                }
            }
            if (canSend.Count == 0)
            {
                XtraMessageBox.Show("所选订单中没有可发货的订单（只有等待发货的订单可以发货）。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            OrderListPresenter.OnBatchSendItem(orders.Count - canSend.Count, canSend);
        }

        private void tsBatchSendGoods_Click(object sender, EventArgs e)
        {
            tsbBatchSendGoods_Click(sender, e);
        }

        /// <summary>
        /// 批量发货提醒：给所选订单的收货人发短信
        /// </summary>
        private void toolStripSmsSend_Click(object sender, EventArgs e)
        {
            ForSelectedOrders(OrderListPresenter.SendSmsMessage);
        }

        /// <summary>
        /// 批量评价（菜单隐藏）：当当的接口与本工具的服务中都没有评价
        /// </summary>
        private void tsBatchEovalute_Click(object sender, EventArgs e)
        {
        }

        private void tsbExport_Click(object sender, EventArgs e)
        {
            IList<int> ids = GetSelectCode();
            if (ids != null)
            {
                OrderListPresenter.ShowExportView(ids);
            }
        }

        /// <summary>
        /// 删除所选订单；其中有已打印快递单未发货的先确认
        /// </summary>
        private void DeleteSelected()
        {
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders == null)
            {
                return;
            }
            List<string> printedCodes = new List<string>();
            List<int> ids = new List<int>();
            foreach (Bill_order order in orders)
            {
                ids.Add(order.Id);
                if (order.State == (int)OrderStateEnum.WaitSend && order.Islogisticsprinted == 1)
                {
                    printedCodes.Add(order.Ordercode);
                }
            }
            string question = printedCodes.Count > 0 ? "选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？" : "确定删除选中的" + ids.Count + "个订单吗？";
            if (XtraMessageBox.Show(question, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
            {
                return;
            }
            OrderListPresenter.OnBatchDeleteOrder(ids);
            Log.WriteLog("当当平台：手动删除订单，操作时间：" + DateTime.Now + (printedCodes.Count > 0 ? ",删除的订单编号:" + string.Join(",", printedCodes.ToArray()) : string.Empty));
        }

        private void tsBatchDelete_Click(object sender, EventArgs e)
        {
            DeleteSelected();
        }

        private void tsDeleteOrder_Click(object sender, EventArgs e)
        {
            DeleteSelected();
        }

        private void tsbBatchDeleteOrder_ButtonClick(object sender, EventArgs e)
        {
            DeleteSelected();
        }

        /// <summary>
        /// 删除订单按钮：打开它的菜单（删除订单、删除历史订单）
        /// </summary>
        private void tsbBatchDeleteOrder_Click(object sender, EventArgs e)
        {
            tsbBatchDeleteOrder.ShowDropDown();
        }

        private void tsbBatchDeleteHisOrder_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnBatchDeleteOrderList();
        }

        /// <summary>
        /// 作废订单：作废后不能再批量修改、打印、发货
        /// </summary>
        private void tsAbandonOrder_Click(object sender, EventArgs e)
        {
            IList<int> ids = GetSelectCode();
            if (ids == null || XtraMessageBox.Show("订单作废后不可以在进行批量修改、快递单打印、发货单打印，发货等操作。" + Environment.NewLine + "确定要作废已选中的订单？",
                "操作提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            OrderListPresenter.AbandonOrder(ids);
            BatchEditRefresh(OrderListPresenter.GetOrderListByIds(ids));
        }

        private void tsRecoveryOrder_Click(object sender, EventArgs e)
        {
            IList<int> ids = GetSelectCode();
            if (ids != null)
            {
                OrderListPresenter.RecoveryOrder(ids);
                BatchEditRefresh(OrderListPresenter.GetOrderListByIds(ids));
            }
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
            OrderListPresenter.ShowLogisticsNoCount();
        }

        private void tsSetDGVBackColor_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetDGVBackColor();
        }

        private void ToolStripMenuItemUinteSetting_Click(object sender, EventArgs e)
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

        private void tsTMSInfoSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowTMSSetView();
        }

        private void tsNotPddInfoSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowNotPddSetView();
        }
        #endregion

        /// <summary>
        /// 列表背景色：已打印（快递单或发货单）的订单着色，ALL整行、SingleFirst网店列、SinglePrint打印状态列、No不着色
        /// </summary>
        public void ColorPrintedRows(string mode)
        {
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                Bill_order order = (Bill_order)row.Tag;
                if (order.Isdelete == 1)
                {
                    continue;
                }
                bool printed = order.Islogisticsprinted == 1 || order.Isdeliveryprinted == 1;
                Color color = printed && mode != "No" ? Color.PaleGreen : Color.Empty;
                row.DefaultCellStyle.BackColor = mode == "ALL" || string.IsNullOrEmpty(mode) ? color : Color.Empty;
                foreach (DataGridViewCell cell in row.Cells)
                {
                    string name = dgvOrderList.Columns[cell.ColumnIndex].Name;
                    bool single = (mode == "SingleFirst" && name == "colShop") || (mode == "SinglePrint" && (name == "isLogisticsPrinted" || name == "isDeliveryPrinted"));
                    cell.Style.BackColor = single ? color : Color.Empty;
                }
            }
        }
    }
}
