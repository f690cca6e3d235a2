using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IService.ToolServer
{
    /// <summary>
    /// Reference data service covering enum items, addresses, districts and carriers, each keyed by
    /// sysId where it differs per platform.
    /// </summary>
    interface IBaseDataService : IServiceBase
    {
        /// <summary>
        /// 通过枚举编码查询枚举项
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="enumCode">枚举编码</param>
        /// <returns>枚举项列表</returns>
        IList<Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode);

        /// <summary>
        /// 查询枚举项值在某个系统的值
        /// </summary>
        /// <param name="enumCode"></param>
        /// <param name="sysId"></param>
        /// <param name="enumItemValue"></param>
        /// <param name="otherSysId"></param>
        /// <returns></returns>
        IList<Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sysId, string enumItemValue, int otherSysId);

        /// <summary>
        /// Returns the display name of one enum value under enumCode for sysId.
        /// </summary>
        string GetEnumItemName(int sysId, string enumCode, string enumValue);

        /// <summary>
        /// 查询地区在某个系统的地区
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="addressCode"></param>
        /// <param name="isProvince"></param>
        /// <param name="otherSysId"></param>
        /// <returns></returns>
        Sys_sysAddress ConvertAddressToOtherSys(int sysId, string addressCode, bool isProvince, int otherSysId);

        /// <summary>
        /// 通过上级地区名查询系统地区
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="parentDistrictName"></param>
        /// <returns></returns>
        IList<Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentDistrictName);
        /// <summary>
        /// sqlwhere is a where clause whose placeholders are filled from parm in order. The caller
        /// must pass parameters rather than put values into the text.
        /// </summary>
        IList<Sys_sysDistrict> GetDistrictWhereSql(string sqlwhere, params object[] parm);

        /// <summary>
        /// 通过上级地区名查询网点地区
        /// </summary>
        /// <param name="lorraroParentDistrictName"></param>
        /// <returns></returns>
        IList<Sys_district> GetDistrictByParentLorraroName(string lorraroParentDistrictName);

        /// <summary>
        /// 通过地区名查询系统地区
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="districtName"></param>
        /// <returns></returns>
        Sys_sysDistrict GetDistrictByName(int sysId, string districtName);

        /// <summary>
        /// 查询系统物流公司
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        IList<Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId);
        /// <summary>
        /// These address lookups go by code, name, parent code or parent id, each within one sysId.
        /// </summary>
        Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string addressCode);
        Sys_sysAddress GetAddressBySysIdAndName(int sysId, string addressName);
        IList<Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode);
        IList<Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId);

        /// <summary>
        /// Sys_shipCompany is the shared carrier list. The Convert methods map it to and from a
        /// platform's own carrier entries by id, name or value.
        /// </summary>
        IList<Sys_shipCompany> GetShipCompanyList();
        Sys_shipCompany GetShipCompanyById(int shipCompanyId);
        Sys_sysShipCompany ConvertShipCompanyBySysId(int shipCompanyId, int sysId);
        Sys_shipCompany ConvertShipCompanyBySysIdAndName(int sysId, string shipCompanyName);
        Sys_shipCompany ConvertShipCompanyBySysIdAndValue(int sysId, string sysShipCompanyValue);

        /// <summary>
        /// District lookups by code or parent id, limited to one platform.
        /// </summary>
        Sys_sysDistrict GetDistrictByCode(int sysId, string districtCode);
        IList<Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId);

        /// <summary>
        /// Looks up by id alone, since the id already identifies the platform's district.
        /// </summary>
        Sys_sysDistrict GetDistrictById(int districtId);
        /// <summary>
        /// The lorraro code names a district in the shared list, and ConvertDistrictToSysId
        /// returns the matching districts under sysId, possibly several.
        /// </summary>
        Sys_district GetDistrictByLorraroCode(string lorraroDistrictCode);
        IList<Sys_sysDistrict> ConvertDistrictToSysId(string lorraroDistrictCode, int sysId);
        /// <summary>
        /// 获取基础数据最后更新时间
        /// </summary>
        /// <returns></returns>
        System.DateTime GetLastUpdateTime(string tableName);

        /// <summary>
        /// 更新基础数据最后更新时间
        /// </summary>
        /// <param name="lastUpdateTime"></param>
       void UpdateLastUpdateTime(string tableName, System.DateTime lastUpdateTime);
       /// <summary>
       /// A name can match several districts, unlike GetDistrictByName which returns one.
       /// </summary>
       IList<Sys_sysDistrict> GetDistrictListByName(int sysId, string districtName);

       /// <summary>
       /// Adds one platform district row.
       /// </summary>
       void InsertToSysDistrict(Sys_sysDistrict district);

       /// <summary>
       /// Returns the largest count value from the system district table.
       /// </summary>
       int GetMaxCountBySysDistrict();
    }
}
