using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IDao
{
    /// <summary>
    /// Data access for editing a Tmall listing. This interface is internal, unlike the other shop
    /// contracts, so it is visible only inside its own assembly. GetCpItem returns the Tmall
    /// mapping entity for an item. GetItemSysSort returns the item's standard category as a full
    /// Sp_sysSort, while GetSysSortId returns only its ID.
    /// </summary>
    interface IItemTmallDao : ICommonDaoBase
    {

        /// <summary>
        /// 返回天猫映射表实体
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Cp_item GetCpItem(int itemId);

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
        /// 获取content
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
        /// <param name="itemTmallTablesInfo"></param>
        /// <returns></returns>
        int CreateTestItem(ItemTmallTablesInfo itemTmallTablesInfo);

        /// <summary>
        /// Stores a category entity for the test copy. Unlike CreateTestItem, it takes no item ID
        /// and returns nothing, so the entity passed in must already carry its own keys.
        /// </summary>
        void CreateTestItemSysSort(Sp_sysSort syssort);

        /// <summary>
        /// 删除测试临时数据
        /// </summary>
        /// <param name="testItemId"></param>
        void DeleteTestItem(int testItemId);

        /// <summary>
        /// 删除sort
        /// </summary>
        /// <param name="itemId"></param>
        void OnClearWire(int itemId);

        /// <summary>
        /// 测试数据赋值至正式数据
        /// </summary>
        /// <param name="testItemId"></param>
        void UpdateTestItem(int testItemId);

        /// <summary>
        /// 天猫测试数据赋值至正式数据
        /// </summary>
        /// <param name="itemTmallTablesInfo"></param>
        /// <param name="itemId"></param>
        void UpdateItem(ItemTmallTablesInfo itemTmallTablesInfo,int itemId);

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
        
        /// <summary>
        /// 获取标准目录
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_sysSort GetItemSysSort(int itemId); 
        #endregion
    }
}
