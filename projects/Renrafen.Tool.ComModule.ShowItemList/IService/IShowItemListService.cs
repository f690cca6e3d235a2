/*
 * Declares the item-list service. GetShowItemList returns ShowItemListViewEntity rows selected by
 * task and search name, with an optional integrity value, or by a ProductListQuery, and
 * GetShowItemListByIds selects chosen ids. Batch operations over item id lists include deletion,
 * automatic picture ordering that returns a bool, name optimisation that returns a string, picture
 * replacement and description clearing. Other members check an Sp_item's Sp_property rows, insert
 * properties, store a check message per item and read transfer records.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.IService
{
    public interface IShowItemListService : ICommonServiceBase
    {
        IList<ShowItemListViewEntity> GetShowItemList(Sp_task spTask, string serarchName);
        IList<ShowItemListViewEntity> GetShowItemList(Sp_task spTask, string serarchName, int integrity);
        IList<ShowItemListViewEntity> GetShowItemList(ProductListQuery productListQuery, Sp_task spTask);

        void OnDeleteItem(IList<int> itemIdList);

        void SaveCheckResult(int itemId, string checkMsg);
        bool AutoOrderPic(List<int> itemIdList);//自动排图

        string OptimizationName(List<int> itemIdList);//优化宝贝名称

        Sp_item GetSpitemById(int itemId);
        IList<Sys_sysEnumItem> GetEnumDt(string code, int sysId);
        IList<Sys_shopSort> GetShopSortDt(int shopId);
        Sys_sysSort GetSortById(int sortId);

        IList<Sp_sysSort> GetSpsysSortListBySpItemList(IList<int> itemIds);

        IList<ShowItemListViewEntity> GetShowItemListByIds(IList<int> itemIds, Sp_task spTask);

        #region 图片替换
        List<ItemPicViewEntity> ReplacePic(List<int> itemIdList);
        void UpdateSppictures(Sp_pictures spPic);
        #endregion

        List<Sp_itemContentDescViewEntity> BathClearDesc(List<int> itemIdList);

        /// <summary>
        /// One overload takes the whole Sp_item; the other takes only an id plus an isNeccess flag.
        /// </summary>
        IList<Sp_property> ProductSp_propertyCheck(Sp_item spItem);

        IList<Sp_property> ProductSp_propertyCheck(int itemId, bool isNeccess);

        void InsertSp_property(IList<Sp_property> list);

        int GetSysIdByItemId(int itemId);

        void UpdateNameToTransfer(IList<int> itemIdList);

        IList<ShowItemListItemViewEntity> GetTransRecords(IList<int> targetItemIds);
    }
}
