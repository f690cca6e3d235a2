/*
 * Declares the data access contract for moving an item from one platform to another. It covers
 * reads of a source item's record, content, pictures, categories and properties; batch lookups
 * over lists of item ids; writes of the converted detail; and a separate save for each target
 * platform. Single-item reads take an int item id, while batch reads take id lists and return
 * lists or dictionaries keyed by int. Because it extends ICommonDaoBase, an implementation must
 * also supply whatever that base declares.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity.AttrRuleModel;
using Renrafen.ToolBox.DbEntity;


namespace Renrafen.Tool.ComModule.TransDetail.IDao
{
    public interface ICommonTransDetailDao : ICommonDaoBase
    {
        IList<Sp_transferRecord> GetAllTranferRecord();
        IList<Sp_shopSort> GetItemShopSorts(int targetItemId);
        /// <summary>
        /// Batch form of GetItemShopSorts: it takes a list of ids and returns shop sort lists under
        /// int keys, so one call serves many items.
        /// </summary>
        Dictionary<int, IList<Sp_shopSort>> GetItemShopSortsDic(IList<int> targetItemIdList);
        void UpdateTransforeRecord(Sp_transferRecord transferRecord);
        Sp_item GetItem(int itemId);
        Dictionary<int, Sp_item> GetItemDic(IList<int> itemIdList);
        Sp_sysSort GetItemSysSort(int itemId);
        Sp_itemContent GetItemContent(int itemId);
        IList<Sp_pictures> GetItemPictures(int itemId);
        IList<Sp_property> GetItemProperties(int itemId);
        IList<Sp_sellProperty> GetItemSellProperties(int itemId);
        IList<Sp_customProperty> GetItemCustomProperty(int itemId);
        IList<Sp_customPropertyValue> GetItemCustomPropertyValue(int itemId);
        /// <summary>
        /// Overload that adds a custom property id, narrowing the result to the values of one
        /// custom property of the item.
        /// </summary>
        IList<Sp_customPropertyValue> GetItemCustomPropertyValue(int itemId, int customPropertyId);
        Sp_customProperty GetCustomProperty(int itemId, string customPropertyName);
        /// <summary>
        /// Shares its name with the method above but returns a value entity, found by item, custom
        /// property id and value text.
        /// </summary>
        Sp_customPropertyValue GetCustomProperty(int itemId, int customPropertyId, string customPropertyValue);

        /// <summary>
        /// 保存转换的信息
        /// </summary>
        /// <param name="transDetailViewEntity"></param>
        int InsertTransDetail(TransDetailProViewEntity transDetailViewEntity, Sp_transferRecord.TransDetailTypeEnum transDetailTypeEnum, int sourceItemId,
            Dictionary<string, string> dicProIdAndProName, Dictionary<string, string> dicDesProNameAndPic
            );

        /// <summary>
        /// Takes exactly the same parameters as InsertTransDetail and also returns an int, so only
        /// the method name tells the two apart.
        /// </summary>
        int InsertTransDetailNewSell(TransDetailProViewEntity transDetailViewEntity, Sp_transferRecord.TransDetailTypeEnum transDetailTypeEnum, int sourceItemId,
            Dictionary<string, string> dicProIdAndProName, Dictionary<string, string> dicDesProNameAndPic
            );
        // 获取key值<平台PID类型，平台PID值>  value值为属性实体
        Dictionary<string, Sys_sysProperty> GetDicProKeyAndSysSysProperty(int sortId);


        /// <summary>
        /// The Paipai save adds two string-to-string maps for custom property names and values,
        /// which the Taobao save does not take.
        /// </summary>
        int SaveTargetItemInfoOfPaipai(Sp_item spItem, Sp_itemContent spItemContent, IList<Sp_pictures> lstSpPictures, Sp_sysSort spSysSort, IList<Sp_property> lstTargetSpProperty, IList<Sp_sellProperty> lstSpSellProperty,Dictionary<string,string> dicFidAndCusProName,Dictionary<string,string> dicCusProValueNameAndFide);
        int SaveTargetItemInfoOfTaobao(Sp_item spItem, Sp_itemContent spItemContent, IList<Sp_pictures> lstSpPictures, Sp_sysSort spSysSort, IList<Sp_property> lstTargetSpProperty, IList<Sp_sellProperty> lstSpSellProperty);
        /// <summary>
        /// 根据itemId获取食品安全
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_foodSecurity GetSpFoodSecurity(int itemId);
        /// <summary>
        /// The Ixvonex save takes an extra Sp_ixvonexItem and no base property list, unlike the
        /// Taobao and Paipai saves.
        /// </summary>
        int SaveTargetItemInfoOfIxvonex(Sp_item spItem, Sp_ixvonexItem spIxvonexItem, Sp_itemContent spItemContent, IList<Sp_pictures> lstPictures, Sp_sysSort spSysSort, IList<Sp_sellProperty> targetSellPropertyList);
        bool ExistSellPro(int itemId);
        string GetShowUrl(int itemId);
        void UpdateSpItem(Sp_item spItem);
        void UpdateSpPicture(Sp_pictures spPicture);
        IList<Sp_property> GetItemBaseProperties(int itemId);
        Dictionary<int, string> GetShowUrlDic(IList<int> itemIdList);
        /// <summary>
        /// These three batch reads take List&lt;int&gt; rather than IList&lt;int&gt;, so an array
        /// or another IList must be copied into a List first.
        /// </summary>
        IList<Sp_item> GetItemByItemIdList(List<int> itemIdList);
        IList<Sp_sysSort> GetItemSysSortByItemIdList(List<int> itemIdList);
        IList<Sp_property> GetItemBasePropertiesByItemIdList(List<int> itemIdList);
        void OldTransNewStock(int toSortId, int targetItemId, int toShopId);
        /// <summary>
        /// These insert methods return an entity of the same type as their argument, whereas
        /// InsertSpProperty returns nothing.
        /// </summary>
        Sp_customProperty InsertCustomProperty(Sp_customProperty tagCustomPro);
        Sp_customPropertyValue InsertCustomPropertyValue(Sp_customPropertyValue tagCustomProValue);
        Sp_item InsertItem(Sp_item sp_item);
        void InsertSpProperty(Sp_property spPro);

        void UpdateSpsellPropertyList(IList<Sp_sellProperty> lstTargetSpSellProperty);
        Sp_sellProperty InsertSpSellPro(Sp_sellProperty spSellPro);
        /// <summary>
        /// Takes an int item id, whereas GetSpIxvonexItemByItemId in ITransDetailDao takes the id
        /// as a string.
        /// </summary>
        Sp_ixvonexItem GetSpAliItemByItemId(int itemId);
    }
}
