/*
 * Stores one downloaded Paipai item twice, as an original row and a copy, and links the two.
 * SaveItemDetail is the entry point. It inserts the item row and hands the new item id to small
 * helpers that attach pictures, content, shop sorts, the system sort, properties and sell-property
 * rows. It repeats that for the copy and then records the pair in Sp_transferRecord. The
 * sell-property path parses each stock's StockAttr and SaleAttr strings and creates custom
 * property and value rows through caches that live for one item's stock list.
 * UpdateSpWaitDownloadItem stands apart and updates a wait-download row by shop and online key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jalrero.BatchEdit.DbEntity.ViewEntity;
using jalrero.BatchEdit.IDao;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.TransDetail.Dao;
namespace jalrero.BatchEdit.Dao
{
    /// <summary>
    /// Data access for saving downloaded Paipai item details; the helpers write Itemid, and
    /// sometimes a truncated Name, into the entities they are given before inserting them.
    /// </summary>
    public class DownLoadItemDetailPaipaiDao: CommonBaseDao, IDownLoadItemDetailPaipaiDao
    {
        /// <summary>
        /// Saves the item first as the original (target) and then as a copy (source), both with the
        /// same child entities, and then links them. A failure during the saves is logged and
        /// rethrown; the stock conversion at the end runs outside that handler.
        /// </summary>
        public void SaveItemDetail(ItemDetailPaipaiViewEntity viewEntity, Dictionary<string,string> dic)
        {
            Session session = this.Session;
            int onlineSysid = viewEntity.SpItem.Sysid;
            //用于保存新旧宝贝关联关系
            int shopId = viewEntity.SpItem.Shopid;
            // sortId selects the property table used while parsing sell properties and is passed
            // on to the stock conversion.
            int sortId = viewEntity.SpSysSort.Syssortid;
            int sourceItemId = 0;//新的
            int targetItemId = 0;//原始
            bool isNewStock = true;
            try
            {//保存老宝贝
                Sp_item sp_item = this.InsertSpItem(session, viewEntity.SpItem);
                targetItemId = sp_item.Id;//原始宝贝
                // The flag is read from the inserted original; when it is false, both items get
                // the old-to-new stock conversion after all saves finish.
                isNewStock = Renrafen.CommonUtil.DataConvert.ToBoolean(sp_item.Ispaipainewstock);
                // Child entities are inserted with Itemid set to the original's id; the same
                // objects are reused below with the copy's id written over it.
                this.InsertSpPictures(session, targetItemId, viewEntity.SpPicturesList);
                this.InsertSpItemContent(session, targetItemId, viewEntity.SpItemContent);
                this.InsertSysShopSort(session, targetItemId, viewEntity.SpShopSortList);
                this.InsertSpSysSort(session, targetItemId, viewEntity.SpSysSort);
                this.InsertSpPropertyList(session, targetItemId, viewEntity.SpPropertyList);
                this.InsertSpSellPropertyList(session, targetItemId, onlineSysid,shopId, viewEntity.StockList, dic, sortId);
                //保存新宝贝
                sp_item.Id = 0;
                // The object returned by the first insert is reused for the copy: its Id is
                // cleared and Taskid is lowered by one, so the two rows differ in task id, e.g.
                // task 5 gives 4 for the copy.
                sp_item.Taskid = sp_item.Taskid - 1;
                sourceItemId = this.InsertSpItem(session, sp_item).Id;
                this.InsertSpPictures(session, sourceItemId, viewEntity.SpPicturesList);
                this.InsertSpItemContent(session, sourceItemId, viewEntity.SpItemContent);
                this.InsertSysShopSort(session, sourceItemId, viewEntity.SpShopSortList);
                this.InsertSpSysSort(session, sourceItemId, viewEntity.SpSysSort);
                this.InsertSpPropertyList(session, sourceItemId, viewEntity.SpPropertyList);
                this.InsertSpSellPropertyList(session, sourceItemId, onlineSysid, shopId, viewEntity.StockList, dic, sortId);
                //保存新旧宝贝关系数据
                Sp_transferRecord item=new Sp_transferRecord();
                // The link record needs both ids, so it is written only after both items and their
                // children are saved; the source is the copy and the target is the original.
                item.Sourceitemid = sourceItemId;
                item.Targetshopid =viewEntity.SpItem.Shopid;
                item.Targetsysid = viewEntity.SpItem.Sysid;
                item.Targetitemid =targetItemId;
                session.Insert<Sp_transferRecord>(item);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
                // Logs the failure, then rethrows it so the caller still sees it.
                throw ex;
            }
            //补齐新旧旺店宝贝库存
            if (!isNewStock)
            {
                // Converts the copy first and then the original, with the same sort and shop, only
                // when the item was not flagged as a new-style stock.
                PaipaiOldStockTransNewStock.OldTransNewStock(sortId, sourceItemId, shopId, session);
                PaipaiOldStockTransNewStock.OldTransNewStock(sortId, targetItemId, shopId, session);
            }
        }
        /// <summary>
        /// 插入SP_SELLPROPERTY表
        /// </summary>
        /// <param name="session"></param>
        /// <param name="itemId"></param>
        /// <param name="sysId"></param>
        /// <param name="shopId"></param>
        /// <param name="stockList"></param>
        /// <param name="dicCustomPicture"></param>
        /// <param name="sortId"></param>
        private void InsertSpSellPropertyList(Session session, int itemId, int sysId, int shopId, 
            List<Open.Paipai.Response.Stock> stockList, Dictionary<string,string> dicCustomPicture,int sortId)
        {
            // A null stock list adds no sell-property rows; an empty list reaches InsertList with
            // nothing in it.
            if (stockList == null)
            {
                return;
            }
            // Property rows for the system sort; GetSellProInfos looks up each sale attribute's
            // property in this table.
            DataTable dtpropertyList = ProductData.GetPropertyDtBySortId(sortId);
            DataTable dt = ProductData.GetPropertyValueDtBySortId(sortId);
            string[] sellPropertyArray = null;
            string[] stockAttrArray = null;
            string sellPropertyValue = string.Empty;
            string customPropertyName = string.Empty;
            int customPropertyId = 0;
            string sellProInfos = string.Empty;
            // Caches keyed by custom property name and by the raw 'name:value' pair. They live for
            // this item's whole stock list, so a name or pair repeated across stocks gets one
            // database row and its id is reused.
            Dictionary<string, int> dicCusProNameAndId = new Dictionary<string, int>();
            Dictionary<string, int> dicCusPro_NameAndValueAndId = new Dictionary<string, int>();
            List<Sp_sellProperty> sp_sellPropertyList = new List<Sp_sellProperty>();
            // Builds one Sp_sellProperty per stock; all of them are inserted together after the
            // loop.
            foreach (Open.Paipai.Response.Stock stock in stockList)
            {
                Sp_sellProperty sp_sellProperty = new Sp_sellProperty();
                string[] saleAttrs = null;
                List<SingleSaleAttr> dicSaleAttr=new List<SingleSaleAttr>();
                if (!string.IsNullOrEmpty(stock.SaleAttr))
                {
                    // SaleAttr holds '|'-separated segments of the form pid:vid, where either part
                    // may carry '?' and further text; only the vid part's trailing text is kept,
                    // as the alias. For example, '20?x:3?Red' gives pid 20, vid 3 and alias Red.
                    saleAttrs = stock.SaleAttr.Split(new string[] { "|" },StringSplitOptions.RemoveEmptyEntries);
                    if (saleAttrs.Length > 0)
                    {
                        foreach (var item in saleAttrs)
                        {
                            var tmpId = new string[] { };
                            string pid = string.Empty, vid = string.Empty, aliasName = string.Empty;
                            SingleSaleAttr tmp = new SingleSaleAttr();
                            tmpId = item.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                            // Segments lacking either a pid or a vid are dropped, so the list
                            // holds only parsed segments, in their original order.
                            if (tmpId.Length > 1)
                            {
                                // Because the check is > 0, a '?' at position 0 is not treated as
                                // a separator, and the whole part is kept.
                                if (tmpId[0].IndexOf('?') > 0)
                                {
                                    pid = tmpId[0].Split(new string[] { "?" }, 
                                        StringSplitOptions.RemoveEmptyEntries)[0];

                                }
                                else
                                {
                                    pid = tmpId[0];
                                }
                                if (tmpId[1].IndexOf('?') > 0)
                                {
                                    vid = tmpId[1].Split(new string[] { "?" }, StringSplitOptions.RemoveEmptyEntries)[0];
                                    // A vid part of "v?" gives only one split entry, so the alias
                                    // is left empty.
                                    aliasName = tmpId[1].Split(new string[] { "?" }, StringSplitOptions.RemoveEmptyEntries).Skip(1).FirstOrDefault() ?? string.Empty;
                                }
                                else
                                {
                                    vid = tmpId[1];
                                    aliasName = string.Empty;
                                }
                                tmp.PId=pid;
                                tmp.VId = vid;
                                 tmp.AliasName=aliasName;
                                dicSaleAttr.Add(tmp);
                            }
                        }
                    }
                }
                //解析，取出自定义属性键值对
                stockAttrArray = stock.StockAttr.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                // The result string is rebuilt for each stock from its '|'-separated StockAttr
                // pairs.
                sellProInfos = string.Empty;
                // index pairs the n-th StockAttr pair with the n-th parsed SaleAttr segment, so
                // both strings must list attributes in the same order.
                int index=0;
                // Only stocks with SaleAttr text take the path that copies value ids and aliases
                // and adds Sp_property rows.
                bool isPaiPaiNewStock = !string.IsNullOrEmpty(stock.SaleAttr);
                foreach (var singleSellPropertyValue in stockAttrArray)
                {
                    sellPropertyArray = singleSellPropertyValue.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                    // Uses the text before the first ':' as the name and the next piece as the
                    // value, e.g. 'Color:Red' gives Color and Red; a pair with no value text
                    // throws when index 1 is read.
                    customPropertyName = sellPropertyArray[0];
                    sellPropertyValue = sellPropertyArray[1];
                    //需要保存到自定义属性表，取回标识，优先从字典里取 根据名称获取id
                    customPropertyId = GetSpCustomPropertyId(session, customPropertyName, itemId, sysId, ref dicCusProNameAndId);
                    //根据名称和属性值获取宝贝设置属性字符串
                    sellProInfos = GetSellProInfos(session, sellProInfos, singleSellPropertyValue, customPropertyId,
                        customPropertyName, sellPropertyValue, itemId, sysId, ref dicCusPro_NameAndValueAndId, 
                        dicCustomPicture, isPaiPaiNewStock,dicSaleAttr,index,dtpropertyList,shopId);
                    index = index + 1;
                }
                sp_sellProperty.Itemid = itemId;
                sp_sellProperty.Shopid = shopId;
                sp_sellProperty.Sysid = sysId;
                // Each appended entry starts with '|', so the leading separator is trimmed; e.g.
                // '|5:9:Color:Red|6:12:Size:XL' becomes '5:9:Color:Red|6:12:Size:XL'.
                sp_sellProperty.Sellproinfos = (sellProInfos == null || sellProInfos.IndexOf('|')<0) ? sellProInfos : sellProInfos.Trim('|');
                // The stock price is divided by 100, so 1999 is stored as 19.99.
                sp_sellProperty.Price = DataConvert.ToDecimal(stock.StockPrice / 100.0);//价格
                sp_sellProperty.Nums = DataConvert.ToInt(stock.StockCount);//数量
                sp_sellProperty.Code = stock.StockLocalCode;//搜索编码
                sp_sellProperty.Remark = stock.StockDesc;//备注
                // The name keeps at most the first 100 characters of StockAttr.
                sp_sellProperty.Name = stock.StockAttr.Length>100?stock.StockAttr.Substring(0,100):stock.StockAttr;
                // Saleattr and Skuid are set only for stocks that have SaleAttr; other stocks
                // leave them at their defaults.
                if (!string.IsNullOrEmpty(stock.SaleAttr))
                {
                    sp_sellProperty.Saleattr = stock.SaleAttr;//销售属性
                    sp_sellProperty.Skuid = DataConvert.ToString(stock.SkuId);//sku_id
                }
                sp_sellProperty.Modifytime = DateTime.Now;
                sp_sellPropertyList.Add(sp_sellProperty);
            }
            session.InsertList<Sp_sellProperty>(sp_sellPropertyList);
        }
        /// <summary>
        /// 返回宝贝销售属性字符串
        /// </summary>
        /// <param name="session"></param>
        /// <param name="sellProInfos"></param>
        /// <param name="cusProNameAndValue"></param>
        /// <param name="cusProId"></param>
        /// <param name="cusProName"></param>
        /// <param name="cusProValue"></param>
        /// <param name="itemId"></param>
        /// <param name="sysId"></param>
        /// <param name="dicCusPro_NameAndValueAndId"></param>
        /// <returns></returns>
        private string GetSellProInfos(Session session, string sellProInfos, string cusProNameAndValue, int cusProId, 
            string cusProName, string cusProValue, int itemId, int sysId, 
            ref Dictionary<string, int> dicCusPro_NameAndValueAndId, Dictionary<string,string> dicCustomPicture,
            bool isPaipaiNewStock,List<SingleSaleAttr> saleAttrList,int index,DataTable dtPropertyList,int shopId)
        {
            // Appends '|cusProId:valueId:name:value' for one StockAttr pair and returns the
            // extended string. A pair already seen for this item reuses its cached value id. A new
            // pair inserts a Sp_customPropertyValue, and for sale-attribute stocks possibly a
            // Sp_property, before it is cached.
            int customPropertyValueId = 0;
            if (!dicCusPro_NameAndValueAndId.Keys.Contains(cusProNameAndValue))
            {
                //插入自定义属性值表
                Sp_customPropertyValue value = new Sp_customPropertyValue();
                value.Itemid = itemId;
                value.Sysid = sysId;
                value.Custompropertyid = cusProId;
                value.Custompropertyname = cusProName;
                value.Custompropertyvalue = cusProValue;
                value.Modifytime = DateTime.Now;
                // The custom picture map is keyed by the same raw 'name:value' text.
                if (dicCustomPicture.ContainsKey(cusProNameAndValue))
                {
                    value.PicFile = dicCustomPicture[cusProNameAndValue];
                }
                // The sale attribute at the same position supplies the value id and alias; when
                // SaleAttr has fewer parsed segments than StockAttr has pairs, the later pairs get
                // neither.
                if (isPaipaiNewStock && saleAttrList.Count > index)
                {
                    SingleSaleAttr saleAttr = saleAttrList[index];
                    value.Custompropertyvalueid = saleAttr.VId;
                    value.Custompropertyaliasname = saleAttr.AliasName;
                    // The pattern takes the text before the first '(', e.g. 'Red(dark)' gives
                    // 'Red'.
                    Regex valueReg = new Regex(@"[^(]*", RegexOptions.IgnoreCase);
                    Match valueMatch = valueReg.Match(cusProValue);
                    if (valueMatch.Success)
                    {
                        value.Custompropertyvaluename = valueMatch.Value;
                        saleAttr.VValue = valueMatch.Value;
                    }
                    else
                    {
                        value.Custompropertyvaluename = cusProValue;
                    }
                    DataRow[] rows = null;
                    // Looks up the top-level property row (parentid 0) whose keys column equals
                    // the sale attribute's pid. When it is found, a sell-property row is added
                    // with that row's name and id and the sale attribute's vid and alias.
                    rows = dtPropertyList.Select("keys ='"+saleAttr.PId+"' and parentid=0");
                    if (rows.Length > 0)
                    {
                        Sp_property property = new Sp_property();
                        property.Issellpro = 1;
                        property.Itemid = itemId;
                        property.Modifytime = DateTime.Now;
                        property.Name = DataConvert.ToString(rows[0]["name"]);
                        property.Propertyid = DataConvert.ToInt(rows[0]["id"]);
                        property.Shopid = shopId;
                        property.Sysid = sysId;
                        property.Value = saleAttr.VId;
                        property.Aliasname = saleAttr.AliasName;
                        Session.Insert(property);
                    }
                }
                
                // The value row is inserted last and its id is cached under the raw pair, so later
                // stocks with the same pair skip every insert above.
                customPropertyValueId= session.Insert<Sp_customPropertyValue>(value).Id;
                dicCusPro_NameAndValueAndId.Add(cusProNameAndValue, customPropertyValueId);
                sellProInfos += "|" + cusProId + ":" + customPropertyValueId + ":" + cusProNameAndValue;
            }
            else
            {
                customPropertyValueId = dicCusPro_NameAndValueAndId[cusProNameAndValue];
                sellProInfos += "|" + cusProId + ":" + customPropertyValueId + ":" + cusProNameAndValue;
            }
            return sellProInfos;
        }
        /// <summary>
        /// Returns the custom property id for a name. It inserts a Sp_customProperty row for this
        /// item only the first time the name is seen and caches the new id.
        /// </summary>
        private int GetSpCustomPropertyId(Session session, string cusProName, int itemId, int sysId, ref Dictionary<string, int> dicCusProNameAndId)
        {
            int customPropertyId = 0;
            Sp_customProperty customProperty = new Sp_customProperty();
            if (dicCusProNameAndId.ContainsKey(cusProName))
            {
                customPropertyId = dicCusProNameAndId[cusProName];
            }
            else
            {
                customProperty.Itemid = itemId;
                customProperty.Sysid = sysId;
                customProperty.Custompropertyname = cusProName;
                customProperty.Modifytime = DateTime.Now;
                customPropertyId = session.Insert<Sp_customProperty>(customProperty).Id;
                dicCusProNameAndId.Add(cusProName, customPropertyId);
            }
            return customPropertyId;
        }
        /// <summary>
        /// Truncates names to 100 characters on the caller's objects and then inserts each one
        /// under the given item id, so the truncation carries into the copy's insert as well.
        /// </summary>
        private void InsertSpPropertyList(Session session, int itemId, IList<Sp_property> spPropertyList)
        {
            if (spPropertyList == null)
            {
                return;
            }
            foreach (Sp_property propertyItem in spPropertyList)
            {
                if (propertyItem.Name != null && propertyItem.Name.Length > 100)
                {
                    propertyItem.Name = propertyItem.Name.Substring(0, 100);
                }
                propertyItem.Itemid = itemId;
                session.Insert<Sp_property>(propertyItem);
            }
        }
        private void InsertSpSysSort(Session session, int itemId, Sp_sysSort sp_sysSort)
        {
            if (sp_sysSort == null)
            {
                return;
            }
            sp_sysSort.Itemid = itemId;
            session.Insert<Sp_sysSort>(sp_sysSort);
        }
        /// <summary>
        /// Each shop sort object gets the item id written into it before the insert; a null list
        /// inserts nothing.
        /// </summary>
        private void InsertSysShopSort(Session session, int itemId, IList<Sp_shopSort> spShopSortList)
        {
            if (spShopSortList == null)
            {
                return;
            }
            foreach (Sp_shopSort spShopSortItem in spShopSortList)
            {
                spShopSortItem.Itemid = itemId;
                session.Insert<Sp_shopSort>(spShopSortItem);
            }
        }
        private void InsertSpItemContent(Session session,int itemId,Sp_itemContent sp_itemContent)
        {
            if (sp_itemContent == null)
            {
                return;
            }
            sp_itemContent.Itemid = itemId;
            session.Insert<Sp_itemContent>(sp_itemContent);
        }
        /// <summary>
        /// Pictures are handled the same way: the item id is written into each object, and a null
        /// list is skipped.
        /// </summary>
        private void InsertSpPictures(Session session, int itemId, IList<Sp_pictures> spPicturesList)
        {
            if (spPicturesList == null)
            {
                return;
            }
            foreach (Sp_pictures item in spPicturesList)
            {
                item.Itemid = itemId;
                session.Insert<Sp_pictures>(item);
            }
        }
        /// <summary>
        /// Unlike the child helpers, a missing item is an error: it throws instead of returning,
        /// and SaveItemDetail then logs and rethrows it.
        /// </summary>
        private Sp_item InsertSpItem(Session session,Sp_item sp_item)
        {
            if (sp_item == null)
            {
                throw new Exception("系统错误");
            }
            return session.Insert<Sp_item>(sp_item);
        }
        /// <summary>
        /// 修改待下载表
        /// </summary>
        /// <param name="spWaitDownloadItem"></param>
        public void UpdateSpWaitDownloadItem(Sp_waitDownloadItem spWaitDownloadItem)
        {
            // Updates the wait-download rows that match the entity's shop id and online key; the
            // same entity supplies both the match values and the new data.
            this.Session.UpdateByWhere<Sp_waitDownloadItem>(spWaitDownloadItem, "shopId={0} and onlineKey={1}",
                        spWaitDownloadItem.Shopid,
                        spWaitDownloadItem.Onlinekey);
        }
        /// <summary>
        /// One parsed SaleAttr segment; VValue receives the value name when the segment is matched
        /// to a StockAttr pair.
        /// </summary>
        class SingleSaleAttr
        {
            public string PId { get; set; }
            public string VId { get; set; }
            public string AliasName { get; set; }
            public string VValue { get; set; }
        }
    }
}
