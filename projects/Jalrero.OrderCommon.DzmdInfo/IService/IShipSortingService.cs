using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.IService
{
    /// <summary>
    /// Manages rules that assign a courier to each region, stored per sysId at province, city and
    /// district level. Overloads without a sysid parameter act on the current sysId, while those in
    /// the manual region take it explicitly, so both sets of overloads must stay consistent.
    /// </summary>
    public interface IShipSortingService : IServiceBase
    {
        /// <summary>
        /// 获取当前sysid下所有的物流排序
        /// </summary>
        /// <returns></returns>
        IList<Bill_shipSorting> GetShipSortings();

        /// <summary>
        /// 根据物流ID获取当前sysid下对应物流排序
        /// </summary>
        /// <returns></returns>
        IList<Bill_shipSorting> GetShipSortingsByCompanyId(int companyId);
        /// <summary>
        /// 获取当前sysid下所有等级对应的物流排序
        /// </summary>
        /// <returns></returns>
        IList<Bill_shipSorting> GetShipSortingsByLevel(int level);
        /// <summary>
        /// 获取当前sysid下除companyId之外的物流排序
        /// </summary>
        /// <returns></returns>
        IList<Bill_shipSorting> GetShipSortingsNotInComapnyId(int companyId);
        /// <summary>
        /// 根据省市县id获取物流排序
        /// </summary>
        /// <returns></returns>
        Bill_shipSorting GetShipSortingsByDistrict(int districtId);
        /// <summary>
        /// 当前sysid下的城市个数
        /// </summary>
        /// <returns></returns>
        int SelectCount();
        /// <summary>
        /// 当前sysid下的已被继承进排序表的城市个数
        /// </summary>
        /// <returns></returns>
        int SelectBillCount();
        /// <summary>
        /// 根据等级与物流ID获取当前sysid下物流排序
        /// </summary>
        /// <returns></returns>
        IList<Bill_shipSorting> GetShipSortingsByLevelandShipCompanyId(int level, int companyId);
        /// <summary>
        /// 尝试插入
        /// </summary>
        /// <returns></returns>
        void SaveShipSorting(DistrictEntity entity);
        /// <summary>
        /// 尝试根据省市或者区县修改级别和物流公司
        /// </summary>
        /// <returns></returns>
        void ModifyShipSorting(string districtids, string shipCompany, int shipCompanyId, int level);
        /// <summary>
        /// 尝试根据省市或者区县修改为未选择物流公司级别
        /// </summary>
        /// <returns></returns>
        void ModifyShipSorting(string districtids);
        /// <summary>
        /// 获取分组的物流排序数据
        /// </summary>
        /// <returns></returns>
        IList<Bill_shipSorting> GetShipSortingGroupByShipCompanyId();
        /// <summary>
        /// 更新该sysid的物流排序
        /// </summary>
        /// <param name="shipcompanyId"></param>
        void UpdateShipSortingData(int shipcompanyId);
        /// <summary>
        /// 获取该sysid的物流排序表的省的个数
        /// </summary>
        /// <returns></returns>
        int GetCountByProvinceName(string provinceName);
        /// <summary>
        /// 获取该sysid的物流排序表的城市集合
        /// </summary>
        /// <returns></returns>
        IList<Bill_shipSorting> GetCountByCityName(string cityName);
        /// <summary>
        /// 获取该sysid的物流排序表中等级的最大值
        /// </summary>
        /// <returns></returns>
        int GetMaxLevel();

        /// <summary>
        /// 获取该sysid的物流排序表中在运单分号表中根据物流排序表的公司集合
        /// </summary>
        /// <returns></returns>
        List<Bean> GetCompanyIds();

        /// <summary>
        /// 获取该sysid的物流排序中物流公司为空的值
        /// </summary>
        /// <returns></returns>
        IList<Bill_shipSorting> GetShipSortingsWhereCompanyIsEmpty();

        /// <summary>
        /// 获取该sysid的物流排序表中省市区与物流公司id的字段
        /// </summary>
        /// <returns></returns>
        DataTable GetDistrictIdAndCompanyId();

        /// <summary>
        /// 获取该sysid的等待发货订单，查询对应的字段
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        DataTable GetOrderInfoBySysId(int sysId);

        /// <summary>
        /// 更新该sysid下orderCode订单的物流id
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="companyId"></param>
        void UpdateOrderCompanyId(int sysId, int companyId, string orderCode);

        /// <summary>
        /// 获取对应sysid下数据库中所有的排序省市区不为空的数据
        /// </summary>
        /// <returns></returns>
        IList<Bill_shipSorting> GetAllShipSortings();

        /// <summary>
        /// 清空当前sysid下数据库中排序表中省市区不为空的数据
        /// </summary>
        void DeleteShipSorting();

        /// <summary>
        /// 把从LOG日志中获取到的物流排序信息插入数据库
        /// </summary>
        /// <returns></returns>
        void SaveShipSortingByImport(Bill_shipSorting ship);

        /// <summary>
        /// 更新订单表中没有匹配物流排序的订单为"物流指定错误"
        /// </summary>
        /// <param name="sysId"></param>
        void UpdateOrderCompanyId(int sysId);

        #region 手动添加
        int GetCountByProvinceName(string provinceName, int sysid);

        int GetMaxLevel(int sysid);
        /// <summary>
        /// 获取该sysid的物流排序表的城市集合
        /// </summary>
        /// <returns></returns>
        IList<Bill_shipSorting> GetCountByCityName(string cityName, int sysid);

        /// <summary>
        /// 尝试根据省市或者区县修改为未选择物流公司或者运输仓库级别
        /// </summary>
        /// <returns></returns>
        bool SaveSort(IList<Bill_shipSorting> Arrlist, int shipcompanyid, string shipcompany, int sysid);

        DataTable GetDistrictIdAndCompanyId(int sysid);

        IList<Bill_shipSorting> GetShipSortingsByCompanyId(int companyId, int sysid);

        /// <summary>
        /// 更改物流排序表为加密渠道买家旺旺支持修改后重新计算物流
        /// </summary>
        /// <param name="sysid"></param>
        void ChangeSysOrderBuyerIMType(int sysid);

        /// <summary>
        /// 取得指定sysId的物流排序条数
        /// </summary>
        /// <param name="sysid"></param>
        /// <returns></returns>
        int SelectCount(int sysid);


        IList<Bill_shipSorting> GetAllShipSortings(int sysid);

        void SaveImportData(IList<Bill_shipSorting> list, int sysid);

        void DeleteSort(int shipcompanyid, int sysid);
        /// <summary>
        /// These return the counts that belong to couriers other than Companyid, for checking
        /// whether a region is already taken.
        /// </summary>
        IList<Bill_shipSorting> GetCountByNotCityName(string cityName, int Companyid, int sysid);
        int GetCountByNotProvinceName(string provinceName, int Companyid, int sysid);

        IList<Bill_shipSorting> GetShipSortingGroupByShipCompanyId(int sysid);
        /// <summary>
        /// Adds the default rules for a shop.
        /// </summary>
        void AddDefauleData(int sysId);
        #endregion
    }
}
