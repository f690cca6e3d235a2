/*
 * Drives an order list screen: filter combo boxes feed SearchData, which builds an
 * OrderListSearchConditionEntity, keeps or resets paging, and hands it to OrderListPresenter to
 * load columns and rows into dgvOrderList. Selecting a row loads that order's details through the
 * presenter, enables or disables the detail editors by order state and deletion flag, and on the
 * logistics tab fills the tracking grid from a per-waybill cache. Saving copies the detail editors
 * into the row's Bill_order Tag, requests encrypted copies of the receiver fields when they were
 * edited, saves through the presenter and pushes the result back into the visible row.
 * OrderListPresenter must be set before any handler runs, since nearly every path calls it.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using jalrero.Controls;
using jalrero.Controls.Common;
using jalrero.Controls.Common.Adorner;
using jalrero.Controls.Common.QueryCondition;
using jalrero.ExceptionHandling;
using jalrero.YZOrderPrint.Common;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using AxGRDESIGNERLib;
using AxGRPRINTVIEWLib;
using GRDESIGNERLib;
using GRPRINTVIEWLib;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObdeBex.Response.Secret;
using ObdeBex.Request.Secret;
using jalrero.YZOrderPrint.DbEntity.ViewEntity;

namespace jalrero.YZOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Names listed here decide which optional cells UpdateListInfo writes; a column name that
        /// is not listed means that cell is left untouched.
        /// </summary>
        private readonly List<string> _allColumns = new List<string>();
        #region 变量
        /// <summary>
        /// Company name that LoadPackageOpreationInfo copies as is into the tracking tab's company
        /// box.
        /// </summary>
        string _expressCompany = string.Empty;
        string _sendGoodsTime = string.Empty;
        /// <summary>
        /// Cache keyed by waybill number; each inner dictionary holds one entry that maps the
        /// status text shown in lblMessage to the tracking records, so a repeat selection restores
        /// both without calling the presenter again. Entries are not removed by the code here, so a
        /// failed lookup keeps its failure text for later selections too.
        /// </summary>
        Dictionary<string, Dictionary<string, IList<DeliveryDetails>>> expressInfoDic = new Dictionary<string, Dictionary<string, IList<DeliveryDetails>>>();

        Color defaultColorForFirst = Color.White;

        Color defaultColorForSecond = Color.White;

        Dictionary<string, string> _dicUnite = new Dictionary<string, string>();
        #endregion
        /// <summary>
        /// Builds the designer controls, then freezes columns and pins the detail pane; the combo
        /// boxes are filled later by the Init methods, most of which also attach their change
        /// handlers.
        /// </summary>
        public OrderListView()
        {
            InitializeComponent();
            InitFrozenColumn();
            // the detail pane is pinned at its contents' height (down to 保存 and 重新下载该订单), which the font scaling (AutoScaleMode.Font)
            // makes taller than the 250 px that splitContainerForAll_Paint pins it at
            Jalrero.OrderCommon.Common.DetailPane.Pin(splitContainerForAll, splitContainerForAll_Paint, btnSave);
        }
        #region 内部属性
        /// <summary>
        /// Every search, detail load, save, download and settings view goes through this presenter,
        /// so it has to be assigned before the control is used.
        /// </summary>
        public IOrderListPresenter OrderListPresenter { get; set; }
        /// <summary>
        /// One-shot province filter: when it has entries, SearchData uses it instead of the
        /// district combo and then replaces it with an empty dictionary, so it affects a single
        /// search. The key carries a screening's IsContain flag and the value its FilterValue, the
        /// same form SearchData builds from a saved screening.
        /// </summary>
        public Dictionary<Boolean, string> _dicProvinceId = new Dictionary<Boolean, string>();
        #endregion
        #region 内部方法

        /// <summary>
        /// Reports a change when the counts differ or any bound Value is missing from the new list;
        /// order and names are ignored. Example: bound values 1,2 against new 2,1 gives false,
        /// while 1,2 against 1,3 gives true because 2 is not found. Since only bound values are
        /// searched, bound 1,1 against new 1,2 also reports no change.
        /// </summary>
        private bool ShopHasChange(IList<BeanWithImg> shopListImg)
        {
            if (cmbShop.DataSource == null && shopListImg != null)
            {
                return true;
            }
            // The cast requires the current DataSource to be an IList<BeanWithImg>, which is what
            // InitcmbShop binds.
            IList<BeanWithImg> lstSourceImgBean = (IList<BeanWithImg>)cmbShop.DataSource;
            if (shopListImg == null && lstSourceImgBean == null)
            {
                return false;
            }
            if ((shopListImg == null && lstSourceImgBean != null) || (shopListImg != null && lstSourceImgBean == null))
            {
                return true;
            }
            if (lstSourceImgBean.Count != shopListImg.Count)
            {
                return true;
            }
            for (int i = 0; i < lstSourceImgBean.Count; i++)
            {
                bool isChildExsite = false;
                for (int j = 0; j < shopListImg.Count; j++)
                {
                    if (lstSourceImgBean[i].Value == shopListImg[j].Value)
                    {
                        isChildExsite = true;
                        break;
                    }
                }
                if (!isChildExsite)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Rebinds the shop combo only when ShopHasChange says the list differs, keeping the
        /// previously selected shop where it can. The change handler is detached during the rebind
        /// so resetting DataSource and the selection does not start SearchData, and is reattached
        /// at the end; a null list leaves the old binding in place but still reattaches the
        /// handler.
        /// </summary>
        public void InitcmbShop(IList<BeanWithImg> shopListImg)
        {
            if (!ShopHasChange(shopListImg))
            {
                return;
            }
            string shopId = string.Empty;
            try
            {
                // Removing an event handler that is not attached has no effect in .NET, and the
                // empty catch swallows any failure here.
                this.cmbShop.SelectedIndexChanged -= new System.EventHandler(this.cmbShop_SelectedIndexChanged);
            }
            catch
            { }

            // The current shop id is kept so it can be reselected after the new list is bound.
            if (cmbShop.SelectedIndex != -1)
            {
                shopId = DataConvert.ToString(cmbShop.SelectedValue);
            }
            if (shopListImg != null)
            {

                // Binding an empty list first makes the next assignment a real change of source,
                // even when shopListImg is the list already bound.
                cmbShop.DataSource = new List<BeanWithImg>();
                this.cmbShop.DataSource = shopListImg;
                // With no earlier selection the first shop is picked and an empty list leaves
                // nothing selected; otherwise the old shop id is reapplied by value.
                if (string.IsNullOrEmpty(shopId))
                {
                    if (shopListImg.Count > 0)
                        this.cmbShop.SelectedIndex = 0;
                }
                else
                    this.cmbShop.SelectedValue = shopId;
            }
            this.cmbShop.SelectedIndexChanged += new System.EventHandler(this.cmbShop_SelectedIndexChanged);
        }

        /// <summary>
        /// 初始化配送订单筛选下拉框
        /// </summary>
        /// <param name="districtScreeningList"></param>
        public void InitcmbDistrictScreening(IList<Bean> districtScreeningList)
        {
            // The caller's list is changed in place: a 设置筛选条件 entry with value -2 is appended and
            // 所有省份 with value -1 is put first, so passing the same list twice adds them twice. The
            // change handler opens the screening editor for -2, and SearchData adds no district
            // filter for -1.
            if (districtScreeningList != null)
            {
                // Detached during DrawPanel so any selection change the refill makes neither
                // starts a search nor opens the screening editor.
                this.cmbDistrictScreening.SelectedIndexChanged -= new System.EventHandler(this.cmbDistrictScreening_SelectedIndexChanged);
                Bean settingDeliveryScreening = new Bean();
                settingDeliveryScreening.Name = "设置筛选条件";
                settingDeliveryScreening.Value = "-2";
                districtScreeningList.Add(settingDeliveryScreening);
                Bean totalScreening = new Bean();
                totalScreening.Name = "所有省份";
                totalScreening.Value = "-1";
                districtScreeningList.Insert(0, totalScreening);
                this.cmbDistrictScreening.DrawPanel(districtScreeningList);
                this.cmbDistrictScreening.SelectedIndexChanged += new System.EventHandler(this.cmbDistrictScreening_SelectedIndexChanged);
            }
        }
        /// <summary>
        /// 初始化订单状态筛选下拉框
        /// </summary>
        /// <param name="orderStateList"></param>
        public void InitcmbOrderState(IList<Bean> orderStateList)
        {
            if (orderStateList != null)
            {
                // The handler is attached only after the preselection, so setting the initial
                // value does not start a search.
                cmbOrderState.DrawPanel(orderStateList);
                this.cmbOrderState.SelectedValue = "0";
            }
            this.cmbOrderState.SelectedIndexChanged += new System.EventHandler(this.cmbOrderState_SelectedIndexChanged);
        }
        /// <summary>
        /// 初始化排序方式
        /// </summary>
        public void InitcmbSorting()
        {
            // SearchData sends cmbSorting.SelectedIndex, not the Value, so the position of each
            // entry is what the sort uses; the values 0 to 6 equal their indexes.
            this.cmbSorting.DataSource = null;
            IList<Bean> dataSource = new List<Bean>();
            dataSource.Add(new Bean("按下单时间排序", "0"));
            dataSource.Add(new Bean("按付款时间排序", "1"));
            dataSource.Add(new Bean("按交易类型排序", "2"));
            dataSource.Add(new Bean("按收货人所在地区排序", "3"));
            dataSource.Add(new Bean("按配送方式排序", "4"));
            dataSource.Add(new Bean("按快递单打印状态排序", "5"));
            dataSource.Add(new Bean("按发货单打印状态排序", "6"));

            cmbSorting.DrawPanel(dataSource);
            this.cmbSorting.SelectedIndexChanged += new System.EventHandler(this.cmbSorting_SelectedIndexChanged);
        }
        /// <summary>
        /// 初始化关联查询
        /// </summary>
        public void InitcmbSearchCondition()
        {
            // SearchData sends the selected Value as a string into combinationSort, so the empty
            // first entry maps to 0 and the other choice to 2.
            this.cmbSearchCondition.DataSource = null;
            IList<Bean> dataSource = new List<Bean>();
            dataSource.Add(new Bean("", "0"));
            dataSource.Add(new Bean("相同销售属性订单排在一起", "2"));
            cmbSearchCondition.DrawPanel(dataSource);
            this.cmbSearchCondition.SelectedIndexChanged += new System.EventHandler(this.cmbSearchCondition_SelectedIndexChanged);
        }
        /// <summary>
        /// 初始化合并订单
        /// </summary>
        public void InitcmbUnite()
        {
            // SearchData converts the Value to an int for unite; value 1 also makes every search
            // reset paging and, when the presenter reports no pages, shows all _orderCount orders
            // as a single page.
            this.cmbUnite.DataSource = null;
            IList<Bean> dataSource = new List<Bean>();
            dataSource.Add(new Bean("", "0"));
            dataSource.Add(new Bean("仅显示可合并订单", "1"));
            dataSource.Add(new Bean("仅显示不可合并订单", "2"));
            dataSource.Add(new Bean("仅显示有卖家备注订单", "3"));
            dataSource.Add(new Bean("仅显示无卖家备注订单", "4"));
            dataSource.Add(new Bean("仅显示数量大于1的订单", "5"));
            dataSource.Add(new Bean("仅显示数量等于1订单", "6"));
            cmbUnite.DrawPanel(dataSource);
            this.cmbUnite.SelectedIndexChanged += new System.EventHandler(this.cmbUnite_SelectedIndexChanged);
        }
        /// <summary>
        /// 初始化打印状态筛选下拉框
        /// </summary>
        /// <param name="printStateList"></param>
        public void InitcmbPrintState(IList<Bean> printStateList)
        {
            if (printStateList != null)
            {
                // As with order state, the handler is attached after -1 is preselected, so that
                // initial value starts no search.
                cmbPrintState.DrawPanel(printStateList);
                this.cmbPrintState.SelectedValue = "-1";
            }
            this.cmbPrintState.SelectedIndexChanged += new System.EventHandler(this.cmbPrintState_SelectedIndexChanged);
        }
        /// <summary>
        /// 初始化订单时间下拉框
        /// </summary>
        /// <param name="allOrderTimeList"></param>
        public void InitcmbOrderTime(IList<Bean> allOrderTimeList)
        {
            if (allOrderTimeList != null)
            {
                // The handler is attached after -1 is preselected, so that initial value starts no
                // search.
                cmbOrderTime.DrawPanel(allOrderTimeList);
                this.cmbOrderTime.SelectedValue = "-1";
            }
            this.cmbOrderTime.SelectedIndexChanged += new System.EventHandler(this.cmbOrderTime_SelectedIndexChanged);
        }
        /// <summary>
        /// 初始化备注图片
        /// </summary>
        public void InitcmbEvolateImage()
        {
            IList<BeanWithImg> lstImage = new List<BeanWithImg>();
            BeanWithImg bnImg = new BeanWithImg();
            bnImg.Img = jalrero.YZOrderPrint.View.Properties.Resources.备注_0;
            bnImg.Value = "0";
            lstImage.Add(bnImg);
            BeanWithImg bnBadImg = new BeanWithImg();
            bnBadImg.Img = jalrero.YZOrderPrint.View.Properties.Resources.备注_1;
            bnBadImg.Value = "1";
            lstImage.Add(bnBadImg);
            BeanWithImg bnNormalImg = new BeanWithImg();
            bnNormalImg.Img = jalrero.YZOrderPrint.View.Properties.Resources.备注_2;
            bnNormalImg.Value = "2";
            lstImage.Add(bnNormalImg);
            BeanWithImg bnGoodImg = new BeanWithImg();
            bnGoodImg.Img = jalrero.YZOrderPrint.View.Properties.Resources.备注_3;
            bnGoodImg.Value = "3";
            lstImage.Add(bnGoodImg);
            BeanWithImg bnOverGoodImg = new BeanWithImg();
            bnOverGoodImg.Img = jalrero.YZOrderPrint.View.Properties.Resources.备注_4;
            bnOverGoodImg.Value = "4";
            lstImage.Add(bnOverGoodImg);
            BeanWithImg bnFirstAddImg = new BeanWithImg();
            bnFirstAddImg.Img = jalrero.YZOrderPrint.View.Properties.Resources.备注_5;
            bnFirstAddImg.Value = "5";
            lstImage.Add(bnFirstAddImg);
        }
        /// <summary>
        /// 初始化快递公司
        /// </summary>
        /// <param name="expressCompanyList"></param>
        public void InitcmbExpressCompany(IList<Bean> expressCompanyList)
        {
            if (expressCompanyList != null)
            {
                // Same rebinding step as the shop list.
                this.cmbExpressCompany.DataSource = new List<Bean>();
                this.cmbExpressCompany.DataSource = expressCompanyList;
                // btnSave reads SelectedValue as the company id and the selected Bean's Name as
                // the company name, which relies on these two members.
                this.cmbExpressCompany.DisplayMember = "Name";
                this.cmbExpressCompany.ValueMember = "Value";
                if (expressCompanyList.Count > 0)
                {
                    this.cmbExpressCompany.SelectedIndex = 0;
                }
            }
        }
        #endregion

        /// <summary>
        /// A -2 value opens the screening settings view instead of searching; -1 and saved
        /// screenings run SearchData, which reads the selected item itself.
        /// </summary>
        public void cmbDistrictScreening_SelectedIndexChanged(object sender, EventArgs e)
        {
            var screening = this.cmbDistrictScreening.SelectedItem as Bean;
            if (screening != null)
            {
                if (screening.Value != "-2")
                {
                    SearchData();
                }
                else
                {
                    OrderListPresenter.ShowDistrictScreeningView();
                }
            }
        }

        /// <summary>
        /// The selection count label is refreshed on every change, even when
        /// NotCauseSelectionChanged is set. Past that flag, the first selected row sets _orderId
        /// and _sysId, loads details, sets the detail editors' enabled state and may load tracking.
        /// </summary>
        private void dgvOrderList_SelectionChanged(object sender, EventArgs e)
        {
            #region 更新选中个数
            int selectCount = dgvOrderList.SelectedRows.Count;
            lblSelectCount.Text = "当前选中 " + selectCount + " 条订单";
            // Right-aligns the label with the grid. Example: grid at X=10 and 800 wide with a
            // 150-wide label gives X=660, so the label ends at 810, the grid's right edge.
            var loc = dgvOrderList.Location;
            var width = loc.X + dgvOrderList.Width;
            int tXPoint = width - lblSelectCount.Width;
            lblSelectCount.Location = new Point(tXPoint, lblSelectCount.Location.Y);
            #endregion
            // When the grid sets this flag the detail pane is left as it was and _orderId keeps
            // its old value.
            if (dgvOrderList.NotCauseSelectionChanged)
            {
                return;
            }
            // Cleared first so with no selected row no earlier order id remains; _sysId is not
            // reset and keeps its old value.
            _orderId = 0;


            if (this.dgvOrderList.SelectedRows.Count > 0)
            {
                _orderId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colOrderId"].Value);
                _sysId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSysId"].Value);

                OrderListPresenter.LoadOrderDetails(_orderId);
                // 已付款和待发货的订单才能编辑订单备注等
                if (DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 1
                   || DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 2)
                {
                    // Even in those states, a row with isDelete equal to 1 keeps the editors
                    // disabled.
                    int _IsDelete = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value);
                    if (_IsDelete != 1)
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

                // Tracking is only fetched while the logistics tab is showing; an empty waybill
                // number clears that tab instead.
                if (TabControl.SelectedTabPage == tabExpressQuery)//物流跟踪选项卡
                {
                    var logisticsNo = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
                    // Formatted only for display; LoadPackageOpreationInfo copies this text into
                    // txtSendGoodsTime.
                    var sendGoodsTime = DataConvert.ToDateTime(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
                    if (string.IsNullOrEmpty(logisticsNo))
                    {
                        ClearPackageOperationInfo();
                    }
                    else
                    {
                        LoadPackageOpreationInfo(logisticsNo, sendGoodsTime);
                    }
                }
                btnSave.Enabled = true;
                btnRedownloadOrder.Enabled = true;

            }
        }
        /// <summary>
        /// Resets the tracking tab to its empty state; the cached lookups in expressInfoDic are
        /// kept.
        /// </summary>
        private void ClearPackageOperationInfo()
        {
            txtExpressCompanyName.Text = string.Empty;
            txtSendGoodsTime.Text = string.Empty;
            txtLogististNumber.Text = string.Empty;
            lblMessage.Text = "物流信息";
            dgvPackageFollowing.Rows.Clear();
        }
        /// <summary>
        /// 加载物流信息
        /// </summary>
        /// <param name="logististNo">物流单号</param>
        private void LoadPackageOpreationInfo(string logististNo, string sendGoodsTime)
        {
            // Header fields are filled before the lookup so they show even when the lookup fails.
            txtExpressCompanyName.Text = _expressCompany;
            txtSendGoodsTime.Text = sendGoodsTime;
            txtLogististNumber.Text = logististNo;

            IList<jalrero.YZOrderPrint.DbEntity.DeliveryDetails> packageDeliveryInfoList = null;

            Dictionary<string, IList<DeliveryDetails>> dic = new Dictionary<string, IList<DeliveryDetails>>();
            // Only the first lookup of a waybill goes to the presenter; the status text and
            // records are cached together, so later selections skip the call and restore the same
            // text, a failure text included.
            if (!expressInfoDic.ContainsKey(logististNo))
            {
                string message = "";
                // The presenter reports success by setting message to "ok"; any other text,
                // including the initial empty string, shows the failure notice.
                packageDeliveryInfoList = OrderListPresenter.GetPackageDeliveryInfo(logististNo, _expressCompanyId, ref message);

                if (message != "ok")
                {
                    lblMessage.Text = "查询物流信息失败，建议点击官网查询按钮到官网查询";
                }
                else
                {
                    lblMessage.Text = "物流信息";
                }
                // The inner dictionary is new for each waybill, and the outer Add runs only when
                // the key is absent, so neither Add can meet a duplicate key.
                dic.Add(lblMessage.Text, packageDeliveryInfoList);
                expressInfoDic.Add(logististNo, dic);
            }
            else
            {
                dic = expressInfoDic[logististNo];
                // The inner dictionary holds a single entry, so the loop reads it and stops.
                foreach (KeyValuePair<string, IList<DeliveryDetails>> kv in dic)
                {
                    packageDeliveryInfoList = kv.Value;
                    lblMessage.Text = kv.Key;
                    break;
                }
            }


            int rowIndex = 0;
            // Rows are cleared before refilling and a null record list leaves the grid empty; each
            // record adds one row with ftime in colOperation and context in colOperationAddress.
            this.dgvPackageFollowing.Rows.Clear();
            if (packageDeliveryInfoList != null)
            {
                for (int i = 0; i < packageDeliveryInfoList.Count; i++)
                {
                    rowIndex = this.dgvPackageFollowing.Rows.Add();
                    DataGridViewRow dataGridViewRow = this.dgvPackageFollowing.Rows[rowIndex];
                    dataGridViewRow.Cells[colOperation.Name].Value = packageDeliveryInfoList[i].ftime; //上传时间
                    dataGridViewRow.Cells[colOperationAddress.Name].Value = packageDeliveryInfoList[i].context;//操作记录
                }
            }
        }
        #region 搜索按钮
        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchData();
        }
        #endregion

        private void txtSearchCondition_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SearchData();
            }
        }

        private void btnHighSearch_Click(object sender, EventArgs e)
        {
            // The high search view is shown first; if no row is selected afterwards the detail
            // pane is cleared.
            OrderListPresenter.ShowHighSearchView();
            if (this.dgvOrderList.SelectedRows.Count <= 0)
            {
                ClearOrderProductDetail();
            }
        }


        private void btnSettingCity_Click(object sender, EventArgs e)
        {
            // _sysId comes from the last row selection.
            OrderListPresenter.SettingLocationCity(_sysId);
        }

        /// <summary>
        /// Copies the detail editors into the selected row's Bill_order, asks for encrypted
        /// receiver name, address and mobile when any of them was edited, saves through the
        /// presenter, and on success refreshes the current row.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count == 0)
            {
                return;
            }
            // The first selected row's Tag must hold a Bill_order. The cast gives the same object,
            // so the edits below change that Tag object directly.
            Bill_order topOrder = dgvOrderList.SelectedRows[0].Tag as Bill_order;
            topOrder.Id = _orderId;
            topOrder.Orderremark = txtSellerRemark.Text.Trim();

            // The remark flag is reset to 0 on every save, and UpdateListInfo then shows the image
            // for that flag.
            topOrder.Orderremarkflag = 0;
            // The id comes from SelectedValue; the name is copied only when that value converts to
            // a non-empty string, otherwise the old Logisticscompany stays.
            topOrder.Logisticscompanyid = DataConvert.ToInt(cmbExpressCompany.SelectedValue);
            if (!string.IsNullOrEmpty(DataConvert.ToString(cmbExpressCompany.SelectedValue)))
            {
                topOrder.Logisticscompany = (cmbExpressCompany.SelectedItem as Bean).Name;
            }
            topOrder.Logisticsno = txtlogisticsNo.Text.Trim();
            topOrder.Receivername = txtReceiver.Text.Trim();
            topOrder.Receivermobile = txtCellPhone.Text.Trim();
            topOrder.Receiverdistrict = txtCity.Text.Trim();
            // The district id is read from txtCity.Tag, not from its text.
            topOrder.Receiverdistrictid = DataConvert.ToInt(txtCity.Tag);
            topOrder.Receiverstreetaddress = txtStreetAddress.Text.Trim();
            topOrder.Receiverphone = txtPhone.Text.Trim();
            topOrder.Receiverzip = txtZipCode.Text.Trim();
            topOrder.Buyercustom1 = txtCustomer_1.Text.Trim();
            topOrder.Buyercustom2 = txtCustomer_2.Text.Trim();
            topOrder.Buyercustom3 = txtCustomer_3.Text.Trim();
            // Encryption is requested when at least one of receiver, address or mobile holds no
            // '*' and differs from the text kept in its Tag; && binds tighter than ||, so each
            // field is tested on its own. Example: an edited receiver without '*' triggers it even
            // while address and mobile still show masked text. Each Tag must be non-null here.
            if (txtReceiver.Text.Contains("*") == false && txtReceiver.Text != txtReceiver.Tag.ToString()
                || txtStreetAddress.Text.Contains("*") == false && txtStreetAddress.Text != txtStreetAddress.Tag.ToString() || txtCellPhone.Text.Contains("*") == false && txtCellPhone.Text != txtCellPhone.Tag.ToString())
            {
                SecretEncryptBatchRequest request = new SecretEncryptBatchRequest();
                // All three trimmed texts are sent in one batch, whichever of them changed.
                List<string> lstcontext = new List<string>()
            {
                txtReceiver.Text.Trim(),txtStreetAddress.Text.Trim(),txtCellPhone.Text.Trim()
            };
                request.sources = lstcontext;
                // The shop id is read from the current row's colOrderShopId cell.
                int shopId = Renrafen.CommonUtil.DataConvert.ToInt(dgvOrderList.CurrentRow.Cells["colOrderShopId"].Value);
                SecretEncryptBatchResponse resput = ToolServer.YouZ.Order.SecretEncryptBatch(request, shopId);
                // success is compared with the string "True"; on any other reply the Encrypt
                // fields keep their previous values and the save still goes ahead.
                if (resput != null && resput.success == "True" && resput.data != null)
                {
                    // Results are matched to fields by comparing each returned key with the
                    // trimmed text, so if two fields hold the same text both receive the same
                    // encrypted value.
                    foreach (var item in resput.data)
                    {
                        if (item.Key == txtReceiver.Text.Trim())
                        {
                            topOrder.EncryptReceiverName = item.Value;
                        }
                        if (item.Key == txtStreetAddress.Text.Trim())
                        {
                            topOrder.EncryptReceiverAddress = item.Value;
                        }
                        if (item.Key == txtCellPhone.Text.Trim())
                        {
                            topOrder.EncryptReceiverTel = item.Value;
                        }
                    }
                }
            }

            // Only a successful save refreshes the grid row; on failure the Tag object already
            // carries the edits.
            if (OrderListPresenter.SaveOrderDetail(topOrder))
            {
                XtraMessageBox.Show("保存成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                UpdateListInfo(topOrder);
            }
            else
            {
                XtraMessageBox.Show("保存出错！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// Writes only the columns listed in _allColumns and targets the current row. It then
        /// stores the order back into the first selected row's Tag.
        /// </summary>
        void UpdateListInfo(Bill_order order)
        {
            // colremark is written without checking _allColumns, so that column has to exist in
            // every layout.
            dgvOrderList.CurrentRow.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
            dgvOrderList.CurrentRow.Cells["colremark"].ToolTipText = order.Orderremark;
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
            // When the order came from this row's Tag, as in btnSave, this stores the same object
            // again.
            this.dgvOrderList.SelectedRows[0].Tag = order;
        }

        private void btnRedownloadOrder_Click(object sender, EventArgs e)//重新下载订单
        {
            int shopId = 0;
            string tid = txtOrderCode.Text.Trim();
            shopId = DataConvert.ToInt(dgvOrderList.CurrentRow.Cells["colOrderShopId"].Value);
            // An empty order code skips the download; the shop id still has to be readable from
            // the current row first.
            if (tid.Length > 0)
            {
                OrderListPresenter.DownloadOrder(tid, shopId, true);
            }
        }

        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }

        private void cmbOrderState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Order state 5 disables batch edit, the three print drop-downs and batch send; any
            // other state enables them, and both paths then search. SelectedValue must be non-null
            // here.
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

        private void cmbPrintState_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }

        private void cmbOrderTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }

        #region 公共方法
        /// <summary>
        /// 通过搜搜条件查找
        /// </summary>
        public void SearchData()
        {
            OrderListSearchConditionEntity searchEntity = new OrderListSearchConditionEntity();
            // Rows are cleared before the query so the presenter fills an empty grid.
            if (dgvOrderList.Rows.Count > 0)
            {
                dgvOrderList.Rows.Clear();
                System.GC.Collect();
            }
            // The placeholder text counts as no keyword and is cleared from the box.
            if (this.txtSearchCondition.Text.Trim() == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割")
            {
                txtSearchCondition.Text = string.Empty;
            }
            searchEntity.shopId = DataConvert.ToInt(this.cmbShop.SelectedValue);
            searchEntity.orderState = DataConvert.ToInt(this.cmbOrderState.SelectedValue);
            searchEntity.printState = (DataConvert.ToInt(this.cmbPrintState.SelectedValue));
            // The sort is sent as the entry's index, in the order InitcmbSorting lists them.
            searchEntity.sortingStyle = cmbSorting.SelectedIndex;
            // Full-width commas become ASCII commas, so a keyword list typed as a，b reaches the
            // query as a,b.
            searchEntity.keyWord = this.txtSearchCondition.Text.Trim() == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割" ? string.Empty : this.txtSearchCondition.Text.Trim().Replace("，", ",");
            searchEntity.orderTimeValue = DataConvert.ToInt(this.cmbOrderTime.SelectedValue);
            searchEntity.combinationSort = DataConvert.ToString(this.cmbSearchCondition.SelectedValue);
            searchEntity.unite = DataConvert.ToInt(cmbUnite.SelectedValue);
            searchEntity.message = "";

            Dictionary<Boolean, string> ProvinceId = new Dictionary<Boolean, string>();
            // A pending _dicProvinceId takes priority over the district combo and is used up here.
            if (_dicProvinceId != null && _dicProvinceId.Count > 0)
            {
                ProvinceId = _dicProvinceId;
                _dicProvinceId = new Dictionary<bool, string>();
            }
            else
            {
                var ScreeningValues = cmbDistrictScreening.SelectedItem as Bean;
                // Saved screening values hold two parts split by ';', and the second is the id
                // passed to GetDistrictScreening; for example 3;12 looks up id 12. Any other
                // shape, such as -2, adds no filter.
                if (ScreeningValues != null && ScreeningValues.Value != "-1")
                {
                    var value = ScreeningValues.Value.Split(';');
                    if (value.Length == 2)
                    {
                        Bill_districtScreening filtrScreening = OrderListPresenter.GetDistrictScreening(DataConvert.ToInt(value[1]));
                        if (filtrScreening != null)
                        {
                            // The dictionary gets a single key, true or false, copied from
                            // IsContain, with FilterValue as its value.
                            if (filtrScreening.IsContain == true)
                            {
                                ProvinceId.Add(true, filtrScreening.FilterValue);
                            }
                            else
                            {
                                ProvinceId.Add(false, filtrScreening.FilterValue);
                            }
                        }
                    }
                }
            }
            searchEntity.dicProvinceId = ProvinceId;

            // The detail pane is cleared before every search.
            ClearOrderProductDetail();
            // _isTurnPage marks a page change: then paging is kept and the page count is not asked
            // for again. A fresh search, or unite 1 even while turning pages, calls
            // InitPage(true).
            if (!_isTurnPage || searchEntity.unite == 1)
            {
                InitPage(true);
            }
            if (!_isTurnPage)
            {
                _pageCount = OrderListPresenter.GetTotalPageCount(searchEntity, out _orderCount);
            }
            // Reset so the next call counts as a fresh search unless the flag is set again.
            _isTurnPage = false;
            searchEntity.pageNum = _pageNum;
            OrderListPresenter.SearchColumnsAndData(searchEntity);
            // Example: 3 pages, page 2, size 50 and 120 orders shows 共3页,当前第2页,每页显示50条订单,总共120条订单;
            // fewer than two pages disables the page buttons, while two or more leaves them as
            // they are.
            if (_pageCount > 0)
            {
                this.lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
                if (_pageCount < 2)
                {
                    SetPageEnable(false);
                }
            }
            else
            {
                // With no pages, unite 1 shows every order on one page, using _orderCount as the
                // page size.
                if (searchEntity.unite == 1)
                {
                    this.lblPageMessage.Text = "共1页,当前第1页,每页显示" + _orderCount + "条订单,总共" + _orderCount + "条订单";
                    SetPageEnable(false);
                }
                else
                {
                    this.lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize + "条订单,总共0条订单";
                    SetPageEnable(false);
                }
            }
        }
        #endregion
    }
}
