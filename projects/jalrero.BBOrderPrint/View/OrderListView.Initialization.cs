/*
 * Fills the filter drop-downs of an order list control, reacts to grid selection, edits and menu
 * clicks, and hands searching, loading and saving to an IOrderListPresenter. Each Init method
 * binds its list first and then attaches the SelectedIndexChanged handler, so most filter changes
 * end in SearchData. SearchData reads every filter control, clears the grid and the detail pane,
 * and asks the presenter for the page count (unless a page turn is running) and then for the rows.
 * Selecting a row loads its details and enables the editors. Saving writes the edited fields onto
 * the Bill_order kept in the row's Tag, saves it, and copies the values back into the visible
 * cells. The print-state menu items update storage first and touch the grid only when
 * _printStateSaved is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using jalrero.BBOrderPrint.Common;
using jalrero.BBOrderPrint.IPresenter;
using jalrero.BBOrderPrint.DbEntity;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using DevExpress.XtraEditors;
using System.Drawing;
using jalrero.Controls;

namespace jalrero.BBOrderPrint.View
{
    /// <summary>
    /// 订单跟踪—订单列表视图
    /// </summary>
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// DataGridView上的所有列集合
        /// </summary>
        private List<string> _allColumns = new List<string>();
        /// <summary>
        /// 临时变量承载物流公司的ID
        /// </summary>
        private string _expressCompany = string.Empty;
        /// <summary>
        /// 临时变量承载物流公司发货时间
        /// </summary>
        private string _sendGoodsTime = string.Empty;

        /// <summary>
        /// 快递信息字典(物流编号、对应的物流公司明细集合)
        /// </summary>
        Dictionary<string, Dictionary<string, IList<DeliveryDetails>>> expressInfoDic = 
            new Dictionary<string, Dictionary<string, IList<DeliveryDetails>>>();

        private Color defaultColorForFirst = Color.White;
        private Color defaultColorForSecond = Color.White;
        private Dictionary<string, string> _dicUnite = new Dictionary<string, string>();


        #region 窗体初始化数据处理
        /// <summary>
        /// InitializeComponent has to run first, because InitFrozenColumn and DetailPane.Pin work
        /// on controls that the designer code creates.
        /// </summary>
        public OrderListView()
        {
            //必要的初始化处理
            InitializeComponent();
            //冻结列初始化
            InitFrozenColumn();
            // the detail pane is pinned at its contents' height (down to 保存 and 重新下载该订单), which the font scaling (AutoScaleMode.Font)
            // makes taller than the 250 px that splitContainerForAll_Paint pins it at
            Jalrero.OrderCommon.Common.DetailPane.Pin(splitContainerForAll, splitContainerForAll_Paint, btnSave);
        }

        /// <summary>
        /// 订单列表的Presenter
        /// </summary>
        public IOrderListPresenter OrderListPresenter
        {
            // The owner must set this before any search, selection or button event fires.
            // SearchData, dgvOrderList_SelectionChanged and the click handlers all call it without
            // a null check.
            get;
            set;
        }
        /// <summary>
        /// 判断cmbShop的数据源是否与要赋的值相同
        /// </summary>
        /// <returns></returns>
        private bool ShopHasChange(IList<BeanWithImg> shopListImg)
        {
            // When the combo has no source yet, any non-null list counts as a change. A null list
            // with a null source falls through to the checks below and returns false.
            if (cmbShop.DataSource == null && shopListImg != null)
            {
                return true;
            }
            // This cast expects the source to be an IList<BeanWithImg>, which is the only kind of
            // list InitcmbShop binds.
            IList<BeanWithImg> iBW = (IList<BeanWithImg>)cmbShop.DataSource;
            if (shopListImg == null && iBW == null)
            {
                return false;
            }
            if ((shopListImg == null && iBW != null) || (shopListImg != null && iBW == null))
            {
                return true;
            }
            // A different count is a change. With equal counts, the loop below decides.
            if (iBW.Count != shopListImg.Count)
            {
                return true;
            }
            // Each current item's Value is looked up anywhere in the new list, so order does not
            // matter. For example, current [1,2] and new [2,1] have equal counts and every value
            // is found, so the result is false and no rebind happens.
            for (int i = 0; i < iBW.Count; i++)
            {
                bool flag = false;
                for (int j = 0; j < shopListImg.Count; j++)
                {
                    if (iBW[i].Value == shopListImg[j].Value)
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 初始化店铺下拉列表
        /// </summary>
        /// <param name="shopList">店铺列表信息集合</param>
        public void InitcmbShop(IList<BeanWithImg> shopListImg)
        {
            //判断cmbShop的数据源是否与要赋的值相同
            if (!ShopHasChange(shopListImg))
            {
                // An unchanged list returns before the handler is detached, so the current
                // selection and the attached handler are both kept.
                return;
            }
            string oldStr = string.Empty;
            //如果选中项不为空，则记录值，再重新赋值（先减去事件，再加行）
            try
            {
                // The handler is detached so that rebinding and restoring the selection below do
                // not fire cmbShop_SelectedIndexChanged, which would run SearchData.
                cmbShop.SelectedIndexChanged -= new System.EventHandler(this.cmbShop_SelectedIndexChanged);
            }
            catch
            {
            }
            // The previous shop's value is remembered so the same shop can be reselected after
            // rebinding.
            if (cmbShop.SelectedIndex != -1)
            {
                oldStr = DataConvert.ToString(cmbShop.SelectedValue);
            }
            if (shopListImg != null)
            {
                // WinForms skips a DataSource assignment that equals the current value. Binding a
                // fresh empty list first makes the next line rebuild the binding, even when the
                // same list instance is passed in again.
                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = shopListImg;
                if (string.IsNullOrEmpty(oldStr))
                {
                    // With no earlier selection, the first shop in the list becomes the selection.
                    cmbShop.SelectedIndex = 0;
                }
                else
                {
                    // The earlier shop is restored by value rather than by position, so it is
                    // found even if the new list puts it at another index.
                    cmbShop.SelectedValue = oldStr;
                }
            }
            // The handler is reattached even when shopListImg is null, so the combo keeps
            // searching on change.
            cmbShop.SelectedIndexChanged += new System.EventHandler(this.cmbShop_SelectedIndexChanged);
        }
        /// <summary>
        /// 初始化订单状态下拉列表
        /// </summary>
        /// <param name="orderStateList">订单状态列表信息集合</param>
        public void InitcmbOrderState(IList<Bean> orderStateList)
        {
            if (orderStateList != null)
            {
                // An empty list is bound first so the next assignment always rebinds (see
                // InitcmbShop).
                cmbOrderState.DataSource = new List<Bean>();
                cmbOrderState.DataSource = orderStateList;
                cmbOrderState.DisplayMember = "Name";
                cmbOrderState.ValueMember = "Value";
                // The default state "0" is selected before the handler is attached, so choosing
                // the default does not start a search.
                cmbOrderState.SelectedValue = "0";
            }
            cmbOrderState.SelectedIndexChanged += new System.EventHandler(this.cmbOrderState_SelectedIndexChanged);
        }
        /// <summary>
        /// 初始化订单排序方式下拉列表
        /// </summary>
        public void InitcmbSorting()
        {
            // The source is cleared before the fixed list is rebuilt, so a repeated call starts
            // from nothing.
            cmbSorting.DataSource = null;
            IList<Bean> Orderlist = new List<Bean>();
            Orderlist.Add(new Bean("按下单时间排序", "0"));
            Orderlist.Add(new Bean("按付款时间排序", "1"));
            Orderlist.Add(new Bean("按交易类型排序", "2"));
            Orderlist.Add(new Bean("按收货人所在地区排序", "3"));
            Orderlist.Add(new Bean("按配送方式排序", "4"));
            Orderlist.Add(new Bean("按快递单打印状态排序", "5"));
            Orderlist.Add(new Bean("按发货单打印状态排序", "6"));
            // SearchData reads this combo through SelectedIndex, not SelectedValue, so each item's
            // position (0 to 6) is what reaches the presenter. Its position and its Value happen
            // to be equal.
            cmbSorting.DataSource = Orderlist;
            cmbSorting.SelectedIndexChanged += new System.EventHandler(this.cmbSorting_SelectedIndexChanged);
        }
        /// <summary>
        /// 初始化相同销售属性订单排序方式下拉列表
        /// </summary>
        public void InitcmbSearchCondition()
        {
            // The first item has an empty name and works as the "no special ordering" choice.
            cmbSearchCondition.DataSource = null;
            IList<Bean> Orderlist = new List<Bean>();
            Orderlist.Add(new Bean("", "0"));
            Orderlist.Add(new Bean("相同销售属性订单排在一起", "2"));
            // SearchData passes this combo's SelectedIndex as sortStyle, so the position of an
            // item, not its Value, is what the presenter receives.
            cmbSearchCondition.DataSource = Orderlist;
            cmbSearchCondition.DisplayMember = "Name";
            cmbSearchCondition.ValueMember = "Value";
            cmbSearchCondition.SelectedIndexChanged += new System.EventHandler(this.cmbSearchCondition_SelectedIndexChanged);
        }

        /// <summary>
        /// 初始化-可合并订单数据源
        /// </summary>
        public void InitcmbUnite()
        {
            cmbUnite.DataSource = null;
            // SearchData reads this combo by SelectedIndex as unitState, so index 1 ("仅显示可合并订单")
            // is the filter for orders that can be merged, and index 0 means no filter.
            IList<Bean> Orderlist = new List<Bean>();
            Orderlist.Add(new Bean("", "0"));
            Orderlist.Add(new Bean("仅显示可合并订单", "1"));
            cmbUnite.DataSource = Orderlist;
            cmbUnite.DisplayMember = "Name";
            cmbUnite.ValueMember = "Value";
            cmbUnite.SelectedIndexChanged += new System.EventHandler(this.cmbUnite_SelectedIndexChanged);
        }

        /// <summary>
        /// 初始化打印状态下拉列表
        /// </summary>
        /// <param name="printStateList">打印状态列表信息集合</param>
        public void InitcmbPrintState(IList<Bean> printStateList)
        {
            if (printStateList != null)
            {
                cmbPrintState.DataSource = new List<Bean>();
                cmbPrintState.DataSource = printStateList;
                cmbPrintState.DisplayMember = "Name";
                cmbPrintState.ValueMember = "Value";
                // "-1" is the default print-state filter. RefreshPrintState compares this combo's
                // value against "0" to "3" to decide which rows to drop after a print-state
                // change.
                cmbPrintState.SelectedValue = "-1";
            }
            cmbPrintState.SelectedIndexChanged += new System.EventHandler(this.cmbPrintState_SelectedIndexChanged);
        }
        /// <summary>
        /// 初始化订单时间下拉列表
        /// </summary>
        /// <param name="timeList">订单时间列表信息集合</param>
        public void InitcmbOrderTime(IList<Bean> allOrderTimeList)
        {
            if (allOrderTimeList != null)
            {
                cmbOrderTime.DataSource = new List<Bean>();
                cmbOrderTime.DataSource = allOrderTimeList;
                cmbOrderTime.DisplayMember = "Name";
                cmbOrderTime.ValueMember = "Value";
                // "-1" is selected before the handler is attached, so setting the default does not
                // start a search.
                cmbOrderTime.SelectedValue = "-1";
            }
            cmbOrderTime.SelectedIndexChanged += new System.EventHandler(this.cmbOrderTime_SelectedIndexChanged);
        }
        /// <summary>
        /// 初始化卖家备注星标数据源
        /// </summary>
        public void InitcmbEvolateImage()
        {
            // Builds six entries with values "0" to "5", each paired with a remark-star image.
            // Values 2 and 4 take 备注_4 and 备注_2 respectively, so a resource's suffix is not always
            // its value.
            IList<BeanWithImg> imageList = new List<BeanWithImg>();
            BeanWithImg image0 = new BeanWithImg();
            image0.Img = Properties.Resources.备注_0;
            image0.Value = "0";
            imageList.Add(image0);
            BeanWithImg image1 = new BeanWithImg();
            image1.Img = Properties.Resources.备注_1;
            image1.Value = "1";
            imageList.Add(image1);
            BeanWithImg image2 = new BeanWithImg();
            image2.Img = Properties.Resources.备注_4;
            image2.Value = "2";
            imageList.Add(image2);
            BeanWithImg image3 = new BeanWithImg();
            image3.Img = Properties.Resources.备注_3;
            image3.Value = "3";
            imageList.Add(image3);
            BeanWithImg image4 = new BeanWithImg();
            image4.Img = Properties.Resources.备注_2;
            image4.Value = "4";
            imageList.Add(image4);
            BeanWithImg image5 = new BeanWithImg();
            image5.Img = Properties.Resources.备注_5;
            image5.Value = "5";
            imageList.Add(image5);
        }
        /// <summary>
        /// 初始化物流公司数据源
        /// </summary>
        /// <param name="expressCompanyList">物流公司列表</param>
        public void InitcmbExpressCompany(IList<Bean> expressCompanyList)
        {
            if (expressCompanyList != null)
            {
                cmbExpressCompany.DataSource = new List<Bean>();
                cmbExpressCompany.DataSource = expressCompanyList;
                cmbExpressCompany.DisplayMember = "Name";
                cmbExpressCompany.ValueMember = "Value";
                // Selecting index 0 only when the list has items keeps SelectedIndex from being
                // set on an empty list. No change handler is attached to this combo here.
                if (expressCompanyList.Count > 0)
                {
                    cmbExpressCompany.SelectedIndex = 0;
                }
            }
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// 订单信息选定之后触发事件
        /// 1、加载订单商品明细信息
        /// 2、禁用和启用控件
        /// </summary>
        private void dgvOrderList_SelectionChanged(object sender, EventArgs e)
        {
            // While the grid's NotCauseSelectionChanged flag is set, this handler does nothing at
            // all, not even the selected-count update, so bulk selection changes do not reload
            // details.
            if (dgvOrderList.NotCauseSelectionChanged)
            {
                return;
            }
            SetDataGridViewSelectedCount();

            // _orderId is reset to 0, so with no selected row it stays 0 until a row is selected
            // again.
            _orderId = 0;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                // The first entry of SelectedRows supplies the order and system ids. This is not
                // necessarily CurrentRow.
                _orderId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colOrderId"].Value);
                _sysId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSysId"].Value);
                OrderListPresenter.LoadOrderDetails(_orderId);
                // The detail editors are enabled only when colSate is 1 or 2 and isDelete is not
                // 1. For example, state 2 with isDelete 0 enables them, while state 2 with
                // isDelete 1, or state 3, disables them.
                if (DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 1 || DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 2)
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
                // Save and redownload are enabled for any selected row, even when the detail
                // editors were just disabled.
                btnSave.Enabled = true;
                btnRedownloadOrder.Enabled = true;
            }
        }
        /// <summary>
        /// 查询按钮的点击事件
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchData();
        }

        /// <summary>
        /// 关键字文本框的快捷键盘方法
        /// </summary>
        private void txtSearchCondition_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SearchData();
            }
        }
        /// <summary>
        /// 高级搜索点击事件
        /// </summary>
        private void btnHighSearch_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowHighSearchView();
            // After ShowHighSearchView returns, an empty selection leaves stale details on screen,
            // so they are cleared here.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                ClearOrderProductDetail();
            }
        }
        /// <summary>
        /// 设置收货方位置特征点击事件
        /// </summary>
        private void btnSettingCity_Click(object sender, EventArgs e)
        {
            // _sysId is whatever the last row selection stored.
            OrderListPresenter.SettingLocationCity(_sysId);
        }
        #endregion
        /// <summary>
        /// 保存订单信息按钮点击事件
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count == 0)
            {
                return;
            }
            // The first selected row's Tag must hold a Bill_order. The edited fields are written
            // onto that object, and it is then saved.
            Bill_order entity = dgvOrderList.SelectedRows[0].Tag as Bill_order;
            // The id comes from _orderId, set by the last selection change, not from the row
            // itself.
            entity.Id = _orderId;
            entity.Orderremark = txtSellerRemark.Text.Trim();
            entity.Logisticscompanyid = DataConvert.ToInt(cmbExpressCompany.SelectedValue);
            // The company name is replaced only when a company value is selected. Otherwise the
            // entity keeps the name it already held.
            if (!string.IsNullOrEmpty(DataConvert.ToString(cmbExpressCompany.SelectedValue)))
            {
                entity.Logisticscompany = (cmbExpressCompany.SelectedItem as Bean).Name;
            }
            entity.Logisticsno = txtlogisticsNo.Text.Trim();
            entity.Receivername = txtReceiver.Text.Trim();
            entity.Receivermobile = txtCellPhone.Text.Trim();
            entity.Receiverdistrict = txtCity.Text.Trim();
            // The district id is carried in txtCity.Tag. ClearOrderProductDetail sets that Tag to
            // an empty string.
            entity.Receiverdistrictid = DataConvert.ToInt(txtCity.Tag);
            entity.Receiverstreetaddress = txtStreetAddress.Text.Trim();
            entity.Receiverphone = txtCellPhone.Text.Trim();
            // Only on a successful save are the grid cells and the row Tag updated from the
            // entity.
            if (OrderListPresenter.SaveOrderDetail(entity))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("保存成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                UpdateListInfo(entity);
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("保存出错！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// 更新orderProdctoGrid显示信息
        /// </summary>
        private void UpdateListInfo(Bill_order order)
        {
            // _allColumns holds the names of the columns the grid currently has. Each cell is
            // written only when its column exists, so a hidden or absent column is never looked up
            // by name.
            if (_allColumns.Contains("receiverPhone"))
            {
                dgvOrderList.CurrentRow.Cells["receiverPhone"].Value = order.Receiverphone;
            }
            if (_allColumns.Contains("receiverMobile"))
            {
                dgvOrderList.CurrentRow.Cells["receiverMobile"].Value = order.Receivermobile;
            }
            if (_allColumns.Contains("receiverZip"))
            {
                dgvOrderList.CurrentRow.Cells["receiverZip"].Value = order.Receiverzip;
            }
            if (_allColumns.Contains("logisticsNo"))
            {
                dgvOrderList.CurrentRow.Cells["logisticsNo"].Value = order.Logisticsno;
            }
            if (_allColumns.Contains("logisticsCompany"))
            {
                dgvOrderList.CurrentRow.Cells["logisticsCompany"].Value = order.Logisticscompany;
            }
            if (_allColumns.Contains("receiverStreetAddress"))
            {
                dgvOrderList.CurrentRow.Cells["receiverStreetAddress"].Value = order.Receiverstreetaddress;
            }
            if (_allColumns.Contains("receiverDistrict"))
            {
                dgvOrderList.CurrentRow.Cells["receiverDistrict"].Value = order.Receiverdistrict;
            }
            if (_allColumns.Contains("orderRemark"))
            {
                dgvOrderList.CurrentRow.Cells["orderRemark"].Value = order.Orderremark;
            }
            if (_allColumns.Contains("receiverName"))
            {
                dgvOrderList.CurrentRow.Cells["receiverName"].Value = order.Receivername;
            }
            // The saved entity is stored back in the Tag, so the next save edits this same object.
            dgvOrderList.SelectedRows[0].Tag = order;
        }
        #region
        /// <summary>
        /// 重新下载按钮点击事件
        /// </summary>
        private void btnRedownloadOrder_Click(object sender, EventArgs e)
        {
            int shopId = 0;
            string orderCode = txtOrderCode.Text.Trim();
            // The shop id comes from CurrentRow's colOrderShopId, while the order code comes from
            // the detail pane's text box.
            shopId = DataConvert.ToInt(dgvOrderList.CurrentRow.Cells["colOrderShopId"].Value);
            // An empty order code, as left by ClearOrderProductDetail, means nothing is
            // downloaded.
            if (orderCode.Length > 0)
            {
                OrderListPresenter.DownloadOrder(orderCode, shopId, true);
            }
        }
        #endregion
        /// <summary>
        /// 店铺下拉列表值改变事件
        /// </summary>
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }
        /// <summary>
        /// 订单信息状态下拉列表值改变事件
        /// </summary>
        private void cmbOrderState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Order-state value "6" disables the batch edit, print and batch-send toolbar items.
            // Any other value enables them. The search runs in both cases.
            if (cmbOrderState.SelectedValue.ToString() == "6")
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
        /// <summary>
        /// 打印状态下拉列表值改变事件
        /// </summary>
        private void cmbPrintState_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }
        /// <summary>
        /// 订单时间下拉列表值改变事件
        /// </summary>
        private void cmbOrderTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        public void SearchData()
        {
            //每次查询都清除已有订单列表
            if (dgvOrderList.Rows.Count > 0)
            {
                // Old rows are removed before the presenter fills the grid again, and a garbage
                // collection is forced right after clearing.
                dgvOrderList.Rows.Clear();
                System.GC.Collect();
            }
            // The hint text is treated as no input and removed from the box, so it never goes out
            // as a keyword.
            if (txtSearchCondition.Text.Trim() == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割")
            {
                txtSearchCondition.Text = string.Empty;
            }

            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            int orderState = DataConvert.ToInt(cmbOrderState.SelectedValue);
            int printState = DataConvert.ToInt(cmbPrintState.SelectedValue);
            // Sorting, sortStyle and unitState are taken from SelectedIndex, while shop, order
            // state, print state and order time are taken from SelectedValue.
            int sortingStyle = cmbSorting.SelectedIndex;
            // Full-width commas are turned into ASCII commas, so "A，B" becomes "A,B", and several
            // order numbers can be split on ",".
            string keyWord = txtSearchCondition.Text.Trim() == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割" ? string.Empty : txtSearchCondition.Text.Trim().Replace("，", ",");
            int orderTimeValue = DataConvert.ToInt(cmbOrderTime.SelectedValue);

            int sortStyle = cmbSearchCondition.SelectedIndex;
            int unitState = cmbUnite.SelectedIndex;
            // The detail pane is cleared, and its buttons disabled, before the new rows arrive.
            ClearOrderProductDetail();

            // A page turn sets _isTurnPage so the page number and total count are kept. The flag
            // is reset right after, so the next call is a fresh search that goes back to the first
            // page and recounts.
            if (!_isTurnPage)
            {
                InitPage(true);
                _pageCount = OrderListPresenter.GetTotalPageCount(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, sortStyle, out _orderCount);
            }
            _isTurnPage = false;
            // An empty warning message is passed, unlike the parameterised overload below.
            OrderListPresenter.SearchColumnsAndData(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, sortStyle, _pageNum, "", unitState);
            if (_pageCount > 0)
            {
                // For example, _pageCount 3, _pageNum 1, _pageSize 50 and _orderCount 120 give
                // "共3页,当前第1页,每页显示50条订单,总共120条订单".
                lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
                //如果页数小于2，将分页控件禁用
                if (_pageCount < 2)
                {
                    // This method only disables the paging controls when there are fewer than 2
                    // pages. It never re-enables them.
                    SetPageEnable(false);
                }
            }
            else
            {
                lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize + "条订单,总共0条订单";
                SetPageEnable(false);
            }
        }
        /// <summary>
        /// 根据条件进行查询
        /// </summary>
        public void SearchData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int unite)
        {
            // This overload always goes back to the first page and recounts, whatever _isTurnPage
            // holds. Unlike the parameterless overload, it does not clear the grid or the detail
            // pane.
            InitPage(true);
            //重新计算总页数
            _pageCount = OrderListPresenter.GetTotalPageCount(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, out _orderCount);
            string warningMessage = "待发货订单中存在可合并订单，是否优先处理？";
            // Unlike the parameterless overload, this passes a non-empty warning text to the
            // presenter.
            OrderListPresenter.SearchColumnsAndData(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, _pageNum, warningMessage, unite);
            if (_pageCount > 0)
            {
                lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
                //如果页数小于2，将分页控件禁用
                if (_pageCount < 2)
                {
                    SetPageEnable(false);
                }
            }
            else
            {
                lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize + "条订单,总共0条订单";
                SetPageEnable(false);
            }
        }
        /// <summary>
        /// 清除订单商品明细信息
        /// </summary>
        public void ClearOrderProductDetail()
        {
            //清除grid详细信息
            dgvOrderProduct.Rows.Clear();
            //禁用控件
            DisableOrEnableDetailControls(false);

            // Both buttons stay disabled until dgvOrderList_SelectionChanged enables them for a
            // selected row.
            btnRedownloadOrder.Enabled = false;
            btnSave.Enabled = false;

            txtBuyerMessage.Text = string.Empty;
            txtOrderCode.Text = string.Empty;
            txtCreatTime.Text = string.Empty;
            txtSellerRemark.Text = string.Empty;
            txtTotalPrice.Text = string.Empty;
            txtPostFee.Text = string.Empty;
            txtPayTotalPrice.Text = string.Empty;
            txtPreferential.Text = string.Empty;

            // The express-company combo is reset by value "-1", not by index.
            cmbExpressCompany.SelectedValue = "-1";
            txtlogisticsNo.Text = string.Empty;
            txtReceiver.Text = string.Empty;
            txtCellPhone.Text = string.Empty;
            txtCity.Text = string.Empty;
            // The Tag that btnSave_Click reads as the district id is cleared along with the text.
            txtCity.Tag = string.Empty;
            txtStreetAddress.Text = string.Empty;
        }
        /// <summary>
        /// DataGridView中产品短名称和产品销售属性编辑后发生事件
        /// </summary>
        private void dgvOrderProduct_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //行列号如果小于0，则返回（导出Excel时会发生异常）
            if (e.RowIndex < 0)
            {
                // Header cells report an index below 0, so such events are ignored before any cell
                // lookup.
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }
            // The grid comes from sender, so the cell lookups below use whichever grid raised the
            // event.
            DataGridView dgv = sender as DataGridView;
            //如果是产品简称的编辑
            if (dgv.Columns[e.ColumnIndex].Name == "colProductShortName")
            {
                // With no selected order, the abandoned-order check is skipped and the edit is
                // saved.
                if (dgvOrderList.SelectedRows.Count > 0)
                {
                    //已废弃订单产品简称不能编辑
                    if (DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1)
                    {
                        // For an abandoned order (isDelete 1), only a non-empty edit is refused
                        // and blanked. Clearing the cell is still saved below.
                        if (!string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            dgv[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                            return;
                        }
                    }
                }
                // The edited text is committed as a string before it is read back into the entity.
                dgv[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                //创建订单产品实体
                Bill_itemShortName item = new Bill_itemShortName();
                // The short name is saved with the row's online key, product name, product code
                // and shop id.
                item.Itemshortname = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                item.Onlinekey = DataConvert.ToString(dgv["colOnlineKey", e.RowIndex].Value);
                item.Itemname = DataConvert.ToString(dgv["colProductName", e.RowIndex].Value);//线上产品名称
                item.Code = DataConvert.ToString(dgv["colProductCode", e.RowIndex].Value);
                item.Shopid = DataConvert.ToInt(dgv["colShopId", e.RowIndex].Value);
                //保存产品简称 
                OrderListPresenter.SaveProductShortName(item);
            }
            // Both checks run on every edit, but a cell belongs to only one column, so at most one
            // branch applies.
            if (dgv.Columns[e.ColumnIndex].Name == "colSellProp")
            {
                if (dgvOrderList.SelectedRows.Count > 0)
                {
                    //已废弃订单产品销售属性不能编辑
                    if (DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1)
                    {
                        // The same abandoned-order rule applies as for the short name, and the
                        // same message text is shown.
                        if (!string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            dgv[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                            return;
                        }
                    }
                }
                dgv[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                //创建订单产品实体
                Bill_orderProduct orderProcut = new Bill_orderProduct();
                // The sale property is saved against the product row's colId only.
                orderProcut.Id = DataConvert.ToInt(dgv["colId", e.RowIndex].Value);
                orderProcut.Productsellproperty = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                //保存产品销售属性 
                OrderListPresenter.SaveProductDetail(orderProcut);
            }
        }
        /// <summary>
        /// 鼠标按钮按下是弹出右键菜单
        /// </summary>
        /// <param name="sender">触发源</param>
        /// <param name="e">鼠标事件</param>
        private void dgvOrderList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Order-state "5" shows only Recover, "-1" shows both Recover and Abandon, and any
            // other value shows only Abandon. This runs on any mouse button.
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

            if (e.Button == MouseButtons.Right)
            {
                // The context menu is attached on the first right-click and stays attached
                // afterwards.
                dgvOrderList.ContextMenuStrip = contextMenuOrder;
            }
        }
        #region 系列菜单次啊及时间点击
        /// <summary>
        /// 菜单-全部选择
        /// </summary>
        /// <param name="sender">触发源</param>
        /// <param name="e">事件</param>
        private void tsSelectAll_Click(object sender, EventArgs e)
        {
            // Selects every row of the order grid.
            dgvOrderList.SelectAll();
        }
        /// <summary>
        /// 菜单-反向选择
        /// </summary>
        /// <param name="sender">触发源</param>
        /// <param name="e">事件</param>
        private void tsReverseSelect_Click(object sender, EventArgs e)
        {
            // Flips the selection of every row.
            dgvOrderList.ReverseSelect();
        }
        /// <summary>
        /// 菜单-清除选定
        /// </summary>
        /// <param name="sender">触发源</param>
        /// <param name="e">事件</param>
        private void tsClearSelect_Click(object sender, EventArgs e)
        {
            dgvOrderList.ClearSelection();
        }
        /// <summary>
        /// Selects every row whose buyer nick equals the current row's nick.
        /// </summary>
        private void tsMenuSelectOrderForOnePerson_Click(object sender, EventArgs e)
        {
            // Matching rows are added to the existing selection, which is not cleared first.
            if (dgvOrderList.Rows.Count > 0 && dgvOrderList.CurrentRow != null)
            {
                // Nicks are compared as exact strings, so a current row with an empty nick selects
                // every row whose nick is empty.
                string buyerNick = DataConvert.ToString(dgvOrderList.CurrentRow.Cells["colbuyerNick"].Value);
                foreach (DataGridViewRow row in dgvOrderList.Rows)
                {
                    if (DataConvert.ToString(row.Cells["colbuyerNick"].Value) == buyerNick)
                    {
                        row.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// 菜单-批量发货
        /// </summary>
        /// <param name="sender">触发源</param>
        /// <param name="e">事件</param>
        private void tsBatchSendGoods_Click(object sender, EventArgs e)
        {
            // Ships all orders in the current selection.
            BatchSendGoods();
        }
        /// <summary>
        /// 菜单-批量填充打印信息
        /// </summary>
        /// <param name="sender">触发源</param>
        /// <param name="e">事件</param>
        private void tsBatchEditPrintInfo_Click(object sender, EventArgs e)
        {
            // Fills print information for all selected orders.
            BatchEditPrintInfo();
        }

        /// <summary>
        /// 菜单-批量编辑卖家备注
        /// </summary>
        /// <param name="sender">触发源</param>
        /// <param name="e">事件</param>
        private void tsBatchEditSellerRemark_Click(object sender, EventArgs e)
        {
            // Edits the seller remark of all selected orders.
            BatchEditSellerRemark();
        }
        /// <summary>
        /// 菜单-批量修改发件人信息
        /// </summary>
        /// <param name="sender">触发源</param>
        /// <param name="e">事件</param>
        private void tsBatchSenderInfo_Click(object sender, EventArgs e)
        {
            // Edits the sender information of all selected orders.
            BatchEditSenderInfo();
        }

        /// <summary>
        /// 菜单-设置已打印
        /// </summary>
        /// <param name="sender">触发源</param>
        /// <param name="e">事件</param>
        private void tsSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            // The first argument is the printed flag and the second picks the logistics print
            // state over the delivery one. The grid text changes only if that call set
            // _printStateSaved.
            UpdateLogistiscNoOrDeliveryState(true, true);
            if (this._printStateSaved)
                this.UpdateDgvLogisticsPrintState("已打印");
        }
        /// <summary>
        /// 菜单-设置未打印
        /// </summary>
        /// <param name="sender">触发源</param>
        /// <param name="e">事件</param>
        private void tsSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            // Marks the logistics print state as not printed, then updates the grid only when the
            // state was saved.
            UpdateLogistiscNoOrDeliveryState(false, true);
            if (this._printStateSaved)
                this.UpdateDgvLogisticsPrintState("未打印");
        }
        /// <summary>
        /// 菜单-已打印快递单
        /// </summary>
        /// <param name="sender">触发源</param>
        /// <param name="e">事件</param>
        private void tsSetDeliveryPrinted_Click(object sender, EventArgs e)
        {
            // Marks the delivery print state as printed, then updates the grid only when the state
            // was saved.
            UpdateLogistiscNoOrDeliveryState(true, false);
            if (this._printStateSaved)
                this.UpdateDgvDeliveryPrintState("已打印");
        }
        /// <summary>
        /// Marks the delivery print state as not printed, then updates the grid only when the state
        /// was saved.
        /// </summary>
        private void tsDeliveryNotPrint_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, false);
            if (this._printStateSaved)
                this.UpdateDgvDeliveryPrintState("未打印");
        }
        #endregion
        /// <summary>
        /// 根据打印状态过滤订单
        /// </summary>
        /// <param name="orderIdList">订单ID集合</param>
        /// <param name="isPrinted">强制打印过滤</param>
        public void RefreshPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // Rows whose new print state no longer matches the print-state filter are removed. In
            // the logistics branch, filters "0"/"2" drop rows being marked printed, and "1"/"3"
            // drop rows being marked unprinted. In the delivery branch, "0"/"1" drop printed and
            // "2"/"3" drop unprinted. For example, with filter "2", marking logistics printed
            // removes the rows, while marking delivery printed keeps them.
            if (isLogistisc)
            {
                //如果下拉列表显示全部或者未打印，则更新为已打印时批量删除
                if (cmbPrintState.SelectedValue.ToString() == "0" || cmbPrintState.SelectedValue.ToString() == "2")
                {
                    if (isPrinted)
                    {
                        this.BatchDeleteRefresh(orderIdList);
                    }
                }
                //如果选中项次断单打印或者已打印，则更新为未打印时删除
                if (cmbPrintState.SelectedValue.ToString() == "3" || cmbPrintState.SelectedValue.ToString() == "1")
                {
                    if (!isPrinted)
                    {
                        this.BatchDeleteRefresh(orderIdList);
                    }
                }
            }
            else
            {
                //如果下拉列表显示全部或者未打印，则更新为已打印时批量删除
                if (cmbPrintState.SelectedValue.ToString() == "0" || cmbPrintState.SelectedValue.ToString() == "1")
                {
                    if (isPrinted)
                    {
                        this.BatchDeleteRefresh(orderIdList);
                    }
                }
                //如果选中项次断单打印或者已打印，则更新为未打印时删除
                if (cmbPrintState.SelectedValue.ToString() == "3" || cmbPrintState.SelectedValue.ToString() == "2")
                {
                    if (!isPrinted)
                    {
                        this.BatchDeleteRefresh(orderIdList);
                    }
                }
            }
        }
    }
}
