/*
 * Connects a SortingSetView dialog to an IShipSortingService. It builds and caches a three-level
 * district tree, hands that tree to the view, and forwards nearly every query and save straight to
 * the service. Call Start(methodName, shipCompanyId, companyName, sysid) first to fill the view,
 * then Start(int) to show it as a dialog. Start(int) disposes the view and drops it, so each later
 * cycle needs the first Start again before the dialog is shown. The district cache persists across
 * cycles, but the view does not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.DbEntity;
using System.Data;
using Jalrero.OrderCommon.DzmdInfo.Bll;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.DzmdInfo.Common;
using System.Windows.Forms;
using Renrafen.CommonUtil;
namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class SortingSetPresenter : ISortingSetPresenter
    {
        /// <summary>
        /// Receives all data work and is set only by the constructor; it is not null-checked before
        /// use.
        /// </summary>
        IShipSortingService _shipSortingService;
        /// <summary>
        /// Created lazily by the View getter and cleared after the dialog closes.
        /// </summary>
        SortingSetView _View;

        public SortingSetPresenter(IShipSortingService shipSortingService)
        {
            _shipSortingService = shipSortingService;
        }
        public SortingSetView View
        {
            // The first read creates the view and points its Presenter back here, so the view can
            // call this presenter. A view assigned through the setter skips that wiring, so its
            // Presenter must be set by whoever assigns it.
            get
            {
                if (_View == null)
                {
                    _View = new SortingSetView();
                    _View.Presenter = this;
                }
                return _View;
            }
            set { _View = value; }
        }
        /// <summary>
        /// Holds the top-level districts (those under parent id 0), filled by InitalDistrictDic. It
        /// stays empty until then, and an empty or null value makes the next InitalDistrictDic
        /// reload everything.
        /// </summary>
        IList<Sys_sysDistrict> _districtList = new List<Sys_sysDistrict>();


        public IList<Sys_sysDistrict> districtList
        {
            // Builds a new list of new Sys_sysDistrict objects copied field by field, so a caller
            // editing the result leaves the cache unchanged. The setter, by contrast, stores the
            // given list as is.
            get
            {
                IList<Sys_sysDistrict> arrlist = new List<Sys_sysDistrict>();
                foreach (Sys_sysDistrict _dist in _districtList)
                {
                    arrlist.Add(new Sys_sysDistrict { Del = _dist.Del, District = _dist.District, Districtcode = _dist.Districtcode, Id = _dist.Id, Levels = _dist.Levels, Modifytime = _dist.Modifytime, Orders = _dist.Orders,Parent = _dist.Parent,Parentid = _dist.Parentid,Sysid = _dist.Sysid, Ver = _dist.Ver });
                }
                return arrlist;
            }
            set { _districtList = value; }
        }
        /// <summary>
        /// Keyed by the Id of a top-level district; each value is that district's direct children.
        /// </summary>
        Dictionary<int, IList<Sys_sysDistrict>> _dicProvinceToCity = new Dictionary<int, IList<Sys_sysDistrict>>();


        public Dictionary<int, IList<Sys_sysDistrict>> dicProvinceToCity
        {
            // Both the dictionary and every inner list are rebuilt with copied objects. If the
            // setter stores null, this foreach throws a NullReferenceException.
            get
            {
                Dictionary<int, IList<Sys_sysDistrict>> dic = new Dictionary<int, IList<Sys_sysDistrict>>();
                foreach (KeyValuePair<int,IList<Sys_sysDistrict>> sysDistrict in _dicProvinceToCity)
                {
                    IList<Sys_sysDistrict> _list = new List<Sys_sysDistrict>();
                    foreach (Sys_sysDistrict _dist in sysDistrict.Value)
                    {
                        _list.Add(new Sys_sysDistrict { Del=_dist.Del,District = _dist.District,Districtcode=_dist.Districtcode,Id=_dist.Id,Levels=_dist.Levels ,
                            Modifytime = _dist.Modifytime,Orders = _dist.Orders,Parent=_dist.Parent,Parentid=_dist.Parentid,Sysid=_dist.Sysid,Ver=_dist.Ver});
                    }
                    dic.Add(sysDistrict.Key,_list);
                }
                return dic;
            }
            set { _dicProvinceToCity = value; }
        }

        /// <summary>
        /// Keyed by the Id of a second-level district; each value is that district's direct
        /// children.
        /// </summary>
        Dictionary<int, IList<Sys_sysDistrict>> _dicCityToArea = new Dictionary<int, IList<Sys_sysDistrict>>();

        public Dictionary<int, IList<Sys_sysDistrict>> dicCityToArea
        {
            // Uses the same copying as dicProvinceToCity, so callers cannot change the cached
            // lists through the result.
            get
            {
                Dictionary<int, IList<Sys_sysDistrict>> dic = new Dictionary<int, IList<Sys_sysDistrict>>();
                foreach (KeyValuePair<int, IList<Sys_sysDistrict>> sysDistrict in _dicCityToArea)
                {
                    IList<Sys_sysDistrict> _list = new List<Sys_sysDistrict>();
                    foreach (Sys_sysDistrict _dist in sysDistrict.Value)
                    {
                        _list.Add(new Sys_sysDistrict
                        {
                            Del = _dist.Del,
                            District = _dist.District,
                            Districtcode = _dist.Districtcode,
                            Id = _dist.Id,
                            Levels = _dist.Levels,
                            Modifytime = _dist.Modifytime,
                            Orders = _dist.Orders,
                            Parent = _dist.Parent,
                            Parentid = _dist.Parentid,
                            Sysid = _dist.Sysid,
                            Ver = _dist.Ver
                        });
                    }
                    dic.Add(sysDistrict.Key, _list);
                }
                return dic;
            }
            set { _dicCityToArea = value; }
        }
        int _sysid = 1;


        public void Start(string methodName,int shipCompanyId, string companyName,int sysid)
        {
            _sysid = sysid;
            // Must run before the assignments below, because it replaces the three fields with new
            // objects. Assigning first would give the view the old, possibly empty collections.
            InitalDistrictDic();
            // The view receives the cached collections themselves, not the copies the public
            // properties return, so edits made by the view reach the cache.
            View.HdistrictList = _districtList;
            View.HdicProvinceToCity = _dicProvinceToCity;
            View.HdicCityToArea = _dicCityToArea;
            View.LoadData(methodName,shipCompanyId, companyName,sysid);
        }

        public void Start(int sysid)
        {
            // ShowDialog blocks until the user closes the dialog. Dispose and the null reset then
            // make the next View access build a fresh view, which has no district data until the
            // other Start overload runs.
            View.ShowDialog();
            View.Dispose();
            _View = null;
        }

        /// <summary>
        /// This and the following members up to ChangeSysOrderBuyerIMType pass their arguments
        /// unchanged to the service and return its result. None of them validates, catches or
        /// caches anything.
        /// </summary>
        public IList<Bill_shipSorting> GetShipSortings()
        {
            return _shipSortingService.GetShipSortings();
        }
        public IList<Bill_shipSorting> GetShipSortingsByCompanyId(int companyId)
        {
            return _shipSortingService.GetShipSortingsByCompanyId(companyId);
        }
        public IList<Bill_shipSorting> GetShipSortingsByCompanyId(int companyId, int sysid)
        {
            return _shipSortingService.GetShipSortingsByCompanyId(companyId, sysid);
        }
        public IList<Bill_shipSorting> GetShipSortingsByLevel(int level)
        {
            return _shipSortingService.GetShipSortingsByLevel(level);
        }
        public IList<Bill_shipSorting> GetShipSortingsNotInComapnyId(int companyId)
        {
            return _shipSortingService.GetShipSortingsNotInComapnyId(companyId);
        }

        public Bill_shipSorting GetShipSortingsByDistrict(int districtId)
        {
            return _shipSortingService.GetShipSortingsByDistrict(districtId);
        }

        public int SelectCount()
        {
            return _shipSortingService.SelectCount();
        }
        public int SelectBillCount()
        {
            return _shipSortingService.SelectBillCount();
        }

        public IList<Bill_shipSorting> GetShipSortingsByLevelandShipCompanyId(int level, int companyId)
        {
            return _shipSortingService.GetShipSortingsByLevelandShipCompanyId(level, companyId);
        }


        public void SaveShipSorting(DistrictEntity entity)
        {
            _shipSortingService.SaveShipSorting(entity);
        }
        public void ModifyShipSorting(string districtids, string shipCompany, int shipCompanyId, int level)
        {
            _shipSortingService.ModifyShipSorting(districtids, shipCompany, shipCompanyId, level);
        }
        public void ModifyShipSorting(string districtids)
        {
            _shipSortingService.ModifyShipSorting(districtids);
        }

        public int GetCountByProvinceName(string provinceName)
        {
            return _shipSortingService.GetCountByProvinceName(provinceName);
        }
        public int GetCountByProvinceName(string provinceName,int sysid)
        {
            return _shipSortingService.GetCountByProvinceName(provinceName,sysid);
        }
        public int GetCountByNotProvinceName(string provinceName,int Companyid,int sysid)
        {
            return _shipSortingService.GetCountByNotProvinceName(provinceName,Companyid, sysid);
        }

        public IList<Bill_shipSorting> GetCountByCityName(string cityName)
        {
            return _shipSortingService.GetCountByCityName(cityName);
        }
        public IList<Bill_shipSorting> GetCountByCityName(string cityName, int sysid)
        {
            return _shipSortingService.GetCountByCityName(cityName, sysid);
        }
        public IList<Bill_shipSorting> GetCountByNotCityName(string cityName, int Companyid, int sysid)
        {
            return _shipSortingService.GetCountByNotCityName(cityName, Companyid, sysid);
        }


        public int GetMaxLevel()
        {
            return _shipSortingService.GetMaxLevel();
        }
        public int GetMaxLevel(int sysid)
        {
            return _shipSortingService.GetMaxLevel(sysid);
        }
        public List<Bean> GetCompanyIds()
        {
            return _shipSortingService.GetCompanyIds();
        }

        public IList<Bill_shipSorting> GetShipSortingsWhereCompanyIsEmpty()
        {
            return _shipSortingService.GetShipSortingsWhereCompanyIsEmpty();
        }


        public DataTable GetDistrictIdAndCompanyId()
        {
            return _shipSortingService.GetDistrictIdAndCompanyId();
        }

        public DataTable GetDistrictIdAndCompanyId(int sysid)
        {
            return _shipSortingService.GetDistrictIdAndCompanyId(sysid);
        }


        public DataTable GetOrderInfoBySysId(int sysId)
        {
            return _shipSortingService.GetOrderInfoBySysId(sysId);
        }
        public void UpdateOrderCompanyId(int sysId, int companyId, string orderCode)
        {
            _shipSortingService.UpdateOrderCompanyId(sysId, companyId, orderCode);
        }
        public void UpdateOrderCompanyId(int sysId)
        {
            _shipSortingService.UpdateOrderCompanyId(sysId);
        }

        /// <summary>
        /// Returns the service's bool unchanged; the meaning of false is decided by the service.
        /// </summary>
        public bool SaveSort(IList<Bill_shipSorting> Arrlist, int shipcompanyid, string shipcompany,int sysid)
        {
            return _shipSortingService.SaveSort(Arrlist, shipcompanyid, shipcompany,sysid);
        }

        public void ChangeSysOrderBuyerIMType(int sysid)
        {
            _shipSortingService.ChangeSysOrderBuyerIMType(sysid);
        }



        /// <summary>
        /// Builds the tree with one service call per node. It makes one call for the top level, one
        /// for each top-level district, and one for each second-level district. For example, 34
        /// top-level districts with 10 children each cost 1 + 34 + 340 = 375 calls. The tree is
        /// built only when the cached list is null or empty, so later calls reuse it.
        /// </summary>
        public void InitalDistrictDic()
        {
            if (_districtList == null || _districtList.Count <= 0)
            {

                IList<Sys_sysDistrict> _list = new List<Sys_sysDistrict>();
                // These locals share the field names and hide them. The fields are replaced only
                // at the very end, so an exception during loading leaves the previous cache
                // untouched.
                Dictionary<int, IList<Sys_sysDistrict>> _dicProvinceToCity = new Dictionary<int, IList<Sys_sysDistrict>>();
                Dictionary<int, IList<Sys_sysDistrict>> _dicCityToArea = new Dictionary<int, IList<Sys_sysDistrict>>();
                _list = ToolServer.BaseData.GetDistrictByParentId(1,0);
                foreach (Sys_sysDistrict sys in _list)//市
                {
                    IList<Sys_sysDistrict> _listCity = new List<Sys_sysDistrict>();
                    _listCity = ToolServer.BaseData.GetDistrictByParentId(1,sys.Id);
                    // If a top-level Id appears twice, the first child list is kept and Add does
                    // not throw. The children are still fetched again for the duplicate and walked
                    // below.
                    if (!_dicProvinceToCity.ContainsKey(sys.Id))
                    {
                        _dicProvinceToCity.Add(sys.Id, _listCity);
                    }
                    foreach (Sys_sysDistrict citysys in _listCity)//区
                    {
                        IList<Sys_sysDistrict> _listArea = new List<Sys_sysDistrict>();
                        // Third-level lists are stored but not walked further, so the tree stops
                        // at three levels.
                        _listArea = ToolServer.BaseData.GetDistrictByParentId(1,citysys.Id);
                        // Prevents an ArgumentException when the same second-level Id occurs under
                        // more than one parent; the first list found is kept.
                        if (!_dicCityToArea.ContainsKey(citysys.Id))
                        {
                            _dicCityToArea.Add(citysys.Id, _listArea);
                        }
                    }
                }
                // All three fields are swapped together here, so readers never see a list from one
                // load combined with dictionaries from another.
                this._districtList = _list;
                this._dicProvinceToCity = _dicProvinceToCity;
                this._dicCityToArea = _dicCityToArea;

            }
        }

    }
}
