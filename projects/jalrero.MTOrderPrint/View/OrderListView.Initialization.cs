/*
 * Backs the order list screen: it fills the filter and detail drop-downs, reacts to selection and
 * search input in the order grid, and writes edited order details back through the presenter. Each
 * Init method binds a list to a combo box and then subscribes that combo's SelectedIndexChanged
 * handler. Selecting a grid row records _orderId and _sysId, asks the presenter for the order's
 * details, and enables or disables the detail controls from the row's state and delete flag.
 * SaveOrder later reads those ids and the detail controls, fills the Bill_order held in the
 * selected row's Tag, and derives a second district id through GetPddDeliveryId. GetPddDeliveryId
 * resolves province, city and area names through ToolServer.BaseData lookups, with a configured
 * rename table as its last fallback.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors.Controls;

namespace jalrero.MTOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// SaveOrder writes the productSellPropertys grid cell only when this list contains that
        /// name, so it must hold the grid column names that actually exist.
        /// </summary>
        private readonly List<string> _allColumns = new List<string>();

        /// <summary>
        /// 当前选中的物流公司id
        /// </summary>
        private string _expressCompany = string.Empty;

        private string _sendGoodsTime = string.Empty;

        /// <summary>
        /// Two levels of string keys leading to lists of DeliveryDetails records.
        /// </summary>
        private Dictionary<string, Dictionary<string, IList<jalrero.MTOrderPrint.DbEntity.DeliveryDetails>>> expressInfoDic = new Dictionary<string, Dictionary<string, IList<jalrero.MTOrderPrint.DbEntity.DeliveryDetails>>>();

        private Color defaultColorForFirst = Color.White;
        private Color defaultColorForSecond = Color.White;

        private bool _isShowTrip = true;
        //转国际物流单号的快递公司
        private Dictionary<string, string> _dicUnite = new Dictionary<string, string>();

        /// <summary>
        /// A WinForms timer, so once it is enabled its Tick event is raised on the UI thread.
        /// </summary>
        private Timer _pddUseCaiNiaoTimer = new Timer();
        public OrderListView()
        {
            // InitializeComponent must run first, because InitFrozenColumn and the pinning call
            // below work on controls that the designer code creates.
            this.InitializeComponent();
            this.InitFrozenColumn();
            // the detail pane is pinned at its contents' height (down to 保存 and 重新下载该订单), which the font scaling (AutoScaleMode.Font)
            // makes taller than the 250 px that splitContainerForAll_Paint pins it at
            Jalrero.OrderCommon.Common.DetailPane.Pin(this.splitContainerForAll, this.splitContainerForAll_Paint, this.btnSave);
            // The tsKdnCount item starts hidden.
            this.tsKdnCount.Visible = false;
        }

        /// <summary>
        /// 页面展示类
        /// </summary>
        public IOrderListPresenter OrderListPresenter { get; set; }

        #region 界面初始化
        private bool _isFistIn = true;
        private String _searchPropertyValue = string.Empty;
        private Dictionary<int, IList<string>> _dicOrderCode = new Dictionary<int, IList<string>>();

        /// <summary>
        /// 判断店铺列表是否发生变化
        /// </summary>
        /// <param name="shopListImg"></param>
        /// <returns></returns>
        private bool ShopHasChange(IList<BeanWithImg> shopListImg)
        {
            // Nothing is bound yet, so any non-null new list counts as a change.
            if (cmbShop.DataSource == null && shopListImg != null)
            {
                return true;
            }
            // The `as` cast gives null when the bound source is not an IList<BeanWithImg>, and the
            // null checks below handle that case.
            IList<BeanWithImg> currentList = cmbShop.DataSource as IList<BeanWithImg>;
            if (shopListImg == null && currentList == null)
            {
                return false;
            }
            // Exactly one side is null.
            if ((shopListImg == null && currentList != null) || (shopListImg != null && currentList == null))
            {
                return true;
            }
            // After this line both lists are non-null, so a difference in count alone proves a
            // change.
            if (currentList.Count != shopListImg.Count)
            {
                return true;
            }
            foreach (BeanWithImg currentShop in currentList)
            {
                bool found = false;
                foreach (BeanWithImg newShop in shopListImg)
                {
                    if (currentShop.Value == newShop.Value)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 初始化店铺combobox
        /// </summary>
        /// <param name="shopList"></param>
        public void InitcmbShop(IList<BeanWithImg> shopListImg)
        {
            // When the list is unchanged, both the binding and the existing event subscription are
            // left untouched.
            if (!ShopHasChange(shopListImg))
            {
                return;
            }
            string shopValue = string.Empty;
            try
            {
                // The handler is detached so that the DataSource and selection assignments below
                // do not run cmbShop_SelectedIndexChanged partway through rebinding. It is
                // attached again at the end.
                cmbShop.SelectedIndexChanged -= new EventHandler(cmbShop_SelectedIndexChanged);
            }
            catch
            {

            }

            // The old selection is captured before the data source is replaced, because rebinding
            // resets it.
            if (cmbShop.SelectedIndex != -1)
            {
                shopValue = DataConvert.ToString(cmbShop.SelectedValue);
            }
            if (shopListImg != null)
            {
                // An empty list is bound first. ListControl ignores an assignment of the same
                // reference it already holds, so this forces a real rebind even when the same list
                // object is passed again.
                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = shopListImg;
                if (string.IsNullOrEmpty(shopValue))
                {
                    // With no earlier selection, the first shop is chosen. This step needs the new
                    // list to hold at least one item.
                    cmbShop.SelectedIndex = 0;
                }
                else
                {
                    cmbShop.SelectedValue = shopValue;
                }
            }
            // Reattached on every path past the change check, including when shopListImg is null
            // and the combo keeps its old items.
            cmbShop.SelectedIndexChanged += new EventHandler(cmbShop_SelectedIndexChanged);
        }

        /// <summary>
        /// 初始化订单状态select
        /// </summary>
        /// <param name="orderStateList"></param>
        public void InitcmbOrderState(IList<Bean> orderStateList)
        {
            if (orderStateList != null)
            {
                // The empty-list bind makes ListControl rebind even if the same list reference is
                // passed again. The same pattern is used in the other Init methods.
                this.cmbOrderState.DataSource = new List<Bean>();
                this.cmbOrderState.DataSource = orderStateList;
                this.cmbOrderState.DisplayMember = "Name";
                this.cmbOrderState.ValueMember = "Value";
                this.cmbOrderState.SelectedValue = "0";
            }
            cmbOrderState.SelectedIndexChanged += new EventHandler(cmbOrderState_SelectedIndexChanged);
        }

        /// <summary>
        /// 初始化物流公司
        /// </summary>
        /// <param name="orderStateList"></param>
        public void InitcmbShipCompany(IList<Bean> shipCompanyList)
        {
            if (shipCompanyList != null)
            {
                this.cmbship.DataSource = new List<Bean>();
                this.cmbship.DataSource = shipCompanyList;
                this.cmbship.DisplayMember = "Name";
                this.cmbship.ValueMember = "Value";
                this.cmbship.SelectedValue = "-1";
            }
            cmbship.SelectedIndexChanged += new EventHandler(cmbship_SelectedIndexChanged);



        }


        /// <summary>
        /// 初始化排序cmb
        /// </summary>
        public void InitcmbSorting()
        {
            // Clearing the source first drops any earlier binding before the new list is attached.
            cmbSorting.DataSource = null;
            IList<Bean> sortingList = new List<Bean>();
            sortingList.Add(new Bean("按下单时间排序", "0"));
            sortingList.Add(new Bean("按付款时间排序", "1"));
            sortingList.Add(new Bean("按交易类型排序", "2"));
            sortingList.Add(new Bean("按收货人所在地区排序", "3"));
            sortingList.Add(new Bean("按配送方式排序", "4"));
            sortingList.Add(new Bean("按快递单打印状态排序", "5"));
            sortingList.Add(new Bean("按发货单打印状态排序", "6"));
            cmbSorting.DataSource = sortingList;
            cmbSorting.SelectedIndexChanged += new EventHandler(cmbSorting_SelectedIndexChanged);
        }

        /// <summary>
        /// 初始化SearchCondition
        /// </summary>
        public void InitcmbSearchCondition()
        {
            // A fixed two-item list: a blank entry valued "-1", then the single grouping option
            // valued "1".
            cmbSearchCondition.DataSource = null;
            IList<Bean> sortingList = new List<Bean>();
            sortingList.Add(new Bean("", "-1"));
            sortingList.Add(new Bean("相同销售属性订单排在一起", "1"));
            cmbSearchCondition.DataSource = sortingList;
            cmbSearchCondition.SelectedIndexChanged += new EventHandler(cmbSearchCondition_SelectedIndexChanged);
        }

        /// <summary>
        /// 初始化合单状态
        /// </summary>
        public void InitcmbUniteSate()
        {
            cmbUnitestate.DataSource = null;
            IList<Bean> sortingList = new List<Bean>();
            sortingList.Add(new Bean("", "0"));
            sortingList.Add(new Bean("仅显示可合并订单", "1"));
            sortingList.Add(new Bean("仅显示不可合并订单", "2"));
            sortingList.Add(new Bean("仅显示有卖家备注订单", "3"));
            sortingList.Add(new Bean("仅显示无卖家备注订单", "4"));
            sortingList.Add(new Bean("仅显示数量大于1的订单", "5"));
            sortingList.Add(new Bean("仅显示数量等于1订单", "6"));
            cmbUnitestate.DataSource = sortingList;
            cmbUnitestate.SelectedIndexChanged += new EventHandler(cmbUnitestate_SelectedIndexChanged);
        }

        /// <summary>
        /// 初始化打印状力select
        /// </summary>
        /// <param name="printStateList"></param>
        public void InitcmbPrintState(IList<Bean> printStateList)
        {
            if (printStateList != null)
            {
                this.cmbPrintState.DataSource = new List<Bean>();
                this.cmbPrintState.DataSource = printStateList;
                this.cmbPrintState.DisplayMember = "Name";
                this.cmbPrintState.ValueMember = "Value";
                this.cmbPrintState.SelectedValue = "-1";
            }
            cmbPrintState.SelectedIndexChanged += new EventHandler(cmbPrintState_SelectedIndexChanged);
        }

        /// <summary>
        /// 初始化订单时间列表
        /// </summary>
        public void InitcmbOrderTime(IList<Bean> allOrderTimeList)
        {
            if (allOrderTimeList != null)
            {
                this.cmbOrderTime.DataSource = new List<Bean>();
                this.cmbOrderTime.DataSource = allOrderTimeList;
                this.cmbOrderTime.DisplayMember = "Name";
                this.cmbOrderTime.ValueMember = "Value";
                this.cmbOrderTime.SelectedValue = "-1";
            }
            cmbOrderTime.SelectedIndexChanged += new EventHandler(cmbOrderTime_SelectedIndexChanged);
        }

        /// <summary>
        /// 初始化备注下拉框
        /// </summary>
        public void InitcmbEvolateImage()
        {
            IList<BeanWithImg> shopListImg = new List<BeanWithImg>();
            BeanWithImg beanWithImg = new BeanWithImg();
            beanWithImg.Img = jalrero.MTOrderPrint.View.Properties.Resources.备注_0;
            beanWithImg.Value = "0";
            shopListImg.Add(beanWithImg);

            beanWithImg = new BeanWithImg();
            beanWithImg.Img = jalrero.MTOrderPrint.View.Properties.Resources.备注_1;
            beanWithImg.Value = "1";
            shopListImg.Add(beanWithImg);

            beanWithImg = new BeanWithImg();
            beanWithImg.Img = jalrero.MTOrderPrint.View.Properties.Resources.备注_4;
            beanWithImg.Value = "2";
            shopListImg.Add(beanWithImg);

            beanWithImg = new BeanWithImg();
            beanWithImg.Img = jalrero.MTOrderPrint.View.Properties.Resources.备注_3;
            beanWithImg.Value = "3";
            shopListImg.Add(beanWithImg);

            beanWithImg = new BeanWithImg();
            beanWithImg.Img = jalrero.MTOrderPrint.View.Properties.Resources.备注_2;
            beanWithImg.Value = "4";
            shopListImg.Add(beanWithImg);

            beanWithImg = new BeanWithImg();
            beanWithImg.Img = jalrero.MTOrderPrint.View.Properties.Resources.备注_5;
            beanWithImg.Value = "5";
            shopListImg.Add(beanWithImg);
        }

        /// <summary>
        /// 初始化物流公司下拉单
        /// </summary>
        /// <param name="shopList"></param>
        public void InitcmbExpressCompany(IList<Bean> expressCompanyList)
        {
            if (expressCompanyList != null)
            {
                this._expressCompanyList = expressCompanyList;
                this.cmbExpressCompany.DataSource = new List<Bean>();
                this.cmbExpressCompany.DataSource = expressCompanyList;
                this.cmbExpressCompany.DisplayMember = "Name";
                this.cmbExpressCompany.ValueMember = "Value";
                // The first company is preselected when there is one.
                if (expressCompanyList.Count > 0)
                {
                    this.cmbExpressCompany.SelectedIndex = 0;
                }
                // Typing in the combo completes against its bound item names, suggesting matches
                // and appending the rest of the first match.
                this.cmbExpressCompany.AutoCompleteSource = AutoCompleteSource.ListItems;
                this.cmbExpressCompany.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }
        }
        #endregion

        #region 界面事件
        /// <summary>
        /// Keeps the selection count label current. Unless the grid's NotCauseSelectionChanged flag
        /// is set, it also loads the first selected order's details and sets which detail controls
        /// can be edited.
        /// </summary>
        private void dgvOrderList_SelectionChanged(object sender, EventArgs e)
        {
            int rowCount = dgvOrderList.SelectedRows.Count;
            lblSelectCount.Text = "当前选中 " + rowCount + " 条订单";
            // Right-aligns the label with the grid's right edge. For example, a grid at X 10 with
            // width 800 and a label 120 wide puts the label at X 690.
            lblSelectCount.Location = new Point(this.dgvOrderList.Location.X + this.dgvOrderList.Width - this.lblSelectCount.Width, lblSelectCount.Location.Y);
            // The count label is updated before this check, so it stays correct even when the
            // detail reload is suppressed.
            if (dgvOrderList.NotCauseSelectionChanged)
            {
                return;
            }
            // With no rows selected, _orderId stays 0 while _sysId keeps its previous value.
            _orderId = 0;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                _orderId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colOrderId"].Value); 
                _sysId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSysId"].Value);

                this.OrderListPresenter.LoadOrderDetails(_orderId);
                // The detail controls are editable only when colSate is 1 or 2 and the row's
                // isDelete value is not 1. Every other combination disables them.
                if (DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 1

                     || DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 2)
                {
                    if (DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) != 1)
                    {
                        this.DisableOrEnableDetailControls(true);
                    }
                    else
                    {
                        this.DisableOrEnableDetailControls(false);
                    }
                }
                else
                {
                    this.DisableOrEnableDetailControls(false);
                }
                // Save and re-download are enabled for any selected row, whatever its state, so
                // SaveOrder can still run on a row whose detail controls are disabled.
                btnSave.Enabled = true;
                this.btnRedownloadOrder.Enabled = true;
            }
        }

        /// <summary>
        /// 搜索按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchData();
        }

        /// <summary>
        /// Enter in the search box runs the same SearchData as the search button.
        /// </summary>
        private void txtSearchCondition_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SearchData();
            }
        }

        /// <summary>
        /// 高级搜索弹出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHighSearch_Click(object sender, EventArgs e)
        {
            // After the presenter call returns, the detail pane is cleared if the grid has no
            // selected row.
            this.OrderListPresenter.ShowHighSearchView();
            if (this.dgvOrderList.SelectedRows.Count <= 0)
            {
                ClearOrderProductDetail();
            }
        }


        #region 修改省市区信息

        private void btnSettingCity_Click(object sender, EventArgs e)
        {
            // Uses the _sysId captured by the last selection change in
            // dgvOrderList_SelectionChanged.
            this.OrderListPresenter.SettingLocationCity(_sysId);
        }

        #endregion


        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveOrder();
        }

        /// <summary>
        /// Resolves a province, city and area name to a district Id from ToolServer.BaseData, or
        /// returns 0 when nothing matches. All three arguments must be non-null, because the first
        /// checks call IndexOf on them. Every lookup passes 26 as its first argument. It tries the
        /// area among the city's children in this order: exact name, substring, name without its
        /// trailing 区/县/市, and finally the configured rename table. If none of these match, it
        /// falls back to a province-level or city-level record.
        /// </summary>
        public int GetPddDeliveryId(string province, string city, string area)
        {
            int deliveryId = 0;
            // Under 重庆, a city name containing 县 is replaced by 重庆 itself so that the city lookup
            // below can find it.
            if (province.IndexOf("重庆") >= 0 && city.IndexOf("县") >= 0)
            {
                city = "重庆";
            }
            // The area name is rewritten to the 其它区 spelling before matching.
            if (area.IndexOf("其他区") >= 0)
            {
                area = "其它区";
            }
            // These four rewrites turn a Shenzhen area containing 坪山, 大鹏, 龙华 or 光明 into its full
            // 新区 name.
            if (city.Contains("深圳") && area.Contains("坪山"))
            {
                area = "坪山新区";
            }
            if (city.Contains("深圳") && area.Contains("大鹏"))
            {
                area = "大鹏新区";
            }
            if (city.Contains("深圳") && area.Contains("龙华"))
            {
                area = "龙华新区";
            }
            if (city.Contains("深圳") && area.Contains("光明"))
            {
                area = "光明新区";
            }
            // Trimming happens only inside this branch, so the rewrites above saw the untrimmed
            // text. An empty area sends control to the province-and-city branch further down.
            if (!string.IsNullOrEmpty(province) && !string.IsNullOrEmpty(city) && !string.IsNullOrEmpty(area))
            {
                province = province.Trim();
                city = city.Trim();
                area = area.Trim();
                Renrafen.ToolBox.DbEntity.Sys_sysDistrict sDistrict = null;
                IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> twoList = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictListByName(26, city);

                // A single match is taken as it is. With several matches, the first one at Levels
                // 2 is used. If several match and none is at level 2, sDistrict stays null.
                if (twoList != null)
                {
                    if (twoList.Count == 1)
                    {
                        sDistrict = twoList[0];
                    }
                    else
                    {
                        foreach (var d in twoList)
                        {
                            if (d.Levels == 2)
                            {
                                sDistrict = d;
                                break;
                            }
                        }
                    }
                }

                IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> districtList = null;
                if (sDistrict == null)
                {
                    // A second lookup by exact name, with 盟 removed from the city.
                    sDistrict = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByName(26, city.Replace("盟", ""));
                }
                // If both lookups fail, sDistrict is null here and districtList stays null.
                if (sDistrict != null)
                {
                    // The city's child districts are found through its Districtcode parsed as an
                    // int.
                    districtList = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentId(26, DataConvert.ToInt(sDistrict.Districtcode));
                }

                if (districtList != null && districtList.Count > 0)
                {
                    // An exact name match is tried before the looser substring match below.
                    Renrafen.ToolBox.DbEntity.Sys_sysDistrict find = (districtList as List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>).Find(p => p.District == area);
                    if (find == null && area != null)
                    {
                        find = (districtList as List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>).Find(p => p.District.Contains(area));
                    }
                    if (find == null)
                    {
                        if (!string.IsNullOrEmpty(area))
                        {
                            // Drops a trailing 区, 县 or 市 only from names longer than two
                            // characters. A three-character area ending in 区 becomes its first two
                            // characters, while a two-character area is kept whole.
                            if (area.Substring(area.Length - 1, 1) == "区" || area.Substring(area.Length - 1, 1) == "县" || area.Substring(area.Length - 1, 1) == "市")
                            {
                                if (area.Length > 2)
                                {
                                    area = area.Substring(0, area.Length - 1);
                                }
                            }
                        }

                        if (area != null)
                        {
                            find = (districtList as List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>).Find(p => p.District.Contains(area));
                        }
                    }

                    if (find == null)
                    {
                        // The last matching attempt uses the rename table, which is read from
                        // configuration on each call.
                        var nameDistrictDic = this.GetNewNameDistrictDic();
                        foreach (var key in nameDistrictDic.Keys)
                        {
                            // A table key matches the city when either string contains the other.
                            if (key.IndexOf(city) >= 0 || city.IndexOf(key) >= 0)
                            {
                                var oldAndNewNameDic = nameDistrictDic[key];
                                foreach (var newName in oldAndNewNameDic.Keys)
                                {
                                    // The first entry whose left side and the area contain one
                                    // another decides the result. The child whose District
                                    // contains that entry's right-hand name is taken, and the loop
                                    // stops even if no such child exists.
                                    if (area.IndexOf(newName) >= 0 || newName.IndexOf(area) >= 0)
                                    {
                                        find = (districtList as List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>).Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                        break;
                                    }
                                    else if (area.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(area.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                    {
                                        find = (districtList as List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>).Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                        break;
                                    }
                                }
                            }
                            // The outer loop stops at the first city key that produced a match.
                            if (find != null)
                            {
                                break;
                            }
                        }
                    }

                    if (find != null)
                    {
                        deliveryId = find.Id;
                    }
                    else
                    {
                        // With no area match, a child whose Parent contains the province is used,
                        // except for 北京, 天津, 上海 and 重庆. For those four, and when no such child
                        // exists, the city record found by exact name is used instead. That
                        // lookup, unlike the earlier fallback, keeps any 盟 in the name.
                        Renrafen.ToolBox.DbEntity.Sys_sysDistrict proDistrict = (districtList as List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>).Find(p => p.Parent.Contains(province));
                        //特殊处理
                        if (proDistrict != null && province.IndexOf("北京") < 0
                            && province.IndexOf("天津") < 0
                            && province.IndexOf("上海") < 0
                            && province.IndexOf("重庆") < 0)
                        {
                            deliveryId = proDistrict.Id;
                        }
                        else
                        {
                            sDistrict = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByName(26, city);
                            if (sDistrict != null)
                            {
                                deliveryId = sDistrict.Id;
                            }
                        }
                    }
                }
                else
                {
                    // The city had no children, so the city is looked up among the province's
                    // children, and the first whose District contains the city name is used.
                    Renrafen.ToolBox.DbEntity.Sys_sysDistrict sDis = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByName(26, province);
                    if (sDis != null)
                    {
                        districtList = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentId(26, DataConvert.ToInt(sDis.Districtcode));
                    }
                    if (districtList != null && districtList.Count > 0)
                    {
                        Renrafen.ToolBox.DbEntity.Sys_sysDistrict cityDis = (districtList as List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>).Find(p => p.District.Contains(city));
                        if (cityDis != null)
                        {
                            deliveryId = cityDis.Id;
                        }
                    }
                }
            }
            else if (!string.IsNullOrEmpty(province) && !string.IsNullOrEmpty(city))
            {
                Renrafen.ToolBox.DbEntity.Sys_sysDistrict sDistrict = null;
                IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> twoList = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictListByName(26, city);

                if (twoList != null)
                {
                    if (twoList.Count == 1)
                    {
                        sDistrict = twoList[0];
                    }
                    else
                    {
                        foreach (var d in twoList)
                        {
                            if (d.Levels == 2)
                            {
                                sDistrict = d;
                                break;
                            }
                        }
                    }
                }

                if (sDistrict != null)
                {
                    deliveryId = sDistrict.Id;
                }
            }

            return deliveryId;
        }

        /// <summary>
        /// Parses the NewNameDistrict setting into city key → (left name → right name). Entries are
        /// separated by ';', the city key and pairs by '|', pairs by ',', and the two names in a
        /// pair by ':'. For example, "A|x:y,z:w;B|p:q" gives {A: {x: y, z: w}, B: {p: q}}. Entries
        /// without exactly one '|' and pairs without exactly one ':' are skipped, and a repeated
        /// key keeps its last value. An empty setting yields an empty dictionary.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            string newNameConfig = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> nameDistrictDic = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(newNameConfig))
            {
                string[] items = newNameConfig.Split(';');
                foreach (string item in items)
                {
                    var pronewnames = item.Split('|');
                    if (pronewnames.Length == 2)
                    {
                        Dictionary<string, string> prodic = new Dictionary<string, string>();
                        var dicnewnames = pronewnames[1].Split(',');
                        foreach (var dicnewname in dicnewnames)
                        {
                            var newnames = dicnewname.Split(':');
                            if (newnames.Length == 2)
                            {
                                prodic[newnames[0]] = newnames[1];
                            }
                        }
                        nameDistrictDic[pronewnames[0]] = prodic;
                    }
                }
                return nameDistrictDic;
            }
            else
            {
                return nameDistrictDic;
            }
        }

        /// <summary>
        /// Copies the detail controls into the selected row's Bill_order and passes it to the
        /// presenter. Nothing happens when no row is selected.
        /// </summary>
        public void SaveOrder()
        {
            if (this.dgvOrderList.SelectedRows.Count == 0)
            {
                return;
            }
            // The Tag object is changed in place, so the row's Bill_order keeps these edits even
            // if the save below fails. Its Id is overwritten with the _orderId recorded on
            // selection.
            Bill_order order = this.dgvOrderList.SelectedRows[0].Tag as Bill_order;
            order.Id=_orderId;
            order.Buyermessage = this.txtbuyerMessage.Text.Trim();
            order.Orderremark = this.txtSellerRemark.Text.Trim();
            order.Logisticscompanyid = DataConvert.ToInt(this.cmbExpressCompany.SelectedValue);
            // The company name is written only when a value is selected. Otherwise
            // Logisticscompany keeps the value already on the Tag object.
            if (!string.IsNullOrEmpty(DataConvert.ToString(this.cmbExpressCompany.SelectedValue)))
            {
                order.Logisticscompany = (this.cmbExpressCompany.SelectedItem as Bean).Name;
            }
            order.Logisticsno = this.txtlogisticsNo.Text.Trim();
            order.Receivername = this.txtReceiver.Text.Trim();
            order.Receivermobile = this.txtCellPhone.Text.Trim();
            order.Receiverdistrict = this.txtCity.Text.Trim();
            order.PddReceiverDistrict = this.txtCity.Text.Trim();
            // The Receiverdistrictid comes from txtCity.Tag. The PDD id is derived separately
            // below from the text alone.
            order.Receiverdistrictid = DataConvert.ToInt(this.txtCity.Tag);
            var district = this.txtCity.Text.Trim();
            var province = string.Empty;
            var city = string.Empty;
            var area = string.Empty;
            var pddDistrictId = 0;
            if (!string.IsNullOrEmpty(district))
            {
                // Splits a full address such as "X省Y市Z区". For that text, proIndex is 1, so
                // province is "X省". cityIndex is 3, so city is Substring(2, 2), which is "Y市". The
                // area is everything after the first 市: Substring(4, 2), which is "Z区".
                if ((district.Contains("区") || district.Contains("县")) && district.Contains("市") && district.Contains("省"))
                {
                    var proIndex = district.IndexOf("省");
                    province = district.Substring(0, proIndex + 1);
                    var cityIndex = district.IndexOf("市");
                    city = district.Substring(proIndex + 1, cityIndex - proIndex);
                    var areaIndex = district.IndexOf("区");
                    area = district.Substring(cityIndex + 1, district.Length - (cityIndex + 1));
                    pddDistrictId = this.GetPddDeliveryId(province, city, area);
                }
                else if (district.Contains("市") && district.Contains("省"))
                {
                    var proIndex = district.IndexOf("省");
                    province = district.Substring(0, proIndex + 1);
                    var cityIndex = district.IndexOf("市");
                    city = district.Substring(proIndex + 1, cityIndex - proIndex);
                    pddDistrictId = this.GetPddDeliveryId(province, city, area);
                }
            }
            order.PddReceiverdistrictid = pddDistrictId;
            order.Receiverstreetaddress = this.txtStreetAddress.Text.Trim();
            order.PddReceiverStreetAddress = this.txtStreetAddress.Text.Trim();
            order.ProductSellPropertys = "";
            // Joins the non-empty colSellProp cells of the product grid with commas, then trims
            // the commas at the ends. For example, cells "a", "" and "b" build "a,b," and become
            // "a,b".
            foreach (DataGridViewRow showRow in this.dgvOrderProduct.Rows)
            {
                if (!string.IsNullOrEmpty(DataConvert.ToString(showRow.Cells["colSellProp"].Value)))
                {
                    order.ProductSellPropertys += DataConvert.ToString(showRow.Cells["colSellProp"].Value) + ",";
                }
            }
            order.ProductSellPropertys = order.ProductSellPropertys.Trim(new char[]{','});
            // The list cell is updated before the save result is known, so it shows the new value
            // even when saving fails.
            if (_allColumns.Contains("productSellPropertys"))
            {
                this.dgvOrderList.SelectedRows[0].Cells["productSellPropertys"].Value = order.ProductSellPropertys;
            }
            // Only a successful save refreshes the list row through UpdateListInfo. A failure
            // shows a warning and leaves the list row as it was.
            if (this.OrderListPresenter.SaveOrderDetail(order))
            {
                XtraMessageBox.Show("保存成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                UpdateListInfo(order);
            }
            else
            {
                XtraMessageBox.Show("保存出错！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion
    }
}
