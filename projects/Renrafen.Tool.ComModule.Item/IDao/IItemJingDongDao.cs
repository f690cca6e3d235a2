using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IDao
{
    /// <summary>
    /// Data access for editing a JingDong listing. It differs from the other shop contracts:
    /// GetSpShopSort returns a list of sort IDs, GetSysSortId returns the whole Sp_sysSort entity,
    /// and there are separate lookups for SKU pictures and for sell-property names and values.
    /// CreateTestItem returns the test item ID that DeleteTestItem and UpdateTestItem take. Its
    /// parameter is named itemTaobaoTablesInfo, but its type is ItemJingDongTablesInfo.
    /// </summary>
    public interface IItemJingDongDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取商品JinDong实体
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_item GetItem(int itemId);

        /// <summary>
        /// 获取商品JinDong实体
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_jdItem GetSp_jdItem(int itemId);

        /// <summary>
        /// 获取Sort
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<int> GetSpShopSort(int itemId);

        /// <summary>
        /// 获取京东SKU图片列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_jdSkuPic> GetSp_jdSkuPicList(int itemId);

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
        Sp_sysSort GetSysSortId(int itemId);

        /// <summary>
        /// 属性列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_property> GetSpPropertyList(int itemId);

        /// <summary>
        /// 互动属性值属性名
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_property> GetSpropertySellList(int itemId);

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
        int CreateTestItem(ItemJingDongTablesInfo itemTaobaoTablesInfo);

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
        /// 京东测试数据赋值至正式数据
        /// </summary>
        /// <param name="itemTaobaoTablesInfo"></param>
        /// <param name="itemId"></param>
        void UpdateItem(ItemJingDongTablesInfo itemTaobaoTablesInfo,int itemId);
        #endregion
    }
}
