using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.BatchDelete.IService
{
    /// <summary>
    /// 网店商品服务接口
    /// </summary>
    public interface IShopItemService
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
    }
}
