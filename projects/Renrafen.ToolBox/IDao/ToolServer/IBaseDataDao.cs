/*
 * Base-data lookups and cross-platform conversions keyed by sysId, covering enum items, addresses,
 * districts and ship companies, plus last-update time bookkeeping and district inserts.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IDao.ToolServer
{
    /// <summary>
    /// 用途：IBaseDataDao
    /// </summary>
    internal interface IBaseDataDao : IDaoBase
    {
        IList<Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode);

        string GetEnumItemName(int sysId, string enumCode, string enumValue);

        /// <summary>
        /// sysId and otherSysId are both int, so swapped arguments still compile; isProvince is an
        /// extra flag on the address code.
        /// </summary>
        Sys_sysAddress ConvertAddressToOtherSys(int sysId, string addressCode, bool isProvince, int otherSysId);

        /// <summary>
        /// 把值从一个电商平台转换为另一个电商平台
        /// </summary>
        IList<Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sysId, string enumItemValue, int otherSysId);

        IList<Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentDistrictName);

        /// <summary>
        /// Takes a where-clause string and a params object array for its values.
        /// </summary>
        IList<Sys_sysDistrict> GetDistrictWhereSql(string sqlwhere, params object[] parm);

        IList<Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId);
        Sys_shipCompany ConvertShipCompanyBySysIdAndName(int sysId, string shipCompanyName);

        IList<Sys_shipCompany> GetShipCompanyList();

        Sys_shipCompany GetShipCompanyById(int shipCompanyId);

        /// <summary>
        /// Takes shipCompanyId before sysId, the reverse of the sysId-first order used elsewhere;
        /// both are int.
        /// </summary>
        Sys_sysShipCompany ConvertShipCompanyBySysId(int shipCompanyId, int sysId);


        Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string addressCode);
        Sys_sysAddress GetAddressBySysIdAndName(int sysId, string addressName);


        IList<Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode);

        IList<Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId);

        Sys_sysDistrict GetDistrictByCode(int sysId, string districtCode);

        /// <summary>
        /// The Lorraro members work on Sys_district rows without a sysId, while the other district
        /// members take a sysId and return Sys_sysDistrict.
        /// </summary>
        IList<Sys_district> GetDistrictByParentLorraroName(string lorraroParentDistrictName);

        Sys_district GetDistrictByLorraroCode(string lorraroDistrictCode);

        /// <summary>
        /// Returns one match; GetDistrictListByName returns a list for the same arguments.
        /// </summary>
        Sys_sysDistrict GetDistrictByName(int sysId, string districtName);
        IList<Sys_sysDistrict> GetDistrictListByName(int sysId, string districtName);

        IList<Sys_sysDistrict> ConvertDistrictToSysId(string lorraroDistrictCode, int sysId);

        IList<Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId);

        Sys_sysDistrict GetDistrictById(int districtId);

        /// <summary>
        /// 获取基础数据最后更新时间
        /// </summary>
        System.DateTime GetLastUpdateTime(string tableName);

        /// <summary>
        /// 更新基础数据最后更新时间
        /// </summary>
        void UpdateLastUpdateTime(string tableName, System.DateTime lastUpdateTime);

        /// <summary>
        /// Looks up by the platform's own value string, alongside the by-name form
        /// ConvertShipCompanyBySysIdAndName.
        /// </summary>
        Sys_shipCompany ConvertShipCompanyBySysIdAndValue(int sysId, string sysShipCompanyValue);
        void InsertToSysDistrict(Sys_sysDistrict district);
        /// <summary>
        /// 区域最大值
        /// </summary>
        int GetMaxCountBySysDistrict();
    }
}
