using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IDao
{
    /// <summary>
    /// Data access for editing an Ixvonex listing. Edits are staged on a test copy: CreateTestItem
    /// returns the test item ID that DeleteTestItem and UpdateTestItem take. Unlike the Taobao and
    /// Tmall contracts, GetContent here returns the description as a plain string and GetSysSortId
    /// returns a bare sort ID. UpdateItem takes an ItemIxvonexTablesInfo, but CreateTestItem takes
    /// an ItemTaobaoTablesInfo, so the staged copy and the final save are built from different
    /// table sets. Both keys are int IDs.
    /// </summary>
    public interface IItemIxvonexDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取商品实体
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_item GetItem(int itemId);

        /// <summary>
        /// 获取系统店铺
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sys_shop GetSysShop(int itemId);

        /// <summary>
        /// 获取商品阿里巴巴实体
        /// </summary>
        /// <param name="ItemID"></param>
        /// <returns></returns>
        Sp_ixvonexItem GetIxvonexItem(int ItemID);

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
        string GetContent(int itemId);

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
        /// 阿里巴巴测试数据赋值至正式数据
        /// </summary>
        /// <param name="itemIxvonexTablesInfo"></param>
        /// <param name="itemId"></param>
        void UpdateItem(ItemIxvonexTablesInfo itemIxvonexTablesInfo,int itemId);
        #endregion
    }
}
