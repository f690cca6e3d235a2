/*
 * Declares the data-access contract behind the item list. Its queries turn an Sp_task plus
 * filters, a raw SQL string or a set of int ids into ShowItemListViewEntity rows, and other
 * members read and write the records tied to an item, such as pictures, content, sort rows and
 * properties. Batch lookups take lists of int ids and return either lists or int-keyed
 * dictionaries, so a caller can fetch many items in one call. Because the interface extends
 * ICommonDaoBase, an implementation also carries that base contract.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.IDao
{
    public interface IShowItemListDao : ICommonDaoBase
    {
        /// <summary>
        /// The overloads differ only in the extra int integrity argument; the two-argument form
        /// takes just the task and the search string.
        /// </summary>
        IList<ShowItemListViewEntity> GetShowItemListItemViewEntityList(Sp_task spTask, string serarchName);
        IList<ShowItemListViewEntity> GetShowItemListItemViewEntityList(Sp_task spTask, string serarchName, int integrity);
        void OnDeleteItem(IList<int> itemIdList);
        IList<Sp_pictures> GetItemPictures(int itemId);
        void UpdateSpPicture(Sp_pictures spPicture);
        Sp_item GetItem(int itemId);
        void UpdateSpItem(Sp_item spItem);
        IList<Sp_item> GetItemByItemIdList(List<int> itemIdList);
        IList<Sp_sysSort> GetItemSysSortByItemIdList(List<int> itemIdList);
        IList<Sp_property> GetItemBasePropertiesByItemIdList(List<int> itemIdList);
        Sp_item GetSpitemById(int itemId);
        IList<Sys_sysEnumItem> GetEnumDt(string code, int sysId);
        IList<Sys_shopSort> GetShopSortDt(int shopId);
        Sys_sysSort GetSortById(int sortId);
        /// <summary>
        /// Takes a SQL string built by the caller together with the task, while the other list
        /// queries receive only typed arguments.
        /// </summary>
        IList<ShowItemListViewEntity> GetShowItemList(string sql, Sp_task spTask);
        IList<Sp_sysSort> GetSpsysSortListBySpItemList(IList<int> itemIds);
        void UpdateCheckResult(int itemId, string checkMsg);
        /// <summary>
        /// This overload selects by an id list together with the task, where the two above select
        /// by search text.
        /// </summary>
        IList<ShowItemListViewEntity> GetShowItemListItemViewEntityList(IList<int> itemIds, Sp_task spTask);
        Sp_itemContent GetItemContent(int itemId);
        void UpdateSpItemContent(Sp_itemContent content);
        List<ItemPicViewEntity> GetItemContentWithPicsByIds(List<int> itemIdList);
        void UpdateSppictures(Sp_pictures spPic);
        List<Sp_itemContentDescViewEntity> GetSp_itemContentWithNameByIds(List<int> itemIdList);
        Sp_sysSort GetItemSysSort(int itemId);
        IList<Sp_property> GetItemProperties (int itemId);
        /// <summary>
        /// The second overload narrows the lookup by a property id as well as the item id.
        /// </summary>
        IList<Sp_property> GetItemProperties (int itemId,int propertyId);
        void InsertSp_property(IList<Sp_property> list);
        void UpdateItemName(int itemId, string itemName);
        /// <summary>
        /// 获取子宝贝和父宝贝的transfer记录 父宝贝 transfer之为普通 且状态为ransfer或已下架 返回对应字典
        /// </summary>
        /// <param name="targetItemIdList"></param>
        /// <returns></returns>
        Dictionary<int, Sp_transferRecord> GetTransferResortdDic(IList<int> targetItemIdList);
        Dictionary<int,Sp_item> GetItemDic(IList<int> itemIdList);
        /// <summary>
        /// Unlike GetItemDic, each int key maps to a list here, so one key can hold several
        /// Sp_shopSort rows.
        /// </summary>
        Dictionary<int, IList<Sp_shopSort>> GetItemShopSortsDic(IList<int> targetItemIdList);
        Dictionary<int, string > GetShowUrlDic(IList<int> itemIdList);
    }
}
