/*
 * Copies one stored source item into a new Ixvonex-system item and then runs an item check on the
 * result. TransDetail drives the flow. It reads the first transfer record, loads the source item
 * through the DAO, and builds the target's feature-list and SKU-array strings with TransProduct,
 * TransSellPropertys and OperateProductFeaturelist. It then copies basic info, pictures and
 * content, and maps the feature list to category properties with ConvertAndSaveProperty before one
 * InsertTransDetail call. A record that already carries a target item id skips the copy and is
 * only checked. The two per-sort DataTable caches are instance fields, shared by
 * ConvertAndSaveProperty and AliDisposeProperty, and kept for the instance's lifetime.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    /// <summary>
    /// Implements the transfer-detail contract for the source-to-Ixvonex direction. Most of the
    /// work is string assembly of brace-and-quote text, which is later stripped and re-split, so
    /// separators such as ',', ':', '|' and '、' inside values change how they parse.
    /// </summary>
    public class TransTaobaoToIxvonexService : TransBaseService, ICommonTransDetailService
    {
        #region Dao相关
        /// <summary>
        /// Set once in the constructor. Every source-item read in this class goes through it, as do
        /// the final insert and the transfer-record update in TransDetail.
        /// </summary>
        ICommonTransDetailDao _transDetailDao = null;
        #endregion

        #region 注入IItemCheckService
        /// <summary>
        /// Holds an instance only when one was assigned through the setter; the getter never writes
        /// to it.
        /// </summary>
        IItemCheckService _itemCheckService = null;
        /// <summary>
        /// When nothing was assigned, the getter resolves a fresh service by name on each read and
        /// stamps it with ToolCode. An injected instance is returned exactly as it was set.
        /// </summary>
        public IItemCheckService ItemCheckService
        {
            get
            {
                if (_itemCheckService == null)
                {
                    // Resolves the check service registered under the Ixvonex system id as a
                    // string, and passes on this tool's code.
                    IItemCheckService itemCheckService = ObjectGetter.GetServiceByName<IItemCheckService>(((int)SysEnum.Ixvonex).ToString());
                    itemCheckService.ToolCode = ToolCode;
                    return itemCheckService;
                }
                else
                {
                    // An instance given through the setter is returned without having its ToolCode
                    // set here.
                    return _itemCheckService;
                }
            }
            set
            {
                _itemCheckService = value;
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// The same DAO goes to the base constructor and to RegisterDao, and is also kept in
        /// _transDetailDao for this class's own calls.
        /// </summary>
        public TransTaobaoToIxvonexService(ICommonTransDetailDao transDetailDao)
            : base(transDetailDao)
        {
            _transDetailDao = transDetailDao;
            RegisterDao(_transDetailDao);
        }
        #endregion

        #region 转嫁单个商品
        /// <summary>
        /// Cache of category property tables keyed by Sys_sysSort.Id, as resolved in
        /// ConvertAndSaveProperty, not by the raw sort id the caller passes. Entries are added but
        /// never removed or refreshed, so a sort's table stays as first loaded for the life of this
        /// instance.
        /// </summary>
        Dictionary<int, DataTable> proTableDic = new Dictionary<int, DataTable>();//key:SortId
        /// <summary>
        /// Companion cache of allowed property values per sort, filled at the same time as
        /// proTableDic. AliDisposeProperty reads it only when proTableDic already has the same key.
        /// </summary>
        Dictionary<int, DataTable> proValueTableDic = new Dictionary<int, DataTable>();//key:SortId

        /// <summary>
        /// Processes a single transfer. If the record has no target item yet, it builds and inserts
        /// the copy and stores the new id on the record. In both cases it then runs the item check
        /// on the target id and saves the record. Any exception anywhere is logged and swallowed,
        /// so callers get no failure signal.
        /// </summary>
        public void TransDetail(TransDetailInfo tranDetailInfo)
        {
            Sp_transferRecord transRecord = null;
            try
            {
                // A null info object or a null record list returns at once: nothing is inserted,
                // checked or logged.
                if (tranDetailInfo == null || tranDetailInfo.TransferRecordList == null)
                {
                    return;
                }
                // Only the first record in the list is used. An empty list throws here, and the
                // outer catch logs it.
                transRecord = tranDetailInfo.TransferRecordList[0];
                int productId = 0;
                // A null first record also returns silently, leaving nothing updated.
                if (transRecord == null) { return; }

                string checkMsg = string.Empty;

                #region 获取本次需要Sp_*对象
                TransDetailProViewEntity taobaoProductEntity = new TransDetailProViewEntity();

                #region 1.淘宝转嫁到阿里巴巴
                // A target item id of 0 marks a record that has not been copied yet. Any other
                // value goes straight to the check-only branch below.
                if (transRecord.Targetitemid == 0)
                {
                    // Without a target sort there is nothing to map properties onto, so the record
                    // is left as it is and no check runs.
                    if (transRecord.Targetsortid == 0)
                    {
                        return;
                    }

                    // The source item id. Every later lookup for pictures, content, sell
                    // properties and category goes by this id.
                    int fromProductIdWithHead = transRecord.Sourceitemid;//原商品Id
                    Sp_item oldProduct = _transDetailDao.GetItem(fromProductIdWithHead);
                    int toSortId = transRecord.Targetsortid;//目标类目Id
                    // A missing source item ends the call quietly, and Targetitemid stays 0, so
                    // the record can be retried.
                    if (oldProduct == null)
                    {
                        return;
                    }
                    #region 基本信息

                    //淘宝基础信息复制到阿里巴巴基础信息,修改价格和卖价方式和宝贝运费模板
                    Sp_ixvonexItem spAliItem = TransProduct(oldProduct, toSortId, 0);

                    #endregion

                    // Only the target shop id is taken from the record. TransProduct above was
                    // given 0 as its shop id.
                    int toShopId = transRecord.Targetshopid;//目标店铺Id
                    // Runs after TransProduct, which has already written the target sort's keys
                    // and Validdate "30" into oldProduct. CopyProductBasicInfo therefore copies
                    // those changed values, not the stored ones. When the two shop ids are equal,
                    // the copy's name gets the "-副本" suffix.
                    int taobaoShopId = _transDetailDao.GetItem(fromProductIdWithHead).Shopid;//原商品店铺Id

                    //目标宝贝基本信息
                    taobaoProductEntity.SpItem = CopyProductBasicInfo(oldProduct, taobaoShopId, toShopId, tranDetailInfo.taskId);

                    //商品图片信息
                    taobaoProductEntity.SpPicturesList = TransProductPictures(fromProductIdWithHead, toShopId);
                    //商品文描信息
                    taobaoProductEntity.SpItemContent = TransProductContentInfo(fromProductIdWithHead);

                    #region 获取转嫁需要用到的原淘宝商品信息
                    IList<Sp_pictures> mainPicList = TransProductPictures(fromProductIdWithHead, toShopId);//主图
                    Sp_sysSort sortOfTaobao = _transDetailDao.GetItemSysSort(fromProductIdWithHead);//原商品类目
                    // Builds the category record for the new item from toSortId. If the sort id is
                    // unknown this is null, the later Syssortid access throws into the outer
                    // catch, and nothing is inserted.
                    Sp_sysSort toSortOfAliabab = TransProductSort(toSortId, toShopId);//目标商品所属类目
                    Sp_itemContent tbDetailTxtInfo = TransProductContentInfo(oldProduct.Id);//详情描述
                    //销售属性键与名称映射集合（key:属性键）
                    Dictionary<string, string> sellProKeyToShortName = new Dictionary<string, string>();
                    //属性相关
                    #region 属性相关处理...
                    string colorPropKey = string.Empty;//颜色属性键
                    string sizePropKey = string.Empty;//尺码属性键
                    // The target sort's sell properties. Their names are scanned for "颜" and "尺"
                    // to find the color and size keys that build the SKU spec attributes.
                    IList<Sys_sysProperty> props = ProductData.GetSellPropertyBySortId(toSortId);
                    if (props != null && props.Count > 0)
                    {
                        foreach (Sys_sysProperty tmpPro in props)
                        {
                            Sys_sysProperty spropty = tmpPro;
                            // When several names contain "颜", the last one wins for colorPropKey,
                            // but every such key stays in the map with the short name "颜色".
                            if (spropty.Name.Contains("颜"))
                            {
                                colorPropKey = spropty.Keys;
                                sellProKeyToShortName[colorPropKey] = "颜色";
                            }

                            // A size-like property keeps its full name as the short name, which
                            // TransSellPropertys then looks for inside source segments. A name
                            // containing both characters sets both keys.
                            if (spropty.Name.Contains("尺"))
                            {
                                sizePropKey = spropty.Keys;
                                sellProKeyToShortName[sizePropKey] = spropty.Name;
                            }
                        }
                    }

                    // Falls back to key 3216 with short name "颜色" when the sort has no color-like
                    // property, so color values can still be picked up from the source.
                    if (string.IsNullOrEmpty(colorPropKey))
                    {
                        colorPropKey = "3216";
                        sellProKeyToShortName[colorPropKey] = "颜色";
                    }

                    // These fixed entries are written after the scan, so they overwrite whatever
                    // short name the scan stored under the same key.
                    sellProKeyToShortName["450"] = "尺";//尺玛属性这两个分支的键值是写死为450的

                    sellProKeyToShortName["100019113"] = "身高";//身高是写死了的
                    #endregion


                    #endregion


                    // Keeps only the source SKU rows that have at least one segment matching a
                    // short name above. Each kept row's Sellproinfos is rewritten as '|'-joined
                    // "key_value:key:value" segments.
                    IList<Sp_sellProperty> sellPropertyList = TransSellPropertys(oldProduct, sellProKeyToShortName);//更多销售属性


                    string[] spStrs = null;
                    string[] spStrs1 = null;
                    bool isAddImgInfo = false;
                    string skuArray = string.Empty;
                    // One entry per map key, each starting as the prefix "key":". Values are
                    // appended with a trailing '、', so a key that gets values "红" and "蓝" ends up
                    // as "key":"红、蓝、.
                    Dictionary<string, string> skuValueDic = new Dictionary<string, string>();//记录SKU信息专用
                    foreach (KeyValuePair<string, string> spItem in sellProKeyToShortName)
                    {
                        KeyValuePair<string, string> xx = spItem;
                        skuValueDic[xx.Key] = "\"" + xx.Key + "\":\"";
                    }
                    // Each converted row adds at most one SKU object to skuArray, which grows
                    // across all rows.
                    foreach (Sp_sellProperty tmpSellProperty in sellPropertyList)
                    {
                        isAddImgInfo = false;
                        if (!string.IsNullOrEmpty(tmpSellProperty.Sellproinfos))
                        {
                            // A segment such as "3216_红:3216:红" splits into three parts: index 1
                            // is the property key and index 2 the value.
                            spStrs = tmpSellProperty.Sellproinfos.Split('|');
                            foreach (string sp in spStrs)
                            {
                                spStrs1 = sp.Split(':');
                                // A segment without a colon carries no key and is ignored.
                                if (spStrs1.Length <= 1)
                                {
                                    continue;
                                }
                                foreach (KeyValuePair<string, string> KeyValue in sellProKeyToShortName)
                                {
                                    KeyValuePair<string, string> xx = KeyValue;
                                    // Index 2 is required, so a segment with only a key part is
                                    // not used.
                                    if (spStrs1[1] == xx.Key && spStrs1.Length > 2)
                                    {
                                        //具体SKU数据存储
                                        if (skuValueDic.ContainsKey(xx.Key))
                                        {
                                            string spValue = skuValueDic[xx.Key];
                                            // This is a substring test on the whole accumulated
                                            // text. A value that already appears inside it, even
                                            // as part of a longer value or of the key prefix, is
                                            // not appended again.
                                            if (!spValue.Contains(spStrs1[2]))
                                            {
                                                spValue = spValue + spStrs1[2] + "、";
                                            }
                                            skuValueDic[xx.Key] = spValue;
                                        }

                                        // Only the color and size keys become spec attributes of
                                        // the SKU object. Other mapped keys, such as the fixed
                                        // ones, only feed skuValueDic.
                                        if (xx.Key == colorPropKey || xx.Key == sizePropKey)
                                        {
                                            if (!isAddImgInfo)
                                            {
                                                // The first attribute of a row opens the object.
                                                // With color key C, value 红 and size key S, value M,
                                                // the row builds
                                                // {"specAttributes":{"C":"红","S":"M",.
                                                skuArray = skuArray + "{\"specAttributes\":{\"" + xx.Key + "\":\"" + spStrs1[2] + "\",";
                                                isAddImgInfo = true;
                                            }
                                            else
                                            {
                                                skuArray = skuArray + "\"" + xx.Key + "\":\"" + spStrs1[2] + "\",";
                                            }
                                        }
                                        // A segment matches at most one map key.
                                        break;
                                    }
                                }
                            }

                            // Closes the row's spec attributes and adds stock and price. For Nums
                            // 5 and Price 9.9, the example above becomes
                            // {"specAttributes":{"C":"红","S":"M"},"amountOnSale":"5","price":"9.9","retailPrice":"9.9"},.
                            if (!string.IsNullOrEmpty(skuArray))
                            {
                                //预防数据有没有拼接颜色 改判断 如果没有尾部是{而不是以},结尾
                                if (skuArray.EndsWith("},"))
                                {
                                    skuArray = skuArray + "\"amountOnSale\":\"" + tmpSellProperty.Nums + "\",\"price\":\"" + tmpSellProperty.Price + "\",\"retailPrice\":\"" + tmpSellProperty.Price + "\"},";
                                }
                                else
                                {
                                    // The trailing comma is removed before the spec-attributes
                                    // object is closed, so its last pair ends cleanly.
                                    skuArray = skuArray.TrimEnd(',') + "},\"amountOnSale\":\"" + tmpSellProperty.Nums + "\",\"price\":\"" + tmpSellProperty.Price + "\",\"retailPrice\":\"" + tmpSellProperty.Price + "\"},";
                                }
                            }
                        }
                    }

                    //操作productFeaturelist和Skux

                    bool isResetSku = false;
                    // Closes each key's accumulated text and merges it into Productfeaturelist. A
                    // key that collected no values becomes "key":"", which
                    // OperateProductFeaturelist ignores.
                    foreach (KeyValuePair<string, string> spSkuItem in skuValueDic)
                    {
                        KeyValuePair<string, string> xx = spSkuItem;
                        string spValue = spSkuItem.Value;
                        if (!string.IsNullOrEmpty(spValue))
                        {
                            spValue = spValue.TrimEnd('、') + "\"";
                        }
                        OperateProductFeaturelist(spAliItem, spValue, xx.Key);
                        // Becomes true as soon as any map key's text occurs in skuArray. Only then
                        // does the row-built array replace the one TransProduct produced.
                        if (!isResetSku && skuArray.Contains(xx.Key)) { isResetSku = true; }
                    }
                    //正确SkuArray
                    if (!string.IsNullOrEmpty(skuArray) && isResetSku)
                    {
                        // Wraps the accumulated objects in brackets and drops the final comma,
                        // giving a list of SKU objects.
                        spAliItem.Skuarray = "[" + skuArray.TrimEnd(',') + "]";
                    }

                    //操作为空的Property
                    if (props != null && props.Count > 0)
                    {
                        //ProductFeaturelist存有数据
                        if (!string.IsNullOrEmpty(spAliItem.Productfeaturelist))
                        {
                            //判断大套路属性是否都拼接了属性
                            int indexTemp = 0;
                            // Stays true only when none of the sort's sell property keys occurs
                            // anywhere in the feature list. The test is a substring search, so a
                            // key found inside another key or value counts as present.
                            bool oneIsNotContainKey = true;
                            foreach (Sys_sysProperty prop in props)
                            {
                                Sys_sysProperty tmpProp = prop;
                                if (spAliItem.Productfeaturelist.IndexOf(tmpProp.Keys) >= 0)
                                {
                                    oneIsNotContainKey = false;
                                    break;
                                }
                            }

                            //当存在大套路属性没有拼接时候的处理
                            if (oneIsNotContainKey)
                            {
                                // For the first key still missing, the feature list gets
                                // "key":"others" and the SKU array is replaced by a single SKU.
                                // Each further missing key is added as "others" to both strings.
                                foreach (Sys_sysProperty prop in props)
                                {
                                    Sys_sysProperty tmpProp = prop;
                                    if (indexTemp > 0)
                                    {
                                        if (spAliItem.Productfeaturelist.IndexOf(tmpProp.Keys) < 0)
                                        {
                                            // The closing brace is removed so the new pair can go
                                            // inside the object. For {"a":"x"} this gives
                                            // {"a":"x","K":"others"}.
                                            spAliItem.Productfeaturelist = spAliItem.Productfeaturelist.TrimEnd('}') + ",\"" + tmpProp.Keys + "\":\"others\"}";
                                            if (!string.IsNullOrEmpty(spAliItem.Skuarray))
                                            {
                                                // The +7 skips past the word others and its closing
                                                // quote. So {"specAttributes":{"K1":"others"}
                                                // becomes
                                                // {"specAttributes":{"K1":"others","K2":"others"}.
                                                spAliItem.Skuarray = spAliItem.Skuarray.Insert(spAliItem.Skuarray.LastIndexOf("others") + 7, ",\"" + tmpProp.Keys + "\":\"others\"");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (spAliItem.Productfeaturelist.IndexOf(tmpProp.Keys) < 0)
                                        {
                                            spAliItem.Productfeaturelist = spAliItem.Productfeaturelist.TrimEnd('}') + ",\"" + tmpProp.Keys + "\":\"others\"}";
                                            // Price and stock come from Priceranges, stored as
                                            // "nums:price". With "5:9.9", price is "9.9" and
                                            // amountOnSale is "5". Any SKU array built earlier is
                                            // discarded.
                                            spAliItem.Skuarray = "[{\"specAttributes\":{\"" + tmpProp.Keys + "\":\"others\"},\"price\":\"" + spAliItem.Priceranges.Substring(spAliItem.Priceranges.IndexOf(':') + 1) + "\",\"amountOnSale\":\"" + spAliItem.Priceranges.Substring(0, spAliItem.Priceranges.IndexOf(':')) + "\"}]";
                                            indexTemp++;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //保存属性同时构建ProductFeaturelist

                    #region 属性处理

                    IList<Sp_property> properys = ConvertAndSaveProperty(SysEnum.Ixvonex, toSortOfAliabab.Syssortid, spAliItem.Productfeaturelist, 0);

                    //防止线下类目属性里面的出现重复属性
                    int propCount = properys.Count - 1;
                    // Both loops stop at index 1, so the entry at index 0 takes no part in this
                    // duplicate check. Removing at the outer index is safe for the countdown,
                    // because only entries after it shift.
                    for (; propCount > 0; propCount--)
                    {
                        for (int propCount1 = properys.Count - 1; propCount1 > 0; propCount1--)
                        {
                            // Entries count as duplicates when both Propertyid and Value are
                            // equal. The outer entry is removed when any other index matches it.
                            if (properys[propCount1].Propertyid == properys[propCount].Propertyid && properys[propCount1].Value == properys[propCount].Value && propCount != propCount1)
                            {
                                properys.Remove(properys[propCount]);
                                break;
                            }
                        }
                    }

                    //阿里内容为 其他  不转
                    propCount = properys.Count - 1;
                    // Drops entries whose value is one of the three written forms of "other",
                    // again walking from the end down to index 1.
                    for (; propCount > 0; propCount--)
                    {
                        if (properys[propCount].Value == "其它" || properys[propCount].Value == "其他" || properys[propCount].Value == "其她")
                        {
                            properys.Remove(properys[propCount]);
                        }
                    }

                    #endregion

                    #endregion
                    // The entity carries both item shapes: SpItem from CopyProductBasicInfo and
                    // SpAliItem with the feature list and SKU array. All are saved together by the
                    // single insert below.
                    taobaoProductEntity.SpPropertyList = properys;
                    taobaoProductEntity.SpSysSort = toSortOfAliabab;//商品类目
                    taobaoProductEntity.SpItemContent = tbDetailTxtInfo;//淘宝商品详情转嫁为阿里详情
                    // The converted sell-property rows are stored as they are, with stock already
                    // capped at 99999.
                    taobaoProductEntity.SpSellPropertyList = sellPropertyList;//更多销售属性

                    taobaoProductEntity.SpAliItem = spAliItem;//阿里Sp_Item对象

                    //保存转嫁的淘宝商品
                    productId = _transDetailDao.InsertTransDetail(taobaoProductEntity, Sp_transferRecord.TransDetailTypeEnum.TaoBaoToIxvonex, fromProductIdWithHead, null, null);
                    // The new target id is stored on the record, and the update below persists it,
                    // so a later run takes the check-only branch.
                    transRecord.Targetitemid = productId;
                }
                else
                { //说明宝贝已经被转嫁一次。这次只检查
                    //get new productid
                    productId = transRecord.Targetitemid;
                }

                #endregion

                // The check runs for both a freshly inserted item and one copied earlier, using
                // the item service as resolved above.
                checkMsg = ItemCheckService.CheckItem(productId);
                checkMsg = checkMsg.Trim();
                // The record is saved only after the check. If the check throws, the new
                // Targetitemid is never persisted even though the item was inserted.
                _transDetailDao.UpdateTransforeRecord(transRecord);

            }
            catch (Exception ex)
            {
                // Logs and swallows the error. The record may already be half processed, for
                // example inserted but not updated.
                Log.WriteLog(ex);
            }
        }
        #endregion

        #region 处理商品基本信息
        /// <summary>
        /// 淘宝商品基础信息转换成阿里巴巴商品基础信息
        /// </summary>
        /// <param name="oldProduct">转嫁目标</param>
        /// <param name="toSortId">目标类目Id</param>
        /// <param name="toShopId">目标店铺Id</param>
        /// <returns></returns>
        Sp_ixvonexItem TransProduct(Sp_item oldProduct, int toSortId, int toShopId)
        {

            // Builds the Ixvonex-specific item shape from the source item. Offer id 0 and a fixed
            // set of trade flags are set here, and the feature list and SKU array come from
            // TransProductProperty.
            Sp_ixvonexItem spAliPro = new Sp_ixvonexItem();

            spAliPro.Offerid = 0;
            // The sort is resolved from the target sort id and dereferenced directly.
            Sys_sysSort syssortToAliabab = ProductData.GetSortById(toSortId);
            // Changes the caller's source object. TransDetail later copies Syssortkeys and
            // Validdate from it into the new Sp_item, so this call has to come before
            // CopyProductBasicInfo.
            oldProduct.Syssortkeys = syssortToAliabab.Keys;
            oldProduct.Validdate = "30";

            //物流相关  重量单位为千克
            spAliPro.Productunitweight = DataConvert.ToLong(oldProduct.Weight);
            // Stores "nums:price", for example 5 and 9.9 give "5:9.9". TransDetail splits it at
            // the first colon when it has to build a fallback SKU.
            spAliPro.Priceranges = oldProduct.Nums + ":" + oldProduct.Price;
            spAliPro.Sendgoodsid = 0;

            #region 附加属性
            // Fixed trade flags for every copied item: online trade and SKU trade are on, and
            // mixing, processing and the authorization flags are off.
            spAliPro.Isoffersupportonlinetrade = true;
            spAliPro.Issupportmix = false;
            spAliPro.Isskuoffer = true;
            spAliPro.Isprocessingoffer = false;
            spAliPro.Isskutradesupported = true;
            spAliPro.Ispriceauthoffer = false;
            spAliPro.Ispicauthoffer = false;

            // These receive the out values that TransProductProperty requires.
            Dictionary<string, Sys_sysProperty> dicSourceProKeyAndDesPro = new Dictionary<string, Sys_sysProperty>();
            //记录目标类目的尺码属性名称和颜色属性名称
            Dictionary<string, string> dicFidWithValueAndProIdWithProValueId = new Dictionary<string, string>();
            IList<Sp_property> spProList = _transDetailDao.GetItemProperties(oldProduct.Id);
            // Returns up to two strings: the feature-list object first, then the SKU array when
            // any sell property combinations were found.
            List<string> returnFeaturelist = TransProductProperty(spProList, oldProduct.Id, (int)SysEnum.Ixvonex, toShopId, toSortId, out dicSourceProKeyAndDesPro, out dicFidWithValueAndProIdWithProValueId, oldProduct.Name);
            // With no mapped properties the list is empty, and Productfeaturelist and Skuarray
            // keep their defaults.
            if (returnFeaturelist.Count > 0)
            {
                spAliPro.Productfeaturelist = returnFeaturelist[0];
            }

            if (returnFeaturelist.Count > 1)
            {
                spAliPro.Skuarray = returnFeaturelist[1];
            }
            #endregion
            return spAliPro;
        }
        #endregion

        #region 获取商品图片

        /// <summary>
        /// Copies at most the first three source pictures, keeping their local path and index and
        /// setting the target shop. When the source has no pictures it returns null rather than an
        /// empty list.
        /// </summary>
        IList<Sp_pictures> TransProductPictures(int fromProductId, int toShopId)
        {
            IList<Sp_pictures> list = new List<Sp_pictures>();
            IList<Sp_pictures> oldPictures = _transDetailDao.GetItemPictures(fromProductId);
            if (oldPictures == null || oldPictures.Count <= 0)
            {
                return null;
            }

            Sp_pictures tmpPicture = null;
            //阿里巴巴最多有3张图片
            Sp_pictures oldPic = null;
            for (int i = 0; i < oldPictures.Count; i++)
            {
                // Stops after indexes 0, 1 and 2, so a source with five pictures yields three.
                if (i == 3) { break; }
                oldPic = oldPictures[i];
                tmpPicture = new Sp_pictures();
                tmpPicture.Shopid = toShopId;
                tmpPicture.Localpath = oldPic.Localpath;
                tmpPicture.Picindex = oldPic.Picindex;
                list.Add(tmpPicture);
            }
            return list;
        }
        #endregion

        #region 商品类目
        /// <summary>
        /// Builds the category record for the target shop from the global sort table. It returns
        /// null when the sort id is unknown.
        /// </summary>
        Sp_sysSort TransProductSort(int toSortId, int toShopId)
        {
            Sys_sysSort sortOfAliabab2 = ProductData.GetSortById(toSortId);
            if (sortOfAliabab2 == null) { return null; }

            // Syssortid is the incoming sort id, while the name and path come from the resolved
            // sort. The timestamp is taken at call time.
            return new Sp_sysSort()
            {
                Shopid = toShopId,
                Sysid = sortOfAliabab2.Sysid,
                Syssortid = toSortId,
                Syssortname = sortOfAliabab2.Name,
                Syssortpath = sortOfAliabab2.Path,
                Modifytime = DateTime.Now,
            };
        }

        #endregion

        #region 更多销售属性
        /// <summary>
        /// 淘宝更多销售属性转阿里巴巴更多销售属性
        /// </summary>
        /// <param name="oldProduct"></param>
        /// <param name="sellProKeyToShortName">销售属性中哪些是自己想要的属性（key:销售属性Keys value:销售属性中文名称）</param>
        /// <returns></returns>
        IList<Sp_sellProperty> TransSellPropertys(Sp_item oldProduct, Dictionary<string, string> sellProKeyToShortName)
        {

            // Rewrites each source SKU row, keeping only the segments whose descriptive part names
            // one of the wanted short names. A row with no such segment is dropped.
            IList<Sp_sellProperty> list = new List<Sp_sellProperty>();
            Sp_sellProperty newSellProperty = null;
            string[] array = null;
            string sellProinfos = string.Empty;
            string[] spInfos = null;
            string mixSellProerty = string.Empty;
            string topSellProerty = string.Empty;
            // Reads the source item's SKU rows. Rows with empty Sellproinfos are skipped.
            IList<Sp_sellProperty> spSellPropertyList = _transDetailDao.GetItemSellProperties(oldProduct.Id);
            foreach (Sp_sellProperty sp in spSellPropertyList)
            {
                if (!string.IsNullOrEmpty(sp.Sellproinfos))
                {
                    mixSellProerty = string.Empty;
                    topSellProerty = sp.Sellproinfos;
                    // Segments are separated by '|'. Within a segment, the parts from index 3
                    // onward hold the value.
                    array = topSellProerty.Split('|');
                    if (array.Length <= 0)
                    {
                        continue;
                    }
                    foreach (string str in array)
                    {
                        spInfos = str.Split(':');
                        if (spInfos.Length < 0)
                        {
                            break;
                        }

                        // A segment needs at least a second part to be considered.
                        if (spInfos.Length >= 2)
                        {
                            if (sellProKeyToShortName != null)
                            {
                                foreach (KeyValuePair<string, string> KeyValue in sellProKeyToShortName)
                                {
                                    // The first dictionary entry whose short name occurs in the
                                    // segment's third part wins. For example, with 3216 mapped to
                                    // "颜色", a segment "x:y:颜色分类:红色" matches 3216.
                                    if (!string.IsNullOrEmpty(KeyValue.Value) && spInfos[2].Contains(KeyValue.Value))
                                    {

                                        sellProinfos = string.Empty;
                                        // Joins every part from index 3 onward back with ':', so a
                                        // value that itself contained colons keeps them.
                                        for (int i = 3; i < spInfos.Length; i++)
                                        {
                                            sellProinfos = sellProinfos + spInfos[i] + ":";
                                        }
                                        // Builds "|key_value:key:value". The example segment gives
                                        // "|3216_红色:3216:红色", the shape that TransDetail splits by
                                        // '|' and ':'.
                                        mixSellProerty = mixSellProerty + "|" + KeyValue.Key + "_" + sellProinfos.TrimEnd(':') + ":" + KeyValue.Key + ":" + sellProinfos.TrimEnd(':');
                                        break;

                                    }
                                }
                            }
                        }
                    }


                    // Only rows with at least one matching segment become new rows, tagged with
                    // the Ixvonex system id.
                    if (!string.IsNullOrEmpty(mixSellProerty))
                    {
                        newSellProperty = new Sp_sellProperty();
                        newSellProperty.Sysid = (int)SysEnum.Ixvonex;
                        newSellProperty.Price = sp.Price;
                        // Stock is capped at 99999; for example 150000 becomes 99999, while 300
                        // stays 300.
                        newSellProperty.Nums = (sp.Nums > 99999 ? 99999 : sp.Nums);
                        // Drops the leading '|' that the first appended segment brought in.
                        newSellProperty.Sellproinfos = mixSellProerty.Trim('|');
                        list.Add(newSellProperty);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 处理商品属性
        /// <summary>
        /// 属性转嫁
        /// </summary>
        /// <param name="spPropertyList">转嫁对象</param>
        /// <param name="fromProductId">淘宝宝贝Id</param>
        /// <param name="toSysId">转嫁目标系统Id</param>
        /// <param name="toShopId">转嫁目标店铺Id</param>
        /// <param name="toSortId">转嫁目标类目Id</param>
        /// <param name="dicSourceProKeyAndDesPro">记录商品的属性属性与目标类目的属性属性映射（商品的属性属性Key:目标类目的属性）假如阿里巴巴转淘宝非销售属性Keys为1031的转淘宝Keys为19072的属性</param>
        /// <param name="dicFidWithValueAndProIdWithProValueId">记录目标类目的尺码属性名称和颜色属性名称</param>
        /// <param name="itemName">宝贝名称</param>
        /// <returns></returns>
        List<string> TransProductProperty(IList<Sp_property> spPropertyList, int fromProductId, int toSysId, int toShopId, int toSortId, out Dictionary<string, Sys_sysProperty> dicSourceProKeyAndDesPro, out Dictionary<string, string> dicFidWithValueAndProIdWithProValueId, string itemName)
        {
            // Result slot 0 is the feature-list object text and slot 1 the SKU array text. With no
            // mapped properties the list comes back empty.
            List<string> returnFeaturelist = new List<string>();

            #region 属性处理

            List<Dictionary<string, List<Sp_property>>> list = new List<Dictionary<string, List<Sp_property>>>();
            StringBuilder sb = new StringBuilder();
            Dictionary<string, string> DicfPropertykeysAndFidValues = new Dictionary<string, string>();
            Dictionary<string, string> desProKeyInfos = new Dictionary<string, string>();
            string sp1Value = string.Empty;
            // Maps the source properties to the target sort and also fills the out dictionaries
            // that are passed back to TransProduct.
            IList<Sp_property> sellpropertys = BaseTransProductProperty(spPropertyList, fromProductId, toSysId, toShopId, toSortId, itemName, out DicfPropertykeysAndFidValues, out desProKeyInfos, out dicFidWithValueAndProIdWithProValueId, out dicSourceProKeyAndDesPro);
            // The source item is read again for its stock and price. These feed the 4341 pair and
            // each SKU's amount and price.
            Sp_item item = _transDetailDao.GetItem(fromProductId);
            if (sellpropertys != null && sellpropertys.Count > 0)
            {
                sb.Append("{");

                foreach (Sp_property property in sellpropertys)
                {
                    // Non-sell properties go straight into the object as "keys":"name". Sell
                    // properties are grouped first, so all values of one key end up in one pair.
                    if (property.Issellpro != 1)
                    {
                        sb.Append("\"" + property.Propertykeys + "\":\"" + property.Name + "\",");
                    }
                    else
                    {
                        // Becomes true when an existing group already holds this key, in which
                        // case the property joins that group.
                        bool isNewGroup = false;
                        foreach (Dictionary<string, List<Sp_property>> spItem in list)
                        {
                            Dictionary<string, List<Sp_property>> xx = spItem;
                            //key：属性键
                            if (xx.ContainsKey(property.Propertykeys))
                            {
                                xx[property.Propertykeys].Add(property);
                                isNewGroup = true;
                                break;
                            }
                        }

                        //以属性键分组
                        if (!isNewGroup)
                        {
                            // Each group dictionary holds exactly one key, and the list keeps the
                            // order in which keys were first seen. ConvertSellProperty relies on
                            // this order for the nesting of spec attributes.
                            Dictionary<string, List<Sp_property>> newGroup = new Dictionary<string, List<Sp_property>>();
                            newGroup.Add(property.Propertykeys, new List<Sp_property>() { property });
                            list.Add(newGroup);
                        }

                    }

                }

                foreach (Dictionary<string, List<Sp_property>> tmpDic in list)
                {
                    Dictionary<string, List<Sp_property>> xxdic = tmpDic;
                    foreach (KeyValuePair<string, List<Sp_property>> xx in xxdic)
                    {
                        // Writes one pair per group with '|'-joined values, for example
                        // "C":"红色|蓝色",.
                        sp1Value = sp1Value + "\"" + xx.Key + "\":\"";
                        List<Sp_property> values = xx.Value;
                        foreach (Sp_property val in values)
                        {
                            // A value of a property whose system name contains "颜色" gets "色"
                            // appended when it lacks it, so "红" becomes "红色" while "红色" is
                            // unchanged.
                            string tmpTxt = (val.SysProperty != null && (val.SysProperty.Name.Contains("颜色") && !val.Name.Contains("色")) ? val.Name + "色" : val.Name);
                            sp1Value = sp1Value + tmpTxt + "|";
                        }
                        sp1Value = sp1Value.TrimEnd('|') + "\",";
                    }
                }
                sb.Append(sp1Value);

                // Always ends the object with the 4341 pair holding "nums,,price", for example
                // "5,,9.9". AliDisposeProperty skips this key later.
                sb.Append("\"4341\":\"" + item.Nums + ",," + item.Price + "\"");

                sb.Append("}");
                returnFeaturelist.Add(sb.ToString());

                //转换多销售属性
                string spSkus = ConvertSellProperty(list, 0, item.Nums, item.Price, new StringBuilder(), true);


                // The Replace removes the comma that ConvertSellProperty leaves before the closing
                // brace of the last spec attribute, so ",}" becomes "}".
                if (!string.IsNullOrEmpty(spSkus))
                {
                    returnFeaturelist.Add("[" + spSkus.TrimEnd(',').Replace(",}", "}") + "]");
                }
            }

            #endregion
            return returnFeaturelist;
        }

        /// <summary>
        /// Builds the cartesian product of the grouped sell values as SKU objects. Each level
        /// handles only the group at startIndex and recurses into the next group with the pairs so
        /// far as a prefix. The result is a run of objects, each ending in "},".
        /// </summary>
        string ConvertSellProperty(List<Dictionary<string, List<Sp_property>>> allSellProperty, int startIndex, int count, decimal price, StringBuilder skuProBulider, bool isFirst)
        {
            string skuProBulider1 = skuProBulider.ToString();
            string temprystr1 = string.Empty;
            //分组循环
            for (int i = startIndex; i < allSellProperty.Count; i++)
            {
                Dictionary<string, List<Sp_property>> group = allSellProperty[i];

                foreach (KeyValuePair<string, List<Sp_property>> Item in group)
                {
                    List<Sp_property> sp1PropertyValueList = Item.Value;
                    foreach (Sp_property sp1PropertyValue in sp1PropertyValueList)
                    {
                        StringBuilder temprystr = new StringBuilder();
                        // Only the top-level call opens objects, one for each value of the first
                        // group. In that call, later groups fall into the else branch, where
                        // isFirst is true, so they add nothing.
                        if (startIndex == 0 && i == startIndex)
                        {
                            string tmpTxt = (sp1PropertyValue.SysProperty != null && (sp1PropertyValue.SysProperty.Name.Contains("颜色") && !sp1PropertyValue.Name.Contains("色")) ? sp1PropertyValue.Name + "色" : sp1PropertyValue.Name);
                            temprystr.Append("{\"specAttributes\":{\"" + sp1PropertyValue.Propertykeys + "\":\"" + tmpTxt + "\",");
                            // Recurses into the next group with this value's opening text as the
                            // prefix.
                            string sprystr = ConvertSellProperty(allSellProperty, i + 1, count, price, temprystr, false);
                            if (!string.IsNullOrEmpty(sprystr))
                            {
                                temprystr1 = temprystr1 + sprystr;
                            }
                            else
                            {
                                // With a single group the recursion returns nothing, and the
                                // object is closed here. Stock is divided by the number of groups
                                // with integer division: 10 with one group gives 10, and 7 with
                                // two groups gives 3.
                                temprystr1 = temprystr1 + temprystr.ToString().TrimEnd(',') + "},\"amountOnSale\":\"" + (count / allSellProperty.Count) + "\",\"price\":\"" + price + "\",\"retailPrice\":\"" + price + "\"},";
                            }

                        }
                        else
                        {
                            // In nested calls only the group at startIndex contributes. Higher
                            // indexes are reached through deeper recursion instead.
                            if (!isFirst && i == startIndex)
                            {
                                string tmpTxt = (sp1PropertyValue.SysProperty != null && (sp1PropertyValue.SysProperty.Name.Contains("颜色") && !sp1PropertyValue.Name.Contains("色")) ? sp1PropertyValue.Name + "色" : sp1PropertyValue.Name);
                                if (i + 1 < allSellProperty.Count)
                                {
                                    temprystr.Append("\"" + sp1PropertyValue.Propertykeys + "\":\"" + tmpTxt + "\",");

                                    // A fresh builder for each value keeps sibling values from
                                    // sharing one growing prefix.
                                    StringBuilder sku = new StringBuilder();
                                    sku.Append(skuProBulider.ToString());
                                    sku.Append(temprystr.ToString());
                                    temprystr1 = temprystr1 + ConvertSellProperty(allSellProperty, i + 1, count, price, sku, false);
                                }
                                else
                                {

                                    // The last group emits a finished SKU. With groups C {红色, 蓝色}
                                    // and S {M}, stock 10 and price 9.9, two objects result, such
                                    // as
                                    // {"specAttributes":{"C":"红色","S":"M",},"amountOnSale":"5","price":"9.9","retailPrice":"9.9"},.
                                    temprystr1 = temprystr1 + skuProBulider1 + "\"" + sp1PropertyValue.Propertykeys + "\":\"" + tmpTxt + "\",},\"amountOnSale\":\"" + (count / allSellProperty.Count) + "\",\"price\":\"" + price + "\",\"retailPrice\":\"" + price + "\"},";
                                }

                            }
                        }



                    }
                }
            }
            // Concatenation of every leaf SKU below this level. It is empty only when no group at
            // or after startIndex has values.
            return temprystr1;
        }
        #endregion

        #region 宝贝基本信息
        /// <summary>
        /// 转嫁主商品到目标商品
        /// </summary>
        /// <param name="product">原商品</param>
        /// <param name="fromShopId">原商品所属店铺</param>
        /// <param name="toShopId">目标店铺</param>
        /// <param name="taskId">任务Id</param>
        /// <returns></returns>
        Sp_item CopyProductBasicInfo(Sp_item product, int fromShopId, int toShopId, int taskId)
        {
            // Creates a new Sp_item for the target shop by copying the source's fields. Identity,
            // timestamps and a few status fields are reset, and the system id is set to Ixvonex.
            Sp_item sp_Item = new Sp_item();
            sp_Item.Shopid = toShopId;
            // A copy into the same shop gets the "-副本" suffix so its name differs from the source.
            // Oldname always keeps the original name.
            if (fromShopId == toShopId)
            {
                sp_Item.Name = product.Name + "-副本";
            }
            else
            {
                sp_Item.Name = product.Name;
            }
            sp_Item.Oldname = product.Name;
            sp_Item.Auctionpoint = product.Auctionpoint;
            sp_Item.Taskid = taskId;
            sp_Item.Syssortid = product.Syssortid;
            // These values were already changed by TransProduct when TransDetail calls this
            // method, so the copy takes the target sort's keys.
            sp_Item.Syssortkeys = product.Syssortkeys;
            sp_Item.Syssortname = product.Syssortname;
            // The copy is always marked as belonging to the Ixvonex system, whatever the source
            // system.
            sp_Item.Sysid = (int)SysEnum.Ixvonex;
            sp_Item.Neworold = product.Neworold;
            sp_Item.Province = product.Province;
            sp_Item.Provincename = product.Provincename;
            sp_Item.City = product.City;
            sp_Item.Cityname = product.Cityname;
            sp_Item.Photo = product.Photo;
            sp_Item.Selltype = product.Selltype;
            sp_Item.Selltypename = product.Selltypename;
            sp_Item.Price = product.Price;
            sp_Item.Pricerise = product.Pricerise;
            sp_Item.Nums = product.Nums;
            sp_Item.Limitnums = product.Limitnums;
            // Receives the "30" that TransProduct wrote into the source object, not the stored
            // value.
            sp_Item.Validdate = product.Validdate;
            sp_Item.Shipway = product.Shipway;
            sp_Item.Shipwayname = product.Shipwayname;
            sp_Item.Useshiptpl = product.Useshiptpl;
            sp_Item.Shipslow = product.Shipslow;
            sp_Item.Shipfast = product.Shipfast;
            sp_Item.Shipems = product.Shipems;
            sp_Item.Onsell = product.Onsell;
            sp_Item.Onselldate = product.Onselldate;
            sp_Item.Onsellhour = product.Onsellhour;
            sp_Item.Onsellmin = product.Onsellmin;
            sp_Item.Paytype = product.Paytype;
            sp_Item.Isrmd = product.Isrmd;
            sp_Item.Isreturn = product.Isreturn;
            sp_Item.Isticket = product.Isticket;
            sp_Item.Ticketname = product.Ticketname;
            sp_Item.Isrepair = product.Isrepair;
            sp_Item.Repairname = product.Repairname;
            sp_Item.Code = product.Code;
            // The copy starts undeleted, with no shipping template, with its photo marked
            // modified, and with State 2.
            sp_Item.Del = 0;
            sp_Item.Sszgusername = product.Sszgusername;
            sp_Item.Shiptplid = 0;
            sp_Item.Discount = product.Discount;
            sp_Item.Isautopub = product.Isautopub;
            sp_Item.Photomodified = 1;
            sp_Item.State = 2;
            sp_Item.Detailurl = product.Detailurl;
            sp_Item.Showurl = product.Showurl;
            sp_Item.Kcitemid = product.Kcitemid;
            sp_Item.Kcitemname = product.Kcitemname;
            // Creation and modification times are both set to the moment of copying.
            sp_Item.Crtdate = DateTime.Now;
            sp_Item.Modifydate = DateTime.Now;
            sp_Item.Weight = product.Weight;
            sp_Item.Substock = product.Substock;
            sp_Item.Size = product.Size;
            sp_Item.Aftersaleid = product.Aftersaleid;
            sp_Item.Barcode = product.Barcode;
            sp_Item.SellPoint = product.SellPoint;
            return sp_Item;
        }
        #endregion

        #region 宝贝内容
        /// <summary>
        /// 转嫁主商品到目标商品，主要是复制商品内容
        /// </summary>
        /// <param name="fromProductId">原商品Id</param>
        /// <returns></returns>
        Sp_itemContent TransProductContentInfo(int fromProductId)
        {
            // A missing content row counts as empty text, which still passes through
            // TransContentFunction.
            Sp_itemContent productContent = _transDetailDao.GetItemContent(fromProductId);
            string content = productContent == null ? string.Empty : productContent.Content;
            // Always returns a new content object with the fail message and fault reason cleared,
            // so upload errors stored on the source are not carried over.
            return new Sp_itemContent()
            {
                Content = TransContent.TransContentFunction(content),
                Uploadfailmsg = string.Empty,
                Faultreason = string.Empty,
                Modifydate = DateTime.Now,
            };
        }
        #endregion

        #region 转嫁公用方法
        /// <summary>
        /// Merges one fragment such as "key":"v1、v2" into the item's feature-list object. It
        /// replaces the entry for that key when one exists and appends it otherwise.
        /// </summary>
        void OperateProductFeaturelist(Sp_ixvonexItem productItem, string sellPros, string sellProsKey)
        {
            if (productItem == null || string.IsNullOrEmpty(sellPros) || string.IsNullOrEmpty(sellProsKey))
            { return; }

            // The separator ":" is swapped for θ to isolate the value part. For "3216":"" the part
            // after θ is a lone quote, which is empty once quotes are removed, so the method
            // returns without changes.
            string testSellPros = sellPros.Replace("\":\"", "θ");
            if (testSellPros.Split('θ')[1].Replace("\"", "").Length <= 0)
            { return; }

            //如果之前已经拼接By PropertyKey有值则重新拼接该键对应的值
            if (!string.IsNullOrEmpty(productItem.Productfeaturelist) && productItem.Productfeaturelist.Contains("\"" + sellProsKey + "\""))
            {
                string replaceProList = string.Empty;
                // For {"a":"x","b":"y"}, removing {" and splitting on "," (through θ) gives a":"x
                // and b":"y"}, one piece per pair.
                string[] splitArray = productItem.Productfeaturelist.Replace("{\"", string.Empty).Replace("\",\"", "θ").Split('θ');
                foreach (string replaceSubPro in splitArray)
                {
                    // The key is found by substring, so a key that ends another key's text, such
                    // as 50 inside 450, also matches that entry.
                    if (replaceSubPro.Contains(sellProsKey + "\":\""))
                    {
                        // The replaced pair is written from the new fragment without its closing
                        // quote. When it was the last pair, the final "} is restored further down.
                        replaceProList = replaceProList + "\"," + sellPros.TrimEnd('"');
                    }
                    else
                    {
                        replaceProList = replaceProList + "\",\"" + replaceSubPro;
                    }
                }
                // Removes the leading quote and comma left by the first piece. Together with the
                // next line this gives, for example, {"a":"p、q","b":"y"}.
                productItem.Productfeaturelist = replaceProList.TrimStart('"', ',', '"');
                productItem.Productfeaturelist = "{\"" + productItem.Productfeaturelist;
            }
            else
            {
                if (string.IsNullOrEmpty(productItem.Productfeaturelist))
                {
                    // With no feature list yet, the fragment alone becomes the object.
                    productItem.Productfeaturelist = "{" + sellPros + "}";
                }
                else
                {
                    // Appends inside the closing brace: {"a":"x"} with "b":"y" becomes
                    // {"a":"x","b":"y"}.
                    productItem.Productfeaturelist = productItem.Productfeaturelist.TrimEnd('}') + "," + sellPros + "}";
                }
            }


            string newProList = productItem.Productfeaturelist;
            if (!string.IsNullOrEmpty(newProList))
            {
                // Restores the closing "} when the last pair was the one replaced, since the
                // rebuilt text then ends without it.
                if (!newProList.EndsWith("\"}"))
                {
                    productItem.Productfeaturelist += "\"}";
                }
            }

        }

        /// <summary>
        /// Resolves the sort and loads its property and value tables into the instance caches once
        /// per Sys_sysSort.Id. It then strips the object text to plain "key:value" pairs and turns
        /// them into Sp_property entries. It returns null when the sort is unknown.
        /// </summary>
        public IList<Sp_property> ConvertAndSaveProperty(SysEnum sysEnum, int sortId, string proStr, int productId)
        {
            Sys_sysSort sysSort = ProductData.GetSortById(sortId);
            if (sysSort != null)
            {
                // From here on the sort's internal Id is used, both as the cache key and for the
                // table lookups in AliDisposeProperty.
                sortId = sysSort.Id;
                if (!proTableDic.ContainsKey(sortId))
                {
                    DataTable dt = ProductData.GetPropertyDtBySortId(sortId);
                    proTableDic.Add(sortId, dt);
                }
                if (!proValueTableDic.ContainsKey(sortId))
                {
                    DataTable valueDt = ProductData.GetPropertyValueDtBySortId(sortId);
                    proValueTableDic.Add(sortId, valueDt);
                }


                string properties = proStr;
                // Braces and quotes are removed, so {"a":"x|y","b":"z"} becomes a:x|y,b:z. Because
                // of this, a value containing ',' or ':' splits into separate pieces.
                properties = properties.Replace("{", "").Replace("}", "").Replace("\"", "").Replace("\\\"", "");

                int itemId = productId;
                // The picture map passed on is always the empty string here.
                string propertyPics = "";

                IList<Sp_property> spProList = AliSpPropertyConvertAndSave(properties, itemId, sysEnum, sortId, propertyPics);
                return spProList;
            }
            else
            {
                return null;
            }

        }

        IList<Sp_property> AliSpPropertyConvertAndSave(string properties, int itemId, SysEnum sysEnum, int sortId, string propertyPics)
        {
            // Parses the picture map text. AliDisposeProperty checks job for null before each use.
            JObject job = (JObject)JsonConvert.DeserializeObject(propertyPics);

            #region 类目属性
            // Each comma piece is one "key:value" pair.
            string[] strs = properties.Split(',');

            IList<Sp_property> spProList = new List<Sp_property>();


            foreach (string str in strs)
            {
                // Empty parts are dropped: "a:" gives only "a", which AliDisposeProperty ignores
                // because it needs exactly two parts, and "a:b:c" is ignored as well.
                string[] pv = str.Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);
                //非销售属性处理
                AliDisposeProperty(sysEnum, itemId, sortId, pv, job, properties, spProList);
            }
            #endregion

            return spProList;
        }

        /// <summary>
        /// Matches one key/value pair against the sort's property and value tables and appends
        /// zero, one or two Sp_property entries to spProList. The multi-value branch repeats the
        /// single-value logic for each value, with small differences in what it keeps.
        /// </summary>
        void AliDisposeProperty(SysEnum sysEnum, int itemId, int sortId, string[] pv, JObject job, string propertystr, IList<Sp_property> spProList)
        {
            if (pv.Length == 2)
            {
                // Skips the "nums,,price" pair that TransProductProperty appends under this key.
                if (pv[0] == "4341")
                {
                    return;
                }
                #region 种类属性
                // Values are split on '|' first, and on '、' only when '|' produced a single part.
                // So "红|蓝" and "红、蓝" both give two values.
                if (pv[1].IndexOf("|") >= 0 || pv[1].IndexOf("、") >= 0) //说明该属性有多个属性值 以|或者、分隔
                {
                    string[] pvs = pv[1].Split('|');
                    if (pvs.Length == 1)
                    {
                        pvs = pv[1].Split('、');
                    }
                    foreach (string tmppv in pvs)
                    {
                        string pvItem = tmppv;
                        if (!string.IsNullOrEmpty(pvItem))
                        {

                            DataTable proType = new DataTable();
                            DataTable proValueType = new DataTable();

                            // Uses the cached tables when the sort is present. Otherwise it loads
                            // them for this value only, without caching.
                            if (proTableDic.ContainsKey(sortId))
                            {
                                proType = proTableDic[sortId];
                            }
                            else
                            {
                                proType = ProductData.GetPropertyDtBySortId(sortId);
                            }

                            if (proTableDic.ContainsKey(sortId))
                            {
                                proValueType = proValueTableDic[sortId];
                            }
                            else
                            {
                                proValueType = ProductData.GetPropertyValueDtBySortId(sortId);
                            }

                            // Candidate property definitions are the rows whose Keys equal the
                            // pair's key.
                            DataRow[] proTyps = proType.Select("Keys = '" + pv[0] + "'");
                            if (proTyps != null && proTyps.Length > 0)
                            {
                                DataRow proTypeSingle = null;
                                // A single row is taken as it is. Otherwise the first row with
                                // valuetype 0 is chosen; failing that, the first row whose parent
                                // value name occurs in the full properties text after its first
                                // character.
                                if (proTyps.Length == 1)
                                {
                                    proTypeSingle = proTyps[0];
                                }
                                else
                                {
                                    //默认读取的属性类型 0
                                    for (int i = 0; i < proTyps.Length; i++)
                                    {
                                        if (proTyps[i]["valuetype"].ToString().Trim() == "0")
                                        {
                                            proTypeSingle = proTyps[i];
                                            break;
                                        }
                                    }
                                    //再次确定属性
                                    if (proTypeSingle == null)
                                    {
                                        for (int i = 0; i < proTyps.Length; i++)
                                        {
                                            Sys_sysPropertyValue propertyValue = ProductData.GetPropertyValueById(DataConvert.ToInt(proTyps[i]["parentProValueId"]));
                                            if (propertyValue != null)
                                            {
                                                if (propertystr.IndexOf(propertyValue.Name) > 0)
                                                {
                                                    proTypeSingle = proTyps[i];
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // With no usable definition the whole call returns, so the
                                // remaining values of this pair are not processed either.
                                if (proTypeSingle == null)
                                {
                                    return;
                                }
                                // The allowed values for the chosen property definition.
                                DataRow[] proValueTypes = proValueType.Select("propertyid = '" + proTypeSingle["id"] + "'");

                                //判断该类目属性有没有这个属性值，假如没有默认给他一个值
                                bool oneValueVal = true;
                                // The value must equal an allowed value name exactly.
                                foreach (DataRow proTypeValueSingle in proValueTypes)
                                {
                                    if (pvItem == DataConvert.ToString(proTypeValueSingle["name"]))
                                    {
                                        oneValueVal = false;
                                        break;
                                    }
                                }

                                //假如类目属性不为0进入
                                if (!oneValueVal)
                                {
                                    // A known value becomes one entry carrying the definition's
                                    // id, name, keys and sell flag.
                                    Sp_property spProPt = new Sp_property();
                                    spProPt.Modifytime = DateTime.Now;
                                    spProPt.Itemid = itemId;
                                    spProPt.Sysid = DataConvert.ToInt(sysEnum);
                                    spProPt.Name = DataConvert.ToString(proTypeSingle["Name"]);
                                    spProPt.Propertyid = DataConvert.ToInt(proTypeSingle["id"]);
                                    spProPt.Issellpro = DataConvert.ToInt(proTypeSingle["issellpro"]);
                                    spProPt.Propertykeys = DataConvert.ToString(proTypeSingle["Keys"]);

                                    if (job != null && job[spProPt.Propertykeys] != null)
                                    {
                                        JArray images = (JArray)job[spProPt.Propertykeys];
                                        for (int i = 0; i < images.Count; i++)
                                        {
                                            if (images[i][spProPt.Value] != null)
                                            {
                                                spProPt.PicUrl = DataConvert.ToString(images[i][spProPt.Value]).Replace("\"", "").Replace("\\\"", "").Trim();
                                            }
                                        }
                                    }

                                    // The value is stored as it appeared in the source text.
                                    spProPt.Value = pvItem;
                                    spProList.Add(spProPt);
                                }
                                else
                                { //案例值不是属性

                                    //在类目属性中反找出其它属性
                                    DataRow dataRow = null;
                                    foreach (DataRow proTypeValueSingle in proValueTypes)
                                    {
                                        // For an unknown value, looks for the definition's "other"
                                        // option under any of its three written forms.
                                        if (DataConvert.ToString(proTypeValueSingle["Name"]) == "其他" || DataConvert.ToString(proTypeValueSingle["Name"]) == "其她" || DataConvert.ToString(proTypeValueSingle["Name"]) == "其它")
                                        {
                                            dataRow = proTypeValueSingle;
                                            break;
                                        }
                                    }

                                    //dataRow 不为空说明该值菜在类目中检测出存在“其它”属性。是值而不是属性
                                    if (dataRow != null)
                                    {
                                        // Stores two entries: the property set to the "other"
                                        // option, and a child entry that carries the original
                                        // text.
                                        Sp_property spProPt = new Sp_property();
                                        spProPt.Modifytime = DateTime.Now;
                                        spProPt.Itemid = itemId;
                                        spProPt.Sysid = DataConvert.ToInt(sysEnum);
                                        spProPt.Value = DataConvert.ToString(dataRow["Name"]);
                                        spProPt.Name = DataConvert.ToString(proTypeSingle["Name"]);
                                        spProPt.Propertyid = DataConvert.ToInt(proTypeSingle["id"]);
                                        spProPt.Issellpro = DataConvert.ToInt(proTypeSingle["issellpro"]);
                                        spProPt.Propertykeys = DataConvert.ToString(proTypeSingle["Keys"]);
                                        spProList.Add(spProPt);//添加其它

                                        Sp_property spPro3 = new Sp_property();
                                        spPro3.Modifytime = DateTime.Now;
                                        spPro3.Itemid = itemId;
                                        spPro3.Sysid = DataConvert.ToInt(sysEnum);
                                        spPro3.Value = DataConvert.ToString(pvItem);
                                        spPro3.Name = DataConvert.ToString(dataRow["Name"]);

                                        // The child property is the first row with valuetype 2
                                        // whose parentid is the "other" option's propertyid.
                                        DataRow[] subDataRows = proType.Select("parentid = '" + DataConvert.ToInt(dataRow["propertyid"]) + "'");
                                        foreach (DataRow subDataRow in subDataRows)
                                        {
                                            if (DataConvert.ToInt(subDataRow["valuetype"]) == 2)
                                            {
                                                spPro3.Propertyid = DataConvert.ToInt(subDataRow["id"]);
                                                break;
                                            }
                                        }
                                        // Without such a child only the child entry is skipped;
                                        // the "other" entry already added stays, and the loop
                                        // moves to the next value.
                                        if (spPro3.Propertyid == 0) { continue; }
                                        //代理属性问题
                                        spPro3.Issellpro = DataConvert.ToInt(proTypeSingle["issellpro"]);
                                        spPro3.Propertykeys = DataConvert.ToString(proTypeSingle["Keys"]);
                                        spProList.Add(spPro3);

                                    }
                                    else //说明有问题是代理属性
                                    {
                                        // When no "other" option exists, a sell property keeps the
                                        // raw value. A non-sell property's unknown value is
                                        // dropped in this multi-value branch.
                                        if (DataConvert.ToInt(proTypeSingle["issellpro"]) == 1)
                                        {
                                            Sp_property spPro3 = new Sp_property();
                                            spPro3.Modifytime = DateTime.Now;
                                            spPro3.Itemid = itemId;
                                            spPro3.Sysid = DataConvert.ToInt(sysEnum);
                                            spPro3.Value = DataConvert.ToString(pvItem);
                                            spPro3.Name = DataConvert.ToString(proTypeSingle["Name"]);
                                            spPro3.Propertyid = DataConvert.ToInt(proTypeSingle["id"]);
                                            spPro3.Issellpro = DataConvert.ToInt(proTypeSingle["issellpro"]);
                                            spPro3.Propertykeys = DataConvert.ToString(proTypeSingle["Keys"]);

                                            if (job != null && job[spPro3.Propertykeys] != null)
                                            {
                                                JArray images = (JArray)job[spPro3.Propertykeys];
                                                for (int i = 0; i < images.Count; i++)
                                                {
                                                    if (images[i][spPro3.Value] != null)
                                                    {
                                                        spPro3.PicUrl = DataConvert.ToString(images[i][spPro3.Value]).Replace("\"", "").Replace("\\\"", "").Trim();
                                                    }
                                                }
                                            }

                                            spProList.Add(spPro3);//添加其它
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
                else //只有一个属性值 |或者 、 分隔
                {

                    // The single-value branch repeats the table lookup and definition choice made
                    // for each value above, but compares the whole value pv[1].
                    DataTable proType = new DataTable();
                    DataTable proValueType = new DataTable();

                    if (proTableDic.ContainsKey(sortId))
                    {
                        proType = proTableDic[sortId];
                    }
                    else
                    {
                        proType = ProductData.GetPropertyDtBySortId(sortId);
                    }
                    if (proTableDic.ContainsKey(sortId))
                    {
                        proValueType = proValueTableDic[sortId];
                    }
                    else
                    {
                        proValueType = ProductData.GetPropertyValueDtBySortId(sortId);
                    }

                    // Same candidate selection by key as in the multi-value branch.
                    DataRow[] proTyps = proType.Select("Keys = '" + pv[0] + "'");
                    if (proTyps != null && proTyps.Length > 0)
                    {
                        DataRow proTypeSingle = null;
                        if (proTyps.Length == 1)
                        {
                            proTypeSingle = proTyps[0];
                        }
                        else
                        {
                            //默认读取的属性类型 0
                            for (int i = 0; i < proTyps.Length; i++)
                            {
                                if (proTyps[i]["valuetype"].ToString().Trim() == "0")
                                {
                                    proTypeSingle = proTyps[i];
                                    break;
                                }
                            }
                            //再次确定属性
                            if (proTypeSingle == null)
                            {
                                for (int i = 0; i < proTyps.Length; i++)
                                {
                                    Sys_sysPropertyValue propertyValue = ProductData.GetPropertyValueById(DataConvert.ToInt(proTyps[i]["parentProValueId"]));
                                    if (propertyValue != null)
                                    {
                                        if (propertystr.IndexOf(propertyValue.Name) > 0)
                                        {
                                            proTypeSingle = proTyps[i];
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // With no definition the pair produces no entry.
                        if (proTypeSingle == null)
                        {
                            return;
                        }


                        DataRow[] proValueTypes = proValueType.Select("propertyid = '" + proTypeSingle["id"] + "'");

                        //判断该类目属性有没有这个属性值，假如没有默认给他一个值
                        bool oneValueVal = true;
                        // Exact match against the allowed value names of the chosen definition.
                        foreach (DataRow proTypeValueSingle in proValueTypes)
                        {
                            if (pv[1] == DataConvert.ToString(proTypeValueSingle["name"]))
                            {
                                oneValueVal = false;
                                break;
                            }
                        }

                        //假如类目属性不为0进入
                        if (!oneValueVal)
                        {
                            // A known value produces one entry with the raw value.
                            Sp_property spProPt = new Sp_property();
                            spProPt.Modifytime = DateTime.Now;
                            spProPt.Itemid = itemId;
                            spProPt.Sysid = DataConvert.ToInt(sysEnum);
                            spProPt.Value = pv[1];
                            spProPt.Name = DataConvert.ToString(proTypeSingle["Name"]);
                            spProPt.Propertyid = DataConvert.ToInt(proTypeSingle["id"]);
                            spProPt.Issellpro = DataConvert.ToInt(proTypeSingle["issellpro"]);
                            spProPt.Propertykeys = DataConvert.ToString(proTypeSingle["Keys"]);

                            if (job != null && job[spProPt.Propertykeys] != null)
                            {
                                JArray images = (JArray)job[spProPt.Propertykeys];
                                for (int i = 0; i < images.Count; i++)
                                {
                                    if (images[i][spProPt.Value] != null)
                                    {
                                        spProPt.PicUrl = DataConvert.ToString(images[i][spProPt.Value]).Replace("\"", "").Replace("\\\"", "").Trim();
                                    }
                                }
                            }

                            spProList.Add(spProPt);
                        }
                        else
                        { //案例值不是属性

                            //在类目属性中反找出其它属性
                            DataRow dataRow = null;
                            // An unknown value again looks for an "other" option among the allowed
                            // values.
                            foreach (DataRow proTypeValueSingle in proValueTypes)
                            {
                                if (DataConvert.ToString(proTypeValueSingle["Name"]) == "其他" || DataConvert.ToString(proTypeValueSingle["Name"]) == "其她" || DataConvert.ToString(proTypeValueSingle["Name"]) == "其它")
                                {
                                    dataRow = proTypeValueSingle;
                                    break;
                                }
                            }

                            //dataRow 不为空说明该值菜在类目中检测出存在“其它”属性。是值而不是属性
                            if (dataRow != null)
                            {
                                // As in the multi-value branch, this adds the property set to
                                // "other", then a child entry with the original text when a
                                // valuetype 2 child exists.
                                Sp_property spProPt = new Sp_property();
                                spProPt.Modifytime = DateTime.Now;
                                spProPt.Itemid = itemId;
                                spProPt.Sysid = DataConvert.ToInt(sysEnum);
                                spProPt.Value = DataConvert.ToString(dataRow["Name"]);
                                spProPt.Name = DataConvert.ToString(proTypeSingle["Name"]);
                                spProPt.Propertyid = DataConvert.ToInt(proTypeSingle["id"]);
                                spProPt.Issellpro = DataConvert.ToInt(proTypeSingle["issellpro"]);
                                spProPt.Propertykeys = DataConvert.ToString(proTypeSingle["Keys"]);
                                spProList.Add(spProPt);//添加其它

                                Sp_property spPro3 = new Sp_property();
                                spPro3.Modifytime = DateTime.Now;
                                spPro3.Itemid = itemId;
                                spPro3.Sysid = DataConvert.ToInt(sysEnum);
                                spPro3.Value = DataConvert.ToString(pv[1]);
                                spPro3.Name = DataConvert.ToString(dataRow["Name"]);

                                DataRow[] subDataRows = proType.Select("parentid = '" + DataConvert.ToInt(dataRow["propertyid"]) + "'");
                                foreach (DataRow subDataRow in subDataRows)
                                {
                                    if (DataConvert.ToInt(subDataRow["valuetype"]) == 2)
                                    {
                                        spPro3.Propertyid = DataConvert.ToInt(subDataRow["id"]);
                                        break;
                                    }
                                }
                                // Without a child property the method returns and keeps only the
                                // "other" entry added just above.
                                if (spPro3.Propertyid == 0) { return; }
                                //代理属性问题
                                spPro3.Issellpro = DataConvert.ToInt(proTypeSingle["issellpro"]);
                                spPro3.Propertykeys = DataConvert.ToString(proTypeSingle["Keys"]);
                                spProList.Add(spPro3);

                            }
                            else if (dataRow == null && DataConvert.ToInt(proTypeSingle["issellpro"]) == 0)
                            {
                                Sp_property spProPt = new Sp_property();
                                spProPt.Modifytime = DateTime.Now;
                                spProPt.Itemid = itemId;
                                spProPt.Sysid = DataConvert.ToInt(sysEnum);
                                spProPt.Value = pv[1];
                                spProPt.Name = DataConvert.ToString(proTypeSingle["Name"]);
                                spProPt.Propertyid = DataConvert.ToInt(proTypeSingle["id"]);
                                spProPt.Issellpro = DataConvert.ToInt(proTypeSingle["issellpro"]);
                                spProPt.Propertykeys = DataConvert.ToString(proTypeSingle["Keys"]);

                                if (job != null && job[spProPt.Propertykeys] != null)
                                {
                                    JArray images = (JArray)job[spProPt.Propertykeys];
                                    for (int i = 0; i < images.Count; i++)
                                    {
                                        if (images[i][spProPt.Value] != null)
                                        {
                                            spProPt.PicUrl = DataConvert.ToString(images[i][spProPt.Value]).Replace("\"", "").Replace("\\\"", "").Trim();
                                        }
                                    }
                                }
                                spProList.Add(spProPt);
                            }
                            else if (DataConvert.ToInt(proTypeSingle["issellpro"]) == 1)
                            {
                                Sp_property spProPt = new Sp_property();
                                spProPt.Modifytime = DateTime.Now;
                                spProPt.Itemid = itemId;
                                spProPt.Sysid = DataConvert.ToInt(sysEnum);
                                spProPt.Value = pv[1];
                                spProPt.Name = DataConvert.ToString(proTypeSingle["Name"]);
                                spProPt.Propertyid = DataConvert.ToInt(proTypeSingle["id"]);
                                spProPt.Issellpro = DataConvert.ToInt(proTypeSingle["issellpro"]);
                                spProPt.Propertykeys = DataConvert.ToString(proTypeSingle["Keys"]);

                                if (job != null && job[spProPt.Propertykeys] != null)
                                {
                                    JArray images = (JArray)job[spProPt.Propertykeys];
                                    for (int i = 0; i < images.Count; i++)
                                    {
                                        if (images[i][spProPt.Value] != null)
                                        {
                                            spProPt.PicUrl = DataConvert.ToString(images[i][spProPt.Value]).Replace("\"", "").Replace("\\\"", "").Trim();
                                        }
                                    }
                                }
                                spProList.Add(spProPt);
                            }
                        }


                    }
                }

                #endregion
            }
        }
        #endregion
    }
}
