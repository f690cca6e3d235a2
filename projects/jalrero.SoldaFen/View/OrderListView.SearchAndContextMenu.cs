/*
 * Order management control logic that binds the filter combo boxes, turns filter changes into a
 * search request for the presenter, keeps the detail pane in step with the selected order row and
 * handles the order grid's right-click menu. The shop, order-state, print-state and order-time
 * change handlers each call SearchData, which clears the grid and the detail pane, reads every
 * filter and hands the values to OrderListPresenter.SearchColumnsAndData. Selecting a row records
 * _orderId and _sysId, asks the presenter for that order's details and enables or disables the
 * detail editors from the row's state. Saving writes the edited fields into the Bill_order kept in
 * the row's Tag, sends it to the presenter and copies the result back into the visible columns.
 * OrderListPresenter must be assigned before any of these handlers fire, because every handler
 * here uses it directly.
 */
#region 加载类库

using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using jalrero.SoldaFen.DbEntity;
using jalrero.SoldaFen.Common;
using jalrero.SoldaFen.IPresenter;
using Renrafen.CommonUtil;

#endregion

namespace jalrero.SoldaFen.View
{
    /// <summary>
    /// 订单管理
    /// </summary>
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region 初始化变量

        /// <summary>
        /// Column names of the current grid layout. UpdateListInfo writes to a cell only when its
        /// column name is listed here, because asking a DataGridView row for a column name that
        /// does not exist throws an ArgumentException.
        /// </summary>
        readonly List<string> _allColumns = new List<string>();//所有列
        string _expressCompany = string.Empty;
        string _sendGoodsTime = string.Empty;
        Dictionary<string, Dictionary<string, IList<DeliveryDetails>>> expressInfoDic =
            new Dictionary<string, Dictionary<string, IList<DeliveryDetails>>>();

        Color defaultColorForFirst = Color.White;
        Color defaultColorForSecond = Color.White;

        private Dictionary<string, string> _dicUnite = new Dictionary<string, string>();
        #endregion

        #region 构造函数

        public OrderListView()
        {
            InitializeComponent();
            InitFrozenColumn();//初始化固定列
            // the detail pane is pinned at its contents' height (down to 保存 and 重新下载该订单), which the font scaling (AutoScaleMode.Font)
            // makes taller than the 250 px that splitContainerForAll_Paint pins it at
            Jalrero.OrderCommon.Common.DetailPane.Pin(splitContainerForAll, splitContainerForAll_Paint, btnSave);
        }

        #endregion

        #region 属性

        /// <summary>
        /// Backing field for OrderListPresenter. Every search, save, download and menu action in
        /// this control goes through it.
        /// </summary>
        IOrderListPresenter _orderListPresenter;
        public IOrderListPresenter OrderListPresenter
        {
            get { return _orderListPresenter; }
            set { _orderListPresenter = value; }
        }

        #endregion

        #region 初始化下拉列表框

        /// <summary>
        /// Reports whether the shop list differs from the one bound to cmbShop. It compares shop
        /// Value membership, not order. For example, a bound [A,B] and a new [B,A] have equal
        /// counts and each A and B is found, so it returns false and no rebinding happens. A new
        /// [A,C] returns true because B is not found.
        /// </summary>
        private bool ShopHasChange(IList<BeanWithImg> shopListImg)
        {
            // There is no bound list yet but a list has arrived, so a rebind is needed.
            if (cmbShop.DataSource == null && shopListImg != null)
            {
                return true;
            }
            IList<BeanWithImg> shopList = cmbShop.DataSource as IList<BeanWithImg>;
            if ((shopListImg == null && shopList != null)
                || (shopListImg != null && shopList == null))
                return true;
            // This count check runs first, so the loop below only has to look for each bound Value
            // in the new list. With equal counts, a bound [A,A] still matches a new [A,B].
            if (shopList.Count != shopListImg.Count)
            {
                return true;
            }
            for (int j = 0; j < shopList.Count; j++)
            {
                bool isExist = false;
                for (int i = 0; i < shopListImg.Count; i++)
                {
                    if (shopList[j].Value == shopListImg[i].Value)
                    {
                        isExist = true;
                        break;
                    }
                }
                if (!isExist)
                {
                    return true;
                }
            }
            return false;

        }
        /// <summary>
        /// 初始化店铺下拉列表框
        /// </summary>
        public void InitcmbShop(IList<BeanWithImg> shopListImg)
        {
            //如果没有变化,直接返回
            if (!ShopHasChange(shopListImg))
                return;
            string oldSel = string.Empty;
            // The handler is detached so that rebinding and restoring the selection do not start
            // SearchData. It is attached again at the end on every path that gets past the change
            // check. Removing a handler that is not attached does nothing.
            try { cmbShop.SelectedIndexChanged -= cmbShop_SelectedIndexChanged; }
            catch { }
            // The previous selection is kept as a string so it can be restored by value after the
            // list is replaced.
            if (cmbShop.SelectedIndex != -1)
            {
                oldSel = DataConvert.ToString(cmbShop.SelectedValue);
            }
            if (shopListImg != null)
            {
                // Assigning an empty list first clears the current binding before the new list is
                // bound.
                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = shopListImg;
                // With no previous selection the first shop is chosen. Otherwise the old shop is
                // selected again by its value.
                if (string.IsNullOrEmpty(oldSel))
                    cmbShop.SelectedIndex = 0;
                else
                    cmbShop.SelectedValue = oldSel;
            }
            // The handler is attached again only after the selection is settled, so the rebind
            // itself triggers no search.
            cmbShop.SelectedIndexChanged += cmbShop_SelectedIndexChanged;
        }
        /// <summary>
        /// 初始化订单状态
        /// </summary>
        public void InitcmbOrderState(IList<Bean> orderStateList)
        {

            if (orderStateList != null)
            {
                cmbOrderState.DataSource = new List<Bean>();
                cmbOrderState.DataSource = orderStateList;
                cmbOrderState.DisplayMember = "Name";
                cmbOrderState.ValueMember = "Value";
                // Preselects value "1". The change handler is added after this, so the default
                // does not start a search.
                cmbOrderState.SelectedValue = "1";
            }
            cmbOrderState.SelectedIndexChanged += cmbOrderState_SelectedIndexChanged;
        }

        /// <summary>
        /// 排序
        /// </summary>
        public void InitcmbSorting()
        {
            // SearchData reads cmbSorting.SelectedIndex, not the item value. The order of the Add
            // calls below therefore defines the sort code: the fourth entry is index 3.
            cmbSorting.DataSource = null;
            IList<Bean> sorting = new List<Bean>();
            sorting.Add(new Bean("按下单时间排序", "0"));
            sorting.Add(new Bean("按付款时间排序", "1"));
            sorting.Add(new Bean("按付款方式排序", "2"));
            sorting.Add(new Bean("按收货人所在地区排序", "3"));
            sorting.Add(new Bean("按快递公司排序", "4"));
            sorting.Add(new Bean("按快递单打印状态排序", "5"));
            sorting.Add(new Bean("按发货单打印状态排序", "6"));
            cmbSorting.DataSource = sorting;
            cmbSorting.SelectedIndexChanged += cmbSorting_SelectedIndexChanged;
        }
        /// <summary>
        /// 搜索条件
        /// </summary>
        public void InitcmbSearchCondition()
        {
            cmbSearchCondition.DataSource = null;
            IList<Bean> beanList = new List<Bean>();
            // A blank entry with value "0" means no extra condition. SearchData converts the
            // selected value with DataConvert.ToInt, so choosing the second entry sends 2.
            beanList.Add(new Bean("", "0"));
            beanList.Add(new Bean("相同销售属性订单排在一起", "2"));
            cmbSearchCondition.DataSource = beanList;
            cmbSearchCondition.DisplayMember = "Name";
            cmbSearchCondition.ValueMember = "Value";
            cmbSearchCondition.SelectedIndexChanged += cmbSearchCondition_SelectedIndexChanged;
        }

        public void InitcmbUnite()
        {
            cmbUnite.DataSource = null;
            IList<Bean> beanList = new List<Bean>();
            // Blank "0" means no merge filter, and "1" limits the list to orders that can be
            // merged. SearchData passes the converted value as uniteValue.
            beanList.Add(new Bean("", "0"));
            beanList.Add(new Bean("仅显示可合并订单", "1"));
            cmbUnite.DataSource = beanList;
            cmbUnite.DisplayMember = "Name";
            cmbUnite.ValueMember = "Value";
            cmbUnite.SelectedIndexChanged += cmbUnite_SelectedIndexChanged;
        }
        /// <summary>
        /// 初始化打印状态
        /// </summary>
        public void InitcmbPrintState(IList<Bean> printStateList)
        {
            if (printStateList != null)
            {
                cmbPrintState.DataSource = new List<Bean>();
                cmbPrintState.DataSource = printStateList;
                cmbPrintState.DisplayMember = "Name";
                cmbPrintState.ValueMember = "Value";
                // Print filter starts at "-1". UpdateLogistiscNoOrDeliveryState shows its result
                // message only under "-1", and RefreshPrintState removes no rows under "-1".
                cmbPrintState.SelectedValue = "-1";
            }
            cmbPrintState.SelectedIndexChanged += cmbPrintState_SelectedIndexChanged;
        }
        /// <summary>
        /// 初始化订单时间
        /// </summary>
        public void InitcmbOrderTime(IList<Bean> allOrderTimeList)
        {
            if (allOrderTimeList != null)
            {
                cmbOrderTime.DataSource = new List<Bean>();
                cmbOrderTime.DataSource = allOrderTimeList;
                cmbOrderTime.DisplayMember = "Name";
                cmbOrderTime.ValueMember = "Value";
                // Order time filter starts at "-1".
                cmbOrderTime.SelectedValue = "-1";
            }
            cmbOrderTime.SelectedIndexChanged += cmbOrderTime_SelectedIndexChanged;
        }
        /// <summary>
        /// 初始化快递公司
        /// </summary>
        public void InitcmbExpressCompany(IList<Bean> expressCompanyList)
        {
            // The express company list selects its first entry when it is not empty. No change
            // handler is attached, so picking a company does not search.
            if (expressCompanyList != null)
            {
                cmbExpressCompany.DataSource = new List<Bean>();
                cmbExpressCompany.DataSource = expressCompanyList;
                cmbExpressCompany.DisplayMember = "Name";
                cmbExpressCompany.ValueMember = "Value";
                if (expressCompanyList.Count > 0)
                {
                    cmbExpressCompany.SelectedIndex = 0;
                }
            }
        }

        #endregion

        #region 订单数据列表

        /// <summary>
        /// Runs whenever the grid selection changes. The NotCauseSelectionChanged flag lets
        /// selection changes made by code skip the detail reload.
        /// </summary>
        private void dgvOrderList_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvOrderList.NotCauseSelectionChanged)
                return;
            // Reset first, so _orderId stays 0 when nothing is selected.
            _orderId = 0;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                _orderId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colOrderId"].Value);
                //如果存在切换了已拆分的合并订单列表的订单,上次为发货订单，切换后为待发货订单，商品信息没有被清掉
                _sysId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSysId"].Value);
                // Details are loaded before the editors are enabled or disabled for this row.
                OrderListPresenter.LoadOrderDetails(_orderId);
                //当状态为等待发货或发货订单，且发货订单没有被废弃
                if (DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 1
                     || DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 2)
                {
                    if (DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) != 1)
                    {
                        DisableOrEnableDetailControls(true);
                    }
                    else
                    {
                        DisableOrEnableDetailControls(false);
                    }
                }
                else
                {
                    DisableOrEnableDetailControls(false);
                }
                // Save and re-download are enabled for any selected row, whatever its state.
                btnSave.Enabled = true;
                btnRedownloadOrder.Enabled = true;
            }
        }

        /// <summary>
        /// 清除物流面单相关信息
        /// </summary>
        private void ClearPackageOperationInfo()
        {

        }

        /// <summary>
        /// 加载物流面单相关信息
        /// </summary>
        /// <param name="logististNo"></param>
        private void LoadPackageOpreationInfo(string logististNo, string sendGoodsTime)
        {

        }
        #endregion

        #region 检索

        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchData();
        }
        private void txtSearchCondition_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the search box runs the same search as the button.
            if (e.KeyCode == Keys.Return)
                SearchData();
        }

        private void btnHighSearch_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowHighSearchView();
            // After the advanced search dialog, the detail pane is emptied if no order row is left
            // selected.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                ClearOrderProductDetail();
            }
        }

        #endregion

        #region 收货信息其它操作
        /// <summary>
        /// 设置省市区
        /// </summary>
        private void btnSettingCity_Click(object sender, EventArgs e)
        {
            // _sysId comes from the row last picked in dgvOrderList_SelectionChanged.
            OrderListPresenter.SettingLocationCity(_sysId);
        }
        #endregion

        #region 保存订单
        /// <summary>
        /// 保存所选订单
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Saving needs exactly one selected row. None returns silently, and several show a
            // message.
            if (dgvOrderList.SelectedRows.Count == 0)
            {
                return;
            }
            if (dgvOrderList.SelectedRows.Count > 1)
            {
                XtraMessageBox.Show("请选择单条订单，多条订单无法保存");
                return;
            }

            // With a single selected row, Count - 1 is 0. The Bill_order in the row's Tag is
            // changed in place, so fields not on the form keep their loaded values.
            Bill_order order = dgvOrderList.SelectedRows[dgvOrderList.SelectedRows.Count - 1].Tag as Bill_order;
            order.Id = _orderId;
            order.Logisticscompanyid = DataConvert.ToInt(cmbExpressCompany.SelectedValue);
            // The company name is replaced only when a company value is selected; otherwise the
            // order keeps its previous name.
            if (!string.IsNullOrEmpty(DataConvert.ToString(cmbExpressCompany.SelectedValue)))
            {
                order.Logisticscompany = (cmbExpressCompany.SelectedItem as Bean).Name;
            }
            order.Logisticsno = txtlogisticsNo.Text.Trim();
            order.Receivername = txtReceiver.Text.Trim();
            // Mobile and phone are both filled from the single txtFXPhone box.
            order.Receivermobile = txtFXPhone.Text.Trim();
            order.Receiverdistrict = txtCity.Text.Trim();
            // The district id is stored in txtCity.Tag, separate from the district text.
            order.Receiverdistrictid = DataConvert.ToInt(txtCity.Tag);
            order.Receiverstreetaddress = txtStreetAddress.Text.Trim();
            order.Receiverphone = txtFXPhone.Text.Trim();
            order.Payment = DataConvert.ToDecimal(txtPayTotalPrice.Text.Trim());

            if (OrderListPresenter.SaveOrderDetail(order))
            {
                XtraMessageBox.Show("保存成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                // After a successful save, the grid row shows the saved values without a new
                // search.
                UpdateListInfo(order);
            }
            else
            {
                XtraMessageBox.Show("保存出错！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }

        }
        /// <summary>
        /// 更新订单数据列表
        /// </summary>
        private void UpdateListInfo(Bill_order order)
        {
            // Each cell write is guarded by _allColumns, so columns missing from the current
            // layout are skipped.
            if (_allColumns.Contains("receiverPhone"))//监测列是否存在
                dgvOrderList.CurrentRow.Cells["receiverPhone"].Value = order.Receiverphone;
            if (_allColumns.Contains("receiverMobile"))
                dgvOrderList.CurrentRow.Cells["receiverMobile"].Value = order.Receivermobile;
            if (_allColumns.Contains("receiverZip"))
                dgvOrderList.CurrentRow.Cells["receiverZip"].Value = order.Receiverzip;
            if (_allColumns.Contains("logisticsNo"))
                dgvOrderList.CurrentRow.Cells["logisticsNo"].Value = order.Logisticsno;
            if (_allColumns.Contains("logisticsCompany"))
                dgvOrderList.CurrentRow.Cells["logisticsCompany"].Value = order.Logisticscompany;
            if (_allColumns.Contains("receiverStreetAddress"))
                dgvOrderList.CurrentRow.Cells["receiverStreetAddress"].Value = order.Receiverstreetaddress;
            if (_allColumns.Contains("receiverDistrict"))
                dgvOrderList.CurrentRow.Cells["receiverDistrict"].Value = order.Receiverdistrict;
            if (_allColumns.Contains("orderRemark"))
                dgvOrderList.CurrentRow.Cells["orderRemark"].Value = order.Orderremark;
            if (_allColumns.Contains("receiverName"))
                dgvOrderList.CurrentRow.Cells["receiverName"].Value = order.Receivername;

            // The updated order is stored back in the Tag, so the next save starts from the saved
            // values.
            dgvOrderList.SelectedRows[dgvOrderList.SelectedRows.Count - 1].Tag = order;

        }
        #endregion

        #region 重新下载订单

        private void btnRedownloadOrder_Click(object sender, EventArgs e)
        {
            int shopId = 0;
            // The order code from the detail pane and the shop id from the current grid row are
            // sent together. Nothing is downloaded when the code box is empty.
            string tids = txtOrderCode.Text.Trim();
            shopId = DataConvert.ToInt(dgvOrderList.CurrentRow.Cells["colOrderShopId"].Value);
            if (tids.Length > 0)
            {
                OrderListPresenter.DownloadOrder(tids, shopId, true);
            }
        }

        #endregion

        #region 店铺切换后触发
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }
        #endregion

        #region 订单状态切换后触发
        private void cmbOrderState_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Order-state value "5" disables the batch edit, print and batch send toolbar items,
            // and any other value enables them before the search runs.
            if (cmbOrderState.SelectedValue.ToString() == "5")
            {
                tsdBatchEdit.Enabled = false;
                tsdPrintLogistics.Enabled = false;
                tsdPrintDelivery.Enabled = false;
                tsdPrintTogher.Enabled = false;
                tsbBatchSendGoods.Enabled = false;
            }
            else
            {
                tsdBatchEdit.Enabled = true;
                tsdPrintLogistics.Enabled = true;
                tsdPrintDelivery.Enabled = true;
                tsdPrintTogher.Enabled = true;
                tsbBatchSendGoods.Enabled = true;
            }
            SearchData();
        }
        #endregion

        #region 打印状态切换后触发
        private void cmbPrintState_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }
        #endregion

        #region 订单时间状态切换后触发
        private void cmbOrderTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }
        #endregion

        #region 检索调用

        /// <summary>
        /// 根据条件检索订单数据
        /// </summary>
        public void SearchData()
        {
            #region 获取检索条件
            // Existing rows are removed before the presenter fills the grid with the new results.
            if (dgvOrderList.Rows.Count > 0)
            {
                dgvOrderList.Rows.Clear();
                GC.Collect();
            }
            // Hint text left in the search box is cleared so it is not sent as a search term.
            if (txtSearchCondition.Text.Trim() == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割")
            {
                txtSearchCondition.Text = string.Empty;
            }
            //店铺
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            //订单状态
            int orderState = DataConvert.ToInt(cmbOrderState.SelectedValue);
            //打印状态
            int printState = DataConvert.ToInt(cmbPrintState.SelectedValue);
            //排序
            int sorting = cmbSorting.SelectedIndex;
            //搜索条件
            string searchCondition = (txtSearchCondition.Text.Trim() == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割" ? string.Empty : txtSearchCondition.Text.Trim().Replace("，", ","));
            //订单发生时间
            int orderTime = DataConvert.ToInt(cmbOrderTime.SelectedValue);
            //搜索条件
            int searchCondtiontinValue = DataConvert.ToInt(cmbSearchCondition.SelectedValue);
            //合并条件
            int uniteValue = DataConvert.ToInt(cmbUnite.SelectedValue);
            #endregion
            ClearOrderProductDetail(); //查询订单前，清空之前已经获取并保存的数据，防止清空显示的数据与保存的数据不一致。
            OrderListPresenter.SearchColumnsAndData(shopId, orderState, printState, searchCondition, orderTime, sorting
                , searchCondtiontinValue, uniteValue);
        }

        /// <summary>
        /// Empties the detail pane and disables save and re-download until
        /// dgvOrderList_SelectionChanged enables them for a selected row.
        /// </summary>
        private void ClearOrderProductDetail()// 点确定后 清空原来的数据
        {
            dgvOrderProduct.Rows.Clear();
            DisableOrEnableDetailControls(false);
            btnRedownloadOrder.Enabled = false;
            btnSave.Enabled = false;
            txtBuyerMessage.Text = string.Empty;
            txtReceiver.Text = string.Empty;
            txtOrderCode.Text = string.Empty;
            txtOrderTime.Text = string.Empty;
            txtFXPhone.Text = string.Empty;
            txtTotalPrice.Text = string.Empty;
            txtPostFee.Text = string.Empty;
            txtlogisticsNo.Text = string.Empty;
            txtPayTotalPrice.Text = string.Empty;
            // The express company is reset by selecting value "-1".
            cmbExpressCompany.SelectedValue = "-1";
            txtlogisticsNo.Text = string.Empty;
            txtReceiver.Text = string.Empty;
            // The Tag is cleared together with the text because btnSave_Click reads the district
            // id from txtCity.Tag.
            txtCity.Text = string.Empty; txtCity.Tag = string.Empty;
            txtStreetAddress.Text = string.Empty;
            txtSplitCode.Text = string.Empty;
        }
        #endregion

        #region 商品名称与属性
        /// <summary>
        /// 缓存商品简称
        /// </summary>
        private void dgvOrderProduct_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indexes come from header cells, which have no data cell to read.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }
            DataGridView grid = sender as DataGridView;
            //如果是商品简称
            if (grid.Columns[e.ColumnIndex].Name == "colProductShortName")
            {
                if (dgvOrderList.SelectedRows.Count > 0 && DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1
                    && !string.IsNullOrEmpty(DataConvert.ToString(grid[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    grid[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                    return;
                }
                // The edited text is committed to Value first, so the entity below reads the text
                // the user entered.
                grid[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(grid[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                // The short name entry carries the online key, product name, product code, shop id
                // and SkuId taken from the same row.
                Bill_itemShortName entry = new Bill_itemShortName();
                entry.Itemshortname = DataConvert.ToString(grid[e.ColumnIndex, e.RowIndex].Value);
                entry.Onlinekey = DataConvert.ToString(grid["colOnlineKey", e.RowIndex].Value);
                entry.Itemname = DataConvert.ToString(grid["colProductName", e.RowIndex].Value);
                entry.Code = DataConvert.ToString(grid["colProductCode", e.RowIndex].Value);
                entry.Shopid = DataConvert.ToInt(grid["colShopId", e.RowIndex].Value);
                entry.SkuId = DataConvert.ToString(grid["SkuId", e.RowIndex].Value);
                OrderListPresenter.SaveProductShortName(entry, false);
            }
            //如果是商品属性
            if (grid.Columns[e.ColumnIndex].Name == "colSellProp")
            {

                if (dgvOrderList.SelectedRows.Count > 0 && DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1 && !string.IsNullOrEmpty(DataConvert.ToString(grid[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品属性，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    grid[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                    return;
                }
                grid[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(grid[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                Bill_orderProduct entry = new Bill_orderProduct();
                entry.Id = DataConvert.ToInt(grid["colId", e.RowIndex].Value);
                entry.Productsellproperty = DataConvert.ToString(grid[e.ColumnIndex, e.RowIndex].Value);
                OrderListPresenter.SaveProductDetail(entry);
            }
        }
        #endregion

        #region 列表右键菜单

        /// <summary>
        /// Menu item visibility follows the order-state filter. "5" shows only the recovery item,
        /// "-1" shows both, and any other value shows only the abandon item.
        /// </summary>
        private void dgvOrderList_MouseDown(object sender, MouseEventArgs e)
        {
            //根据订单状态显示菜单项
            if (cmbOrderState.SelectedValue.ToString() == "5")
            {
                tsRecoveryOrder.Visible = true;
                tsAbandonOrder.Visible = false;
            }
            else if (cmbOrderState.SelectedValue.ToString() != "-1")
            {
                tsRecoveryOrder.Visible = false;
                tsAbandonOrder.Visible = true;
            }
            else
            {
                tsRecoveryOrder.Visible = true;
                tsAbandonOrder.Visible = true;
            }


            // The context menu is attached on the first right-button press and stays attached
            // after that.
            if (e.Button == MouseButtons.Right)
            {
                dgvOrderList.ContextMenuStrip = contextMenuOrder;
            }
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
            dgvOrderList.ClearSelection();
        }

        /// <summary>
        /// Adds every row whose buyer nick equals the current row's nick to the selection, without
        /// clearing rows already selected. An empty nick matches every other empty nick.
        /// </summary>
        private void tsMenuSelectOrderForOnePerson_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.Rows.Count > 0 && dgvOrderList.CurrentRow != null)
            {
                string buyerNickValue = DataConvert.ToString(dgvOrderList.CurrentRow.Cells["colbuyerNick"].Value);
                foreach (DataGridViewRow row in dgvOrderList.Rows)
                {
                    if (DataConvert.ToString(row.Cells["colbuyerNick"].Value) == buyerNickValue)
                    {
                        row.Selected = true;
                    }
                }
            }
        }

        private void tsDeliveryNotPrint_Click(object sender, EventArgs e)
        {
            // Marks the selected orders' delivery slips as not printed, with both arguments false.
            UpdateLogistiscNoOrDeliveryState(false, false);
        }
        #region 更新订单打印状态

        /// <summary>
        /// Removes the given orders from the grid when their new print state no longer fits the
        /// print filter. For an express slip, filter "0" or "2" removes rows that are now printed,
        /// and "3" or "1" removes rows that are now not printed. For a delivery slip, "0" or "1"
        /// removes printed rows and "3" or "2" removes not-printed ones. Filter "-1" matches no
        /// branch, so nothing is removed.
        /// </summary>
        public void RefreshPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            if (isLogistisc) //快递单
            {
                if (cmbPrintState.SelectedValue.ToString() == "0" ||
                    cmbPrintState.SelectedValue.ToString() == "2"
                    )//快递打印状态是已打印
                {
                    if (isPrinted)//设置为已打印
                        BatchDeleteRefresh(orderIdList);
                }
                else if ((cmbPrintState.SelectedValue.ToString() == "3" ||
                    cmbPrintState.SelectedValue.ToString() == "1") && !isPrinted)
                {
                    BatchDeleteRefresh(orderIdList);
                }
            }
            else
            {
                if (cmbPrintState.SelectedValue.ToString() == "0" ||
                    cmbPrintState.SelectedValue.ToString() == "1")//快递打印状态是已打印
                {
                    if (isPrinted)
                        BatchDeleteRefresh(orderIdList);
                }
                else if (cmbPrintState.SelectedValue.ToString() == "3" ||
                    cmbPrintState.SelectedValue.ToString() == "2")
                {
                    if (!isPrinted)
                        BatchDeleteRefresh(orderIdList);
                }
            }

        }
        #endregion

        /// <summary>
        /// Result of the last print-state update. It is reset to false at the start of each
        /// attempt, so an aborted attempt leaves it false.
        /// </summary>
        private bool _printStateSaved;

        private void UpdateLogistiscNoOrDeliveryState(bool isPrinted, bool isLogistisc)
        {
            _printStateSaved = false;
            // The update is refused when the selection includes any abandoned order.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改快递单打印状态。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            IList<int> orderIdList = GetSelectCode();
            // A null id list stops the update without a message.
            if (orderIdList == null)
                return;
            // Both branches make the same presenter call. Only under the "-1" print filter is the
            // result also shown in a message box.
            if (cmbPrintState.SelectedValue.ToString() == "-1") //当检索的订单状态是全部时，才会触发实时刷新；
            {
                _printStateSaved = OrderListPresenter.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
                if (_printStateSaved)
                {
                    XtraMessageBox.Show("设置订单打印状态成功！");
                }
                else
                {
                    XtraMessageBox.Show("设置订单打印状态失败！");
                }
            }
            else//当检索的订单状态不是全部时，不会触发实时刷新
            {
                _printStateSaved = OrderListPresenter.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
            }
        }

        private void tsBatchEovalute_Click(object sender, EventArgs e)
        {
            BatchEovalute();
        }

        /// <summary>
        /// 导出
        /// </summary>
        private void tsbExport_Click(object sender, EventArgs e)
        {
            // Export needs at least one selected row. The colOrderId of every selected row is
            // passed to the export view.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            IList<int> orderIdList = new List<int>();
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                orderIdList.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
            }
            OrderListPresenter.ShowExportView(orderIdList);
        }

        private void txMenuCopyOrderCode_Click(object sender, EventArgs e)
        {
            // Joins the non-empty order codes of the selected rows with ";". For example, codes A,
            // empty and B build "A;B;", which is trimmed to "A;B".
            string resultStr = string.Empty;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(row.Cells["orderCode"].Value)))
                    {
                        resultStr += row.Cells["orderCode"].Value + ";";
                    }
                }
            }
            // The clipboard is set only when there is text, because Clipboard.SetText rejects an
            // empty string.
            if (!string.IsNullOrEmpty(resultStr.TrimEnd(';')))
            {
                Clipboard.SetText(resultStr.TrimEnd(';'));
            }
        }

        private void tsCopylogisticsNo_Click(object sender, EventArgs e)
        {
            // Same joining and trimming as the order code copy, using the collogisticsNo column.
            string resultStr = string.Empty;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(row.Cells["collogisticsNo"].Value)))
                    {
                        resultStr += row.Cells["collogisticsNo"].Value + ";";
                    }
                }
            }
            if (!string.IsNullOrEmpty(resultStr.TrimEnd(';')))
            {
                Clipboard.SetText(resultStr.TrimEnd(';'));
            }
        }
        /// <summary>
        /// 查看物流信息
        /// </summary>
        private void tsTracklogisticsNo_Click(object sender, EventArgs e)
        {
            // No order id is passed. The presenter call is made without arguments.
            OrderListPresenter.FollowLogistisc();
        }
        #endregion
    }
}
