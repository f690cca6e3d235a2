// Renrafen.Tool.ComModule.Batch.IDao: the dao interfaces that this module's services and daos name and no part holds, written from their callers and implementers (only the members they call).
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    /// <summary>
    /// 一个值批量写入所选商品（同一列）
    /// </summary>
    public interface IDiscountPaipaiDao : ICommonDaoBase
    {
        void Save(IList<int> itemIds, string editValue);
    }

    public interface IReturnTaobaoDao : ICommonDaoBase
    {
        void Save(IList<int> itemIds, string editValue);
    }

    public interface IRmdPaipaiDao : ICommonDaoBase
    {
        void Save(IList<int> itemIds, string editValue);
    }

    public interface IPayTypeTaobaoDao : ICommonDaoBase
    {
        void Save(IList<int> itemIds, string editValue);
    }

    public interface IPayTypePaipaiDao : ICommonDaoBase
    {
        void Save(IList<int> itemIds, string editValue);
    }

    /// <summary>
    /// 读取所选商品，写回改过的商品
    /// </summary>
    public interface INewOrOldTaobaoDao : ICommonDaoBase
    {
        IList<Sp_item> GetItemList(IList<int> itemIds);

        void UpdateItemList(IList<Sp_item> list);
    }

    public interface ISellTypeTaobaoDao : ICommonDaoBase
    {
        IList<Sp_item> GetItemList(IList<int> itemIds);

        void UpdateItemList(IList<Sp_item> list);
    }

    public interface IShipEMSTaobaoDao : ICommonDaoBase
    {
        IList<Sp_item> GetItemList(IList<int> itemIds);

        void UpdateItemList(IList<Sp_item> list);
    }

    public interface IShipFastPaipaiDao : ICommonDaoBase
    {
        IList<Sp_item> GetItemList(IList<int> itemIds);

        void UpdateItemList(IList<Sp_item> list);
    }

    public interface IPriceRisePaipaiDao : ICommonDaoBase
    {
        IList<Sp_item> GetItemList(IList<int> itemIds);

        void UpdateItemList(IList<Sp_item> list);
    }

    public interface IOnSellPaipaiDao : ICommonDaoBase
    {
        IList<Sp_item> GetSpItemList(IList<int> itemIdList);

        void SaveChange(IList<Sp_item> sp_itemList);
    }

    public interface INameTaobaoDao : ICommonDaoBase
    {
        IList<Sp_item> GetSpItemList(IList<int> itemIdList);

        void SaveChange(IList<Sp_item> sp_itemList);
    }

    public interface IPriceTaobaoDao : ICommonDaoBase
    {
        IList<Sp_item> GetItemList(IList<int> itemIds);

        void UpdateItemList(IList<Sp_item> list);

        IList<Sp_sellProperty> GetSellPropertyList(int itemId);

        void UpdateSellPropertyList(IList<Sp_sellProperty> list);
    }

    public interface INumsTaobaoDao : ICommonDaoBase
    {
        IList<Sp_item> GetItemList(IList<int> itemIds);

        void UpdateItemList(IList<Sp_item> list);

        IList<Sp_sellProperty> GetSellPropertyList(int itemId);
    }

    public interface IAuctionPointTaobaoDao : ICommonDaoBase
    {
        IList<Sp_item> GetItemList(IList<int> itemIds);

        void UpdateItemList(IList<Sp_item> list);
    }

    public interface INameJingDongDao : ICommonDaoBase
    {
        IList<Sp_item> GetSpItemList(IList<int> itemIdList);

        void SaveChange(IList<Sp_item> sp_itemList);
    }

    public interface IShopSortPaipaiDao : ICommonDaoBase
    {
        IList<Sp_item> GetSpItemList(IList<int> itemIdList);

        void SaveChange(Dictionary<Sp_item, IList<Sp_shopSort>> spItemAndSpShopSortListDic);
    }

    public interface ICategoryJingDongDao : ICommonDaoBase
    {
        IList<Sp_item> GetSpItemList(IList<int> itemIds);

        void SaveChange(Dictionary<Sp_item, IList<Sp_shopSort>> spItemAndSpShopSortListDic);
    }

    public interface IPropertyPaipaiDao : ICommonDaoBase
    {
        IList<Sp_sysSort> GetSpSysSortList(IList<int> itemIdList);

        IList<string> GetItemNames(IList<int> itemIdList);

        void SaveSpProperty(int itemId, IList<Sp_property> propertyValueList);
    }

    public interface IPropertyTmallProductDao : ICommonDaoBase
    {
        IList<Sp_sysSort> GetSpSysSortList(IList<int> itemIdList);

        IList<string> GetItemNames(IList<int> itemIdList);

        int GetShopIdByItemId(int itemId);

        int GetItemIdByCpitemId(int cpId);

        IList<Cp_item> GetCpItemById(IList<int> idList);

        void UpdateCpItem(IList<Cp_item> items);
    }

    public interface IPropertyTmallItemDao : ICommonDaoBase
    {
        IList<Sp_sysSort> GetSpSysSortList(IList<int> itemIdList);

        IList<Cp_item> GetCpItemById(IList<int> idList);

        int GetItemIdByCpitemId(int cpId);

        IList<string> GetItemNames(IList<int> itemIdList);

        int GetShopIdByItemId(int itemId);

        void UpdateCpItem(Cp_item item);

        Sp_sysSort GetItemSysSort(int itemId);

        Sp_item GetItem(int itemId);

        int GetItemIdBySortId(int sortId);

        void UpdateSpProperty(PropertyTmallItemViewEntity viewEntity);
    }
}
