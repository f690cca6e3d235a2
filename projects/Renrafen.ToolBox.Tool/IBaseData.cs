using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 基础数据接口（枚举、地址、物流公司、大区）（由外壳程序 Renrafen.ToolBox.Presenter.ToolServer.BaseData 实现，经 ToolServer.BaseData 取得）
    /// </summary>
    public interface IBaseData
    {
        IList<Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode);

        IList<Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sysId, string enumItemValue, int otherSysId);

        /// <summary>
        /// 根据sysId获取系统物流信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        IList<Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId);

        Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string addressCode);

        IList<Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode);

        IList<Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId);

        Sys_sysAddress GetAddressBySysIdAndName(int sysId, string addressName);

        string GetEnumItemName(int sysId, string enumCode, string enumValue);

        /// <summary>
        /// 地址转系统ID
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="addressCode"></param>
        /// <param name="isProvince"></param>
        /// <param name="otherSysId"></param>
        /// <returns></returns>
        Sys_sysAddress ConvertAddressToOtherSys(int sysId, string addressCode, bool isProvince, int otherSysId);

        /// <summary>
        /// Sys_shipCompany获取物流信息
        /// </summary>
        /// <returns></returns>
        IList<Sys_shipCompany> GetShipCompanyList();

        /// <summary>
        ///  根据物流ID获取物流信息
        /// </summary>
        /// <returns></returns>
        Sys_shipCompany GetShipCompanyById(int shipCompanyId);

        /// <summary>
        ///   物流公司转换
        /// </summary>
        /// <returns></returns>
        Sys_sysShipCompany ConvertShipCompanyBySysId(int shipCompanyId, int sysId);

        /// <summary>
        /// 根据大区父ID 获取大区信息
        /// </summary>
        /// <returns>Sys_sysDistrict</returns>
        IList<Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentDistrictName);

        /// <summary>
        /// 根据 大区名称获取大区信息
        /// </summary>
        /// <returns>Sys_district</returns>
        Sys_sysDistrict GetDistrictByName(int sysId, string districtName);

        /// <summary>
        /// 根据大区父ID 获取大区信息
        /// </summary>
        /// <returns>Sys_sysDistrict </returns>
        IList<Sys_district> GetDistrictByParentEzgName(string ezgParentDistrictName);

        /// <summary>
        /// 根据 大区名称获取大区信息
        /// </summary>
        /// <returns>Sys_sysDistrict</returns>
        Sys_sysDistrict GetDistrictByCode(int sysId, string districtCode);

        /// <summary>
        /// 根据大区编号获取系统的大区信息
        /// </summary>
        /// <returns>Sys_sysDistrict</returns>
        Sys_district GetDistrictByEzgCode(string ezgDistrictCode);

        /// <summary>
        /// 地区转换
        /// </summary>
        /// <returns></returns>
        IList<Sys_sysDistrict> ConvertDistrictToSysId(string ezgDistrictCode, int sysId);

        /// <summary>
        /// 根据上级ID和sysid查询地区
        /// </summary>
        /// <returns>IList</returns>
        IList<Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId);

        /// <summary>
        /// 根据主键ID查询大区信息
        /// </summary>
        /// <returns>IList</returns>
        Sys_sysDistrict GetDistrictById(int districtId);

        /// <summary>
        /// 根据名称查询所有级别大区信息
        /// </summary>
        /// <returns>IList</returns>
        IList<Sys_sysDistrict> GetDistrictListByName(int sysId, string districtName);

        DateTime GetLastUpdateTime(string tableName);

        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);

        /// <summary>
        ///  根据物流名获取物流信息
        /// </summary>
        /// <returns></returns>
        Sys_shipCompany ConvertShipCompanyBySysIdAndName(int sysId,string shipCompanyName);

        /// <summary>
        ///  根据物流名获取系统物流信息
        /// </summary>
        /// <returns></returns>
        Sys_shipCompany ConvertShipCompanyBySysIdAndValue(int sysId, string sysShipCompanyValue);

        /// <summary>
        /// 根据传入sqlwhere生成sql语句查询结果。
        /// </summary>
        /// <param name="sqlwhere"></param>
        /// <returns></returns>
        IList<Sys_sysDistrict> GetDistrictWhereSql(string sqlwhere,params object[] parm);

        string CilentIP { get; }

        string MacValue { get; }

        string TimeStampToMilliSecondsToString { get; }

        long TimeStampToMilliSecondsToLong { get; }

        string TimeStampToSecondsToString { get; }

        long TimeStampToSecondsToLong { get; }

        void GetShopInfo(string shopId, ref string id, ref string mobile);

        string GetSszgpassword();
    }
}
