/*
 * Declares the data access contract for Bill_shipSorting rows, which tie district ids to a ship
 * company and a level, and for order updates that use them. Many queries appear as overload pairs,
 * one without and one with a trailing sysid. A settable SysId property is also part of the
 * contract, so the system scope can come from either place.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using System.Data;

namespace Jalrero.OrderCommon.DzmdInfo.IDao
{
    public interface IShipSortingDao : IDaoBase
    {
        int SelectCount();
        int SelectBillCount();
        IList<Bill_shipSorting> GetShipSortingsByLevel(int level);
        IList<Bill_shipSorting> GetShipSortings();
        IList<Bill_shipSorting> GetShipSortingsByCompanyId(int companyId);
        IList<Bill_shipSorting> GetShipSortingsNotInComapnyId(int companyId);
        Bill_shipSorting GetShipSortingsByDistrict(int districtId);
        IList<Bill_shipSorting> GetShipSortingsByLevelandShipCompanyId(int level, int companyId);
        void SaveShipSorting(Common.DistrictEntity entity);
        void ModifyShipSorting(string districtids, string shipCompany, int shipCompanyId, int level);
        void ModifyShipSorting(string districtids);

        IList<Bill_shipSorting> GetShipSortingGroupByShipCompanyId();


        void UpdateShipSortingData(int shipcompanyId);

        int GetCountByProvinceName(string provinceName);

        /// <summary>
        /// Despite its name, this returns a list of rows rather than a number, unlike
        /// GetCountByProvinceName, which returns an int.
        /// </summary>
        IList<Bill_shipSorting> GetCountByCityName(string cityName);

        int GetMaxLevel();

        IList<Bill_shipSorting> GetShipSortingsWhereCompanyIsEmpty();
        DataTable GetCompanyIds();


        DataTable GetDistrictIdAndCompanyId();

        /// <summary>
        /// Shares its name with the paged overload further down, but returns an untyped DataTable
        /// where that one returns Bill_orders.
        /// </summary>
        DataTable GetOrderInfoBySysId(int sysId);

        void UpdateOrderCompanyId(int sysId, int companyId, string orderCode);
        IList<Bill_shipSorting> GetAllShipSortings();
        void DeleteShipSorting();
        void SaveShipSortingByImport(Bill_shipSorting ship);
        void UpdateOrderCompanyId(int sysId);
        void AddDefauleData(int sysId);
        IList<Bill_shipSorting> GetShipSortingGroupByShipCompanyId(int sysid);
        IList<Bill_shipSorting> GetShipSortingsByCompanyId(int companyId, int sysid);
        IList<Bill_shipSorting> GetShipSortByNotCompanyId(int sysid);
        int GetCountByProvinceName(string provinceName, int sysid);
        int GetMaxLevel(int sysid);
        /// <summary>
        /// This is the only write that returns a bool. The company id and name are passed
        /// separately from the row list.
        /// </summary>
        bool SaveSort(IList<Bill_shipSorting> Arrlist, int shipcompanyid, string shipcompany, int sysid);

        IList<Bill_shipSorting> GetCountByCityName(string cityName, int sysid);

        DataTable GetDistrictIdAndCompanyId(int sysid);
        /// <summary>
        /// 
        /// 根据系统Id查询分拣信息
        /// 
        /// </summary>

        IList<Bill_orders> GetOrderInfoBySysId(int sysId, int pageSize, int pageindex);

        /// <summary>
        /// sql is a list of ready-made statement strings rather than values, so callers build the
        /// SQL text themselves.
        /// </summary>
        void ChangeOrderBySql(int sysId, IList<string> sql,bool IsTransaction);
        IList<Bill_shipSorting> GetAllShipSortings(int sysid);
        /// <summary>
        /// 
        /// 获取zone12分类总数
        /// 
        /// </summary>
        int SelectCount(int sysid);
        /// <summary>
        /// Held on the DAO instance, beside the overloads that take sysid as an argument.
        /// </summary>
        int SysId { get; set; }
        void SaveSortBysSqls(IList<string> sql);
           /// <summary>
        /// 根据系统id查询Zone12分拣类型
        /// </summary>
        DataTable GetCompanyIds(int sysid);

       

        /// <summary>
        /// Like GetCountByCityName, this returns rows rather than a count, and it takes a company
        /// id as well as the city and system id.
        /// </summary>
        IList<Bill_shipSorting> GetCountByNotCityName(string cityName, int Companyid,int sysid);

       

        int GetCountByNotProvinceName(string provinceName, int Companyid,int sysid);

    }
}
