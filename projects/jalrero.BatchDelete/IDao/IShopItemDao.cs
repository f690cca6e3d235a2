using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.BatchDelete.IDao
{
    /// <summary>
    /// 网店商品Dao接口（工具数据库中的商品表）
    /// </summary>
    public interface IShopItemDao
    {
        /// <summary>
        /// 查询网店未删除的商品
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <param name="state">商品状态，-10表示所有状态</param>
        /// <param name="sortId">自定义分类标识，空或-1表示所有分类，-2表示未分类</param>
        /// <param name="itemNameOrCode">商品名称或编码关键字，多个以逗号分隔</param>
        /// <returns>商品集合</returns>
        IList<Shop_item> GetShopItem(int shopId, int state, string sortId, string itemNameOrCode);

        /// <summary>
        /// 把商品标记为已删除
        /// </summary>
        /// <param name="onlinekey">商品线上编码</param>
        void DeleteItem(string onlinekey);

        /// <summary>
        /// 根据线上编码获取商品
        /// </summary>
        /// <param name="onlinekey">商品线上编码</param>
        /// <returns>商品，不存在时为null</returns>
        Shop_item GetShopItemByOnlinekey(string onlinekey);
    }
}
