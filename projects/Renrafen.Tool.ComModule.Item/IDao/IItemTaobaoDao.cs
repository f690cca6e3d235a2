using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IDao
{
    /// <summary>
    /// Data access for editing a Taobao listing. CreateTestItem builds a test copy and returns its
    /// ID. That ID is the key for DeleteTestItem and UpdateTestItem. UpdateItem instead takes the
    /// table set together with the real item ID. GetContent returns the full Sp_itemContent entity,
    /// not a string. GetFoodSecurity and GetbrandByShopId add food-safety and brand data, which the
    /// Ixvonex, JingDong and Paipai contracts do not have.
    /// </summary>
    public interface IItemTaobaoDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取商品实体
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_item GetItem(int itemId);

        /// <summary>
        /// 获取图片列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_pictures> GetSpPicturesList(int itemId);

        /// <summary>
        /// 获取详描
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_itemContent GetContent(int itemId);

        /// <summary>
        /// 获取Sort
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        int GetSysSortId(int itemId);

        /// <summary>
        /// 属性列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_property> GetSpPropertyList(int itemId);

        /// <summary>
        /// 互斥属性列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_sellProperty> GetSpSellPropertyList(int itemId);

        /// <summary>
        /// 获取系统店铺
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sys_shop GetSysShop(int itemId);

        #region 优化添加

        /// <summary>
        /// 创建测试存储过程，返回的测试用商品ID
        /// </summary>
        /// <param name="itemTaobaoTablesInfo"></param>
        /// <returns></returns>
        int CreateTestItem(ItemTaobaoTablesInfo itemTaobaoTablesInfo);

        /// <summary>
        /// 删除测试临时数据
        /// </summary>
        /// <param name="testItemId"></param>
        void DeleteTestItem(int testItemId);

        /// <summary>
        /// 测试数据赋值至正式数据
        /// </summary>
        /// <param name="testItemId"></param>
        void UpdateTestItem(int testItemId);

        /// <summary>
        /// 淘宝测试数据赋值至正式数据
        /// </summary>
        /// <param name="itemTaobaoTablesInfo"></param>
        /// <param name="itemId"></param>
        void UpdateItem(ItemTaobaoTablesInfo itemTaobaoTablesInfo,int itemId);

        /// <summary>
        /// 获取食品安全实体
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_foodSecurity GetFoodSecurity(int itemId);

        /// <summary>
        /// Brands are looked up by shop ID, not by item ID like the other lookups here.
        /// </summary>
        IList<Cp_Brand> GetbrandByShopId(int shopId);
        #endregion
    }
}
