/*
 * Serves base reference data (enum items, addresses, districts, shipping companies and per-table
 * update times) by forwarding every call, with its arguments unchanged, to the IBaseDataDao given
 * to the constructor. No method adds checks, caching or conversion of its own. Results, null
 * returns and exceptions are therefore whatever the DAO produces. The cross-system conversions map
 * a value between one sysId and another system entirely inside the DAO. The class has no access
 * modifier, so it is internal, and code in other assemblies can use it only through the interfaces
 * it implements.
 */
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Service.ToolServer
{
    /// <summary>
    /// 基础数据服务的实现
    /// </summary>
    class BaseDataService:Renrafen.ToolBox.IService.ToolServer.IBaseDataService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// The only state, shared by every method and never reassigned after construction; if null
        /// is passed in, the first method call throws NullReferenceException.
        /// </summary>
        private Renrafen.ToolBox.IDao.ToolServer.IBaseDataDao _baseDataDao=null;
        /// <summary>
        /// The DAO comes from the caller; this class never creates, replaces or disposes it.
        /// </summary>
        public BaseDataService(Renrafen.ToolBox.IDao.ToolServer.IBaseDataDao baseDataDao)
        {
            _baseDataDao = baseDataDao;
        }

        /// <summary>
        /// 根据系统Id及枚举类型的Code获取所有的枚举类型项
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="enumCode">枚举类型Code</param>
        /// <returns>所有的枚举类型项</returns>
        public IList<DbEntity.Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode)
        {
            // Returns the DAO's list as is, so an unknown sysId or enumCode gives whatever the DAO
            // returns for no match.
            return _baseDataDao.GetEnumItemByCode(sysId,enumCode);
        }

        /// <summary>
        /// 将枚举项转换为指定系统的枚举值（其他系统与本系统的枚举项值的对应关系）
        /// </summary>
        /// <param name="enumCode">枚举类型Code</param>
        /// <param name="sysId">当前系统Id</param>
        /// <param name="enumItemValue">当前系统的枚举值</param>
        /// <param name="otherSysId">要转换的系统Id</param>
        public IList<DbEntity.Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sysId, string enumItemValue, int otherSysId)
        {
            // The parameter order mirrors the DAO signature. The return type is a list, so one
            // value of the current system may map to zero, one or several items of otherSysId.
            return _baseDataDao.ConvertEnumItemToOtherSys(enumCode,sysId,enumItemValue,otherSysId);
        }

        /// <summary>
        /// 获取指定刷星系统对应的物流公司关系
        /// </summary>
        /// <param name="sysId">指定的系统Id</param>
        /// <returns>系统与本系统的物流公司对应关系</returns>
        public IList<DbEntity.Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId)
        {
            // Returns the mapping rows for one sysId; GetShipCompanyList below returns the local
            // company table instead.
            return _baseDataDao.GetSysShipCompanyInfo(sysId);
        }

        /// <summary>
        /// 根据系统Id及地址Code获取地区的详细信息
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="addressCode">地区Code</param>
        /// <returns>地区的详细信息</returns>
        public DbEntity.Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string addressCode)
        {
            // Single-record lookup by code; compare GetAddressBySysIdAndName, which matches on the
            // name instead.
            return _baseDataDao.GetAddressBySysIdAndCode(sysId,addressCode);
        }

        /// <summary>
        /// 根据系统Id、父节点Code获取地区列表
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="parentCode">父节点Code</param>
        /// <returns>地区列表</returns>
        public IList<DbEntity.Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode)
        {
            // Children are selected by the parent's code here and by the parent's numeric id in
            // the next method; each is a separate DAO query.
            return _baseDataDao.GetAddressBySysIdAndParentCode(sysId,parentCode);
        }

        /// <summary>
        /// 根据系统Id、父节点Id获取地区列表
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="parentId">父节点Id</param>
        /// <returns>地区列表</returns>
        public IList<DbEntity.Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId)
        {
            return _baseDataDao.GetAddressBySysIdAndParentId(sysId,parentId);
        }

        /// <summary>
        /// 根据系统Id及地区名称查询地区的详细信息
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="addressName">地区名称</param>
        /// <returns>地区的详细信息</returns>
        public DbEntity.Sys_sysAddress GetAddressBySysIdAndName(int sysId, string addressName)
        {
            // Matches on the display name rather than the code, so the result depends on how the
            // DAO treats names that are repeated or spelled differently.
            return _baseDataDao.GetAddressBySysIdAndName(sysId,addressName);
        }


        /// <summary>
        /// 根据编码与枚举值获取枚举值的名称
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="enumCode">枚举类型编码</param>
        /// <param name="enumValue">枚举项的编码</param>
        /// <returns>枚举项的名称</returns>
        public string GetEnumItemName(int sysId, string enumCode, string enumValue)
        {
            // Returns only the name string; use GetEnumItemByCode when the full item records are
            // needed.
            return _baseDataDao.GetEnumItemName(sysId,enumCode,enumValue);

        }

        /// <summary>
        /// 将地区转换为其他系统的地区
        /// </summary>
        /// <param name="isProvince">当前系统的默认地区值</param>
        /// <param name="otherSysId">要转换的系统Id</param>
        public DbEntity.Sys_sysAddress ConvertAddressToOtherSys(int sysId, string addressCode, bool isProvince, int otherSysId)
        {
            // isProvince is handed to the DAO as a flag alongside the code; how it changes the
            // match is not decided in this method.
            return _baseDataDao.ConvertAddressToOtherSys(sysId,addressCode,isProvince,otherSysId);
        }

        /// <summary>
        /// 获取本系统的物流公司信息
        /// </summary>
        /// <returns>物流公司列表</returns>
        public IList<DbEntity.Sys_shipCompany> GetShipCompanyList()
        {
            // Takes no sysId: it lists the local shipping companies, the side that the Convert
            // methods map other systems onto.
            return _baseDataDao.GetShipCompanyList();
        }

        /// <summary>
        /// 根据物流Id获取物流信息
        /// </summary>
        /// <param name="shipCompanyId">物流公司Id</param>
        /// <returns>实体对象</returns>
        public DbEntity.Sys_shipCompany GetShipCompanyById(int shipCompanyId)
        {
            return _baseDataDao.GetShipCompanyById(shipCompanyId);
        }

        /// <summary>
        /// 根据系统Id与本系统物流公司Id获取该系统的快递公司
        /// </summary>
        /// <param name="shipCompanyId">本系统物流公司Id</param>
        /// <param name="sysId">系统Id</param>
        /// <returns>系统快递公司</returns>
        public DbEntity.Sys_sysShipCompany ConvertShipCompanyBySysId(int shipCompanyId, int sysId)
        {
            // Maps from a local company id to the other system's record;
            // ConvertShipCompanyBySysIdAndName and ConvertShipCompanyBySysIdAndValue map the
            // opposite way.
            return _baseDataDao.ConvertShipCompanyBySysId(shipCompanyId,sysId);
        }

        /// <summary>
        /// 根据区域的的系统Id与父节点的区域名称获取区域列表
        /// </summary>
        /// <param name="sysId">系统Id，如果是0，则查询本系统的区域数据</param>
        /// <param name="parentDistrictName">父节点的区域名称</param>
        /// <returns>区域列表</returns>
        public IList<DbEntity.Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentDistrictName)
        {
            return _baseDataDao.GetDistrictByParentName(sysId, parentDistrictName);
        }

        public IList<DbEntity.Sys_district> GetDistrictByParentEzgName(string ezgParentDistrictName)
        {
            // Forwards to the same DAO method as GetDistrictByParentLorraroName below, so both
            // return identical lists for the same parent name.
            return _baseDataDao.GetDistrictByParentLorraroName(ezgParentDistrictName);
        }

        /// <summary>
        /// 根据区域的系统Id与区域名称获取系统的地区（获取省或市或区）
        /// </summary>
        /// <param name="sysId">系统Id,如果是0获取的是本系统的省市区信息</param>
        /// <param name="districtName">地区名称</param>
        public DbEntity.Sys_sysDistrict GetDistrictByName(int sysId, string districtName)
        {
            return _baseDataDao.GetDistrictByName(sysId, districtName);
        }

        public DbEntity.Sys_sysDistrict GetDistrictByCode(int sysId,string districtCode) {
            // Code-based counterpart of GetDistrictByName; both take sysId first.
            return _baseDataDao.GetDistrictByCode(sysId,districtCode);
        }

        /// <summary>
        /// 获取本系统的省市区信息
        /// </summary>
        /// <param name="ezgDistrictCode">本系统的省市区编码</param>
        /// <returns>本系统的省市区信息</returns>
        public DbEntity.Sys_district GetDistrictByEzgCode(string ezgDistrictCode)
        {
            // Makes the same DAO call as GetDistrictByLorraroCode below, so the two methods are
            // interchangeable.
            return _baseDataDao.GetDistrictByLorraroCode(ezgDistrictCode);
        }


        /// <summary>
        /// 转换本系统的省市区换为其他系统的省市区信息（会绑定别人系统的下级区域）
        /// </summary>
        /// <param name="ezgDistrictCode">本系统要转换的区域Code</param>
        /// <returns>其他系统的区域提示</returns>
        public IList<DbEntity.Sys_district> GetDistrictByParentLorraroName(string lorraroParentDistrictName)
        {
            return _baseDataDao.GetDistrictByParentLorraroName(lorraroParentDistrictName);
        }

        public DbEntity.Sys_district GetDistrictByLorraroCode(string lorraroDistrictCode)
        {
            return _baseDataDao.GetDistrictByLorraroCode(lorraroDistrictCode);
        }

        public IList<DbEntity.Sys_sysDistrict> ConvertDistrictToSysId(string ezgDistrictCode, int sysId)
        {
            // Returns a list because one local district code may correspond to several districts
            // in sysId.
            return _baseDataDao.ConvertDistrictToSysId(ezgDistrictCode,sysId);
        }

        /// <summary>
        /// 根据父节点查询系统的子祷岸
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="parentId">父节点Id</param>
        /// <returns>系统地区</returns>
        public IList<DbEntity.Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId) {
            return _baseDataDao.GetDistrictByParentId(sysId,parentId);
        }

        /// <summary>
        /// 根据Id获取区域信息
        /// </summary>
        /// <param name="districtId">区域Id</param>
        /// <returns>区域信息</returns>
        public DbEntity.Sys_sysDistrict GetDistrictById(int districtId)
        {
            // Takes no sysId: the lookup uses the district id alone.
            return _baseDataDao.GetDistrictById(districtId);
        }


        /// <summary>
        /// 根据系统Id与快递公司的系统名称获取本系统的快递公司
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="shipCompanyName">快递公司系统名称</param>
        /// <returns>本系统的快递公司</returns>
        public DbEntity.Sys_shipCompany ConvertShipCompanyBySysIdAndName(int sysId, string shipCompanyName)
        {
            return _baseDataDao.ConvertShipCompanyBySysIdAndName(sysId,shipCompanyName);
        }

        /// <summary>
        /// 获取指定基础数据表最后的更新时间
        /// </summary>
        /// <param name="tableName">基础数据表名</param>
        /// <returns>基础数据表最后的更新时间</returns>
        public DateTime GetLastUpdateTime(string tableName) {
            // Reads the timestamp that UpdateLastUpdateTime writes, keyed by the same tableName
            // string.
            return _baseDataDao.GetLastUpdateTime(tableName);
        }

        /// <summary>
        /// 更新基础数据表的最后更新时间
        /// </summary>
        /// <param name="tableName">基础数据表名</param>
        /// <param name="lastUpdateTime">最后更新时间</param>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime) {
            // Overwrites the stored time with the given value; nothing here compares it against
            // the previous value.
            _baseDataDao.UpdateLastUpdateTime(tableName,lastUpdateTime);
        }


        /// <summary>
        /// 根据系统Id与快递公司的系统值获取本系统的快递公司
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="sysShipCompanyValue">快递公司系统值</param>
        /// <returns>本系统的快递公司</returns>
        public DbEntity.Sys_shipCompany ConvertShipCompanyBySysIdAndValue(int sysId, string sysShipCompanyValue)
        {
            return _baseDataDao.ConvertShipCompanyBySysIdAndValue(sysId,sysShipCompanyValue);
        }

        /// <summary>
        /// 根据地区名称获取该地区
        /// </summary>
        public IList<DbEntity.Sys_sysDistrict> GetDistrictListByName(int sysId, string districtName)
        {
            return _baseDataDao.GetDistrictListByName(sysId,districtName);
        }

        /// <summary>
        /// 新增区域(与指派的当前系统快递公司无关，当前系统快递公司会被清理的)。
        /// </summary>
        /// <param name="district">区域</param>
        public void InsertToSysDistrict(DbEntity.Sys_sysDistrict district)
        {
            // The district goes to the DAO without any check in this method.
            _baseDataDao.InsertToSysDistrict(district);
        }

        /// <summary>
        /// 获取在本系统开放的平台中能覆盖到的最大区域等级
        /// </summary>
        /// <returns>区域等级</returns>
        public int GetMaxCountBySysDistrict()
        {

            return _baseDataDao.GetMaxCountBySysDistrict();
        }

        /// <summary>
        /// 根据where查询语句查询出区域列表
        /// </summary>
        /// <param name="sqlwhere">where查询语句</param>
        /// <param name="parm">查询参数</param>
        /// <returns>区域列表</returns>
        public IList<DbEntity.Sys_sysDistrict> GetDistrictWhereSql(string sqlwhere,params object[] parm)
        {
            // sqlwhere and parm reach the DAO unchanged. Because parm is a params array, a call
            // with no extra arguments passes an empty array, not null.
            return _baseDataDao.GetDistrictWhereSql( sqlwhere,parm);
        }
    }
}
