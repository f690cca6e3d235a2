/*
 * Drives the order list screen's filter bar, search box and detail pane. The Init methods bind the
 * shop, order-state, print-state, order-time, sorting, search-condition, merge and express-company
 * drop-downs, and all but the express-company one attach change handlers that lead into
 * SearchData. SearchData clears the grid and the detail pane, reads every filter plus the search
 * text, and hands them to OrderListPresenter.SearchColumnsAndData. Selecting a grid row stores
 * _orderId and _sysId, asks the presenter to load that order, and enables editing according to the
 * row's state and deletion flag. On the express-query tab it also shows tracking data, which is
 * cached per tracking number in expressInfoDic. Saving writes the edited fields into the row's Tag
 * order, sends it to the presenter, and on success mirrors the values back into the grid columns
 * that exist; OrderListPresenter must be set before any handler runs, as it is used without a null
 * check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Linq.Expressions;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.View.Properties;
using Renrafen.CommonUtil;

namespace jalrero.AmazonOrderPrint.View
{
    /// <summary>
    ///     订单列表及预览视图
    /// </summary>
    public partial class OrderListView : XtraUserControl
    {
        #region 私有变量

        /// <summary>
        ///     listview的所有列
        /// </summary>
        private readonly List<string> _allColumns = new List<string>();

        /// <summary>
        ///     快递公司
        /// </summary>
        private string _expressCompany = string.Empty;

        /// <summary>
        ///     发货时间
        /// </summary>
        private string _sendGoodsTime = string.Empty;

        /// <summary>
        ///     保存查询到的物流信息，防止过快频繁查询
        /// </summary>
        private Dictionary<string, Dictionary<string, IList<DeliveryDetails>>> expressInfoDic =
            new Dictionary<string, Dictionary<string, IList<DeliveryDetails>>>();

        /// <summary>
        ///     缓存的第一个订单的默认颜色
        /// </summary>
        private Color defaultColorForFirst = Color.White;

        /// <summary>
        ///     缓存的第二个订单的默认颜色
        /// </summary>
        private Color defaultColorForSecond = Color.White;

        private Dictionary<string, string> _dicUnite = new Dictionary<string, string>();

        #endregion

        #region 构造函数

        /// <summary>
        ///     构造函数
        /// </summary>
        public OrderListView()
        {
            // InitializeComponent has to run first, because the DetailPane.Pin call below receives
            // splitContainerForAll and btnSave, and those controls exist only once the designer
            // code has created them.
            InitializeComponent();
            InitFrozenColumn();
            // the detail pane is pinned at its contents' height (down to 保存 and 重新下载该订单), which the font scaling (AutoScaleMode.Font)
            // makes taller than the 250 px that splitContainerForAll_Paint pins it at
            Jalrero.OrderCommon.Common.DetailPane.Pin(splitContainerForAll, splitContainerForAll_Paint, btnSave);
        }

        #endregion

        #region 属性

        /// <summary>
        ///     订单列表视图Presenter
        /// </summary>
        public IOrderListPresenter OrderListPresenter { get; set; }

        #endregion

        #region 初始化

        /// <summary>
        ///     判断菜单是否改变
        /// </summary>
        /// <param name="shopListImg"></param>
        private bool ShopHasChange(IList<BeanWithImg> shopListImg)
        {
            // 都为null则不更新
            if (cmbShop.DataSource == null && shopListImg == null)
            {
                return false;
            }

            // 都不为null时判断是否有变化
            if (cmbShop.DataSource != null && shopListImg != null)
            {
                // The combo's current DataSource is cast back to the list type that InitcmbShop
                // binds, so this relies on no other list type having been assigned to it.
                var shopListImgOrigin = (IList<BeanWithImg>) cmbShop.DataSource;
                // A different count counts as a change straight away. For example, 3 bound shops
                // against 4 offered returns true without any values being compared.
                if (shopListImg.Count != shopListImgOrigin.Count)
                {
                    return true;
                }
                // Each bound shop's Value must occur somewhere in the new list, and order is
                // ignored, so [A,B] against [B,A] counts as unchanged. The search runs only from
                // the old list into the new one and leans on the equal count checked above.
                for (int i = 0; i < shopListImgOrigin.Count; i++)
                {
                    var hasMatch = false;
                    for (int j = 0; j < shopListImg.Count; j++)
                    {
                        if (shopListImgOrigin[i].Value == shopListImg[j].Value)
                        {
                            hasMatch = true;
                            break;
                        }
                    }
                    if (!hasMatch)
                    {
                        return true;
                    }
                }
                // The counts match and every old value was found, so the combo is left alone and
                // the user's current selection is kept.
                return false;
            }

            // Exactly one side is null. This happens when nothing is bound yet but a list is
            // offered, or when a list is bound but null is offered, and both count as a change.
            return true;
        }

        /// <summary>
        ///     初始化店铺
        /// </summary>
        /// <param name="shopListImg"></param>
        public void InitcmbShop(IList<BeanWithImg> shopListImg)
        {
            // An unchanged shop list returns early, before the handler is detached, so no
            // rebinding happens and no search is triggered.
            if (!ShopHasChange(shopListImg))
            {
                return;
            }

            string shopType = string.Empty;

            try
            {
                // The handler is detached while rebinding so that the selection changes caused by
                // assigning DataSource and SelectedValue do not each run SearchData. Removing a
                // delegate that is not subscribed has no effect in C#.
                this.cmbShop.SelectedIndexChanged -= new System.EventHandler(this.cmbShop_SelectedIndexChanged);
            }
            catch
            {
            }

            // The selected shop's value is captured before rebinding so that the same shop can be
            // reselected in the new list.
            if (cmbShop.SelectedIndex != -1)
            {
                shopType = DataConvert.ToString(cmbShop.SelectedValue);
            }

            if (shopListImg != null)
            {
                // Assigning a fresh empty list first guarantees that the next assignment really
                // changes the source, even when the same list instance is passed again.
                cmbShop.DataSource = new List<BeanWithImg>();

                //绑定下拉列表
                cmbShop.DataSource = shopListImg;

                if (string.IsNullOrEmpty(shopType))
                {
                    // When there was no earlier choice, the first shop is selected. This needs the
                    // new list to be non-empty, because index 0 of an empty list is out of range.
                    cmbShop.SelectedIndex = 0;
                }
                else
                {
                    //选中之前选择的项
                    cmbShop.SelectedValue = shopType;
                }
            }
            // The handler is re-attached on every path that detached it, including when
            // shopListImg was null and nothing was rebound, so later user choices run SearchData
            // again.
            this.cmbShop.SelectedIndexChanged += new System.EventHandler(this.cmbShop_SelectedIndexChanged);
        }

        /// <summary>
        ///     初始化订单状态
        /// </summary>
        /// <param name="orderStateList"></param>
        public void InitcmbOrderState(IList<Bean> orderStateList)
        {
            if (orderStateList != null)
            {
                // The empty-list assignment forces a real rebind, in the same way as for the shop
                // combo.
                cmbOrderState.DataSource = new List<Bean>();

                //绑定下拉列表
                cmbOrderState.DataSource = orderStateList;
                cmbOrderState.DisplayMember = "Name";
                cmbOrderState.ValueMember = "Value";
                // This preselects the entry whose Value is "0". Because it is set before the
                // handler is attached below, the first call does not start a search for this
                // initial selection.
                cmbOrderState.SelectedValue = "0";
            }
            cmbOrderState.SelectedIndexChanged += cmbOrderState_SelectedIndexChanged;
        }


        /// <summary>
        ///     排序方式排序
        /// </summary>
        public void InitcmbSorting()
        {
            // The fixed list is rebuilt from scratch on every call.
            this.cmbSorting.DataSource = null;
            IList<Bean> sortList = new List<Bean>();
            // Entries are listed in Value order 0 to 6. SearchData sends cmbSorting.SelectedIndex
            // rather than SelectedValue, so each entry's position is the sort code the presenter
            // gets, and inserting an entry in the middle would shift every later code.
            sortList.Add(new Bean("按下单时间排序", "0"));
            sortList.Add(new Bean("按付款时间排序", "1"));
            sortList.Add(new Bean("按付款方式排序", "2"));
            sortList.Add(new Bean("按收货人所在地区排序", "3"));
            sortList.Add(new Bean("按配送方式排序", "4"));
            sortList.Add(new Bean("按快递单打印状态排序", "5"));
            sortList.Add(new Bean("按发货单打印状态排序", "6"));
            this.cmbSorting.DataSource = sortList;
            this.cmbSorting.SelectedIndexChanged += new EventHandler(cmbSorting_SelectedIndexChanged);
        }

        /// <summary>
        ///     搜索条件
        /// </summary>
        public void InitcmbSearchCondition()
        {
            this.cmbSearchCondition.DataSource = null;
            IList<Bean> sortList = new List<Bean>();
            // The blank entry with Value "0" means no special grouping. The grouping entry carries
            // Value "2", not "1", and SearchData forwards SelectedValue, so 2 is the search type
            // the presenter receives.
            sortList.Add(new Bean("", "0"));
            sortList.Add(new Bean("相同销售属性订单排在一起", "2"));
            this.cmbSearchCondition.DataSource = sortList;
            this.cmbSearchCondition.DisplayMember = "Name";
            this.cmbSearchCondition.ValueMember = "Value";
            this.cmbSearchCondition.SelectedIndexChanged += new EventHandler(cmbSearchCondition_SelectedIndexChanged);
        }

        /// <summary>
        ///     订单合并
        /// </summary>
        public void InitcmbUnite()
        {
            this.cmbUnite.DataSource = null;
            IList<Bean> uniteList = new List<Bean>();
            // Value "0" lists all orders and "1" limits the list to mergeable ones. SearchData
            // forwards this value as combinetype.
            uniteList.Add(new Bean("", "0"));
            uniteList.Add(new Bean("仅显示可合并订单", "1"));
            this.cmbUnite.DataSource = uniteList;
            this.cmbUnite.DisplayMember = "Name";
            this.cmbUnite.ValueMember = "Value";
            this.cmbUnite.SelectedIndexChanged += new EventHandler(cmbUnite_SelectedIndexChanged);
        }

        /// <summary>
        ///     初始化打印状态
        /// </summary>
        /// <param name="printStateList"></param>
        public void InitcmbPrintState(IList<Bean> printStateList)
        {
            if (printStateList != null)
            {
                cmbPrintState.DataSource = new List<Bean>();

                //绑定下拉列表
                cmbPrintState.DataSource = printStateList;
                cmbPrintState.DisplayMember = "Name";
                cmbPrintState.ValueMember = "Value";
                // "-1" preselects the entry with that Value. It is set before the handler is
                // attached, so the first call's initial selection does not search.
                cmbPrintState.SelectedValue = "-1";
            }
            cmbPrintState.SelectedIndexChanged += cmbPrintState_SelectedIndexChanged;
        }

        /// <summary>
        ///     初始化下单时间
        /// </summary>
        /// <param name="allOrderTimeList"></param>
        public void InitcmbOrderTime(IList<Bean> allOrderTimeList)
        {
            if (allOrderTimeList != null)
            {
                cmbOrderTime.DataSource = new List<Bean>();

                //绑定下拉列表
                cmbOrderTime.DataSource = allOrderTimeList;
                cmbOrderTime.DisplayMember = "Name";
                cmbOrderTime.ValueMember = "Value";
                // As with print state, "-1" preselects the matching entry before the change
                // handler is attached.
                cmbOrderTime.SelectedValue = "-1";
            }
            cmbOrderTime.SelectedIndexChanged += cmbOrderTime_SelectedIndexChanged;
        }

        /// <summary>
        ///     初始化备注状态
        /// </summary>
        public void InitcmbEvolateImage()
        {
            // Builds six entries that pair each remark flag value from "0" to "5" with its
            // matching remark image resource.
            IList<BeanWithImg> imgList = new List<BeanWithImg>();
            var beanWithImg = new BeanWithImg();
            beanWithImg.Img = Resources.备注_0;
            beanWithImg.Value = "0";
            imgList.Add(beanWithImg);
            var beanWithImag = new BeanWithImg();
            beanWithImag.Img = Resources.备注_1;
            beanWithImag.Value = "1";
            imgList.Add(beanWithImag);
            var beanWithImg1 = new BeanWithImg();
            beanWithImg1.Img = Resources.备注_2;
            beanWithImg1.Value = "2";
            imgList.Add(beanWithImg1);
            var beanWithImg2 = new BeanWithImg();
            beanWithImg2.Img = Resources.备注_3;
            beanWithImg2.Value = "3";
            imgList.Add(beanWithImg2);
            var beanWithImg3 = new BeanWithImg();
            beanWithImg3.Img = Resources.备注_4;
            beanWithImg3.Value = "4";
            imgList.Add(beanWithImg3);
            var beanWithImg4 = new BeanWithImg();
            beanWithImg4.Img = Resources.备注_5;
            beanWithImg4.Value = "5";
            imgList.Add(beanWithImg4);
        }

        /// <summary>
        ///     初始化物流公司
        /// </summary>
        /// <param name="expressCompanyList"></param>
        public void InitcmbExpressCompany(IList<Bean> expressCompanyList)
        {
            if (expressCompanyList != null)
            {
                cmbExpressCompany.DataSource = new List<Bean>();

                //绑定下拉列表
                cmbExpressCompany.DataSource = expressCompanyList;
                cmbExpressCompany.DisplayMember = "Name";
                cmbExpressCompany.ValueMember = "Value";
                // Only a non-empty list gets its first entry selected. No change handler is
                // attached here, so switching the express company never triggers a search.
                if (expressCompanyList.Count > 0)
                {
                    cmbExpressCompany.SelectedIndex = 0;
                }
            }
        }

        #endregion

        #region 事件处理

        /// <summary>
        ///     表格选择订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOrderList_SelectionChanged(object sender, EventArgs e)
        {
            // While the grid's NotCauseSelectionChanged flag is set, selection changes are ignored
            // completely, and _orderId and the detail pane keep their previous state.
            if (dgvOrderList.NotCauseSelectionChanged)
                return;

            // _orderId is reset first so it stays 0 when no row is selected. _sysId is not reset
            // and keeps the last selected row's value.
            _orderId = 0;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                // When several rows are selected, only the first selected row is read. All cells
                // are looked up by column name.
                _orderId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colOrderId"].Value);
                _sysId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSysId"].Value);
                
                OrderListPresenter.LoadOrderDetails(_orderId);
                // Editing is enabled only when colSate is 1 or 2 and isDelete is not 1. For
                // example, state 3, or state 1 with isDelete 1, disables the detail controls but
                // still leaves the chat-with-seller link enabled.
                if ((DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 1
                    || DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 2)
                    && DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) != 1)
                {
                    DisableOrEnableDetailControls(true);
                }
                else
                {
                    DisableOrEnableDetailControls(false);
                    lkTalkWithSeller.Enabled = true;
                }
                //判断是否添加快递单号查询
                if (TabControl.SelectedTabPage == tabExpressQuery)
                {
                    string logisiticsNo = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
                    string sendGoodsTime = DataConvert.ToDateTime(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
                    if (!string.IsNullOrEmpty(logisiticsNo))
                    {
                        LoadPackageOpreationInfo(logisiticsNo, sendGoodsTime);
                    }
                    else
                    {
                        ClearPackageOperationInfo();
                    }
                    
                }
                // Save and redownload are enabled for any selected row, including one whose detail
                // controls were disabled above.
                btnSave.Enabled = true;
                btnRedownloadOrder.Enabled = true;
            }
        }

        /// <summary>
        ///     清理物流信息
        /// </summary>
        private void ClearPackageOperationInfo()
        {
            txtExpressCompanyName.Text = string.Empty;
            txtSendGoodsTime.Text = string.Empty;
            txtLogististNumber.Text = string.Empty;
            // Restores the label's normal caption, replacing any earlier failure message.
            lblMessage.Text = "物流信息";
            dgvPackageFollowing.Rows.Clear();
        }

        /// <summary>
        ///     查询和加载物流信息
        /// </summary>
        /// <param name="logististNo"></param>
        private void LoadPackageOpreationInfo(string logististNo, string sendGoodsTime)
        {
            // _expressCompany is not changed in this method, so the company box shows whatever
            // value was last stored in that field.
            txtExpressCompanyName.Text = _expressCompany;
            txtSendGoodsTime.Text = sendGoodsTime;
            txtLogististNumber.Text = logististNo;
            IList<DeliveryDetails> deliverylist = null;
            Dictionary<string, IList<DeliveryDetails>> infoDic = new Dictionary<string, IList<DeliveryDetails>>();
            // The presenter fills result through ref, and only the exact string "ok" counts as
            // success.
            string result = "";
            // expressInfoDic is keyed by tracking number and nothing here removes entries, so each
            // number is queried once for the lifetime of the view. A failed query is cached as
            // well, together with its failure message, and is served from the cache on later
            // selections.
            if (!expressInfoDic.ContainsKey(logististNo))
            {
                deliverylist = OrderListPresenter.GetPackageDeliveryInfo(logististNo, _expressCompanyId, ref result);
                if (result != "ok")
                {
                    lblMessage.Text = "查询物流信息失败，建议点击官网查询按钮到官网查询";
                }
                else
                {
                    lblMessage.Text = "物流信息";
                }


                // The inner dictionary holds a single pair: the label text is the key and the list
                // is the value. A cache hit therefore restores the message and the rows together.
                infoDic.Add(lblMessage.Text, deliverylist);
                expressInfoDic.Add(logististNo, infoDic);
            }
            else
            {
                infoDic = expressInfoDic[logististNo];

                // Only the first pair is read, which is the only one ever added.
                foreach (var pair in infoDic)
                {
                    deliverylist = pair.Value;
                    lblMessage.Text = pair.Key;
                    break;
                }
            }

            // A null list leaves the previous rows in the tracking grid untouched, while an empty
            // list clears the grid and adds nothing.
            if (deliverylist != null)
            {
                int rowIndex = 0;
                dgvPackageFollowing.Rows.Clear();
                for (int i = 0; i < deliverylist.Count; i++)
                {
                    rowIndex = dgvPackageFollowing.Rows.Add();
                    DataGridViewRow row = dgvPackageFollowing.Rows[rowIndex];
                    // Each delivery step's ftime goes into colOperation and its context into
                    // colOperationAddress, in list order.
                    row.Cells["colOperation"].Value = deliverylist[i].ftime;
                    row.Cells["colOperationAddress"].Value = deliverylist[i].context;
                }
            }
        }

        /// <summary>
        ///     订单搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchData();
        }

        /// <summary>
        ///     搜索条件文本框按下回车
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearchCondition_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SearchData();
            }
        }

        /// <summary>
        ///     打开订单高级搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHighSearch_Click(object sender, EventArgs e)
        {
            // After ShowHighSearchView is called, the detail pane is cleared if no row is selected
            // in the grid.
            OrderListPresenter.ShowHighSearchView();
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                ClearOrderProductDetail();
            }
        }

        private void btnSettingCity_Click(object sender, EventArgs e)
        {
            // Passes _sysId from the most recent row selection. It is not cleared when the
            // selection empties, so it can refer to an earlier row.
            OrderListPresenter.SettingLocationCity(_sysId);
        }

        /// <summary>
        ///     保存订单信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count == 0)
            {
                return;
            }

            if (dgvOrderList.SelectedRows.Count > 1)
            {
                XtraMessageBox.Show("请选择单条订单，多条订单无法保存");
                return;
            }

            // The row's Tag holds the Bill_order loaded for that row, and with exactly one
            // selected row the index is 0. Fields not assigned below keep their values from that
            // Tag object.
            var bill_Order = dgvOrderList.SelectedRows[dgvOrderList.SelectedRows.Count - 1].Tag as Bill_order;
            // Id comes from _orderId, which is set at selection time, rather than from the Tag.
            bill_Order.Id = _orderId;
            // The company id is always overwritten. The company name is overwritten only when a
            // value is selected, so an empty selection keeps the order's previous name.
            bill_Order.Logisticscompanyid = DataConvert.ToInt(cmbExpressCompany.SelectedValue);
            if (!string.IsNullOrEmpty(DataConvert.ToString(cmbExpressCompany.SelectedValue)))
            {
                bill_Order.Logisticscompany = (cmbExpressCompany.SelectedItem as Bean).Name;
            }
            bill_Order.Logisticsno = txtlogisticsNo.Text.Trim();
            bill_Order.Receivername = txtReceiver.Text.Trim();
            bill_Order.Receivermobile = txtCellPhone.Text.Trim();
            bill_Order.Receiverdistrict = txtCity.Text.Trim();
            // txtCity.Tag carries the district id separately from the displayed district text.
            // ClearOrderProductDetail sets it to an empty string.
            bill_Order.Receiverdistrictid =DataConvert.ToInt(txtCity.Tag);
            bill_Order.Receiverstreetaddress = txtStreetAddress.Text.Trim();
            bill_Order.Receiverphone = txtPhone.Text.Trim();
            bill_Order.Receiverzip = txtZipCode.Text.Trim();
            bill_Order.Sellercompany = txtCompany.Text.Trim();
            bill_Order.Invoicename = txtInvoiceHead.Text.Trim();
            bill_Order.Buyerselectedinvoicecategory = txtInvoiceType.Text.Trim();
            bill_Order.Buyercustom1 = txtCustomer_1.Text.Trim();
            bill_Order.Buyercustom2 = txtCustomer_2.Text.Trim();
            bill_Order.Buyercustom3 = txtCustomer_3.Text.Trim();
            // The grid row is refreshed only on success. Either way, the assignments above have
            // already changed the Tag object itself.
            if (OrderListPresenter.SaveOrderDetail(bill_Order))
            {
                XtraMessageBox.Show("保存成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1);
                UpdateListInfo(bill_Order);
            }
            else
            {
                XtraMessageBox.Show("保存出错！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 更新列表当前行的信息
        /// </summary>
        /// <param name="order"></param>
        private void UpdateListInfo(Bill_order order)
        {
            // Writes to CurrentRow. The remark cell gets the image for Orderremarkflag, and its
            // tooltip gets the remark text.
            dgvOrderList.CurrentRow.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
            dgvOrderList.CurrentRow.Cells["colremark"].ToolTipText = order.Orderremark;

            // Optional columns are written only when their name is in _allColumns, because
            // indexing Cells by a column name the grid lacks throws an exception.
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
            // The Tag is reassigned so that the next save starts from the updated order.
            dgvOrderList.SelectedRows[dgvOrderList.SelectedRows.Count - 1].Tag = order;
        }

        /// <summary>
        ///     重新下载订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRedownloadOrder_Click(object sender, EventArgs e)
        {
            int shopId = 0;
            string orderNo = txtOrderCode.Text.Trim();
            // The shop id comes from CurrentRow, while the order number comes from the detail text
            // box. A blank order number does nothing.
            shopId = DataConvert.ToInt(dgvOrderList.CurrentRow.Cells["colOrderShopId"].Value);
            if (orderNo.Length > 0)
            {
                OrderListPresenter.DownloadOrder(orderNo, shopId, true);
            }
        }

        /// <summary>
        ///     切换店铺
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }


        /// <summary>
        ///     切换订单状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbOrderState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Order state "5" disables batch edit, the three print drop-downs and batch send.
            // Every other state re-enables them before the search runs.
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

        /// <summary>
        ///     切换打印状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbPrintState_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }

        /// <summary>
        ///     切换下单时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbOrderTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }

        #endregion

        #region 公共方法

        /// <summary>
        ///     搜索数据
        /// </summary>
        public void SearchData()
        {
            //每次搜索清空表格
            if (dgvOrderList.Rows.Count > 0)
            {
                // The grid is emptied and a full garbage collection is requested before the new
                // result set is loaded.
                dgvOrderList.Rows.Clear();
                GC.Collect();
            }

            // When the box still holds its placeholder hint, it is emptied so the hint is neither
            // searched for nor left showing.
            if (txtSearchCondition.Text.Trim() == "订单编号/运单号/商品名称/商品ASIN/收货人/买家昵称/手机号/多个订单号(运单号)用,分割")
            {
                txtSearchCondition.Text = string.Empty;
            }
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            int orderstate = DataConvert.ToInt(cmbOrderState.SelectedValue);
            int printstate = DataConvert.ToInt(cmbPrintState.SelectedValue);
            int sortingstyle = cmbSorting.SelectedIndex;

            string searchcondition = "";
            // After the reset above, this check always passes. Full-width commas become ASCII
            // commas so several order or tracking numbers can be separated by either, for example
            // "A，B" becomes "A,B".
            if (txtSearchCondition.Text.Trim() != "订单编号/运单号/商品名称/商品ASIN/收货人/买家昵称/手机号/多个订单号(运单号)用,分割")
            {
                searchcondition = txtSearchCondition.Text.Trim().Replace("，", ",");
            }


            int ordertime = DataConvert.ToInt(cmbOrderTime.SelectedValue);
            int searchtype = DataConvert.ToInt(cmbSearchCondition.SelectedValue);
            int combinetype = DataConvert.ToInt(cmbUnite.SelectedValue);
            // The detail pane is cleared before the presenter reloads the grid, so no details from
            // a previous order remain.
            ClearOrderProductDetail();
            OrderListPresenter.SearchColumnsAndData(shopId, orderstate, printstate, searchcondition, ordertime,
                sortingstyle, searchtype, combinetype);
        }

        #endregion

        #region Tooltip相关方法

        /// <summary>
        ///     带数字气泡展示
        /// </summary>
        public void ShowTooltip()
        {
            // The presenter fills _totalCount and _monthCount through ref before the tooltip is
            // shown.
            OrderListPresenter.GetBillOrderHistoryCount(ref _totalCount, ref _monthCount);
            Point fatherPoint = PointToScreen(tsMain.Location);

            // The tooltip sits just below the toolstrip, at its right edge minus the settings and
            // delete button widths. For example, a toolstrip at screen X 100 that is 800 px wide,
            // with 90 px and 60 px buttons, gives X 750.
            int lefty = fatherPoint.Y + tsMain.Height;
            int leftx = fatherPoint.X + tsMain.Width - tsdSysSetting.Width - toolStripSplitBtDelete.Width;
            Point tooltipViewPointer = new Point(leftx, lefty);
            OrderListPresenter.TooltipViewShow(tooltipViewPointer, _totalCount, _monthCount);
        }

        #endregion

        /// <summary>
        /// 清空商品列表
        /// </summary>
        private void ClearOrderProductDetail()
        {
            dgvOrderProduct.Rows.Clear();
            // Save and redownload are disabled here and are re-enabled only when
            // dgvOrderList_SelectionChanged handles a selected row.
            DisableOrEnableDetailControls(false);
            btnRedownloadOrder.Enabled = false;
            btnSave.Enabled = false;
            txtOrderCode.Text = string.Empty;
            txtSendType.Text = string.Empty;
            txtOrderState.Text = string.Empty;
            txtBuyerNick.Text = string.Empty;
            txtOrderCode.Text = string.Empty;
            txtOrderTime.Text = string.Empty;
            txtEmail.Text = string.Empty;
            txtTotalPrice.Text = string.Empty;
            txtPostFee.Text = string.Empty;
            txtPayTotalPrice.Text = string.Empty;
            // Resets the express company combo to the value "-1".
            cmbExpressCompany.SelectedValue = "-1";
            txtlogisticsNo.Text = string.Empty;
            txtReceiver.Text = string.Empty;
            txtCellPhone.Text = string.Empty;
            txtCity.Text = string.Empty;
            // The district id in the Tag is cleared along with the text, so a later save cannot
            // carry the previous order's district id.
            txtCity.Tag = string.Empty;
            txtStreetAddress.Text = string.Empty;
            txtPhone.Text = string.Empty;
            txtZipCode.Text = string.Empty;
            txtCompany.Text = string.Empty;
            txtInvoiceHead.Text = string.Empty;
            txtInvoiceType.Text = string.Empty;
            txtCustomer_1.Text = string.Empty;
            txtCustomer_2.Text = string.Empty;
            txtCustomer_3.Text = string.Empty;
            txtSplitCode.Text = string.Empty;
        }

        /// <summary>
        /// 商品单元格值改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOrderProduct_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Events for the header row or the header column (index -1) are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }
            DataGridView dgv = sender as DataGridView;
            if (dgv.Columns[e.ColumnIndex].Name == "colProductShortName")
            {
                // A non-empty short name on a row whose isDelete is 1 is rejected and the cell is
                // blanked. An empty entry passes this check and is saved.
                if (dgvOrderList.SelectedRows.Count > 0
                    && DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1
                    && !string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    dgv[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                    return;
                }
                // EditedFormattedValue is copied into Value first so that the saved name matches
                // what the user typed.
                dgv[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                var itemShortName = new Bill_itemShortName();
                itemShortName.Itemshortname = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                // The short name is stored together with the product row's online key, item name
                // and shop id.
                itemShortName.Onlinekey = DataConvert.ToString(dgv["colOnlineKey", e.RowIndex].Value);
                itemShortName.Itemname = DataConvert.ToString(dgv["colProductName", e.RowIndex].Value);
                itemShortName.Shopid = DataConvert.ToInt(dgv["colShopId", e.RowIndex].Value);
                OrderListPresenter.SaveProductShortName(itemShortName);
            }
        }

        private void dgvOrderList_MouseDown(object sender, MouseEventArgs e)
        {

            // The context menu items follow the order-state filter. State "5" offers only
            // recovery, "-1" offers both recovery and abandon, and any other state offers only
            // abandon.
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
                // The menu is attached on the first right click. Nothing here detaches it, so it
                // stays attached for later clicks.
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
        /// 本页同一买家
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsMenuSelectOrderForOnePerson_Click(object sender, EventArgs e)
        {
            // Takes the buyer from the current row.
            if (dgvOrderList.Rows.Count > 0 && dgvOrderList.CurrentRow != null)
            {
                string buyerNick = DataConvert.ToString(dgvOrderList.CurrentRow.Cells["colbuyerNick"].Value);
                // Every row on this page whose buyer nick matches as a string is added to the
                // selection. Rows that are already selected stay selected, so the existing
                // selection is extended rather than replaced.
                foreach (DataGridViewRow dr in dgvOrderList.Rows)
                {
                    if (DataConvert.ToString(dr.Cells["colbuyerNick"].Value) == buyerNick)
                    {
                        dr.Selected = true;
                    }
                }
            }
        }

        private void tsBatchSendGoods_Click(object sender, EventArgs e)
        {
            BatchSendGoods();
        }

        private void tsBatchEditPrintInfo_Click(object sender, EventArgs e)
        {
            BatchEditPrintInfo();
        }
    }
}
