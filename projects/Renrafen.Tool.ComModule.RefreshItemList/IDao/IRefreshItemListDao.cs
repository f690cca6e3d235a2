/*
 * Declares the data access operations that the item list refresh relies on: loading shop, system
 * sort and task records by key, reading a shop's stored items with a chosen set of fields, and
 * saving or bulk-updating items.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.RefreshItemList.IDao
{
    /// <summary>
    /// 类名：IRefreshItemListDao
    /// 作用：商品列表刷新Dao接口
    /// </summary>
    interface IRefreshItemListDao : ICommonDaoBase
    {
        void SaveShopItem(Shop_item shopItem);

        Sys_shop GetSysShopById(int shopId);

        Sys_sysSort GetSysSysSortByKeys(string keys, int sysId);

        Sp_task GetTaskById(int taskId);

        IList<Shop_item> GetSpItemListByShopIdContainsDel(int shopId, params string[] fieldNames);

        void UpdateSpItemList(IList<Shop_item> list, IList<Shop_item> spItemList, int shopId, int sysId);
    }
}
