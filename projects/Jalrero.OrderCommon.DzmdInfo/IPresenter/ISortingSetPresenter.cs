/*
 * Presenter contract for editing ship sorting by district. It queries Bill_shipSorting rows by
 * company, level, district, city or province name, counts them, saves and modifies sorting, and
 * exposes three district collections as properties. Many queries come in two overloads, one of
 * which adds a trailing sysid.
 */
using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface ISortingSetPresenter : IPresenterBase
    {
        void Start(int sysid);
        void Start(string methodName, int shipCompanyId, string companyName, int sysid);
        IList<Bill_shipSorting> GetShipSortingsByCompanyId(int companyId);
        IList<Bill_shipSorting> GetShipSortings();
        IList<Bill_shipSorting> GetShipSortingsByLevel(int level);
        IList<Bill_shipSorting> GetShipSortingsNotInComapnyId(int companyId);
        Bill_shipSorting GetShipSortingsByDistrict(int districtId);
        int SelectCount();
        int SelectBillCount();
        IList<Bill_shipSorting> GetShipSortingsByLevelandShipCompanyId(int level, int companyId);
        void SaveShipSorting(DistrictEntity entity);
        /// <summary>
        /// This overload also sets shipCompany, shipCompanyId and level; the next one takes only
        /// the districtids string.
        /// </summary>
        void ModifyShipSorting(string districtids, string shipCompany, int shipCompanyId, int level);
        void ModifyShipSorting(string districtids);
        int GetCountByProvinceName(string provinceName);
        IList<Bill_shipSorting> GetCountByCityName(string cityName);
        int GetMaxLevel();
        List<Bean> GetCompanyIds();
        IList<Bill_shipSorting> GetShipSortingsWhereCompanyIsEmpty();
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetOrderInfoBySysId(int sysId);
        void UpdateOrderCompanyId(int sysId, int companyId, string orderCode);
        void UpdateOrderCompanyId(int sysId);
        int GetCountByProvinceName(string provinceName, int sysid);
        int GetMaxLevel(int sysid);
        IList<Bill_shipSorting> GetShipSortingsByCompanyId(int companyId, int sysid);
        /// <summary>
        /// Returns a bool, unlike SaveShipSorting, which returns nothing; this is the only save
        /// method here that reports success.
        /// </summary>
        bool SaveSort(IList<Bill_shipSorting> Arrlist, int shipcompanyid, string shipcompany, int sysid);
        IList<Bill_shipSorting> GetCountByCityName(string cityName, int sysid);
        DataTable GetDistrictIdAndCompanyId(int sysid);
        void ChangeSysOrderBuyerIMType(int sysid);
        /// <summary>
        /// The Not variants take an extra Companyid on top of the name and sysid.
        /// </summary>
        IList<Bill_shipSorting> GetCountByNotCityName(string cityName, int Companyid, int sysid);
        int GetCountByNotProvinceName(string provinceName, int Companyid, int sysid);

        /// <summary>
        /// districtList, dicProvinceToCity and dicCityToArea all have setters, and the two
        /// dictionaries map an int key to a list of Sys_sysDistrict.
        /// </summary>
        IList<Sys_sysDistrict> districtList { get; set; }
        Dictionary<int, IList<Sys_sysDistrict>> dicProvinceToCity { get; set; }
        Dictionary<int, IList<Sys_sysDistrict>> dicCityToArea { get; set; }
    }
}
