/*
 * Lets a user pick a shipping company, tick provinces, cities and areas in three checkbox trees,
 * and save those ticks as Bill_shipSorting rows through Presenter. Choosing a company copies the
 * district hierarchy from Presenter into a province list and two parent-to-children dictionaries.
 * The view then picks add (新增) or edit (编辑) mode from whether stored rows exist and fills the
 * trees, leaving out districts already covered. Each tick or untick moves district ids between a
 * pending-save list and a pending-remove list. Saving turns those lists into rows on a background
 * thread while the caller waits on a handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbAccess;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Renrafen.CommonUtil;
using System.Threading;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public partial class SortingSetView : XtraForm
    {
        /// <summary>
        /// Property wrappers over the public H-prefixed fields below, so assigning through either
        /// name changes the same storage.
        /// </summary>
        public IList<Sys_sysDistrict> _districtList
        {
            get { return HdistrictList; }
            set { HdistrictList = value; }
        }

        /// <summary>
        /// Keyed by province id, and each value lists that province's cities. Lookups here use the
        /// indexer, so every province id in _districtList needs an entry or a KeyNotFoundException
        /// is thrown.
        /// </summary>
        public Dictionary<int, IList<Sys_sysDistrict>> _dicProvinceToCity
        {
            get { return HdicProvinceToCity; }
            set { HdicProvinceToCity = value; }
        }
        /// <summary>
        /// Keyed by city id, and each value lists that city's areas. An empty list marks a city
        /// with no areas; such a city is then queued and saved under its own id.
        /// </summary>
        public Dictionary<int, IList<Sys_sysDistrict>> _dicCityToArea
        {
            get { return HdicCityToArea; }
            set { HdicCityToArea = value; }
        }
        /// <summary>
        /// 地区集合
        /// </summary>
        public IList<Sys_sysDistrict> HdistrictList = new List<Sys_sysDistrict>();
        /// <summary>
        /// 选中值集合
        /// </summary>
        private IList<Bill_shipSorting> _selectList = new List<Bill_shipSorting>();
        /// <summary>
        /// 省市集合
        /// </summary>
        public Dictionary<int, IList<Sys_sysDistrict>> HdicProvinceToCity = new Dictionary<int, IList<Sys_sysDistrict>>();
        /// <summary>
        /// 市地区集合
        /// </summary>
        public Dictionary<int, IList<Sys_sysDistrict>> HdicCityToArea = new Dictionary<int, IList<Sys_sysDistrict>>();

        /// <summary>
        /// 保存需要选中的districtid
        /// </summary>
        private List<int> _needSaveDistrictId = new List<int>();

        /// <summary>
        /// 保存需要取消选中的districtid
        /// </summary>
        private List<int> _needRemoveDistrictId = new List<int>();

        /// <summary>
        /// 记录区选中值
        /// </summary>
        private string _areaSelectValue = string.Empty;

        private string _citySelectValue = string.Empty;

        /// <summary>
        /// Mode set by InitalView, either "新增" or "编辑". The province and city handlers and
        /// StartSave branch on it, and any other value leaves those branches doing nothing.
        /// </summary>
        private string _methodName = string.Empty;

        /// <summary>
        /// Company name and id for the strategy being edited, set by InitalView. StartSave writes
        /// them on every row, and the edit-mode queries pass the id to Presenter.
        /// </summary>
        private string _companyName = string.Empty;

        private int _shipCompanyId;

        /// <summary>
        /// Both dictionaries are reset by InitalView. The edit-mode check handlers record each city
        /// or province they touch, always with the value "all".
        /// </summary>
        private Dictionary<int, string> _dicCityShow = new Dictionary<int, string>(); //市选中编辑状态
        private Dictionary<int, string> _dicProvinceShow = new Dictionary<int, string>(); //省选中编辑状态
        /// <summary>
        /// Must be assigned before LoadData, since BindShipCompany calls it at once and every tree
        /// fill queries it.
        /// </summary>
        public IPresenter.ISortingSetPresenter Presenter;
        private int _flag = -1; //编辑时初始点击标识
        /// <summary>
        /// One-shot mode override stored by LoadData(string, ...). InitTree uses it instead of
        /// detecting the mode and then clears it, so later company changes fall back to detection.
        /// </summary>
        private string _Method = string.Empty;

        /// <summary>                       
        /// 构造方法
        /// </summary>
        public SortingSetView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 初始化参数
        /// </summary>
        private void Initparams()
        {
            // Also clears the preselected company id, so the id given to LoadData preselects the
            // combo box only until the first tree rebuild. Emptying both pending lists means that
            // switching company drops any ticks not yet saved.
            _updateshipCompanyId = 0;
            _updatecompanyName = string.Empty;
            trvProvice.Nodes.Clear();
            trvCity.Nodes.Clear();
            trvArea.Nodes.Clear();
            _needSaveDistrictId = new List<int>();
            _needRemoveDistrictId = new List<int>();
        }

        /// <summary>
        /// True while InitalView fills and ticks the trees. All three AfterCheck handlers return at
        /// once while it is set, so the initial ticks are not queued as user edits.
        /// </summary>
        private bool _isFirst = false;

        /// <summary>
        /// 进入策略设置界面请求的数据
        /// </summary>
        public void LoadData(string Method, int shipCompanyId, string companyName,int sysId)
        {
            // Resets state and stores the requested mode, company and system id. The trees are not
            // built here; they are built when the combo box selection changes, which
            // SortingSetView_Load triggers.
            Initparams();  //初始化数据
            _Method = string.Empty;
            _sysId = sysId;
            cmbShipCompany.Enabled = true;

            if (!string.IsNullOrEmpty(Method))
            {
                _Method = Method;
            }
            // A non-positive id leaves _updateshipCompanyId at the zero set by Initparams, so
            // SortingSetView_Load preselects no company and the trees stay empty until the user
            // picks one.
            if (shipCompanyId > 0)
            {
                _updateshipCompanyId = shipCompanyId;
            }
            if (!string.IsNullOrEmpty(companyName))
            {
                _updatecompanyName = companyName;
            }

            // BindShipCompany swaps the data source with its change handler detached, so binding
            // alone does not build the trees.
            BindShipCompany();

            // Rounds each tree height down to a whole number of rows and adds 11 pixels. With the
            // designer's height of 388 and a row height of 25, integer division gives 388 / 25 =
            // 15, 15 * 25 = 375, and 375 + 11 gives 386.
            trvProvice.Height = trvProvice.Height / trvProvice.ItemHeight * trvProvice.ItemHeight + 11;
            trvCity.Height = trvCity.Height / trvCity.ItemHeight * trvCity.ItemHeight + 11;
            trvArea.Height = trvArea.Height / trvArea.ItemHeight * trvArea.ItemHeight + 11;
        }

        /// <summary>
        /// 绑定快递公司下拉框
        /// </summary>
        public void BindShipCompany()
        {
            // Detaching first keeps the DataSource assignment from raising SelectedValueChanged,
            // which would run InitTree during binding. The handler is attached again once binding
            // is done.
            cmbShipCompany.SelectedValueChanged -= new EventHandler(cmbShipCompany_SelectedValueChanged);
            var companys = Presenter.GetCompanyIds();
            // Items are shown by their Name property and selected by Value. SortingSetView_Load
            // and InitTree both read or set the selection through Value.
            cmbShipCompany.ValueMember = "Value";
            cmbShipCompany.DisplayMember = "Name";
            cmbShipCompany.DataSource = companys;
            cmbShipCompany.SelectedValueChanged += new EventHandler(cmbShipCompany_SelectedValueChanged);
        }

        /// <summary>
        /// 初始化视图
        /// </summary>
        /// <param name="methodName">操作方式</param>
        /// <param name="shipCompanyId">快递公司id</param>
        public void InitalView(string methodName, int shipCompanyId, string companyName,int sysId)
        {
            // Maps "修改" to "编辑" so both spellings take the edit path. Any mode other than "新增" or
            // "编辑" leaves the trees as Initparams left them, which is empty.
            if (methodName == "修改")
            {
                methodName = "编辑";
            }
            _dicCityShow = new Dictionary<int, string>();
            _dicProvinceShow = new Dictionary<int, string>();
            // _isFirst stays true until the end of this method so no AfterCheck handler records
            // the ticks set here. If an exception escapes, LoadData(params object[]) resets it.
            _isFirst = true;
            _methodName = methodName;
            _shipCompanyId = shipCompanyId;
            _companyName = companyName;
            // A negative sysId, such as the -1 that InvokeInitalView passes, keeps the system id
            // already stored by LoadData.
            if (sysId >= 0)
            {
                _sysId = sysId;
            }

            if (methodName == "新增")
            {
                labtips.Text = "当前不存在此快递公司策略,保存时将会新增此策略!";
                // In add mode, provinces whose areas are all covered are hidden. The city tree
                // then shows the first province's cities and the area tree shows the first city's
                // areas. The count check is needed because InitalCity reads Nodes[0] without
                // checking.
                InitalProvince();
                if (trvProvice.Nodes.Count > 0)
                {
                    InitalCity(true, null);
                    InitalArea(true, null);
                }
            }
            else if (methodName == "编辑")
            {
                labtips.Text = "当前已存在此快递公司策略,保存时将会修改此策略!";

                //获取此快递公司所有信息
                IList<Bill_shipSorting> selectList = Presenter.GetShipSortingsByCompanyId(shipCompanyId, _sysId);
                
                //获取选中的省
                Sys_sysDistrict selectProvince = new Sys_sysDistrict();

                //初始化省
                InitalNotCompanyidProvince();

                //选中省
                InitalSelectProvice(selectList);

                // The first checked province decides which cities and areas are listed.
                // InitalSelectProvice ticked each province whose name matches a stored row's
                // Province, so when rows span several provinces only the first one in tree order
                // is expanded.
                foreach (TreeNode item in trvProvice.Nodes)
                {
                    if (item.Checked)
                    {
                        selectProvince = (Sys_sysDistrict)item.Tag;
                        break;
                    }
                }

                //选中省下的市区县是否都存在策略里,如果不存在,在查询的市级菜单项里
                var provinceCityList = _dicProvinceToCity[selectProvince.Id];
                // A city is listed when the rows returned for it are fewer than its areas, or, for
                // a city with no areas, when no rows come back. For a city with 10 areas, 10
                // returned rows hide it and 7 keep it. A null result keeps the city in neither
                // case.
                IList<Sys_sysDistrict> newProvinceCityList = new List<Sys_sysDistrict>();
                IList<Sys_sysDistrict> newProvinceAreaList = new List<Sys_sysDistrict>();
                IList<Bill_shipSorting> editSelectList = new List<Bill_shipSorting>();
                foreach (Sys_sysDistrict district in provinceCityList)
                {
                    var cityAreaList = _dicCityToArea[district.Id];
                    editSelectList = Presenter.GetCountByNotCityName(district.District, _shipCompanyId, _sysId);

                    if (cityAreaList != null && cityAreaList.Count > 0)
                    {
                        if (editSelectList != null && editSelectList.Count < cityAreaList.Count)
                        {
                            newProvinceCityList.Add(district);
                        }
                    }
                    else
                    {
                        if (editSelectList != null && editSelectList.Count <= 0)
                        {
                            newProvinceCityList.Add(district);
                        }
                    }
                }
                //选中市下的区是否都存在策略里,如果不存在,在查询的区域菜单项里。
                IList<Sys_sysDistrict> selectCityAreaList = new List<Sys_sysDistrict>();
                // Only the first listed city's areas are loaded, minus any area whose id matches a
                // returned row's Districtid. With no listed city the loop has nothing to walk and
                // the area tree stays empty.
                if (newProvinceCityList != null && newProvinceCityList.Count > 0)
                {
                    selectCityAreaList = _dicCityToArea[newProvinceCityList[0].Id];
                    editSelectList = Presenter.GetCountByNotCityName(newProvinceCityList[0].District, _shipCompanyId, _sysId);
                }
                foreach (Sys_sysDistrict district in selectCityAreaList)
                {
                    bool isExist = false;
                    foreach (Bill_shipSorting sorting in editSelectList)
                    {
                        if (district.Id == sorting.Districtid)
                        {
                            isExist = true;
                            break;
                        }
                    }
                    if (!isExist)
                    {
                        newProvinceAreaList.Add(district);
                    }
                }
                // The lists are shown first and then ticked from this company's stored rows. The
                // Select methods match cities by name and areas by id, so only nodes that survived
                // the filtering can be ticked.
                InitalCity(false, newProvinceCityList);
                InitalArea(false, newProvinceAreaList);

                InitalSelectCity(selectList);
                InitalSelectArea(selectList);
            }
            

            _isFirst = false;
        }

        /// <summary>
        /// 初始化地区字典 
        /// </summary>
        public void InitalDistrictDic()
        {
            // Builds the hierarchy only while _districtList is empty, so repeated calls reuse it.
            // Cities are fetched once per province and areas once per city. When an id appears
            // twice, the first list fetched for it is kept.
            if (_districtList.Count <= 0) //只请求一次
            {
                IList<Sys_sysDistrict> provinceList = new List<Sys_sysDistrict>();
                Dictionary<int, IList<Sys_sysDistrict>> provinceToCity = new Dictionary<int, IList<Sys_sysDistrict>>();
                Dictionary<int, IList<Sys_sysDistrict>> cityToArea = new Dictionary<int, IList<Sys_sysDistrict>>();
                // A parent id of 0 returns the top-level districts, which serve as the provinces.
                provinceList = ToolServer.BaseData.GetDistrictByParentId(1, 0);
                foreach (Sys_sysDistrict province in provinceList)
                {
                    var cityList = ToolServer.BaseData.GetDistrictByParentId(1, province.Id);
                    if (!provinceToCity.ContainsKey(province.Id))
                    {
                        provinceToCity.Add(province.Id, cityList);
                    }
                    foreach (Sys_sysDistrict city in cityList)
                    {
                        var areaList = ToolServer.BaseData.GetDistrictByParentId(1, city.Id);
                        if (!cityToArea.ContainsKey(city.Id))
                        {
                            cityToArea.Add(city.Id, areaList);
                        }
                    }
                }
                // The three results are assigned together only after every fetch has finished, so
                // an exception while fetching leaves the previous values in place.
                _districtList = provinceList;
                _dicProvinceToCity = provinceToCity;
                _dicCityToArea = cityToArea;
            }
        }

        /// <summary>
        /// 初始化省份all
        /// </summary>
        public void InitalProvince(bool isInital, IList<Sys_sysDistrict> provinceList)
        {
            // With isInital true the given list is ignored and all top-level districts are loaded;
            // with false the caller's list is shown as it is. Each node carries its district in
            // Tag and its name in Name, and InitalSelectProvice matches against Name.
            trvProvice.Nodes.Clear();
            TreeView trv = new TreeView();
            if (isInital)
            {
                //默认所有
                provinceList = ToolServer.BaseData.GetDistrictByParentId(1, 0);
            }
            foreach (Sys_sysDistrict district in provinceList)
            {
                TreeNode node = new TreeNode();
                node.Text = district.District;
                node.Name = district.District;
                node.Tag = district;
                trvProvice.Nodes.Add(node);
            }
        }

        /// <summary>
        /// 初始化省份，其下市区都已存在策略的省不显示，只显示还有未设置市区的省
        /// </summary>
        public void InitalProvince()
        {
            // Hides a province when the count Presenter returns for its name is non-zero and at
            // least the total number of areas under its cities. For example, cities with 5 and 3
            // areas give 8: a count of 8 hides the province, while 6 or 0 keeps it. A province
            // whose cities have no areas totals 0, so any non-zero count hides it.
            trvProvice.Nodes.Clear();
            TreeView trv = new TreeView();

            IList<Sys_sysDistrict> delProvinceList = new List<Sys_sysDistrict>();

            // provinceList is the same list object as _districtList, so the removals below also
            // take those provinces out of _districtList, which AppendList walks when saving.
            var provinceList = _districtList;
            foreach (Sys_sysDistrict district in provinceList)
            {
                int count = 0;
                foreach (Sys_sysDistrict cityDistrict in _dicProvinceToCity[district.Id])
                {
                    IList<Sys_sysDistrict> cList = _dicCityToArea[cityDistrict.Id];
                    count += cList.Count;
                }
                int row = Presenter.GetCountByProvinceName(district.District,_sysId);
                if (row != 0 && row >= count)
                {
                    delProvinceList.Add(district);
               }
            }

            // The removals are collected first and applied after the loop, because removing from a
            // list while a foreach is enumerating it throws.
            foreach (Sys_sysDistrict delDistrict in delProvinceList)
            {
                provinceList.Remove(delDistrict);
            }

            foreach (Sys_sysDistrict district in provinceList)
            {
                TreeNode node = new TreeNode();
                node.Text = district.District;
                node.Name = district.District;
                node.Tag = district;
                trvProvice.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Applies the same filter as InitalProvince(), but the count comes from
        /// GetCountByNotProvinceName with the current company id. The same removal from the shared
        /// _districtList applies.
        /// </summary>
        public void InitalNotCompanyidProvince()
        {
            trvProvice.Nodes.Clear();
            TreeView trv = new TreeView();

            IList<Sys_sysDistrict> delProvinceList = new List<Sys_sysDistrict>();

            var provinceList = _districtList;
            foreach (Sys_sysDistrict district in provinceList)
            {
                int count = 0;
                foreach (Sys_sysDistrict cityDistrict in _dicProvinceToCity[district.Id])
                {
                    IList<Sys_sysDistrict> cList = _dicCityToArea[cityDistrict.Id];
                    count += cList.Count;
                }
                int row = Presenter.GetCountByNotProvinceName(district.District, _shipCompanyId, _sysId);
                if (row != 0 && row >= count)
                {
                    delProvinceList.Add(district);
                }
            }

            foreach (Sys_sysDistrict delDistrict in delProvinceList)
            {
                provinceList.Remove(delDistrict);
            }

            foreach (Sys_sysDistrict district in provinceList)
            {
                TreeNode node = new TreeNode();
                node.Text = district.District;
                node.Name = district.District;
                node.Tag = district;
                trvProvice.Nodes.Add(node);
            }
        }

        /// <summary>
        /// 初始化已选中的省份
        /// </summary>
        public void InitalSelectProvice(IList<Bill_shipSorting> selectList)
        {
            // The handler is detached while ticking so that setting Checked does not queue ids as
            // if the user had ticked them. A province matches when any stored row's Province
            // equals the node's Name.
            trvProvice.AfterCheck -= new TreeViewEventHandler(trvProvice_AfterCheck);

            foreach (TreeNode node in trvProvice.Nodes)
            {
                //当此区域在已选中的省份里面时
                foreach (Bill_shipSorting bill in selectList)
                {
                    if (node.Name == bill.Province)
                    {
                        node.Checked = true;
                        break;
                    }
                }
            }

            trvProvice.AfterCheck += new TreeViewEventHandler(trvProvice_AfterCheck);
        }

        /// <summary>
        /// 初始化城市
        /// </summary>
        public void InitalCity(bool isInital, IList<Sys_sysDistrict> districtList)
        {
            // With isInital true the cities of the first province node are shown, so trvProvice
            // must hold a node; InitalView checks this first. A null or empty list leaves the city
            // tree empty.
            trvCity.Nodes.Clear();
            TreeView trv = new TreeView();
            if (isInital) //初始化时
            {
                //默认所有
                if (trvProvice.Nodes[0].Tag as Sys_sysDistrict != null)
                {
                    districtList = _dicProvinceToCity[(trvProvice.Nodes[0].Tag as Sys_sysDistrict).Id];
                }
            }
            if (districtList != null && districtList.Count > 0)
            {
                foreach (Sys_sysDistrict district in districtList)
                {
                    TreeNode node = new TreeNode();
                    node.Text = district.District;
                    node.Name = district.District;
                    node.Tag = district;
                    trvCity.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// 初始化已选中的市
        /// </summary>
        public void InitalSelectCity(IList<Bill_shipSorting> selectList)
        {
            // Cities are matched by name against each row's City, so one stored row ticks every
            // city node that has that name.
            trvCity.AfterCheck -= new TreeViewEventHandler(trvCity_AfterCheck);

            foreach (TreeNode node in trvCity.Nodes)
            {
                //当此区域在已选中的市里面时
                foreach (Bill_shipSorting bill in selectList)
                {
                    if (node.Name == bill.City)
                    {
                        node.Checked = true;
                        break;
                    }
                }
            }
            trvCity.AfterCheck += new TreeViewEventHandler(trvCity_AfterCheck);
        }

        /// <summary>
        /// 初始化地区
        /// </summary>
        public void InitalArea(bool isInital, IList<Sys_sysDistrict> districtList)
        {
            // Areas named "其它区" are never shown, though the check handlers can still queue their
            // ids from the dictionaries. With isInital true the first city's areas are used, and
            // nothing is loaded when the city tree is empty.
            trvArea.Nodes.Clear();
            TreeView trv = new TreeView();
            if (isInital) //初始化时
            {
                //默认所有
                if (trvCity.Nodes.Count > 0 && trvCity.Nodes[0].Tag as Sys_sysDistrict != null)
                {
                    districtList = _dicCityToArea[(trvCity.Nodes[0].Tag as Sys_sysDistrict).Id];
                }
            }
            if (districtList != null && districtList.Count > 0)
            {
                foreach (Sys_sysDistrict district in districtList)
                {
                    if (district.District != "其它区")
                    {
                        TreeNode node = new TreeNode();
                        node.Text = district.District;
                        node.Name = district.District;
                        node.Tag = district;
                        trvArea.Nodes.Add(node);
                    }
                }
            }
        }

        /// <summary>
        /// 初始化已选中的区
        /// </summary>
        public void InitalSelectArea(IList<Bill_shipSorting> selectList)
        {
            // Areas are matched by id against each row's Districtid rather than by name. Every
            // node's Tag must hold a Sys_sysDistrict, or reading its Id fails.
            trvArea.AfterCheck -= new TreeViewEventHandler(trvArea_AfterCheck);

            foreach (TreeNode node in trvArea.Nodes)
            {
                var district = node.Tag as Sys_sysDistrict;
                //当此区域在已选中的区里面时
                foreach (Bill_shipSorting bill in selectList)
                {
                    if (district.Id == bill.Districtid)
                    {
                        node.Checked = true;
                        break;
                    }
                }
            }
            trvArea.AfterCheck += new TreeViewEventHandler(trvArea_AfterCheck);
        }

        /// <summary>
        /// 设置全选状态
        /// </summary>
        /// <param name="treeView"></param>
        public void AllSelect(TreeView treeView)
        {
            // All three handlers are detached, not only the target tree's, so bulk ticking fires
            // no AfterCheck handler and the caller must update the pending lists itself. Each -=
            // followed by += leaves a single subscription, provided there was one before.
            trvProvice.AfterCheck -= new TreeViewEventHandler(trvProvice_AfterCheck);
            trvCity.AfterCheck -= new TreeViewEventHandler(trvCity_AfterCheck);
            trvArea.AfterCheck -= new TreeViewEventHandler(trvArea_AfterCheck);
            foreach (TreeNode node in (treeView.Nodes))
            {
                node.Checked = true;
            }
            trvProvice.AfterCheck += new TreeViewEventHandler(trvProvice_AfterCheck);
            trvCity.AfterCheck += new TreeViewEventHandler(trvCity_AfterCheck);
            trvArea.AfterCheck += new TreeViewEventHandler(trvArea_AfterCheck);
        }

        /// <summary>
        /// 设置全不选状态
        /// </summary>
        /// <param name="treeView"></param>
        public void NotAllSelect(TreeView treeView)
        {
            // Mirrors AllSelect, but unticks every node. Here too the caller updates the pending
            // lists.
            trvProvice.AfterCheck -= new TreeViewEventHandler(trvProvice_AfterCheck);
            trvCity.AfterCheck -= new TreeViewEventHandler(trvCity_AfterCheck);
            trvArea.AfterCheck -= new TreeViewEventHandler(trvArea_AfterCheck);
            foreach (TreeNode node in treeView.Nodes)
            {
                node.Checked = false;
            }
            trvProvice.AfterCheck += new TreeViewEventHandler(trvProvice_AfterCheck);
            trvCity.AfterCheck += new TreeViewEventHandler(trvCity_AfterCheck);
            trvArea.AfterCheck += new TreeViewEventHandler(trvArea_AfterCheck);
        }

        /// <summary>
        /// 省份选中项改完后触发
        /// </summary>
        private void trvProvice_AfterSelect(object sender, TreeViewEventArgs e)
        {
            //获取当前选中节点
            TreeNode selectNode = trvProvice.SelectedNode;
            // Selecting a province, as opposed to ticking it, rebuilds the city and area trees. It
            // then re-applies the pending ticks, so choices made under other provinces stay
            // visible.
            if (selectNode == null)
            {
                return;
            }
            Sys_sysDistrict currentDistrict = selectNode.Tag as Sys_sysDistrict;
            if (_methodName == "新增")
            {
                // Add mode filters against GetCountByCityName, which takes no company id. Cities
                // and areas matched by the rows returned for that name are left out whatever the
                // company.
                IList<Bill_shipSorting> selectList = new List<Bill_shipSorting>();
                //点击省加载市
                var cityList = _dicProvinceToCity[currentDistrict.Id];

                IList<Sys_sysDistrict> NewcityList = new List<Sys_sysDistrict>();
                IList<Sys_sysDistrict> NewareaList = new List<Sys_sysDistrict>();

                //选中省下的市区县是否都存在策略里,如果不存在,在查询的市级菜单项里
                for (int i = 0; i < cityList.Count; i++)
                {
                    IList<Sys_sysDistrict> temp = _dicCityToArea[cityList[i].Id];
                    selectList = Presenter.GetCountByCityName(cityList[i].District,_sysId);
                    // This follows the same rule as InitalView. A city with areas stays while its
                    // returned rows are fewer than its areas; a city without areas stays only when
                    // no rows come back.
                    if (temp != null && temp.Count > 0)
                    {
                        if (selectList != null && selectList.Count < temp.Count)
                        {
                            NewcityList.Add(cityList[i]);
                        }
                    }
                    else
                    {
                        if (selectList != null && selectList.Count <= 0)
                        {
                            NewcityList.Add(cityList[i]);
                        }
                    }
                }

                //选中市下的区是否都存在策略里,如果不存在,在查询的区域菜单项里。
                IList<Sys_sysDistrict> areaList = new List<Sys_sysDistrict>();
                if (NewcityList != null && NewcityList.Count > 0)
                {
                    areaList = _dicCityToArea[NewcityList[0].Id];
                    selectList = Presenter.GetCountByCityName(NewcityList[0].District, _sysId);
                }
                foreach (Sys_sysDistrict district in areaList)
                {
                    bool isExist = false;
                    foreach (Bill_shipSorting sorting in selectList)
                    {
                        if (district.Id == sorting.Districtid)
                        {
                            isExist = true;
                            break;
                        }
                    }
                    if (!isExist)
                    {
                        NewareaList.Add(district);
                    }
                }
                InitalCity(false, NewcityList);
                InitalArea(false, NewareaList);
                // Restores ticks queued under earlier selections. Areas in the pending-save list
                // are ticked first, and areas in the pending-remove list are unticked after them.
                foreach (TreeNode node in trvArea.Nodes)
                {
                    int districtId = ((Sys_sysDistrict)node.Tag).Id;
                    if (_needSaveDistrictId.Contains(districtId))
                    {
                        node.Checked = true;
                    }
               }

              

                foreach (TreeNode node in trvArea.Nodes)
                {
                    int districtId = ((Sys_sysDistrict)node.Tag).Id;
                    if (_needRemoveDistrictId.Contains(districtId))
                    {
                        node.Checked = false;
                    }
                }

                //设置市已选中
                var cityList2 = new List<int>();
                // A city node is ticked when any pending-save id that is not also pending removal
                // has that city as its parent. For example, a pending area 101 whose Parentid is
                // 10 ticks city 10. Each such id costs one GetDistrictById call.
                foreach (var saveDistrictId in _needSaveDistrictId)
                {
                    if (!_needRemoveDistrictId.Contains(saveDistrictId))
                    {
                        var districtEntity = ToolServer.BaseData.GetDistrictById(saveDistrictId);
                        if (!cityList2.Contains(districtEntity.Parentid))
                        {
                            cityList2.Add(districtEntity.Parentid);
                        }
                    }
                }
                foreach (TreeNode cityNode in trvCity.Nodes)
                {
                    int id = ((Sys_sysDistrict)cityNode.Tag).Id;
                    if (cityList2.Contains(id))
                    {
                        cityNode.Checked = true;
                    }
                }
            }
            else if (_methodName == "编辑")
            {
                //点击省加载市
                var cityList = _dicProvinceToCity[currentDistrict.Id];


                // Edit mode filters with GetCountByNotCityName and the company id. After
                // filtering, this company's stored rows tick cities and areas, and then
                // pending-save ids that are not pending removal add further ticks.
                IList<Sys_sysDistrict> NewcityList = new List<Sys_sysDistrict>();
                IList<Sys_sysDistrict> NewareaList = new List<Sys_sysDistrict>();

                //选中省下的市区县是否都存在策略里,如果不存在,在查询的市级菜单项里
                IList<Bill_shipSorting> selectList = new List<Bill_shipSorting>();
                for (int i = 0; i < cityList.Count; i++)
                {
                    IList<Sys_sysDistrict> temp = _dicCityToArea[cityList[i].Id];
                    selectList = Presenter.GetCountByNotCityName(cityList[i].District, _shipCompanyId, _sysId);
                    if (temp != null && temp.Count > 0)
                    {
                        if (selectList != null && selectList.Count < temp.Count)
                        {
                            NewcityList.Add(cityList[i]);
                        }
                    }
                    else
                    {
                        if (selectList != null && selectList.Count <= 0)
                        {
                            NewcityList.Add(cityList[i]);
                        }
                    }
                }

                //选中市下的区是否都存在策略里,如果不存在,在查询的区域菜单项里。
                IList<Sys_sysDistrict> areaList = new List<Sys_sysDistrict>();
                if (NewcityList != null && NewcityList.Count > 0)
                {
                    areaList = _dicCityToArea[NewcityList[0].Id];
                    selectList = Presenter.GetCountByNotCityName(NewcityList[0].District, _shipCompanyId, _sysId);
                }
                foreach (Sys_sysDistrict district in areaList)
                {
                    bool isExist = false;
                    foreach (Bill_shipSorting sorting in selectList)
                    {
                        if (district.Id == sorting.Districtid)
                        {
                            isExist = true;
                            break;
                        }
                    }
                    if (!isExist)
                    {
                        NewareaList.Add(district);
                    }
                }
                InitalCity(false, NewcityList);
                InitalArea(false, NewareaList);

                {
                    // This branch only adds ticks. An id pending removal keeps whatever tick
                    // InitalSelectArea gave it from the stored rows.
                    IList<Bill_shipSorting> newSelectList = Presenter.GetShipSortingsByCompanyId(_shipCompanyId, _sysId);
                    InitalSelectCity(newSelectList);
                    InitalSelectArea(newSelectList);

                    foreach (TreeNode node in trvArea.Nodes)
                    {
                        int districtId = ((Sys_sysDistrict)node.Tag).Id;
                        if (_needSaveDistrictId.Contains(districtId) && !_needRemoveDistrictId.Contains(districtId))
                        {
                            node.Checked = true;
                        }
                    }

                    //设置市已选中
                    var cityList2 = new List<int>();
                    foreach (var saveDistrictId in _needSaveDistrictId)
                    {
                        if (!_needRemoveDistrictId.Contains(saveDistrictId))
                        {
                            var districtEntity = ToolServer.BaseData.GetDistrictById(saveDistrictId);
                            if (!cityList2.Contains(districtEntity.Parentid))
                            {
                                cityList2.Add(districtEntity.Parentid);
                            }
                        }
                    }
                    foreach (TreeNode cityNode in trvCity.Nodes)
                    {
                        int id = ((Sys_sysDistrict)cityNode.Tag).Id;
                        if (cityList2.Contains(id))
                        {
                            cityNode.Checked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 城市选中项改完后触发
        /// </summary>
        private void trvCity_AfterSelect(object sender, TreeViewEventArgs e)
        {
            //获取当前选中节点
            TreeNode selectNode = trvCity.SelectedNode;
            if (selectNode == null)
            {
                return;
            }
            Sys_sysDistrict currentDistrict = selectNode.Tag as Sys_sysDistrict;

            //值集合
            IList<Bill_shipSorting> selectList = new List<Bill_shipSorting>();
            // Reloads only the area tree for the selected city, leaving out areas whose id matches
            // a returned row, and then restores the pending ticks. Add mode uses this first query;
            // edit mode replaces it with the company-aware query.
            selectList = Presenter.GetCountByCityName(currentDistrict.District, _sysId);

            IList<Sys_sysDistrict> areaList = new List<Sys_sysDistrict>();

            if (_methodName == "新增")
            {
                //点击市级加载地区
                var areaList1 = _dicCityToArea[currentDistrict.Id];

                //选中市级下的区是否都存在策略里,如果不存在,在查询的区域菜单项里
                for (int i = 0; i < areaList1.Count; i++)
                {
                    bool isExist = false;
                    foreach (Bill_shipSorting sorting in selectList)
                    {
                        if (areaList1[i].Id == sorting.Districtid)
                        {
                            isExist = true;
                            break;
                        }
                    }

                    if (!isExist)
                    {
                        areaList.Add(areaList1[i]);
                    }
                }

                // After filtering, areas pending save are ticked and then areas pending removal
                // are unticked, so the tree shows edits that are not yet saved.
                InitalArea(false, areaList);

                //之前修改的时候记录下修改的区
                foreach (TreeNode node in trvArea.Nodes)
                {
                    int districtId = ((Sys_sysDistrict)node.Tag).Id;
                    if (_needSaveDistrictId.Contains(districtId))
                    {
                        node.Checked = true;
                    }
                }

                foreach (TreeNode node in trvArea.Nodes)
                {
                    int districtId = ((Sys_sysDistrict)node.Tag).Id;
                    if (_needRemoveDistrictId.Contains(districtId))
                    {
                        node.Checked = false;
                    }
                }
            }
            else if (_methodName == "编辑")
            {
                selectList = Presenter.GetCountByNotCityName(currentDistrict.District, _shipCompanyId, _sysId);

                //点击市级加载地区
                var areaList1 = _dicCityToArea[currentDistrict.Id];
                for (int i = 0; i < areaList1.Count; i++)
                {
                    bool isExist = false;
                    foreach (Bill_shipSorting sorting in selectList)
                    {
                        if (areaList1[i].Id == sorting.Districtid)
                        {
                            isExist = true;
                            break;
                        }
                    }

                    if (!isExist)
                    {
                        areaList.Add(areaList1[i]);
                    }
                }

                InitalArea(false, areaList);

                {
                    //针对area处理，设置picked为true
                    IList<Bill_shipSorting> newList = Presenter.GetShipSortingsByCompanyId(_shipCompanyId, _sysId);
                    // Stored rows for this company tick areas first, and then pending ticks and
                    // unticks override them, so unsaved changes take precedence over what is
                    // stored.
                    InitalSelectArea(newList);

                    foreach (TreeNode node in trvArea.Nodes)
                    {
                        int districtId = ((Sys_sysDistrict)node.Tag).Id;
                        if (_needSaveDistrictId.Contains(districtId))
                        {
                            node.Checked = true;
                        }
                    }

                    foreach (TreeNode node in trvArea.Nodes)
                    {
                        int districtId = ((Sys_sysDistrict)node.Tag).Id;
                        if (_needRemoveDistrictId.Contains(districtId))
                        {
                            node.Checked = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 保存方法
        /// 需注意'其它区'的存在，添加时会自动添加其它区，选中市下所有的区时，也算选中市下的其它区，因为两者保存服务器都是一样的
        /// systemdistrict里的id,如果修改为选其它区则会自动保存相应的市或者省
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The message is chosen from _saveSucceeded as it stands when Excute returns. Save
            // clears the flag, and StartSave sets it only when SaveSort returns without throwing.
            ExcuteUseProgessBar.Excute("保存", Save);
            if (_saveSucceeded)
            {
                XtraMessageBox.Show("保存策略成功！", "提示");
            }
            else
            {
                XtraMessageBox.Show("保存策略失败！", "提示");
            }
                              
        }
        /// <summary>
        /// 保存操作
        /// </summary>
        public string Save(params object[] parms)
        {
            // Runs the save on one background thread and blocks until that thread sets its handle.
            // Resetting the flag first keeps an earlier success from being reported for this
            // attempt.
            _saveSucceeded = false;
            _waits = new List<EventWaitHandle>(); //等待列表

            Dictionary<EventWaitHandle, string> waitDic = new Dictionary<EventWaitHandle, string>();

            //生成等待句柄
            ManualResetEvent waitHe = new ManualResetEvent(false);
            //增加一个等待
            _waits.Add(waitHe);
            //方便线程通知
            waitDic.Add(waitHe, "");//加入等待队列
            //启动线程
            Thread t1 = new Thread(new ParameterizedThreadStart(StartSave)) { IsBackground = true };
            // The dictionary maps each handle to a string. StartSave sets each handle once its
            // work for that entry is done.
            t1.Start(waitDic);

            if (_waits.Count > 0)
            {
                //等待所有线程完成，才退出
                WaitAllThreadListClose(_waits);
            }
            return "";
        }

        public void StartSave(object item)
        {
            foreach (KeyValuePair<EventWaitHandle, string> waitItem in item as Dictionary<EventWaitHandle, string>)
            {
                string companyName = _companyName;
                int companyId = _shipCompanyId;
                // Level is written on every row. Add mode takes one more than Presenter's maximum
                // for this system, so a maximum of 4 gives 5. Edit mode reuses the first stored
                // row's level. In any other case, including edit mode with no stored rows, it
                // stays 0.
                int level = 0;

                if (_methodName == "新增")
                {
                    level = Presenter.GetMaxLevel(_sysId) + 1;
                }
                else if (_methodName == "编辑")
                {
                    IList<Bill_shipSorting> _list = Presenter.GetShipSortingsByCompanyId(companyId, _sysId);
                    if (_list != null && _list.Count > 0)
                    {
                        level = _list[0].Level;
                    }
                }

                // A failure while building or saving is written to the log and not rethrown. The
                // pending lists are then kept and the handle is still set afterwards.
                try
                {
                    //创建对象列表
                    List<Bill_shipSorting> appendList = AppendList(level, companyName, companyId);
                    //修改保存时增加syId
                    Presenter.SaveSort(appendList, companyId, companyName, _sysId);
                    _saveSucceeded = true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("保存策略失败：" + ex.Message);
                }

                // The pending lists are reset once a save has succeeded, so the next save sends
                // only new ticks.
                if (_saveSucceeded)
                {
                    _needSaveDistrictId = new List<int>();
                    _needRemoveDistrictId = new List<int>();
                }
               
                // Setting the handle before the thread is aborted releases the waiting Save. The
                // abort then ends the thread, so the loop never reaches a second entry.
                waitItem.Key.Set();
                Thread.CurrentThread.Abort(); //杀死当前线程
            }
        }

        /// <summary>
        /// 创建保存列表
        /// </summary>
        private List<Bill_shipSorting> AppendList(int level, string companyName, int companyId)
        {
            // Walks every province in _districtList, then its cities and their areas, and emits
            // one row for each id found in a pending list. Ids to save get the current SysId, and
            // ids to remove get -1. Every handler takes an id out of one list whenever it adds it
            // to the other, so each id yields at most one row.
            var appendList = new List<Bill_shipSorting>();
            foreach (Sys_sysDistrict district in _districtList)//省级
            {
                int provinceDistrictId = district.Id;
                var cityList = _dicProvinceToCity[provinceDistrictId];//获取该省份下的所有市级地区
                // Rows come only from ids reached through a listed province's cities. An id queued
                // for a province itself, or one under a province that is absent from
                // _districtList, produces no row.
                if (cityList != null && cityList.Count > 0)
                {
                    foreach (Sys_sysDistrict district1 in cityList)//市级
                    {
                        int cityDistrictId = district1.Id;
                        var areaList = _dicCityToArea[cityDistrictId];//获取该市级下所有区县级地区
                        // A city with no areas is emitted under its own id with an empty Area.
                        if (areaList == null || areaList.Count <= 0)
                        {
                            if (_needSaveDistrictId.Contains(cityDistrictId))
                            {
                                appendList.Add(new Bill_shipSorting()
                                {
                                    SysId = _sysId,
                                    Province = district.District,
                                    City = district1.District,
                                    Area = "",
                                    Districtid = cityDistrictId,
                                    Level = level,
                                    ShipCompany = companyName,
                                    ShipCompanyId = companyId
                                });
                            }
                            if (_needRemoveDistrictId.Contains(cityDistrictId))
                            {
                                appendList.Add(new Bill_shipSorting()
                                {
                                    SysId = -1,
                                    Province = district.District,
                                    City = district1.District,
                                    Area = "",
                                    Districtid = cityDistrictId,
                                    Level = level,
                                    ShipCompany = companyName,
                                    ShipCompanyId = companyId
                                });
                            }
                        }
                        foreach (Sys_sysDistrict district2 in areaList)
                        {
                            if (_needSaveDistrictId.Contains(district2.Id))
                            {
                                appendList.Add(new Bill_shipSorting()
                                {
                                    SysId = _sysId,
                                    Province = district.District,
                                    City = district1.District,
                                    Area = district2.District,
                                    Districtid = district2.Id,
                                    Level = level,
                                    ShipCompany = companyName,
                                    ShipCompanyId = companyId
                                });
                            }
                            if (_needRemoveDistrictId.Contains(district2.Id))
                            {
                                appendList.Add(new Bill_shipSorting()
                                {
                                    SysId = -1,
                                    Province = district.District,
                                    City = district1.District,
                                    Area = district2.District,
                                    Districtid = district2.Id,
                                    Level = level,
                                    ShipCompany = companyName,
                                    ShipCompanyId = companyId
                                });
                            }
                        }
                    }
                }
            }
            return appendList;
        }

        /// <summary>
        /// 等待所有在线程列表中的线程关闭
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so larger lists are split into
            // batches of 64 that are waited on one after another. For example, 130 handles give
            // two full batches, 0-63 and 64-127, plus a remainder of 2 (handles 128-129) stored
            // under key 3.
            Dictionary<int, List<EventWaitHandle>> dicWaitHandle = new Dictionary<int, List<EventWaitHandle>>();

            //解决.NET WaitAll方法一次只能支持最大线程等待64个的解决方案
            if ((waits.Count / 64) > 0)
            {
                // Exactly 64 handles also take this path, as one full batch with no remainder.
                int count = waits.Count / 64;//可分份数
                int remainder = 0;
                for (int i = 0; i < count; i++)
                {
                    var tempHandles = new List<EventWaitHandle>();
                    int handleCount = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        tempHandles.Add(waits[j]);
                        handleCount++;
                    }
                    dicWaitHandle.Add(i, tempHandles);
                }
                if ((waits.Count % 64) > 0)
                {
                    remainder = (waits.Count - (count * 64));
                }
                if (remainder > 0)
                {
                    var tempHandles = new List<EventWaitHandle>();
                    int handleCount = 0;
                    for (int j = 0; j < remainder; j++)
                    {
                        tempHandles.Add(waits[count * 64 + j]);
                        handleCount++;
                    }
                    // The remainder uses key count + 1 rather than count. The keys only need to be
                    // distinct.
                    dicWaitHandle.Add((count + 1), tempHandles);
                }

                foreach (KeyValuePair<int, List<EventWaitHandle>> item in dicWaitHandle)
                {
                    if (item.Value.Count > 0)
                    {
                        WaitHandle[] handles = item.Value.ToArray();
                        WaitHandle.WaitAll(handles);
                    }
                }
            }
            else
            {
                // Fewer than 64 handles, including Save's single handle, are waited on in one
                // call.
                WaitHandle[] handles = waits.ToArray();
                WaitHandle.WaitAll(handles);
            }
        }

        /// <summary>
        /// 关闭方法
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Pending ticks are discarded before closing. SortingSetView_FormClosing clears them
            // again, so closing by any route drops changes that were not saved.
            _needSaveDistrictId = new List<int>();
            _needRemoveDistrictId = new List<int>();
            Close();
        }

        /// <summary>
        /// 省级选中项触发事件
        /// </summary>
        private void trvProvice_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Ticking a province queues every uncovered area under it, not just the areas shown.
            // _isFirst mutes this handler during InitalView, while AllSelect and NotAllSelect
            // detach it instead.
            if (_isFirst)
            {
                return;
            }

            //获取当前选中节点
            TreeNode node = e.Node;
            if (node == null)
            {
                return;
            }
            Sys_sysDistrict currentDistrict = node.Tag as Sys_sysDistrict;
            if (_methodName == "新增")
            {
                IList<Bill_shipSorting> selectList = new List<Bill_shipSorting>();

                //点击省加载市
                var cityList1 = _dicProvinceToCity[currentDistrict.Id];

                IList<Sys_sysDistrict> cityList = new List<Sys_sysDistrict>();
                IList<Sys_sysDistrict> areaList = new List<Sys_sysDistrict>();

                if (cityList1.Count > 0)
                {
                    //选中省下的市区县是否都存在策略里,如果不存在,在查询的市级菜单项里
                    for (int i = 0; i < cityList1.Count; i++)
                    {
                        selectList = Presenter.GetCountByCityName(cityList1[i].District, _sysId);
                        IList<Sys_sysDistrict> temp = _dicCityToArea[cityList1[i].Id];
                        if (temp != null && temp.Count > 0)
                        {
                            if (selectList != null && selectList.Count < temp.Count)
                            {
                                cityList.Add(cityList1[i]);
                            }
                        }
                        else
                        {
                            // A city without areas that has returned rows is added once for every
                            // row whose City differs from its name, so it can appear several times
                            // or not at all. With no rows, or a null result, it is added once.
                            if (selectList != null && selectList.Count > 0)
                            {
                                foreach (Bill_shipSorting sorting in selectList)
                                {
                                    if (cityList1[i].District != sorting.City)
                                    {
                                        cityList.Add(cityList1[i]);
                                    }
                                }
                            }
                            else
                            {
                                cityList.Add(cityList1[i]);
                            }
                        }
                    }

                    //选中市下的区是否都存在策略里,如果不存在,在查询的区域菜单项里。
                    IList<Sys_sysDistrict> newAreaList = new List<Sys_sysDistrict>();
                    // i2 counts the listed cities so that only the first city's uncovered areas go
                    // into the area tree. The uncovered areas of every listed city are still
                    // queued by the province's new check state. For example, with cities A and B
                    // listed, only A's areas are shown, but both A's and B's are queued.
                    int i2 = 0;
                    if (cityList != null && cityList.Count > 0)
                    {
                        foreach (Sys_sysDistrict city in cityList)
                        {
                            i2++;
                            newAreaList = _dicCityToArea[city.Id];
                            selectList = Presenter.GetCountByCityName(city.District, _sysId);
                            if (newAreaList != null && newAreaList.Count > 0)
                            {
                                for (int i = 0; i < newAreaList.Count; i++)
                                {
                                    bool isExist = false;
                                    foreach (Bill_shipSorting sorting in selectList)
                                    {
                                        if (newAreaList[i].Id == sorting.Districtid)
                                        {
                                            isExist = true;
                                            break;
                                        }
                                    }
                                    if (!isExist)
                                    {
                                        if (i2 == 1)
                                        {
                                            areaList.Add(newAreaList[i]);
                                        }
                                        // Each queue step adds the id to one list and takes it out
                                        // of the other, which keeps the two lists disjoint.
                                        if (node.Checked)
                                        {
                                            if (!_needSaveDistrictId.Contains(newAreaList[i].Id))
                                            {
                                                _needSaveDistrictId.Add(newAreaList[i].Id);
                                            }
                                            if (_needRemoveDistrictId.Contains(newAreaList[i].Id))
                                            {
                                                _needRemoveDistrictId.Remove(newAreaList[i].Id);
                                            }
                                        }
                                        else
                                        {
                                            if (!_needRemoveDistrictId.Contains(newAreaList[i].Id))
                                            {
                                                _needRemoveDistrictId.Add(newAreaList[i].Id);
                                            }
                                            if (_needSaveDistrictId.Contains(newAreaList[i].Id))
                                            {
                                                _needSaveDistrictId.Remove(newAreaList[i].Id);
                                            }
                                        }
                                    }
                                }
                            }
                            //如果此地区不含有任何子地区，则加入省选中编辑状态信息
                            else
                            {
                                // A listed city with no areas is queued under its own id.
                                if (node.Checked)
                                {
                                    if (!_needSaveDistrictId.Contains(city.Id))
                                    {
                                        _needSaveDistrictId.Add(city.Id);
                                    }
                                    if (_needRemoveDistrictId.Contains(city.Id))
                                    {
                                        _needRemoveDistrictId.Remove(city.Id);
                                    }
                                }
                                else
                                {
                                    if (!_needRemoveDistrictId.Contains(city.Id))
                                    {
                                        _needRemoveDistrictId.Add(city.Id);
                                    }
                                    if (_needSaveDistrictId.Contains(city.Id))
                                    {
                                        _needSaveDistrictId.Remove(city.Id);
                                    }
                                }
                            }
                        }
                    }

                    // The trees are rebuilt and then all ticked or all unticked with the handlers
                    // detached, because the queueing above already covers those nodes.
                    InitalCity(false, cityList);
                    InitalArea(false, areaList);

                    if (node.Checked)
                    {
                        AllSelect(trvCity);
                        AllSelect(trvArea);
                    }
                    else
                    {
                        NotAllSelect(trvCity);
                        NotAllSelect(trvArea);
                    }
                }
                //如果此地区不含有任何子地区，则加入省选中编辑状态信息
                else
                {
                    // A province with no cities is queued under its own id.
                    if (node.Checked)
                    {
                        if (!_needSaveDistrictId.Contains(currentDistrict.Id))
                        {
                            _needSaveDistrictId.Add(currentDistrict.Id);
                        }
                        if (_needRemoveDistrictId.Contains(currentDistrict.Id))
                        {
                            _needRemoveDistrictId.Remove(currentDistrict.Id);
                        }
                    }
                    else
                    {
                        if (!_needRemoveDistrictId.Contains(currentDistrict.Id))
                        {
                            _needRemoveDistrictId.Add(currentDistrict.Id);
                        }
                        if (_needSaveDistrictId.Contains(currentDistrict.Id))
                        {
                            _needSaveDistrictId.Remove(currentDistrict.Id);
                        }
                    }
                }
            }
            else if (_methodName == "编辑")
            {
                // Edit mode applies no filter. It shows all the province's cities and the first
                // city's areas, and queues every area of every city, or the city's own id when it
                // has no areas. For example, ticking a province whose two cities have 3 and 0
                // areas queues the 3 area ids and the second city's id.
                var cityList = _dicProvinceToCity[currentDistrict.Id];
                // areaList is null when the province has no cities, and it is used only inside the
                // branch that requires cities.
                var areaList = cityList.Count > 0 ? _dicCityToArea[cityList[0].Id] : null;
                if (cityList.Count > 0)
                {
                    #region 初始化编辑类型点击的信息

                    {
                        InitalCity(false, cityList);
                        InitalArea(false, areaList);

                        if (!_dicProvinceShow.ContainsKey(currentDistrict.Id))
                        {
                            _dicProvinceShow.Add(currentDistrict.Id, "all");
                        }
                        if (node.Checked)
                        {
                            AllSelect(trvCity);
                            AllSelect(trvArea);
                            foreach (Sys_sysDistrict district in cityList)
                            {
                                IList<Sys_sysDistrict> list = _dicCityToArea[district.Id];
                                if (list != null && list.Count > 0)
                                {
                                    foreach (Sys_sysDistrict district2 in list)
                                    {
                                        if (!_needSaveDistrictId.Contains(district2.Id))
                                        {
                                            _needSaveDistrictId.Add(district2.Id);
                                        }
                                        if (_needRemoveDistrictId.Contains(district2.Id))
                                        {
                                            _needRemoveDistrictId.Remove(district2.Id);
                                        }
                                    }
                                }
                                else
                                {
                                    if (!_needSaveDistrictId.Contains(district.Id))
                                    {
                                        _needSaveDistrictId.Add(district.Id);
                                    }
                                    if (_needRemoveDistrictId.Contains(district.Id))
                                    {
                                        _needRemoveDistrictId.Remove(district.Id);
                                    }
                                }
                            }
                        }
                        else
                        {
                            NotAllSelect(trvCity);
                            NotAllSelect(trvArea);
                            foreach (Sys_sysDistrict district in cityList)
                            {
                                IList<Sys_sysDistrict> list = _dicCityToArea[district.Id];
                                if (list != null && list.Count > 0)
                                {
                                    foreach (Sys_sysDistrict district2 in list)
                                    {
                                        if (!_needRemoveDistrictId.Contains(district2.Id))
                                        {
                                            _needRemoveDistrictId.Add(district2.Id);
                                        }
                                        if (_needSaveDistrictId.Contains(district2.Id))
                                        {
                                            _needSaveDistrictId.Remove(district2.Id);
                                        }
                                    }
                                }
                                else
                                {
                                    if (!_needRemoveDistrictId.Contains(district.Id))
                                    {
                                        _needRemoveDistrictId.Add(district.Id);
                                    }
                                    if (_needSaveDistrictId.Contains(district.Id))
                                    {
                                        _needSaveDistrictId.Remove(district.Id);
                                    }
                                }
                            }
                        }
                    }

                    #endregion
                }
                //如果此地区不含有任何子地区，则加入省选中编辑状态信息
                else
                {
                    if (node.Checked)
                    {
                        if (!_needSaveDistrictId.Contains(currentDistrict.Id))
                        {
                            _needSaveDistrictId.Add(currentDistrict.Id);
                        }
                        if (_needRemoveDistrictId.Contains(currentDistrict.Id))
                        {
                            _needRemoveDistrictId.Remove(currentDistrict.Id);
                        }
                    }
                    else
                    {
                        if (!_needRemoveDistrictId.Contains(currentDistrict.Id))
                        {
                            _needRemoveDistrictId.Add(currentDistrict.Id);
                        }
                        if (_needSaveDistrictId.Contains(currentDistrict.Id))
                        {
                            _needSaveDistrictId.Remove(currentDistrict.Id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 市级选中项触发事件
        /// </summary>
        private void trvCity_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (_isFirst)
            {
                return;
            }

            //获取当前选中节点
            TreeNode node = e.Node;
            if (node == null)
            {
                return;
            }
            Sys_sysDistrict currentDistrict = node.Tag as Sys_sysDistrict;
            if (_methodName == "新增")
            {
                //点击市触发加载区
                var areaList = _dicCityToArea[currentDistrict.Id];

                // Add mode shows and queues only the city's areas whose id matches no row returned
                // by GetCountByCityName. Edit mode below shows and queues all of the city's areas.
                // In both modes a city with no areas is queued under its own id.
                if (areaList.Count > 0)
                {
                    IList<Bill_shipSorting> selectList = new List<Bill_shipSorting>();
                    selectList = Presenter.GetCountByCityName(currentDistrict.District, _sysId);

                    IList<Sys_sysDistrict> newAreaList = new List<Sys_sysDistrict>();
                    for (int i = 0; i < areaList.Count; i++)
                    {
                        bool isExist = false;
                        foreach (Bill_shipSorting sorting in selectList)
                        {
                            if (areaList[i].Id == sorting.Districtid)
                            {
                                isExist = true;
                                break;
                            }
                        }
                        if (!isExist)
                        {
                            newAreaList.Add(areaList[i]);
                        }
                    }

                    InitalArea(false, newAreaList);

                    if (node.Checked)
                    {
                        AllSelect(trvArea);

                        foreach (Sys_sysDistrict district in newAreaList)
                        {
                            if (!_needSaveDistrictId.Contains(district.Id))
                            {
                                _needSaveDistrictId.Add(district.Id);
                            }
                            if (_needRemoveDistrictId.Contains(district.Id))
                            {
                                _needRemoveDistrictId.Remove(district.Id);
                            }
                        }
                    }
                    else
                    {
                        NotAllSelect(trvArea);
                        foreach (Sys_sysDistrict district in newAreaList)
                        {
                            if (!_needRemoveDistrictId.Contains(district.Id))
                            {
                                _needRemoveDistrictId.Add(district.Id);
                            }
                            if (_needSaveDistrictId.Contains(district.Id))
                            {
                                _needSaveDistrictId.Remove(district.Id);
                            }
                        }
                    }
                }
                //如果此城市不含有任何子地区，则加入市选中编辑状态信息
                else
                {
                    if (node.Checked)
                    {
                        if (!_needSaveDistrictId.Contains(currentDistrict.Id))
                        {
                            _needSaveDistrictId.Add(currentDistrict.Id);
                        }
                        if (_needRemoveDistrictId.Contains(currentDistrict.Id))
                        {
                            _needRemoveDistrictId.Remove(currentDistrict.Id);
                        }
                    }
                    else
                    {
                        if (!_needRemoveDistrictId.Contains(currentDistrict.Id))
                        {
                            _needRemoveDistrictId.Add(currentDistrict.Id);
                        }
                        if (_needSaveDistrictId.Contains(currentDistrict.Id))
                        {
                            _needSaveDistrictId.Remove(currentDistrict.Id);
                        }
                    }
                }
            }
            else if (_methodName == "编辑")
            {
                //点击市触发加载区
                var areaList = _dicCityToArea[currentDistrict.Id];

                // The city is recorded before the area check, so cities without areas are recorded
                // too.
                if (!_dicCityShow.ContainsKey(currentDistrict.Id))
                {
                    _dicCityShow.Add(currentDistrict.Id, "all");//默认只是点击了市
                }

                if (areaList.Count > 0)
                {
                    InitalArea(false, areaList);

                    if (node.Checked)
                    {
                        AllSelect(trvArea);
                        foreach (Sys_sysDistrict district in areaList)
                        {
                            if (!_needSaveDistrictId.Contains(district.Id))
                            {
                                _needSaveDistrictId.Add(district.Id);
                            }
                            if (_needRemoveDistrictId.Contains(district.Id))
                            {
                                _needRemoveDistrictId.Remove(district.Id);
                            }
                        }
                    }
                    else
                    {
                        NotAllSelect(trvArea);
                        foreach (Sys_sysDistrict district in areaList)
                        {
                            if (!_needRemoveDistrictId.Contains(district.Id))
                            {
                                _needRemoveDistrictId.Add(district.Id);
                            }
                            if (_needSaveDistrictId.Contains(district.Id))
                            {
                                _needSaveDistrictId.Remove(district.Id);
                            }
                        }
                    }
                }
                //如果此城市不含有任何子地区，则加入市选中编辑状态信息
                else
                {
                    if (node.Checked)
                    {
                        if (!_needSaveDistrictId.Contains(currentDistrict.Id))
                        {
                            _needSaveDistrictId.Add(currentDistrict.Id);
                        }
                        if (_needRemoveDistrictId.Contains(currentDistrict.Id))
                        {
                            _needRemoveDistrictId.Remove(currentDistrict.Id);
                        }
                    }
                    else
                    {
                        if (!_needRemoveDistrictId.Contains(currentDistrict.Id))
                        {
                            _needRemoveDistrictId.Add(currentDistrict.Id);
                        }
                        if (_needSaveDistrictId.Contains(currentDistrict.Id))
                        {
                            _needSaveDistrictId.Remove(currentDistrict.Id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 地区选中项触发事件
        /// </summary>
        private void trvArea_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (_isFirst)
            {
                return;
            }

            //获取当前选中节点
            TreeNode node = e.Node;
            if (node == null)
            {
                return;
            }
            Sys_sysDistrict currentDistrict = node.Tag as Sys_sysDistrict;
            // An area tick or untick moves just this id between the two lists. It does not depend
            // on the mode and does not touch the city or province trees.
            if (node.Checked)
            {

                if (!_needSaveDistrictId.Contains(currentDistrict.Id))
                {
                    _needSaveDistrictId.Add(currentDistrict.Id);
                }
                if (_needRemoveDistrictId.Contains(currentDistrict.Id))
                {
                    _needRemoveDistrictId.Remove(currentDistrict.Id);
                }
            }
            else
            {
                if (!_needRemoveDistrictId.Contains(currentDistrict.Id))
                {
                    _needRemoveDistrictId.Add(currentDistrict.Id);
                }
                if (_needSaveDistrictId.Contains(currentDistrict.Id))
                {
                    _needSaveDistrictId.Remove(currentDistrict.Id);
                }
            }
        }

        private void SortingSetView_FormClosing(object sender, FormClosingEventArgs e)
        {
            _needSaveDistrictId = new List<int>();
            _needRemoveDistrictId = new List<int>();
        }

        private void cmbShipCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 处理接收数据方法
        /// </summary>
        /// <param name="obj">数据包</param>
        /// <returns>返回处理结果</returns>
        public object LoadData(params object[] obj)
        {
            // Expects the mode, company id and company name at indexes 0 to 2; a shorter array
            // throws inside the try and is logged. Control work is marshalled to the UI thread
            // through Invoke when needed. The method returns true on success and an empty string
            // on failure, so callers tell the two apart by type.
            try
            {
                string methodName = DataConvert.ToString(obj[0]);
                int shipCompanyId = DataConvert.ToInt(obj[1]);
                string companyName = DataConvert.ToString(obj[2]);

                if (InvokeRequired)
                {
                    InvokeLoadData invokeLoad = new InvokeLoadData(InvokeInitalView);
                    Invoke(invokeLoad, new object[] { methodName, shipCompanyId, companyName });
                }
                else
                {
                    InvokeInitalView(methodName, shipCompanyId, companyName);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Resets _isFirst because InitalView sets it before work that may throw. If it
                // stayed true, every AfterCheck handler would keep returning early.
                _isFirst = false;
                Log.WriteLog("初始化策略视图失败：" + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// 初始化视图
        /// </summary>
        /// <param name="methodName">操作方式</param>
        /// <param name="shipCompanyId">快递公司id</param>
        private object InvokeInitalView(string methodName, int shipCompanyId, string companyName)
        {
            // Passes -1 as the system id so InitalView keeps the _sysId stored by LoadData(string,
            // ...).
            InitalView(methodName, shipCompanyId, companyName, -1);
            return "";
        }

        private delegate void InvokeLoad(object obj);
        /// <summary>
        /// Matches InitvokeInitalView's signature so LoadData can pass it to Control.Invoke.
        /// </summary>
        private delegate object InvokeLoadData(string methodName, int shipCompanyId, string companyName);

        private int _updateshipCompanyId;

        private string _updatecompanyName = string.Empty;

        private List<EventWaitHandle> _waits;

        /// <summary>
        /// Written by the save thread and read by btnSave_Click after Save has waited on that
        /// thread's handle.
        /// </summary>
        private bool _saveSucceeded;

        /// <summary>
        /// System id sent with every Presenter query and written on rows to save. LoadData sets it,
        /// and InitalView sets it when given a non-negative value.
        /// </summary>
        private int _sysId;

        private void SortingSetView_Load(object sender, EventArgs e)
        {
            // Preselects the company given to LoadData; when this changes the selection,
            // SelectedValueChanged fires and builds the trees. The id is passed as a string, so it
            // selects an item only if that item's Value compares equal to the string.
            if (_updateshipCompanyId > 0)
            {
                this.cmbShipCompany.SelectedValue = DataConvert.ToString(_updateshipCompanyId);
            }
        }

        private void cmbShipCompany_SelectedValueChanged(object sender, EventArgs e)
        {
            // Each company change takes the hierarchy from Presenter's properties before the trees
            // are rebuilt.
            _districtList = this.Presenter.districtList;
            _dicProvinceToCity = this.Presenter.dicProvinceToCity;
            _dicCityToArea = this.Presenter.dicCityToArea;

            InitTree();
        }

        /// <summary>
        /// 初始化树;加载相关企业数据，并处理相关要筛选的地区信息
        /// </summary>
        public void InitTree()
        {
            // Trees and pending ticks are cleared before the selection is checked, so an invalid
            // selection leaves empty trees behind the message box.
            Initparams();

            string tempMethod = "新增";
            // A null, empty or "-1" selected value counts as no company chosen.
            if (cmbShipCompany.SelectedValue == null || string.IsNullOrEmpty(cmbShipCompany.SelectedValue.ToString()) || cmbShipCompany.SelectedValue.ToString() == "-1")
            {
                MessageBox.Show("请先选择快递公司！");
                return;
            }
            // Edit mode is chosen when Presenter returns any stored row for this company and
            // system. A mode passed to LoadData overrides this once.
            IList<Bill_shipSorting> Appearance = Presenter.GetShipSortingsByCompanyId(DataConvert.ToInt(cmbShipCompany.SelectedValue.ToString()),_sysId);
            if (Appearance != null && Appearance.Count > 0)
            {
                tempMethod = "编辑";
            }

            if (!string.IsNullOrEmpty(_Method))
            {
                tempMethod = _Method;
                _Method = string.Empty;
            }

            // The object array binds to the params overload, which reaches InitalView with a
            // system id of -1.
            LoadData(new object[] { tempMethod, DataConvert.ToInt(cmbShipCompany.SelectedValue.ToString()), cmbShipCompany.Text });
        }
    }
}
