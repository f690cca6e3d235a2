/*
 * Reads product rows (items, shop and platform sorts, content, pictures, properties, sell and
 * custom properties) through the inherited Session, and writes converted products back as a new
 * item row plus child rows that carry its id. The id-list lookups build comma lists of ids, query
 * them in chunks of roughly 3000 characters, and merge every chunk into one dictionary.
 * InsertTransDetail and InsertTransDetailNewSell choose a route by conversion type. Each route
 * inserts or reuses the item row first, because every child insert needs its id. The Paipai routes
 * also create custom property and value rows and rewrite each sell-property combination string to
 * point at the new ids. The Save methods log failures and return 0, while the route methods log
 * failures and rethrow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Data;
using Renrafen.ToolBox.Tool.ServiceTool;
using Renrafen.Tool.ComModule.TransDetail;
using Renrafen.Tool.Common;
using Renrafen.ToolBox.Win;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.DbDao;
using Renrafen.Tool.ComModule.TransDetail.Tool;

namespace Renrafen.Tool.ComModule.TransDetail.Dao
{
    /// <summary>
    /// Implements ICommonTransDetailDao on top of CommonBaseDao, whose Session property runs every
    /// query, insert and update below.
    /// </summary>
    public class CommonTransDetailDao : CommonBaseDao, ICommonTransDetailDao
    {
        /// <summary>
        /// 获取所有的转换记录
        /// </summary>
        /// <returns></returns>
        public IList<Sp_transferRecord> GetAllTranferRecord()
        {
            Session session = this.Session;
            // "1=1" is a where clause that is always true, so every transfer record is returned
            // unfiltered.
            return session.GetEntityListByWhere<Sp_transferRecord>("1=1");
        }
        /// <summary>
        /// 获取目标项的本地分类列表
        /// </summary>
        /// <param name="targetItemId">目标项</param>
        /// <returns></returns>
        public IList<Sp_shopSort> GetItemShopSorts(int targetItemId)
        {
            Session session = this.Session;
            // The id fills the {0} placeholder, so the query returns every local sort row
            // belonging to that one item.
            return session.GetEntityListByWhere<Sp_shopSort>("itemId={0}", targetItemId);
        }
        /// <summary>
        /// Returns itemId -&gt; its sort rows for many items using few queries. Ids are appended to
        /// a comma list; for [5, 12, 7] the list grows "5", "5,12", "5,12,7" and is queried once at
        /// the last index. Items with no sort rows get no key. A null or empty input returns an
        /// empty dictionary without touching the database.
        /// </summary>
        public Dictionary<int, IList<Sp_shopSort>> GetItemShopSortsDic(IList<int> targetItemIdList)
        {
            Dictionary<int, IList<Sp_shopSort>> dic = new Dictionary<int, IList<Sp_shopSort>>();
            if (targetItemIdList == null || targetItemIdList.Count <= 0)
            {
                return dic;
            }
            string ids = string.Empty;
            for (int i = 0; i < targetItemIdList.Count; i++)
            {
                if (string.IsNullOrEmpty(ids))
                {
                    ids = targetItemIdList[i].ToString();
                }
                else
                {
                    ids += "," + targetItemIdList[i];
                }
                // A chunk is sent once its text passes 3000 characters or the last id is reached;
                // the id that crossed the limit is already in it. With six-digit ids (7 characters
                // each after the first) a chunk holds 429 ids. Clearing ids makes the next id
                // start a fresh list.
                if (ids.Length > 3000 || i == (targetItemIdList.Count - 1))
                {
                    GetItemShopSortsDic(ids,dic);
                    ids = string.Empty;
                }
            }
            return dic;
        }
        /// <summary>
        /// Runs one chunk query and merges its rows into the shared dictionary supplied by the
        /// caller, so rows from every chunk end up in one result.
        /// </summary>
        private void GetItemShopSortsDic(string ids, Dictionary<int, IList<Sp_shopSort>> dic)
        {
            IList<Sp_shopSort> sortList = GetItemShopSortsList(ids);
            IList<Sp_shopSort> lst = null;
            int itemid = 0;
            Sp_shopSort sp = null;
            for (int i = 0; i < sortList.Count; i++)
            {
                sp = sortList[i];
                itemid = sp.Itemid;
                // The first row for an item creates its list; later rows for the same item are
                // appended to that list.
                if (dic.ContainsKey(itemid))
                {
                    lst = dic[itemid];
                    lst.Add(sp);
                }
                else
                {
                    lst = new List<Sp_shopSort>();
                    lst.Add(sp);
                    dic[itemid] = lst;
                }
            }
        }
        /// <summary>
        /// An empty id list returns an empty list without a query. Otherwise the ids are placed
        /// directly into the where text, so callers pass only text built from integers, as the two
        /// batching methods do.
        /// </summary>
        private IList<Sp_shopSort> GetItemShopSortsList(string ids)
        {
            IList<Sp_shopSort> lst = new List<Sp_shopSort>();
            if (string.IsNullOrEmpty(ids))
            {
                return lst;
            }
            Session session = this.Session;
            return session.GetEntityListByWhere<Sp_shopSort>("itemId in (" + ids + ")");
        }
        /// <summary>
        /// 记录转换记录
        /// </summary>
        /// <param name="transferRecord"></param>
        public void UpdateTransforeRecord(Sp_transferRecord transferRecord)
        {
            Session session = this.Session;
            // Writes every mapped field of the record back to the row matching its key.
            session.UpdateByKey<Sp_transferRecord>(transferRecord);
        }
        /// <summary>
        ///  获取转换单个商品的更多信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_item GetItem(int itemId)
        {
            Session session = this.Session;
            // Looks the item up by primary key; the returned entity carries the full row.
            return session.GetEntityByKey<Sp_item>(itemId);
        }
        /// <summary>
        /// Returns itemId -&gt; item for many ids, with the same 3000-character chunking as
        /// GetItemShopSortsDic. Ids with no matching row are absent from the result, and a null or
        /// empty input returns an empty dictionary.
        /// </summary>
        public Dictionary<int, Sp_item> GetItemDic(IList<int> itemIdList)
        {
            Dictionary<int, Sp_item> dic = new Dictionary<int, Sp_item>();
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return dic;
            }
            string ids = string.Empty;
            IList<Sp_item> lst = null;
            for (int i = 0; i < itemIdList.Count; i++)
            {
                if (string.IsNullOrEmpty(ids))
                {
                    ids = itemIdList[i].ToString();
                }
                else
                {
                    ids += "," + itemIdList[i];
                }
                if (ids.Length > 3000 || i == (itemIdList.Count - 1))
                {
                    lst = GetItemList(ids);
                    foreach (Sp_item sp in lst)
                    {
                        // Indexer assignment rather than Add, so an id that comes back again in a
                        // later chunk overwrites its entry instead of throwing.
                        dic[sp.Id] = sp;
                    }
                    ids = string.Empty;
                }
            }
            return dic;
        }
        private IList<Sp_item> GetItemList(string ids)
        {
            IList<Sp_item> lst = new List<Sp_item>();
            if (string.IsNullOrEmpty(ids))
            {
                return lst;
            }
            Session session = this.Session;
            return session.GetEntityListByWhere<Sp_item>("id in (" + ids + ")");
        }
        /// <summary>
        /// 获取食品安全sp
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_foodSecurity GetSpFoodSecurity(int itemId)
        {
            Session session = this.Session;
            // Returns only the first food-security row for the item, so any further rows are
            // ignored.
            return session.GetFristEntityByWhere<Sp_foodSecurity>("itemId={0}", new object[] { itemId }, true);
        }
        /// <summary>
        /// 是否存在销售属性属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public bool ExistSellPro(int itemId)
        {
            // Distinct means several rows sharing one property id count once. The count is only
            // compared with zero below, so any positive number reads as true.
            string sql = @"select distinct propertyid  
                           from sp_property  
                           where itemid={0} and issellpro=1 ";
            int count = Session.GetCount(sql, itemId);
            // True when at least one distinct sell property exists.
            return count>0;
        }
        /// <summary>
        /// 获取平台分类信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_sysSort GetItemSysSort(int itemId)
        {
            Session session = this.Session;
            return session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", new object[] { itemId }, true);
        }
        /// <summary>
        /// 获取商品内容信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_itemContent GetItemContent(int itemId)
        {
            Session session = this.Session;
            return session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", new object[] { itemId }, true);
        }
        /// <summary>
        /// 获取商品图片列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetItemPictures(int itemId)
        {
            Session session = this.Session;
            return session.GetEntityListByWhere<Sp_pictures>("itemId={0}", new object[] { itemId }, true);
        }
        /// <summary>
        /// 获取基本属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetItemProperties(int itemId)
        {
            Session session = this.Session;
            // Properties come back ordered by row id. Each one is then given its system property
            // definition through ToolServer.ProductData, one lookup per row.
            IList<Sp_property> pros = session.GetEntityListByWhere<Sp_property>("itemId={0} order by id asc", new object[] { itemId }, true);
            // A null or empty result is returned as is, with no lookups.
            if (pros != null && pros.Count > 0)
            {
                foreach (Sp_property pro in pros)
                {
                    pro.SysProperty = ToolServer.ProductData.GetPropertyById(pro.Propertyid);
                }
            }
            return pros;
        }
        /// <summary>
        /// 获取销售属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_sellProperty> GetItemSellProperties(int itemId)
        {
            Session session = this.Session;
            return session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", new object[] { itemId }, true);
        }
        /// <summary>
        /// 获取定制属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_customProperty> GetItemCustomProperty(int itemId)
        {
            Session session = this.Session;
            return session.GetEntityListByWhere<Sp_customProperty>("itemId={0}", new object[] { itemId }, true);
        }
        /// <summary>
        /// 获取定制属性值
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_customPropertyValue> GetItemCustomPropertyValue(int itemId)
        {
            Session session = this.Session;
            return session.GetEntityListByWhere<Sp_customPropertyValue>("itemId={0}", new object[] { itemId }, true);
        }
        /// <summary>
        /// 获取定制属性值
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="customPropertyId"></param>
        /// <returns></returns>
        public IList<Sp_customPropertyValue> GetItemCustomPropertyValue(int itemId, int customPropertyId)
        {
            Session session = this.Session;
            // Narrows the value rows to those of one custom property of the item.
            return session.GetEntityListByWhere<Sp_customPropertyValue>("itemId={0} and customPropertyId={1}", new object[] { itemId, customPropertyId }, true);
        }
        /// <summary>
        /// Finds a custom property of the item by its name and returns only the first match.
        /// </summary>
        public Sp_customProperty GetCustomProperty(int itemId, string customPropertyName)
        {
            Session session = this.Session;
            return session.GetFristEntityByWhere<Sp_customProperty>("itemId={0} and customPropertyName={1}", new object[] { itemId, customPropertyName }, true);
        }
        /// <summary>
        /// Returns a value row, not a property row. The third argument is compared with the
        /// customPropertyValue column.
        /// </summary>
        public Sp_customPropertyValue GetCustomProperty(int itemId, int customPropertyId, string customPropertyName)
        {
            Session session = this.Session;
            return session.GetFristEntityByWhere<Sp_customPropertyValue>("itemId={0} and customPropertyId={1} and customPropertyValue={2}", new object[] { itemId, customPropertyId, customPropertyName }, true);
        }
        /// <summary>
        /// 开始插入转换记录
        /// </summary>
        /// <param name="transDetailViewEntity">要插入的转换记录</param>
        /// <param name="transDetailTypeEnum">转换类型</param>
        /// <returns>转换后的productId, 0:失败</returns>
        public int InsertTransDetail(TransDetailProViewEntity transDetailViewEntity, Sp_transferRecord.TransDetailTypeEnum transDetailTypeEnum
            , int sourceItemId, Dictionary<string, string> dicSourceProNameAndDesProName, Dictionary<string, string> dicDesProNameAndPic)
        {
            //当前淘宝宝贝是来自拍拍要转换成拍拍的特性需要特殊处理
            switch (transDetailTypeEnum)
            {
                // Each case returns the id of the item row its route inserted or reused.
                // sourceItemId is passed to the Paipai_To_Taobao and Taobao_To_Paipai routes, and
                // only the Taobao_To_Paipai route receives the two name dictionaries.
                case Sp_transferRecord.TransDetailTypeEnum.Paipai_To_Paipai:
                    return InsertTransDetailForPaipaiToPaipai(transDetailViewEntity);
                case Sp_transferRecord.TransDetailTypeEnum.Paipai_To_Taobao:
                    return InsertTransDetailForPaipaiToTaobao(transDetailViewEntity, sourceItemId);
                case Sp_transferRecord.TransDetailTypeEnum.Taobao_To_Taobao:
                    return InsertTransDetailForTaobaoToTaobao(transDetailViewEntity);
                case Sp_transferRecord.TransDetailTypeEnum.Taobao_To_Paipai:
                    return InsertTransDetailForTaobaToPaipai(transDetailViewEntity, sourceItemId, dicSourceProNameAndDesProName, dicDesProNameAndPic);
                case Sp_transferRecord.TransDetailTypeEnum.Jingdong_To_Paipai:
                    return InsertTransDetailForJingdongToPaipai(transDetailViewEntity);
                case Sp_transferRecord.TransDetailTypeEnum.Taobao_To_Jingdong:
                    return InsertTransDetailForTaobaoToJingdong(transDetailViewEntity);
                // Both the distribution and the ticket type use the Ixvonex path, which also saves
                // the food-security and ixvonex rows.
                case Sp_transferRecord.TransDetailTypeEnum.TaobaoFenXiao_To_TaobaoFenXiao:
                    return InsertTransDetailForIxvonexToIxvonex(transDetailViewEntity);
                case Sp_transferRecord.TransDetailTypeEnum.TaobaoJipiao_To_TaobaoJipiao:
                    return InsertTransDetailForIxvonexToIxvonex(transDetailViewEntity);
            }
            // A type with no case writes nothing and returns 0, the failure value named in the
            // summary.
            return 0;
        }

        /// <summary>
        /// 开始插入转换记录
        /// </summary>
        /// <param name="transDetailViewEntity">要插入的转换记录</param>
        /// <param name="transDetailTypeEnum">转换类型</param>
        /// <returns>转换后的productId, 0:失败</returns>
        public int InsertTransDetailNewSell(TransDetailProViewEntity transDetailViewEntity, Sp_transferRecord.TransDetailTypeEnum transDetailTypeEnum
            , int sourceItemId, Dictionary<string, string> dicSourceProNameAndDesProName, Dictionary<string, string> dicDesProNameAndPic)
        {
            //当前淘宝宝贝是来自拍拍要转换成拍拍的特性需要特殊处理
            switch (transDetailTypeEnum)
            {
                // Matches InsertTransDetail except for Taobao_To_Paipai, which goes to the
                // one-argument overload that copies SpSellPropertyList as given instead of
                // rebuilding it from the source item. Taobao_To_Jingdong and the two Ixvonex types
                // have no case here.
                case Sp_transferRecord.TransDetailTypeEnum.Paipai_To_Paipai:
                    return InsertTransDetailForPaipaiToPaipai(transDetailViewEntity);
                case Sp_transferRecord.TransDetailTypeEnum.Paipai_To_Taobao:
                    return InsertTransDetailForPaipaiToTaobao(transDetailViewEntity, sourceItemId);
                case Sp_transferRecord.TransDetailTypeEnum.Taobao_To_Taobao:
                    return InsertTransDetailForTaobaoToTaobao(transDetailViewEntity);
                case Sp_transferRecord.TransDetailTypeEnum.Taobao_To_Paipai:
                    return InsertTransDetailForTaobaToPaipai(transDetailViewEntity);
                case Sp_transferRecord.TransDetailTypeEnum.Jingdong_To_Paipai:
                    return InsertTransDetailForJingdongToPaipai(transDetailViewEntity);
            }
            // Any type not listed returns 0 and writes nothing.
            return 0;
        }
        /// <summary>
        /// 淘宝商品转京东
        /// </summary>
        /// <param name="transDetailViewEntity"></param>
        /// <returns></returns>
        private int InsertTransDetailForTaobaoToJingdong(TransDetailProViewEntity transDetailViewEntity)
        {
            // Writes a product for a Jingdong target, adding the Jingdong item row and SKU picture
            // rows to the common child tables. Every child row is stamped with productId.
            int productId = 0;
            Session session = this.Session;
            try
            {
                // 添加商品
                int shopId = transDetailViewEntity.SpItem.Shopid;
                int sysId = transDetailViewEntity.SpItem.Sysid;
                // An entity that already has an id reuses that item instead of inserting a new
                // one. The child rows below are inserted in either case.
                if (transDetailViewEntity.SpItem.Id > 0)
                {
                    productId = transDetailViewEntity.SpItem.Id;
                }
                else
                {
                    productId = InsertItem(session, transDetailViewEntity.SpItem);
                }
                // Throws when SpJdItem is null. By then an item row may already have been inserted
                // for a new item, and this method deletes nothing.
                InsertSpJdItem(session, productId, transDetailViewEntity.SpJdItem);
                InsertSpJdSkuPicList(session, productId, transDetailViewEntity.SpJdSkuPicList);
                InsertItemContent(session, productId, transDetailViewEntity.SpItemContent);
                InsertItemPicture(session, productId, transDetailViewEntity.SpPicturesList);
                InsertItemSysSort(session, productId, transDetailViewEntity.SpSysSort);
                InsertItemShopSort(session, productId, transDetailViewEntity.SpShopSortList);
                InsertItemPropertyList(session, productId, transDetailViewEntity.SpPropertyList);
                InsertItemSellProperty(session, productId, transDetailViewEntity.SpSellPropertyList);
            }
            catch (Exception e)
            {
                // The exception is logged and thrown again, so the caller gets no productId and
                // must handle the failure itself.
                Log.WriteLog(e);
                throw e;
            }
            return productId;
        }
        /// <summary>
        /// 淘宝商品转拍拍
        /// </summary>
        /// <param name="transDetailViewEntity"></param>
        /// <returns></returns>
        private int InsertTransDetailForTaobaToPaipai(TransDetailProViewEntity transDetailViewEntity)
        {
            int productId = 0;
            Session session = this.Session;
            try
            {
                // 添加商品
                int shopId = transDetailViewEntity.SpItem.Shopid;
                int sysId = transDetailViewEntity.SpItem.Sysid;
                // Same reuse-or-insert rule as the Jingdong route. Here the sell properties are
                // inserted exactly as they arrive in the entity, with only their item id set.
                if (transDetailViewEntity.SpItem.Id > 0)
                {
                    productId = transDetailViewEntity.SpItem.Id;
                }
                else
                {
                    productId = InsertItem(session, transDetailViewEntity.SpItem);
                }
                InsertItemContent(session, productId, transDetailViewEntity.SpItemContent);
                InsertItemPicture(session, productId, transDetailViewEntity.SpPicturesList);
                InsertItemSysSort(session, productId, transDetailViewEntity.SpSysSort);
                InsertItemShopSort(session, productId, transDetailViewEntity.SpShopSortList);
                InsertItemPropertyList(session, productId, transDetailViewEntity.SpPropertyList);
                InsertItemSellProperty(session, productId, transDetailViewEntity.SpSellPropertyList);
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                throw e;
            }
            return productId;
        }

        /// <summary>
        /// A null list is skipped. Otherwise every picture gets the item id first, and the whole
        /// list is then written with a single InsertList call.
        /// </summary>
        private void InsertSpJdSkuPicList(Session session, int itemId, List<Sp_jdSkuPic> list)
        {
            if (list == null)
            {
                return;
            }
            foreach (Sp_jdSkuPic sp in list)
            {
                sp.Itemid = itemId;
            }
            session.InsertList<Sp_jdSkuPic>(list);
        }

        /// <summary>
        /// Throws on a null row rather than skipping it, so a Jingdong conversion needs this row.
        /// Returns the new row's id, which the route does not keep.
        /// </summary>
        private int InsertSpJdItem(Session session, int itemId, Sp_jdItem sp_jdItem)
        {
            if (sp_jdItem == null)
            {
                throw new Exception("sp_jdItem表为空");
            }
            sp_jdItem.Itemid = itemId;
            return session.Insert<Sp_jdItem>(sp_jdItem).Id;
        }

        /// <summary>
        /// 京东商品转拍拍
        /// </summary>
        /// <param name="transDetailViewEntity"></param>
        /// <returns></returns>
        private int InsertTransDetailForJingdongToPaipai(TransDetailProViewEntity transDetailViewEntity)
        {
            // Same steps as the one-argument Taobao-to-Paipai route: reuse or insert the item,
            // then insert the child rows from the entity unchanged apart from their item id.
            int productId = 0;
            Session session = this.Session;
            try
            {
                // 添加商品
                int shopId = transDetailViewEntity.SpItem.Shopid;
                int sysId = transDetailViewEntity.SpItem.Sysid;
                if (transDetailViewEntity.SpItem.Id > 0)
                {
                    productId = transDetailViewEntity.SpItem.Id;
                }
                else
                {
                    productId = InsertItem(session, transDetailViewEntity.SpItem);
                }
                InsertItemContent(session, productId, transDetailViewEntity.SpItemContent);
                InsertItemPicture(session, productId, transDetailViewEntity.SpPicturesList);
                InsertItemSysSort(session, productId, transDetailViewEntity.SpSysSort);
                InsertItemShopSort(session, productId, transDetailViewEntity.SpShopSortList);
                InsertItemPropertyList(session, productId, transDetailViewEntity.SpPropertyList);
                InsertItemSellProperty(session, productId, transDetailViewEntity.SpSellPropertyList);
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                throw e;
            }
            return productId;
        }
        /// <summary>
        ///  通过分类获取属性列表
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public Dictionary<string, Sys_sysProperty> GetDicProKeyAndSysSysProperty(int sortId)
        {
            // Returns null, not an empty dictionary, when the sort has no properties, so callers
            // must check for null.
            IList<Sys_sysProperty> lst = ToolServer.ProductData.GetPropertyBySortId(sortId);
            if (lst == null || lst.Count <= 0)
            {
                return null;
            }
            Dictionary<string, Sys_sysProperty> dic = new Dictionary<string, Sys_sysProperty>();
            // Keyed by each property's Keys; when two share a key the lower Valuetype wins. For
            // Valuetype 3 then 1 the second replaces the first; for 1 then 3 the first stays; on
            // equal values the first stays.
            foreach (Sys_sysProperty sys in lst)
            {
                if (dic.ContainsKey(sys.Keys))
                {
                    if (dic[sys.Keys].Valuetype > sys.Valuetype)
                    {
                        dic[sys.Keys] = sys;
                    }
                }
                else
                {
                    dic[sys.Keys] = sys;
                }
            }
            return dic;
        }
        /// <summary>
        /// 将转化后的目标商品信息保存到数据库中
        /// </summary>
        /// <param name="spItem">sp_item表对象</param>
        /// <param name="spItemContent">sp_itemContent表对象</param>
        /// <param name="lstSpPictures">sp_pictures表对象</param>
        /// <param name="spSysSort">sp_sysSort表对象</param>
        /// <param name="lstTargetSpProperty">sp_property表对象</param>
        /// <param name="lstSpSellProperty">sp_sellPropery表对象</param>
        /// <returns>productId</returns>
        public int SaveTargetItemInfoOfTaobao(Sp_item spItem, Sp_itemContent spItemContent, IList<Sp_pictures> lstSpPictures, Sp_sysSort spSysSort
            , IList<Sp_property> lstTargetSpProperty, IList<Sp_sellProperty> lstSpSellProperty)
        {
            // A null item returns 0 before any write. Otherwise the rows are inserted in this
            // order: item, content, pictures, platform sort, properties, sell properties.
            Session session = this.Session;
            int itemId = 0;
            if (spItem == null)
            {
                return itemId;
            }

            try
            {
                spItem.Modifydate = DateTime.Now;
                // Insert returns the stored entity. Its Id is the new item id that every child row
                // below is given.
                itemId = session.Insert<Sp_item>(spItem).Id;
                if (spItemContent != null)
                {
                    spItemContent.Itemid = itemId;
                    spItemContent.Modifydate = DateTime.Now;
                    session.Insert<Sp_itemContent>(spItemContent);
                }
                if (lstSpPictures != null && lstSpPictures.Count > 0)
                {
                    foreach (Sp_pictures sp in lstSpPictures)
                    {
                        sp.Itemid = itemId;
                        // Pictures, the sort, properties and sell properties take the item's shop
                        // id. The content row takes only the item id.
                        sp.Shopid = spItem.Shopid;
                        session.Insert<Sp_pictures>(sp);
                    }
                }
                if (spSysSort != null)
                {
                    spSysSort.Itemid = itemId;
                    spSysSort.Shopid = spItem.Shopid;
                    spSysSort.Modifytime = DateTime.Now;
                    session.Insert<Sp_sysSort>(spSysSort);
                }
                // Every property and sell property is stamped with the current time as it is
                // inserted.
                if (lstTargetSpProperty != null && lstTargetSpProperty.Count > 0)
                {
                    foreach (Sp_property spPro in lstTargetSpProperty)
                    {
                        spPro.Itemid = itemId;
                        spPro.Shopid = spItem.Shopid;
                        spPro.Modifytime = DateTime.Now;
                        session.Insert<Sp_property>(spPro);
                    }
                }
                if (lstSpSellProperty != null && lstSpSellProperty.Count > 0)
                {
                    foreach (Sp_sellProperty spSelPro in lstSpSellProperty)
                    {
                        spSelPro.Itemid = itemId;
                        spSelPro.Shopid = spItem.Shopid;
                        spSelPro.Modifytime = DateTime.Now;
                        session.Insert<Sp_sellProperty>(spSelPro);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown; 0 is returned on any failure.
                Log.WriteLog("保存转换后的商品信息出错", e);
                itemId = 0;
            }
            return itemId;
        }
        /// <summary>
        /// 将转化后的目标商品信息保存到数据库中
        /// </summary>
        /// <param name="spItem">sp_item表对象</param>
        /// <param name="spItemContent">sp_itemContent表对象</param>
        /// <param name="lstSpPictures">sp_pictures表对象</param>
        /// <param name="spSysSort">sp_sysSort表对象</param>
        /// <param name="lstTargetSpProperty">sp_property表对象</param>
        /// <param name="lstSpSellProperty">sp_sellPropery表对象</param>
        /// <returns>productId</returns>
        public int SaveTargetItemInfoOfPaipai(Sp_item spItem, Sp_itemContent spItemContent, IList<Sp_pictures> lstSpPictures, Sp_sysSort spSysSort
            , IList<Sp_property> lstTargetSpProperty, IList<Sp_sellProperty> lstSpSellProperty, Dictionary<string, string> dicFidAndCusProName
            , Dictionary<string, string> dicCusProValueNameAndFid)
        {
            // Works like SaveTargetItemInfoOfTaobao, and also creates custom properties and values
            // from the two dictionaries. Placeholder tokens inside each sell property's
            // Sellproinfos are then replaced with the ids those inserts produced.
            Session session = this.Session;
            int itemId = 0;
            if (spItem == null)
            {
                return itemId;
            }

            try
            {
                spItem.Modifydate = DateTime.Now;
                itemId = session.Insert<Sp_item>(spItem).Id;
                if (spItemContent != null)
                {
                    spItemContent.Itemid = itemId;
                    spItemContent.Modifydate = DateTime.Now;
                    session.Insert<Sp_itemContent>(spItemContent);
                }
                if (lstSpPictures != null && lstSpPictures.Count > 0)
                {
                    foreach (Sp_pictures sp in lstSpPictures)
                    {
                        sp.Itemid = itemId;
                        sp.Shopid = spItem.Shopid;
                        session.Insert<Sp_pictures>(sp);
                    }
                }
                if (spSysSort != null)
                {
                    spSysSort.Itemid = itemId;
                    spSysSort.Shopid = spItem.Shopid;
                    spSysSort.Modifytime = DateTime.Now;
                    session.Insert<Sp_sysSort>(spSysSort);
                }
                if (lstTargetSpProperty != null && lstTargetSpProperty.Count > 0)
                {
                    foreach (Sp_property spPro in lstTargetSpProperty)
                    {
                        spPro.Itemid = itemId;
                        spPro.Shopid = spItem.Shopid;
                        spPro.Modifytime = DateTime.Now;
                        session.Insert<Sp_property>(spPro);
                    }
                }
                //拍拍个性化属性
                //拍拍个性化属性名 KEY sourceFId  Value 新增个性化属性名Id
                Dictionary<string, string> keysList = new Dictionary<string, string>();
                Dictionary<string, int> SourceFIdOfCustId = new Dictionary<string, int>();
                if (dicFidAndCusProName != null && dicFidAndCusProName.Count > 0)
                {
                    int sourceCustId = 0;
                    Sp_customProperty targetCustomProperty = null;
                    foreach (KeyValuePair<string, string> kv in dicFidAndCusProName)
                    {
                        KeyValuePair<string, string> kvp = kv;
                        targetCustomProperty = new Sp_customProperty();
                        targetCustomProperty.Itemid = itemId;
                        targetCustomProperty.Sysid = spItem.Sysid;
                        targetCustomProperty.Custompropertyname = kvp.Value;
                        targetCustomProperty.Modifytime = DateTime.Now;
                        // Despite its name, this holds the id of the target custom property just
                        // inserted, not a source id.
                        sourceCustId = session.Insert<Sp_customProperty>(targetCustomProperty).Id;
                        // Tokens are keyed by name, so if two fids carry the same name the token
                        // ends up mapped to the later id.
                        keysList["[<CusProName>" + kvp.Value + "<CusProName>]"] = sourceCustId.ToString();
                        SourceFIdOfCustId[kvp.Key] = sourceCustId;
                    }

                }

                //拍拍个性化属性值
                //拍拍个性化属性名 KEY sourceCustPropertyValueId  Value 新增个性化属性值Id
                if (dicCusProValueNameAndFid != null && dicCusProValueNameAndFid.Count > 0)
                {
                    int custPropertyValueId = 0;
                    Sp_customPropertyValue targetCustPropertyValue = null;
                    // Entries map value name -> source fid. For {"Red":"31"} a value row is made
                    // under property 501 named Color with value Red. If its new id is 802,
                    // "[<CusProValueName>Red<CusProValueName>]" maps to "802". Values whose fid
                    // has no property entry are skipped. dicFidAndCusProName must be non-null
                    // whenever values are given, or this lookup throws and 0 is returned.
                    foreach (KeyValuePair<string, string> kv in dicCusProValueNameAndFid)
                    {
                        KeyValuePair<string, string> kvp = kv;
                        if (!dicFidAndCusProName.ContainsKey(kvp.Value))
                        {
                            continue;
                        }
                        targetCustPropertyValue = new Sp_customPropertyValue();
                        targetCustPropertyValue.Itemid = itemId;
                        targetCustPropertyValue.Sysid = spItem.Sysid;// 拍拍
                        if (dicFidAndCusProName.ContainsKey(kvp.Value))
                        {
                            targetCustPropertyValue.Custompropertyid = SourceFIdOfCustId[kvp.Value];
                        }
                        targetCustPropertyValue.Custompropertyname = dicFidAndCusProName[kvp.Value];
                        targetCustPropertyValue.Custompropertyvalue = kvp.Key;
                        targetCustPropertyValue.Modifytime = DateTime.Now;
                        custPropertyValueId = session.Insert<Sp_customPropertyValue>(targetCustPropertyValue).Id;
                        keysList["[<CusProValueName>" + kvp.Key + "<CusProValueName>]"] = custPropertyValueId.ToString();
                    }
                }
                if (lstSpSellProperty != null && lstSpSellProperty.Count > 0)
                {
                    foreach (Sp_sellProperty spSelPro in lstSpSellProperty)
                    {
                        spSelPro.Itemid = itemId;
                        spSelPro.Shopid = spItem.Shopid;
                        // Every token is replaced in every sell property, so
                        // "[<CusProName>Color<CusProName>]:[<CusProValueName>Red<CusProValueName>]"
                        // becomes "501:802". A null Sellproinfos throws here, and the method then
                        // returns 0.
                        foreach (KeyValuePair<string, string> kv in keysList)
                        {
                            KeyValuePair<string, string> kvp = kv;
                            spSelPro.Sellproinfos = spSelPro.Sellproinfos.Replace(kvp.Key, kvp.Value);
                        }
                        spSelPro.Modifytime = DateTime.Now;
                        session.Insert<Sp_sellProperty>(spSelPro);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so the caller gets 0 on any failure.
                Log.WriteLog("保存转换后的商品信息出错", e);
                itemId = 0;
            }
            return itemId;
        }
        /// <summary>
        /// 将转化后的目标商品信息保存到数据库中
        /// </summary>
        /// <param name="sp_item">sp_item表对象</param>
        /// <param name="spAlibabItem">sp_ixvonexItem表对象</param>
        /// <param name="spItemContent">sp_itemContent表对象</param>
        /// <param name="lstPictures">sp_pictures表对象</param>
        /// <param name="spSysSort">sp_sysSort表对象</param>
        /// <param name="targetSellPropertyList">sp_sellPropery表对象</param>
        /// <returns>productId</returns>
        public int SaveTargetItemInfoOfIxvonex(Sp_item sp_item, Sp_ixvonexItem spAlibabItem, Sp_itemContent spItemContent, IList<Sp_pictures> lstPictures, Sp_sysSort spSysSort, IList<Sp_sellProperty> targetSellPropertyList)
        {
            Session session = Session;
            int itemId = 0;
            // Only the ixvonex row is checked here. A null sp_item fails inside the try, is
            // logged, and 0 is returned.
            if (spAlibabItem == null)
            {
                return itemId;
            }
            try
            {
                // Clearing Id makes the insert create a new row even when the entity was loaded
                // from an existing item. The shop id is cleared as well.
                sp_item.Id = 0;//新增数据
                sp_item.Shopid = 0;
                sp_item.Sysid = 7;//分销基础产品数据
                itemId = session.Insert<Sp_item>(sp_item).Id;
                if (spAlibabItem != null)
                {
                    spAlibabItem.Itemid = itemId;
                }
                // The ixvonex row always has the new item id here, since it was checked for null
                // above.
                session.Insert<Sp_ixvonexItem>(spAlibabItem);
                if (spItemContent != null)
                {
                    spItemContent.Itemid = itemId;
                    spItemContent.Modifydate = DateTime.Now;
                    session.Insert<Sp_itemContent>(spItemContent);
                }
                // Pictures and sell properties take shop id 0 to match the item row. Neither gets
                // a Modifytime here, while the content and sort rows do.
                if (lstPictures != null && lstPictures.Count > 0)
                {
                    foreach (Sp_pictures sp in lstPictures)
                    {
                        sp.Itemid = itemId;
                        sp.Shopid = 0;
                        session.Insert<Sp_pictures>(sp);
                    }
                }
                if (targetSellPropertyList != null && targetSellPropertyList.Count > 0)
                {
                    foreach (Sp_sellProperty spSelPro in targetSellPropertyList)
                    {
                        spSelPro.Itemid = itemId;
                        spSelPro.Shopid = 0;
                        session.Insert<Sp_sellProperty>(spSelPro);
                    }
                }
                if (spSysSort != null)
                {
                    spSysSort.Itemid = itemId;
                    spSysSort.Shopid = 0;
                    spSysSort.Modifytime = DateTime.Now;
                    session.Insert<Sp_sysSort>(spSysSort);
                }

            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown; 0 is returned on any failure.
                Log.WriteLog("保存转换后的商品信息出错", e);
                itemId = 0;
            }
            return itemId;
        }
        /// <summary>
        /// 获取商品的展示地址
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public string GetShowUrl(int itemId)
        {
            // Requests only the showUrl column. A missing item gives an empty string rather than
            // null.
            Sp_item sp = Session.GetEntityByKey<Sp_item>(itemId, "showUrl");
            if (sp == null)
            {
                return string.Empty;
            }
            return sp.Showurl;
        }
        /// <summary>
        /// Returns itemId -&gt; show URL for many ids, chunked in the same way as GetItemDic. A
        /// null or empty input returns an empty dictionary.
        /// </summary>
        public Dictionary<int, string> GetShowUrlDic(IList<int> itemIdList)
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();
            if(itemIdList==null||itemIdList.Count<=0)
            {
                return dic;
            }
            string ids = string.Empty;
            for (int i = 0; i < itemIdList.Count;i++)
            {
                if(string.IsNullOrEmpty(ids))
                {
                    ids = itemIdList[i].ToString();
                }
                else
                {
                    ids += "," + itemIdList[i];
                }
                if (ids.Length > 3000 || i == (itemIdList.Count - 1))
                {
                    GetItemShopUrls(ids, dic);
                    ids = string.Empty;
                }
            }
            return dic;
        }
        /// <summary>
        /// Selects only the id and showUrl columns, which is all the dictionary needs. There is no
        /// empty-list guard, because the only caller always passes at least one id.
        /// </summary>
        private void GetItemShopUrls(string ids, Dictionary<int, string> dic)
        {
            Session session = this.Session;
            IList<Sp_item> lst = session.GetEntityListByWhere<Sp_item>("id in (" + ids + ")", null, "id", "showUrl");
            for (int i = 0; i < lst.Count;i++ )
            {
                dic[lst[i].Id] = lst[i].Showurl;
            }
        }
        /// <summary>
        /// 拍拍转淘宝
        /// </summary>
        /// <param name="transDetailViewEntity"></param>
        /// <returns></returns>
        private int InsertTransDetailForPaipaiToTaobao(TransDetailProViewEntity transDetailViewEntity, int sourceItemId)
        {
            // Always inserts a new item, with no check for an existing id, then inserts the common
            // child rows from the entity.
            int productId = 0;
            Session session = this.Session;
            try
            {
                // 添加商品
                productId = InsertItem(session, transDetailViewEntity.SpItem);
                InsertItemContent(session, productId, transDetailViewEntity.SpItemContent);
                InsertItemPicture(session, productId, transDetailViewEntity.SpPicturesList);
                InsertItemSysSort(session, productId, transDetailViewEntity.SpSysSort);
                InsertItemShopSort(session, productId, transDetailViewEntity.SpShopSortList);
                InsertItemPropertyList(session, productId, transDetailViewEntity.SpPropertyList);
                InsertItemSellProperty(session, productId, transDetailViewEntity.SpSellPropertyList);
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                throw e;
            }
            return productId;
        }
        /// <summary>
        /// 淘宝转淘宝
        /// </summary>
        /// <param name="transDetailViewEntity"></param>
        /// <returns></returns>
        private int InsertTransDetailForTaobaoToTaobao(TransDetailProViewEntity transDetailViewEntity)
        {
            // Always inserts a new item. Unlike the Paipai routes, it copies the food-security
            // row.
            int productId = 0;
            Session session = this.Session;
            try
            {
                // 添加商品
                productId = InsertItem(session, transDetailViewEntity.SpItem);
                // Food-security data is only saved for Taobao and Ixvonex targets; null is
                // skipped.
                InsertFoodSecurity(session, productId, transDetailViewEntity.SpFoodSecurity);
                InsertItemContent(session, productId, transDetailViewEntity.SpItemContent);
                InsertItemPicture(session, productId, transDetailViewEntity.SpPicturesList);
                InsertItemSysSort(session, productId, transDetailViewEntity.SpSysSort);
                InsertItemShopSort(session, productId, transDetailViewEntity.SpShopSortList);
                InsertItemPropertyList(session, productId, transDetailViewEntity.SpPropertyList);
                InsertItemSellProperty(session, productId, transDetailViewEntity.SpSellPropertyList);

            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                throw e;
            }
            return productId;
        }
        /// <summary>
        /// 淘宝分销转淘宝分销
        /// </summary>
        /// <param name="transDetailViewEntity"></param>
        /// <returns></returns>
        private int InsertTransDetailForIxvonexToIxvonex(TransDetailProViewEntity transDetailViewEntity)
        {
            // Serves both Ixvonex conversion types. The steps are those of the Taobao-to-Taobao
            // route, with the Ixvonex row, taken from SpAliItem, added at the end.
            int productId = 0;
            Session session = this.Session;
            try
            {
                // 添加商品
                productId = InsertItem(session, transDetailViewEntity.SpItem);
                InsertFoodSecurity(session, productId, transDetailViewEntity.SpFoodSecurity);
                InsertItemContent(session, productId, transDetailViewEntity.SpItemContent);
                InsertItemPicture(session, productId, transDetailViewEntity.SpPicturesList);
                InsertItemSysSort(session, productId, transDetailViewEntity.SpSysSort);
                InsertItemShopSort(session, productId, transDetailViewEntity.SpShopSortList);
                InsertItemPropertyList(session, productId, transDetailViewEntity.SpPropertyList);
                InsertItemSellProperty(session, productId, transDetailViewEntity.SpSellPropertyList);
                // The ixvonex row is written last; null is skipped.
                InsertIxvonexItem(session, productId, transDetailViewEntity.SpAliItem);
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                throw e;
            }
            return productId;
        }
        /// <summary>
        /// 淘宝转拍拍
        /// </summary>
        /// <param name="transDetailViewEntity"></param>
        /// <param name="sourceItemId"></param>
        /// <returns></returns>
        private int InsertTransDetailForTaobaToPaipai(TransDetailProViewEntity transDetailViewEntity, int sourceItemId, Dictionary<string, string> dicSourceProNameAndDesProName, Dictionary<string, string> dicDesProNameAndPic)
        {
            // Unlike the other routes, the sell properties are not taken from the entity. They are
            // reloaded from the source item by sourceItemId and rebuilt as Paipai custom
            // properties, using the two name dictionaries.
            int productId = 0;
            Session session = this.Session;
            try
            {
                // Shop and system ids are captured before the insert so the rebuilt custom and
                // sell rows carry the same values as the item.
                int shopId = transDetailViewEntity.SpItem.Shopid;
                int sysId = transDetailViewEntity.SpItem.Sysid;
                //添加商品
                productId = InsertItem(session, transDetailViewEntity.SpItem);
                InsertItemContent(session, productId, transDetailViewEntity.SpItemContent);
                InsertItemPicture(session, productId, transDetailViewEntity.SpPicturesList);
                InsertItemSysSort(session, productId, transDetailViewEntity.SpSysSort);
                InsertItemShopSort(session, productId, transDetailViewEntity.SpShopSortList);
                InsertItemPropertyList(session, productId, transDetailViewEntity.SpPropertyList);
                //处理销售属性和个性化信息入库
                InsertItemSellPropertyListFuction(session, sourceItemId, productId, sysId, shopId, dicSourceProNameAndDesProName, dicDesProNameAndPic);
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                throw e;
            }
            return productId;
        }
        /// <summary>
        /// 拍拍转拍拍
        /// </summary>
        /// <param name="transDetailViewEntity"></param>
        /// <returns></returns>
        private int InsertTransDetailForPaipaiToPaipai(TransDetailProViewEntity transDetailViewEntity)
        {
            // Inserts a new item and the common child rows. The sell combinations are then rebuilt
            // from the entity's own sell, custom property and custom value lists.
            int productId = 0;
            Session session = this.Session;
            try
            {
                int shopId = transDetailViewEntity.SpItem.Shopid;
                int sysId = transDetailViewEntity.SpItem.Sysid;
                productId = InsertItem(session, transDetailViewEntity.SpItem);
                InsertItemContent(session, productId, transDetailViewEntity.SpItemContent);
                InsertItemPicture(session, productId, transDetailViewEntity.SpPicturesList);
                InsertItemSysSort(session, productId, transDetailViewEntity.SpSysSort);
                InsertItemShopSort(session, productId, transDetailViewEntity.SpShopSortList);
                InsertItemPropertyList(session, productId, transDetailViewEntity.SpPropertyList);
                //处理销售属性组合和个性化信息入库
                InsertItemSellProAndCustListFunction(session, productId, sysId, shopId, transDetailViewEntity);
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                throw e;
            }
            return productId;
        }
        /// <summary>
        /// Does nothing if the sell list or custom property list is null. Otherwise it first
        /// creates the target custom rows, which yields "custId:valueId" pieces per property. It
        /// then builds every combination of those pieces, rewrites the source sell strings to
        /// "name:value" pieces, and pairs the two lists by position. The custom value list must be
        /// non-null whenever custom properties exist.
        /// </summary>
        private void InsertItemSellProAndCustListFunction(Session session, int itemId, int sysId, int shopId, TransDetailProViewEntity transDetailViewEntity)
        {
            //获取源商品的属性组合
            IList<Sp_sellProperty> sourSpSellProList = transDetailViewEntity.SpSellPropertyList;
            IList<Sp_customProperty> sourSpCustProList=transDetailViewEntity.SpCustomPropertyList;
            IList<Sp_customPropertyValue> sourSpCustProValueList=transDetailViewEntity.SpCustomPropertyValueList;
            if (sourSpSellProList == null || sourSpCustProList==null)
            {
                return;
            }
            //循环插入获取新组合列表
            List<string> targetAttrList = GetSellproinfosList(session, itemId, sysId, sourSpCustProList, sourSpCustProValueList);

            // The Cartesian product of the pieces of each property, or null when no custom
            // properties were given, in which case no sell rows are inserted.
            string[] result = GetProductModelList(targetAttrList);
            //转换数列表属性名和属性值为fid
            sourSpSellProList = transSellproinfos(sourSpSellProList);
            InsertItemSellPropertyList(session, result, itemId, shopId, sysId, sourSpSellProList, sourSpCustProList);
        }
        /// <summary>
        /// 插入商品销售属性组合列表
        /// </summary>
        /// <param name="session"></param>
        /// <param name="result"></param>
        /// <param name="itemId"></param>
        /// <param name="shopId"></param>
        /// <param name="sysId"></param>
        /// <param name="sourSpSellProList"></param>
        private void InsertItemSellPropertyList(Session session, string[] result, int itemId, int shopId, int sysId
            , IList<Sp_sellProperty> sourSpSellProList, IList<Sp_customProperty> sourSpCustProList)
        {
            // The i-th source sell property is paired with the i-th combination. Source rows must
            // therefore be in the same order as the combinations, and there must be no more source
            // rows than combinations, or result[index++] goes out of range.
            int index = 0;
            if (result != null && result.Length > 0)
            {
                Sp_sellProperty destSpSellPro;
                foreach (Sp_sellProperty sourSpSellPro in sourSpSellProList)
                {
                    destSpSellPro = new Sp_sellProperty();
                    destSpSellPro.Itemid = itemId;
                    destSpSellPro.Shopid = shopId;
                    destSpSellPro.Sysid = sysId;
                    string[] parts = result[index++].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    string[] parvalues = DataConvert.ToString(sourSpSellPro.Sellproinfos).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    string proValue = "";
                    if (parvalues.Length > 0)
                    {
                        // Joins piece j of the combination with piece j of the source, for as many
                        // pieces as there are custom properties. For ["501:802","502:903"] and
                        // ["Color:Red","Size:L"] the result is "501:802:Color:Red|502:903:Size:L".
                        // Both arrays need at least that many pieces.
                        for (int j = 0; j < sourSpCustProList.Count; j++)
                        {
                            string dhbsString = proValue;
                            proValue = dhbsString + parts[j] + ":" + parvalues[j] + "|";
                        }
                        // Removes the pipe left after the last pair. If the source string had no
                        // pieces, proValue stays empty and an empty combination is stored.
                        proValue = proValue.Trim(new char[] { '|' });
                    }
                    destSpSellPro.Sellproinfos = proValue;
                    // Price, stock, codes, sale data and SKU fields are copied from the source
                    // row. The item, shop and system ids come from the target.
                    destSpSellPro.Price = sourSpSellPro.Price;
                    destSpSellPro.Nums = sourSpSellPro.Nums;
                    destSpSellPro.Code = sourSpSellPro.Code;
                    destSpSellPro.Remark = sourSpSellPro.Remark;
                    destSpSellPro.Name = sourSpSellPro.Name;
                    destSpSellPro.Neworold = sourSpSellPro.Neworold;
                    destSpSellPro.Modifytime = DateTime.Now;

                    destSpSellPro.Saleprice = sourSpSellPro.Saleprice;
                    destSpSellPro.Salepricebegindate = sourSpSellPro.Salepricebegindate;
                    destSpSellPro.Salepriceenddate = sourSpSellPro.Salepriceenddate;
                    destSpSellPro.Standardproductid = sourSpSellPro.Standardproductid;
                    destSpSellPro.State = sourSpSellPro.State;
                    destSpSellPro.Productidtype = sourSpSellPro.Productidtype;
                    destSpSellPro.Saleattr = sourSpSellPro.Saleattr;
                    destSpSellPro.Skuid = sourSpSellPro.Skuid;
                    //检测个性化商品名称和个性化商品值属性，如果没有添加
                    InsertItemSellProperty(session, destSpSellPro);
                }
            }
        }
        /// <summary>
        /// 根据个性化属性向拍拍插入属性名和属性值
        /// </summary>
        /// <param name="session"></param>
        /// <param name="itemId"></param>
        /// <param name="sysId"></param>
        /// <param name="sourSpCustProList"></param>
        /// <param name="sourSpCustProValueList"></param>
        /// <returns></returns>
        private List<string> GetSellproinfosList(Session session, int itemId, int sysId
            , IList<Sp_customProperty> sourSpCustProList, IList<Sp_customPropertyValue> sourSpCustProValueList)
        {
            // For each source custom property a target property is inserted with the same name and
            // AllowPic. Every source value whose property name matches is inserted under the new
            // id. The result has one string per property in source order; for Color with Red and
            // Blue it is "501:802|501:803|".
            List<string> lst = new List<string>();
            Sp_customProperty spCustomProperty;
            Sp_customProperty spCustomProperty1;
            foreach (Sp_customProperty spCust in sourSpCustProList)
            {
                spCustomProperty = new Sp_customProperty();
                spCustomProperty.Itemid = itemId;
                spCustomProperty.Sysid = sysId;
                spCustomProperty.Custompropertyname = spCust.Custompropertyname;
                spCustomProperty.AllowPic = spCust.AllowPic;
                spCustomProperty.Modifytime = DateTime.Now;
                // The inserted entity carries the new id that the value rows below point to.
                spCustomProperty1 = InsertCustomProperty(session, spCustomProperty);
                string proName = spCustomProperty.Custompropertyname;
                int custPropertyId = spCustomProperty1.Id;
                string custPropertyValueInfo = "";
                foreach (Sp_customPropertyValue spCustPV in sourSpCustProValueList)
                {
                    // Values are matched to properties by name, not id, so two properties with the
                    // same name each receive both sets of values.
                    if (spCustPV.Custompropertyname == spCust.Custompropertyname)
                    {
                        Sp_customPropertyValue propertyValue = new Sp_customPropertyValue();
                        propertyValue.Custompropertyid = custPropertyId;
                        propertyValue.Itemid = itemId;
                        propertyValue.Sysid = sysId;
                        propertyValue.Custompropertyname = spCustPV.Custompropertyname;
                        propertyValue.Custompropertyvalue = spCustPV.Custompropertyvalue;
                        propertyValue.Modifytime = DateTime.Now;
                        propertyValue.PicFile = spCustPV.PicFile;
                        propertyValue.Custompropertyvalueid = spCustPV.Custompropertyvalueid;
                        propertyValue.Custompropertyvaluename = spCustPV.Custompropertyvaluename;
                        propertyValue.Custompropertyaliasname = spCustPV.Custompropertyaliasname;
                        Sp_customPropertyValue targetCustomPropertyValue = InsertCustomPropertyValue(session, propertyValue);
                        int spCustomPropertyValueId = targetCustomPropertyValue.Id;

                        string dhbsString = custPropertyValueInfo;
                        custPropertyValueInfo = dhbsString + DataConvert.ToString(custPropertyId) + ":" + DataConvert.ToString(spCustomPropertyValueId) + "|";
                    }
                }
                // A property with no matching values adds an empty string. That empty string makes
                // the combination product empty, so no sell rows are inserted.
                lst.Add(custPropertyValueInfo);
            }
            return lst;
        }
        /// <summary>
        /// 转化商品属性组合的Fid=>属性名，vidName=>属性值名格式
        /// </summary>
        /// <param name="sourSpSellProList"></param>
        /// <returns></returns>
        private IList<Sp_sellProperty> transSellproinfos(IList<Sp_sellProperty> sourSpSellProList)
        {
            // Turns "proId:proValueId:proValue:proValueValue" pieces into "proValue:proValueValue"
            // pieces, so "1:2:Color:Red|1:3:Size:L" becomes "Color:Red|Size:L|". Pieces with fewer
            // than four fields are dropped. The source entities are changed in place and returned
            // in a new list. A null Sellproinfos throws.
            IList<Sp_sellProperty> destSpSellProList = new List<Sp_sellProperty>();
            string sellInfos;
            string[] arrSellInfos;
            string destSellInfo;
            foreach (Sp_sellProperty sourSpsp in sourSpSellProList)
            {
                sellInfos = sourSpsp.Sellproinfos;
                arrSellInfos = sellInfos.Split(new char[]{'|'});
                destSellInfo = "";
                foreach(string arrSellInfo in arrSellInfos)
                {
                   string[] subSellInfo= arrSellInfo.Split(new char[]{':'});
                   if (subSellInfo.Length < 4)
                   {
                       continue;
                   }
                   //proId:proValueId:proValue:proValueValue
                   destSellInfo += subSellInfo[2] + ":" + subSellInfo[3] + "|";
                }
                sourSpsp.Sellproinfos = destSellInfo;
                destSpSellProList.Add(sourSpsp);
            }
            sourSpSellProList = null;
            return destSpSellProList;
        }

        /// <summary>
        /// 组合属性组合列表
        /// </summary>
        /// <param name="attrList"></param>
        /// <returns></returns>
        private string[] GetProductModelList(IList<string> attrList)
        {

            // Returns null for an empty list; a null list throws. The first property's pieces
            // start the result, and each later property is joined in by JoinPart.
            if (!(attrList.Count > 0))
            {
                return null;
            }
            string[] s = attrList[0].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 1; i < attrList.Count; i++)
            {
                // For ["a|b|","c|"] the pieces ["a","b"] joined with ["c"] give ["a|c","b|c"].
                // Earlier properties vary slowest.
                s = JoinPart(s, attrList[i].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
            }
            return (s);

        }
        /// <summary>
        /// Pairs every element of part1 with every element of part2, with part1 in the outer loop.
        /// The result length is the product of the two lengths, so an empty part yields an empty
        /// result.
        /// </summary>
        private string[] JoinPart(string[] part1, string[] part2)
        {
            System.Collections.ArrayList retArray = new System.Collections.ArrayList();
            for (int i = 0; i < part1.Length; i++)
            {
                for (int k = 0; k < part2.Length; k++)
                {
                    retArray.Add(part1[i] + "|" + part2[k]);
                }
            }
            return ((string[])retArray.ToArray(typeof(string)));
        }

        /// <summary>
        /// Rebuilds each source sell combination for the target item. Each source property id gets
        /// one new custom property and each source value id gets one new custom value, both reused
        /// across later combinations. The new combination string is "custId:valueId:name:value|..."
        /// without the trailing pipe. If the source item has no sell properties, nothing is
        /// written.
        /// </summary>
        private void InsertItemSellPropertyListFuction(Session session, int sourceItemId, int targetItemId, int sysId, int shopId,
            Dictionary<string, string> dicSourceProNameAndDesProName, Dictionary<string, string> dicDesProNameAndPic)
        {
            //获取源商品的属性组合
            IList<Sp_sellProperty> sourSpSellProList = GetItemSellProperties(sourceItemId);
            if (sourSpSellProList == null || sourSpSellProList.Count <= 0)
            {
                return;
            }
            List<string> lst = new List<string>();
            //存放每一个销售属性组合过来的个性化属性信息，包括个性化属性id:个性化属性值Id:个性化属性名:个性化属性值名
            //循环插入获取新组合列表
            string sourFid = string.Empty;
            string sourVid = string.Empty;
            string fName = string.Empty;
            string vName = string.Empty;
            string vPic = string.Empty;
            string custId = string.Empty;
            string custValueId = string.Empty;

            int allowPic = 0;
            StringBuilder sb = new StringBuilder();
            Sys_sysProperty sysPro = null;
            Sys_sysPropertyValue sysProValue = null;
            Sp_customProperty spCustProperty = null;
            Sp_customPropertyValue spCustPLValue = null;
            Sp_sellProperty destSpSellPro = null;
            // The four caches live for this call only. dicSourceProNameAndDesProName_ maps source
            // fid -> final name; dicSourceFIdAndDestFId_ maps source fid -> new property id;
            // dicSourceProNameValueAndDesProNameValue_ maps source vid -> new value id;
            // dicSourceVIdAndDestFId_ maps source vid -> resolved value name.
            Dictionary<string, string> dicSourceProNameAndDesProName_ = new Dictionary<string, string>();
            Dictionary<string, string> dicSourceProNameValueAndDesProNameValue_ = new Dictionary<string, string>();
            Dictionary<string, string> dicSourceFIdAndDestFId_ = new Dictionary<string, string>();
            Dictionary<string, string> dicSourceVIdAndDestFId_ = new Dictionary<string, string>();
            // For "1:2:Size:M|" proId is "1", proValueId is "2", the greedy [^|]* backs off to
            // ":Size", and proValue is "M". For "1:2:|" proValue is empty. A piece with only two
            // fields, such as "1:2|", does not match and is dropped.
            string regxpStr = @"(?<proId>\d*):(?<proValueId>\d*)[^|]*:(?<proValue>[^:]*)\|";
            MatchCollection mc = null;
            foreach (Sp_sellProperty sourSpSellPro in sourSpSellProList)
            {
                string saleAttr = sourSpSellPro.Sellproinfos;
                sb = new StringBuilder();
                // A pipe is added so the last piece, which has no trailing pipe, also matches.
                mc = Regex.Matches(saleAttr + "|", regxpStr, RegexOptions.IgnoreCase);
               
                foreach (Match ma in mc)
                {
                    sourFid = ma.Groups["proId"].Value;
                    sourVid = ma.Groups["proValueId"].Value;
                    vName = ma.Groups["proValue"].Value;
                    // A property id seen earlier reuses its name and new id, so each source
                    // property gets only one target custom property.
                    if (dicSourceFIdAndDestFId_.ContainsKey(sourFid) && dicSourceProNameAndDesProName_.ContainsKey(sourFid))
                    {
                        fName = dicSourceProNameAndDesProName_[sourFid];
                        custId = dicSourceFIdAndDestFId_[sourFid];
                    }
                    else
                    {
                        // Names come from the system property, replaced by the user's name when
                        // the dictionary has the system name as a key. The property must exist in
                        // ProductData, otherwise sysPro.Name throws and the route logs and
                        // rethrows.
                        sysPro = ToolServer.ProductData.GetPropertyById(DataConvert.ToInt(sourFid));
                        //用户修改过后的内容
                        if (dicSourceProNameAndDesProName != null && dicSourceProNameAndDesProName.ContainsKey(sysPro.Name))
                        {
                            fName = dicSourceProNameAndDesProName[sysPro.Name];
                        }
                        else
                        {
                            fName = sysPro.Name;
                        }
                        // The picture key is value name plus value id, e.g. "Red" + "2" gives
                        // "Red2". Pictures are allowed only if the value that first introduces the
                        // property has a picture entry.
                        if (dicDesProNameAndPic != null && dicDesProNameAndPic.ContainsKey(vName + sourVid))
                        {
                            allowPic = 1;
                        }
                        else
                        {
                            allowPic = 0;
                        }

                        // The name is cleaned before it is stored and cached, so every value row
                        // and combination of this property uses the cleaned form.
                        fName = ReplaceSpecialCharForPaipai(fName);
                        spCustProperty = new Sp_customProperty();
                        spCustProperty.Itemid = targetItemId;
                        spCustProperty.Sysid = sysId;
                        spCustProperty.Custompropertyname = fName;
                        spCustProperty.AllowPic = allowPic;
                        spCustProperty.Modifytime = DateTime.Now;
                        custId = DataConvert.ToString(InsertCustomProperty(session, spCustProperty).Id);
                        //保存自定义类别原始Id与目标Id对应关系
                        dicSourceProNameAndDesProName_[sourFid] = fName;
                        dicSourceFIdAndDestFId_[sourFid] = custId;
                    }
                    // Each source value id is inserted once. On a repeat the cleaned name from the
                    // current segment, or the name resolved earlier when the segment has none, is
                    // used together with the value id created the first time.
                    if (dicSourceProNameValueAndDesProNameValue_.ContainsKey(sourVid))
                    {
                        // Falls back to the cached name only when the current piece has no value
                        // name.
                        if (string.IsNullOrEmpty(vName) && dicSourceVIdAndDestFId_.ContainsKey(sourVid))
                        {
                            vName = dicSourceVIdAndDestFId_[sourVid];
                        }
                        vName = ReplaceSpecialCharForPaipai(vName);
                        custValueId = dicSourceProNameValueAndDesProNameValue_[sourVid];
                    }
                    else
                    {
                        // The name is resolved once per value id: first from the cache, then from
                        // the piece itself, then from ProductData when the piece has none. A value
                        // id missing from ProductData throws at sysProValue.Name.
                        if (dicSourceVIdAndDestFId_.ContainsKey(sourVid))
                        {
                            vName = dicSourceVIdAndDestFId_[sourVid];
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(vName))
                            {
                                sysProValue = ToolServer.ProductData.GetPropertyValueById(DataConvert.ToInt(sourVid));
                                vName = sysProValue.Name;
                            }
                            dicSourceVIdAndDestFId_[sourVid] = vName;
                        }

                        //自定义属性值图片地址
                        if (dicDesProNameAndPic != null && dicDesProNameAndPic.ContainsKey(vName + sourVid))
                        {
                            vPic = dicDesProNameAndPic[vName + sourVid];
                        }
                        else
                        {
                            vPic = string.Empty;
                        }

                        spCustPLValue = new Sp_customPropertyValue();
                        spCustPLValue.Custompropertyid = DataConvert.ToInt(custId);
                        spCustPLValue.Itemid = targetItemId;
                        spCustPLValue.Sysid = sysId;
                        spCustPLValue.Custompropertyname = fName;
                        vName = ReplaceSpecialCharForPaipai(vName);
                        spCustPLValue.Custompropertyvalue = vName;
                        spCustPLValue.PicFile = vPic;
                        spCustPLValue.Modifytime = DateTime.Now;
                        // Ids are kept as text because they are concatenated into the combination
                        // string below.
                        custValueId = DataConvert.ToString(InsertCustomPropertyValue(session, spCustPLValue).Id);
                        //保存自定义类别原始值Id与目标自定义对应值Id对应关系
                        dicSourceProNameValueAndDesProNameValue_[sourVid] = custValueId;
                    }

                    // Each piece adds "custId:valueId:name:value|"; the final pipe is trimmed when
                    // the row is built.
                    sb.Append(custId + ":" + custValueId + ":" + fName + ":" + vName + "|");
                }
                // Unlike InsertItemSellPropertyList, this copy does not carry Name, Neworold,
                // Saleattr or Skuid over from the source row.
                destSpSellPro = new Sp_sellProperty();
                destSpSellPro.Itemid = targetItemId;
                destSpSellPro.Shopid = shopId;
                destSpSellPro.Sysid = sysId;
                destSpSellPro.Sellproinfos = sb.ToString().Trim(new char[] { '|' });
                destSpSellPro.Price = sourSpSellPro.Price;
                destSpSellPro.Nums = sourSpSellPro.Nums;
                destSpSellPro.Code = sourSpSellPro.Code;
                destSpSellPro.Remark = sourSpSellPro.Remark;
                destSpSellPro.Modifytime = DateTime.Now;

                destSpSellPro.Saleprice = sourSpSellPro.Saleprice;
                destSpSellPro.Salepricebegindate = sourSpSellPro.Salepricebegindate;
                destSpSellPro.Salepriceenddate = sourSpSellPro.Salepriceenddate;
                destSpSellPro.Standardproductid = sourSpSellPro.Standardproductid;
                destSpSellPro.State = sourSpSellPro.State;
                destSpSellPro.Productidtype = sourSpSellPro.Productidtype;
                //检测个性化商品名称和个性化商品值属性，如果没有添加
                InsertItemSellProperty(session, destSpSellPro);
            }
        }
        /// <summary>
        /// 替拍拍换特殊符号
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string ReplaceSpecialCharForPaipai(string str)
        {
            // Null or empty input comes back unchanged. Otherwise only runs of CJK characters,
            // word characters, spaces and the listed punctuation are kept and joined. "Red/Blue#1"
            // becomes "Red/Blue1", and "A # B" becomes "A  B" (two spaces) because each run keeps
            // its own spaces.
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }
            string pattern = @"[\u4e00-\u9fa5\w\*\(\) （）\.\/\\\-%\@\+\，\×]*";
            Regex r = new Regex(pattern, RegexOptions.IgnoreCase);
            MatchCollection mc1 = r.Matches(str);
            string strTemp = string.Empty;
            for (int i = 0; i < mc1.Count; i++)
            {
                if (mc1[i].Success)
                {
                    // The pattern also produces empty matches, and runs made only of spaces; the
                    // trimmed-length test drops both.
                    if (mc1[i].Value != null && mc1[i].Value.Trim().Length > 0)
                    {
                        strTemp = strTemp + mc1[i].Value;//real character.
                    }
                }
            }
            return strTemp;
        }
        /// <summary>
        /// 插入商品属性组合
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spSellProperty"></param>
        private void InsertItemSellProperty(Session session, Sp_sellProperty spSellProperty)
        {
            // A null row is skipped without error.
            if (spSellProperty == null)
            {
                return;
            }
            session.Insert<Sp_sellProperty>(spSellProperty);
        }
        /// <summary>
        /// 插入食品安全商品数据
        /// </summary>
        /// <param name="session"></param>
        /// <param name="itemId"></param>
        /// <param name="sp_foodSecurity"></param>
        private void InsertFoodSecurity(Session session, int itemId, Sp_foodSecurity sp_foodSecurity)
        {
            // A null row is skipped, which lets routes pass SpFoodSecurity unconditionally.
            if (sp_foodSecurity == null)
            {
                return;
            }
            sp_foodSecurity.Itemid = itemId;
            session.Insert<Sp_foodSecurity>(sp_foodSecurity);
        }
        private void InsertIxvonexItem(Session session, int itemId, Sp_ixvonexItem sp_ali)
        {
            // A null row is skipped. When present, the row is linked to the item before insertion.
            if (sp_ali == null)
            {
                return;
            }
            sp_ali.Itemid = itemId;
            session.Insert<Sp_ixvonexItem>(sp_ali);
        }
        /// <summary>
        /// 插入定制商品属性值
        /// </summary>
        /// <param name="session"></param>
        /// <param name="customPropertyValue"></param>
        private Sp_customPropertyValue InsertCustomPropertyValue(Session session, Sp_customPropertyValue customPropertyValue)
        {
            // Returns the inserted entity so callers can read its new id. A null input returns
            // null, which callers that read .Id would dereference.
            if (customPropertyValue == null)
            {
                return null;
            }
            return session.Insert<Sp_customPropertyValue>(customPropertyValue);
        }
        /// <summary>
        /// 插入定制商品属性名
        /// </summary>
        /// <param name="session"></param>
        /// <param name="customProperty"></param>
        private Sp_customProperty InsertCustomProperty(Session session, Sp_customProperty customProperty)
        {
            // Returns the stored entity with its generated id, or null for null input.
            if (customProperty == null)
            {
                return null;
            }
            return session.Insert<Sp_customProperty>(customProperty);
        }

        /// <summary>
        /// 插入商品图片列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="spPictureList"></param>
        private void InsertItemPicture(Session session, int itemId, IList<Sp_pictures> spPictureList)
        {
            // Only the item id is set, so each picture keeps whatever shop id it already carries.
            if (spPictureList == null)
            {
                return;
            }
            foreach (Sp_pictures spPicture in spPictureList)
            {
                spPicture.Itemid = itemId;
                session.Insert<Sp_pictures>(spPicture);
            }
        }
        /// <summary>
        /// 插入单个商品子表
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="itemContent"></param>
        private void InsertItemContent(Session session, int itemId, Sp_itemContent itemContent)
        {
            if (itemContent == null)
            {
                return;
            }
            // Only the item id is overwritten; Modifydate keeps the value the entity arrived with.
            itemContent.Itemid = itemId;
            session.Insert<Sp_itemContent>(itemContent);
        }
        /// <summary>
        /// 插入平台分类
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="itemSysSort"></param>
        private void InsertItemSysSort(Session session, int itemId, Sp_sysSort itemSysSort)
        {
            if (itemSysSort == null)
            {
                return;
            }
            // Only the item id is set on the sort row before insertion.
            itemSysSort.Itemid = itemId;
            session.Insert<Sp_sysSort>(itemSysSort);
        }
        /// <summary>
        /// 插入本地分类
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="spShopSortList"></param>
        private void InsertItemShopSort(Session session, int itemId, IList<Sp_shopSort> spShopSortList)
        {
            if (spShopSortList == null)
            {
                return;
            }
            // Each shop sort row also gets the current time as Modifytime.
            foreach (Sp_shopSort shopSort in spShopSortList)
            {
                shopSort.Itemid = itemId;
                shopSort.Modifytime = DateTime.Now;
                session.Insert<Sp_shopSort>(shopSort);
            }
        }
        /// <summary>
        /// 插入基本属性
        /// </summary>
        /// <param name="session"></param>
        /// <param name="itemId"></param>
        /// <param name="spPropertyList"></param>
        private void InsertItemPropertyList(Session session, int itemId, IList<Sp_property> spPropertyList)
        {
            if (spPropertyList == null)
            {
                return;
            }
            // Properties are inserted as given, with only their item id changed.
            foreach (Sp_property property in spPropertyList)
            {
                property.Itemid = itemId;
                session.Insert<Sp_property>(property);
            }
        }

        /// <summary>
        /// 插入销售属性组合
        /// </summary>
        /// <param name="session"></param>
        /// <param name="itemId"></param>
        /// <param name="spSellPropertyList"></param>
        private void InsertItemSellProperty(Session session, int itemId, IList<Sp_sellProperty> spSellPropertyList)
        {
            if (spSellPropertyList == null)
            {
                return;
            }
            // Sell combination strings are stored unchanged, so these routes rely on the entity
            // already holding target-format values.
            foreach (Sp_sellProperty spSellPro in spSellPropertyList)
            {
                spSellPro.Itemid = itemId;
                session.Insert<Sp_sellProperty>(spSellPro);
            }
        }
        /// <summary>
        /// 插入商品
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spItem"></param>
        /// <returns></returns>
        private int InsertItem(Session session, Sp_item spItem)
        {
            // A null item throws, and the calling route logs and rethrows, because no child row
            // can be written without the item id.
            if (spItem == null)
            {
                throw new Exception("系统错误");
            }
            return session.Insert<Sp_item>(spItem).Id;
        }
        /// <summary>
        /// 更新商品的sp_item表
        /// </summary>
        /// <param name="spItem"></param>
        public void UpdateSpItem(Sp_item spItem)
        {
            Session session = this.Session;
            // Updates the item row matching spItem's key with its current field values.
            session.UpdateByKey<Sp_item>(spItem);
        }
        public void UpdateSpPicture(Sp_pictures spPicture)
        {
            Session session = this.Session;
            session.UpdateByKey<Sp_pictures>(spPicture);
        }

        /// <summary>
        /// 获取基本属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetItemBaseProperties(int itemId)
        {
            Session session = this.Session;
            // Same as GetItemProperties, but only rows with isSellPro=0, so sell-property rows are
            // left out.
            IList<Sp_property> pros = session.GetEntityListByWhere<Sp_property>("itemId={0} and isSellPro=0 order by id asc", new object[] { itemId }, true);
            if (pros != null && pros.Count > 0)
            {
                foreach (Sp_property pro in pros)
                {
                    pro.SysProperty = ToolServer.ProductData.GetPropertyById(pro.Propertyid);
                }
            }
            return pros;
        }

        public IList<Sp_item> GetItemByItemIdList(List<int> itemIdList)
        {
            Session session = this.Session;
            // The whole id list goes into one query, without the chunking used by the *Dic
            // methods.
            string id = ValuesConnectUtil.ConnectValuesWithComma(itemIdList);
            return session.GetEntityListByWhere<Sp_item>("Id in ("+id+")");
        }

        public IList<Sp_sysSort> GetItemSysSortByItemIdList(List<int> itemIdList)
        {
            Session session = this.Session;
            string itemId = ValuesConnectUtil.ConnectValuesWithComma(itemIdList);
            // Returns every platform sort row for the listed items in a single query.
            return session.GetEntityListByWhere<Sp_sysSort>("itemId in (" + itemId + ")");
        }

        public IList<Sp_property> GetItemBasePropertiesByItemIdList(List<int> itemIdList)
        {
            Session session = this.Session;
            string itemId = ValuesConnectUtil.ConnectValuesWithComma(itemIdList);
            // Base properties for all listed items in one query, ordered by row id, without the
            // ProductData lookup that GetItemBaseProperties does.
            return session.GetEntityListByWhere<Sp_property>("itemId in (" + itemId + ") and isSellPro=0 order by id asc");
        }
        
        public void OldTransNewStock(int toSortId, int targetItemId, int toShopId)
        {
            // Passes this DAO's Session so the stock conversion runs on the same session as the
            // other calls here.
            PaipaiOldStockTransNewStock.OldTransNewStock(toSortId, targetItemId, toShopId,Session);
        }

        /// <summary>
        /// Public form of the private helper; it uses the Session property instead of a session
        /// argument.
        /// </summary>
        public Sp_customProperty InsertCustomProperty(Sp_customProperty customProperty)
        {
            if (customProperty == null)
            {
                return null;
            }
            return Session.Insert<Sp_customProperty>(customProperty);
        }

        public Sp_customPropertyValue InsertCustomPropertyValue(Sp_customPropertyValue customPropertyValue)
        {
            if (customPropertyValue == null)
            {
                return null;
            }
            return Session.Insert<Sp_customPropertyValue>(customPropertyValue);
        }

        /// <summary>
        /// Unlike the private InsertItem, returns the whole stored entity rather than just its id.
        /// </summary>
        public Sp_item InsertItem(Sp_item spItem)
        {
            if (spItem == null)
            {
                throw new Exception("系统错误");
            }
            return Session.Insert<Sp_item>(spItem);
        }

        /// <summary>
        /// There is no null check here, unlike the other insert helpers.
        /// </summary>
        public void InsertSpProperty(Sp_property spPro)
        {
            Session.Insert<Sp_property>(spPro);
        }

        /// <summary>
        /// A null or empty list does nothing; otherwise each row is updated by key in its own call.
        /// </summary>
        public void UpdateSpsellPropertyList(IList<Sp_sellProperty> lstTargetSpSellProperty)
        {
            if (lstTargetSpSellProperty == null || lstTargetSpSellProperty.Count <= 0)
            {
                return;
            }
            foreach (Sp_sellProperty spSellPro in lstTargetSpSellProperty)
            {
                Session.UpdateByKey<Sp_sellProperty>(spSellPro);
            }
        }

        public Sp_sellProperty InsertSpSellPro(Sp_sellProperty spSellPro)
        {
            return Session.Insert<Sp_sellProperty>(spSellPro);
        }

        public Sp_ixvonexItem GetSpAliItemByItemId(int itemId)
        {
            Session session = this.Session;
            // Only the first Ixvonex row for the item is returned.
            return session.GetFristEntityByWhere<Sp_ixvonexItem>("itemId={0} ", itemId);
        }
    }
}
