/*
 * Copies one source product, named by the first transfer record, into a target shop in JD form,
 * and saves it through the DAO's InsertTransDetail. TransDetail builds the item, JD item,
 * category, pictures, content, shop categories, properties, sale SKUs and per-colour SKU pictures
 * into one TransDetailProViewEntity. The order of steps matters. The category lookup feeds the two
 * basic-info builders, and TransProductProperty must fill the property list before
 * TransSellProperty strips and extends it. TransSellProperty also fills the colour and image
 * dictionaries that TransJdSkuPic reads. Shop categories are matched by name, first exactly and
 * then by containment. Exceptions are logged and swallowed, and the record is saved only when
 * every step succeeds.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    /// <summary>
    /// Migration service for one pairing of source and target platforms. It keeps its own reference
    /// to the DAO alongside the one given to the base class, and all product reads and writes go
    /// through that DAO.
    /// </summary>
    public class TransPaipaiToJingdongService : TransBaseService, ICommonTransDetailService
    {
        /// <summary>
        /// Maps a relative source picture path to the resized relative path that ChangePic returns.
        /// TransJdBasicInfo adds the main photo and TransJdSkuPic adds every gallery picture, and
        /// SKU picture rows are then read from it. Nothing clears it, so entries from earlier
        /// TransDetail calls on the same instance remain.
        /// </summary>
        private Dictionary<string, string> _dicSourcePicAndNewJdPic = new Dictionary<string, string>();
        private ICommonTransDetailDao _transDetailDao = null;

        #region 公共方法
        /// <summary>
        /// The DAO is given to the base constructor, kept in _transDetailDao and passed to
        /// RegisterDao. Every later read and the final insert go through this one instance.
        /// </summary>
        public TransPaipaiToJingdongService(ICommonTransDetailDao transDetailDao)
            : base(transDetailDao)
        {
            this._transDetailDao = transDetailDao;
            RegisterDao(this._transDetailDao);
        }
        #endregion


        #region 公共方法
        /// <summary>
        /// 迁移详细信息
        /// </summary>
        /// <param name="transDetailInfo">迁移详细信息实体对象</param>
        public void TransDetail(TransDetailInfo transDetailInfo)
        {
            Sp_transferRecord transferRecord = null;
            try
            {
                // Only the first entry of TransferRecordList is processed. A null info, a null or
                // empty list, or a null first record returns quietly, with nothing logged or
                // saved.
                if (transDetailInfo == null || transDetailInfo.TransferRecordList == null || transDetailInfo.TransferRecordList.Count <= 0) return;
                transferRecord = transDetailInfo.TransferRecordList[0];
                int spItemId = 0;
                if (transferRecord == null) return;
                string failMsg = string.Empty;
                // These match dictionaries may arrive already built from the caller. If either one
                // is null, both are rebuilt below for this call only.
                Dictionary<int, int> dicAutoMatchIds = transDetailInfo.DicAutoMatchIds;
                Dictionary<int, string> dicTargetIdAndName = transDetailInfo.DicTargetIdAndName;

                #region 进入迁移模式
                //获取迁移信息设置实体
                TransDetailProViewEntity transDetailProViewEntity = new TransDetailProViewEntity();
                //迁移宝贝
                if (transferRecord.Targetitemid == 0)
                {
                    // A zero Targetsortid means there is no destination category. The method
                    // returns before the record is updated, so the record stays unmigrated.
                    if (transferRecord.Targetsortid == 0
                        || transferRecord.Targetsortid == 0)
                    {
                        return;
                    }

                    //商品基础信息
                    int fromProductId = transferRecord.Sourceitemid;
                    // A missing source item also returns without saving the record.
                    Sp_item item = _transDetailDao.GetItem(fromProductId);
                    if (item == null) return;
                    int sysId = transferRecord.Targetsysid;
                    // The source shop id comes from the item row. It is used for automatic
                    // category matching.
                    int fromShopId = _transDetailDao.GetItem(fromProductId).Shopid;
                    int toShopId = transferRecord.Targetshopid;
                    //产品分类信息
                    Sp_sysSort fromSpSysSort = _transDetailDao.GetItemSysSort(fromProductId);
                    // Syssortid is read from the result of GetItemSysSort without a null check. A
                    // null there raises NullReferenceException, which the outer catch logs.
                    int syssortId = fromSpSysSort.Syssortid;

                    int toSortId = transferRecord.Targetsortid;
                    Sys_sysSort sysSort = null;
                    // TransProductSort returns the Sp_sysSort row and, through the out parameter,
                    // the Sys_sysSort that the next two builders read. If the sort id is unknown,
                    // sysSort is null and TransProductBasicInfo throws on it, so the record is
                    // logged and not saved.
                    transDetailProViewEntity.SpSysSort = TransProductSort(toSortId, toShopId, out sysSort);
                    transDetailProViewEntity.SpItem = TransProductBasicInfo(item, toShopId, transDetailInfo.taskId, sysSort);
                    transDetailProViewEntity.SpJdItem = TransJdBasicInfo(item, toShopId, transDetailInfo.taskId, sysSort);
                    // This list is null when the source has no pictures. TransJdSkuPic then yields
                    // an empty list.
                    transDetailProViewEntity.SpPicturesList = TransProductPictures(fromProductId, toShopId);
                    transDetailProViewEntity.SpItemContent = TransProductContentInfo(fromProductId);

                    #region 淘宝爬爬 JD
                        
                    //进入自动匹配的模式
                   if (dicAutoMatchIds==null || dicTargetIdAndName==null)
                   {
                       // The dictionaries are built from the live category lists of the source and
                       // target shops. Either shop id being zero or less gives empty dictionaries,
                       // and then no shop category is assigned.
                       GetAutoMatchDic(fromShopId, toShopId, out dicAutoMatchIds, out dicTargetIdAndName);
                   }
                   // This call also writes Shopsortids and Shopsortnames into SpItem, so SpItem
                   // must already be built.
                   transDetailProViewEntity.SpShopSortList = TransProductShopCategory(fromProductId, fromShopId, toShopId, transDetailProViewEntity.SpItem, dicAutoMatchIds, dicTargetIdAndName);
                   Dictionary<string, string> dicSourceProNameAndDesProName = null;
                   Dictionary<string, string> dicSourceProValueAndDesProValue = null;
                   // The two out dictionaries come from the base property conversion and are
                   // passed unchanged to InsertTransDetail.
                   transDetailProViewEntity.SpPropertyList = TransProductProperty(fromProductId, sysId, toShopId, toSortId, out dicSourceProNameAndDesProName, out dicSourceProValueAndDesProValue, item.Name);

                   // TransSellProperty fills these two. The first maps a colour value to its own
                   // image, and the second maps a colour option name to the sequence number it was
                   // given. They are passed by ref and then read by TransJdSkuPic.
                   Dictionary<string,string> dicProNameAndImg = new Dictionary<string,string>();
                   Dictionary<string, int> dicProNameAndNewProValueId=new Dictionary<string,int>();
                   int colorId = 0;
                    // This must follow the assignment of SpPropertyList. TransSellProperty removes
                    // the sale entries from that list and appends the rebuilt ones.
                    transDetailProViewEntity.SpSellPropertyList = TransSellProperty(fromProductId, sysId, toShopId, toSortId, transDetailProViewEntity, 
                        ref dicProNameAndImg, ref dicProNameAndNewProValueId, ref colorId);
                    // SKU pictures depend on the colour dictionaries filled just above, so this
                    // call cannot move earlier.
                    transDetailProViewEntity.SpJdSkuPicList = TransJdSkuPic(dicProNameAndImg, dicProNameAndNewProValueId, colorId, transDetailProViewEntity);
                    // InsertTransDetail persists the whole view entity and returns the new item
                    // id.
                    spItemId = _transDetailDao.InsertTransDetail(transDetailProViewEntity, 
                        Sp_transferRecord.TransDetailTypeEnum.TransPaipaiToTaobao,
                        fromProductId, dicSourceProNameAndDesProName, dicSourceProValueAndDesProValue);
                    #endregion

                    // Storing the new id means that a later run on the same record takes the else
                    // branch and does not migrate the item again.
                    transferRecord.Targetitemid = spItemId;
                }
                else
                {
                    // The item was migrated before, so only the record is saved again.
                    spItemId = transferRecord.Targetitemid;
                }
                #endregion

                failMsg = failMsg.Trim();
                // This save runs on both branches. It is skipped only by the early returns or by
                // an exception.
                _transDetailDao.UpdateTransforeRecord(transferRecord);
                
            }
            catch (Exception e)
            {
                // Every exception ends here: it is logged and not rethrown, so the caller sees no
                // failure and the record is not saved.
                Log.WriteLog(e);
            }
            finally
            {

            }
        }

        /// <summary>
        /// 处理京东SKU图片
        /// </summary>
        /// <param name="dicProNameAndImg"></param>
        /// <param name="dicProNameAndNewProValueId"></param>
        /// <param name="colorId"></param>
        /// <param name="transViewEntity"></param>
        /// <returns></returns>
        private List<Sp_jdSkuPic> TransJdSkuPic(Dictionary<string, string> dicProNameAndImg, Dictionary<string, int> dicProNameAndNewProValueId
            , int colorId, TransDetailProViewEntity transViewEntity)
        {
            // The result is an empty list, never null, when there are no gallery pictures.
            List<Sp_jdSkuPic> spJdSkuPicList = new List<Sp_jdSkuPic>();
            Sp_jdSkuPic jdSkuPic=null;
            if (transViewEntity.SpPicturesList==null || transViewEntity.SpPicturesList.Count<=0)
              return spJdSkuPicList;
            // First pass: each gallery picture is resized once and cached by its source path. The
            // loops below only read the cache, so no picture is resized twice.
            for (int i = 0; i < transViewEntity.SpPicturesList.Count; i++)
            {
                Sp_pictures pic = transViewEntity.SpPicturesList[i];
                string newPic = ChangePic(pic.Localpath);
                _dicSourcePicAndNewJdPic[pic.Localpath] = newPic;
            }

            //处理带颜色的
            if (dicProNameAndNewProValueId != null && dicProNameAndNewProValueId.Count>0)
            {
                // With colours there is one row for each colour and each gallery picture. For
                // example, 2 colours and 3 pictures give 6 rows, with Picindex running 1 to 3 for
                // each colour.
                foreach (KeyValuePair<string,int> kv in dicProNameAndNewProValueId)
                {
                    for (int i = 0; i < transViewEntity.SpPicturesList.Count; i++)
                    {
                        Sp_pictures pic = transViewEntity.SpPicturesList[i];
                        jdSkuPic = new Sp_jdSkuPic();
                        
                        // Colorid holds the sequence number TransSellProperty gave this colour
                        // option, such as "1" or "2". It is not a catalogue id.
                        jdSkuPic.Colorid = kv.Value.ToString();
                        jdSkuPic.Colorname = kv.Key;
                        jdSkuPic.Picindex = i + 1;
                        jdSkuPic.Ismodify = 0;
                        // The first picture of each colour is its main picture.
                        if (i==0)
                        {
                            jdSkuPic.IsMainPic = 1;
                            // A colour with its own image, taken from a custom property value's
                            // PicFile, uses that image resized in place of the first gallery
                            // picture.
                            if (dicProNameAndImg.ContainsKey(kv.Key))
                            {
                                string picFile = ChangePic(dicProNameAndImg[kv.Key]);
                                jdSkuPic.Localpath = picFile;
                            }
                            else
                            {
                                // If the path is not in the cache, Localpath is left unset on this
                                // row.
                                if (_dicSourcePicAndNewJdPic.ContainsKey(pic.Localpath))
                                {
                                    jdSkuPic.Localpath = _dicSourcePicAndNewJdPic[pic.Localpath];
                                }
                            }
                        }
                        else
                        {
                            jdSkuPic.IsMainPic = 0;
                            if (_dicSourcePicAndNewJdPic.ContainsKey(pic.Localpath))
                            {
                                jdSkuPic.Localpath = _dicSourcePicAndNewJdPic[pic.Localpath];
                            }
                        }
                        spJdSkuPicList.Add(jdSkuPic);
                    }
                }
            }
            //处理不带颜色的
            else
            {
                // Without colours there is a single set of rows, with empty colour fields and only
                // the first picture marked as main.
                for (int i = 0; i < transViewEntity.SpPicturesList.Count; i++)
                {
                    Sp_pictures pic = transViewEntity.SpPicturesList[i];
                    jdSkuPic = new Sp_jdSkuPic();
                    jdSkuPic.Colorid = string.Empty;
                    jdSkuPic.Colorname = string.Empty;
                    jdSkuPic.Picindex = i + 1;
                    jdSkuPic.Ismodify = 0;
                    if (i==0)
                    {
                        jdSkuPic.IsMainPic = 1;
                    }
                    else
                    {
                        jdSkuPic.IsMainPic = 0;
                    }
                    if (_dicSourcePicAndNewJdPic.ContainsKey(pic.Localpath))
                    {
                        jdSkuPic.Localpath = _dicSourcePicAndNewJdPic[pic.Localpath];
                    }
                    spJdSkuPicList.Add(jdSkuPic);
                }
            }
            return spJdSkuPicList;
        }

        /// <summary>
        /// Prefixes the application directory to the relative path, then has
        /// LocalFileOperater.ChangePicSize process the file with the arguments 800, 800 and
        /// 1048576. The returned path is cut back by the prefix length, so if it returns
        /// D:\app\img\b.jpg with the directory D:\app\, the result is img\b.jpg.
        /// </summary>
        private string ChangePic(string pic)
        {
            string newPic = LocalFileOperater.ChangePicSize(AppConfig.CurrentDomainDirectory +pic, 800, 800, 1048576);
            string result = newPic.Substring(AppConfig.CurrentDomainDirectory.Length);
            return result;
        }

        /// <summary>
        /// Builds the target sale SKU rows. Each SKU's Sellproinfos pairs are rewritten from source
        /// custom-property ids to target propertyId:sequence pairs. It also removes the sale
        /// entries from transViewEntity.SpPropertyList and appends rebuilt ones, and fills
        /// dicProNameAndImg and dicProNameAndNewProValueId. colorId is passed through unchanged.
        /// </summary>
        private IList<Sp_sellProperty> TransSellProperty(int fromProductId, int toSysId, int toShopId, int toSortId
            , TransDetailProViewEntity  transViewEntity
            , ref Dictionary<string, string> dicProNameAndImg, ref Dictionary<string, int>  dicProNameAndNewProValueId,ref int colorId)
        {
            

            IList<Sp_sellProperty> spSellPropertyList = new List<Sp_sellProperty>();
            
            //源销售货品
            IList<Sp_sellProperty> desSpSellProperty = _transDetailDao.GetItemSellProperties(fromProductId);

            //源属性列表
            IList<Sp_property> desSpPropertyListWithsellProperty = _transDetailDao.GetItemProperties(fromProductId);

            IList<Sys_sysProperty> sellPropertyList = ProductData.GetSellPropertyBySortId(toSortId);
            IList<Sys_sysProperty> desPropertyList = ProductData.GetPropertyBySortId(toSortId);
            IList<Sp_customProperty> customPropertyList = _transDetailDao.GetItemCustomProperty(fromProductId);
            IList<Sp_customPropertyValue> customPropertyValueList = _transDetailDao.GetItemCustomPropertyValue(fromProductId);

            Dictionary<string, string> dicAndSellProIds = new Dictionary<string, string>();
            // The result is null, not an empty list, when the source has no SKUs or no properties.
            // In that case the property list keeps its sale entries, because the removal below is
            // never reached.
            if (desSpSellProperty == null || desSpSellProperty.Count <= 0
                || desSpPropertyListWithsellProperty == null || desSpPropertyListWithsellProperty.Count <= 0)
            {
                return null;
            }
            Dictionary<string, string> dicSourceProNameAndDesProName = new Dictionary<string, string>();
            // The loop walks backwards, so Remove does not shift entries that are still to be
            // visited. Non-sale properties are dropped at once. Entries whose SysProperty has
            // Valuetype 2 or 3 are dropped but still reach the alias check.
            for (int i = desSpPropertyListWithsellProperty.Count - 1; i >= 0; i--)
            {
                Sp_property property = desSpPropertyListWithsellProperty[i];
                if (property.Issellpro == 0)
                {
                    desSpPropertyListWithsellProperty.Remove(property);
                    continue;
                }
                if (property.SysProperty != null && property.SysProperty.Valuetype == 2)
                {
                    desSpPropertyListWithsellProperty.Remove(property);
                }
                if (property.SysProperty != null && property.SysProperty.Valuetype == 3)
                {
                    desSpPropertyListWithsellProperty.Remove(property);
                }
                // An alias that differs from the name is recorded as name to alias. New sale
                // properties are later named by this alias.
                if (!string.IsNullOrEmpty(property.Aliasname) &&
                   !property.Aliasname.Equals(property.Name)
                   )
                {
                    dicSourceProNameAndDesProName[property.Name] = property.Aliasname;
                }
            }

            Dictionary<string, string> dicSourceCustomProValue = new Dictionary<string, string>();
            // Each custom value is indexed twice. Its image is keyed by Custompropertyvalue, and
            // "name:valuename" maps to "customid:id", for example "Color:Red" to "12:345".
            for (int i = 0; i < customPropertyValueList.Count; i++)
            {
                Sp_customPropertyValue customProValue = customPropertyValueList[i];
                if (!string.IsNullOrEmpty(customProValue.PicFile))
                {
                    dicProNameAndImg[customProValue.Custompropertyvalue] = customProValue.PicFile;
                }
                dicSourceCustomProValue[customProValue.Custompropertyname + ":" + customProValue.Custompropertyvaluename]
                    = customProValue.Custompropertyid + ":" + customProValue.Id;
            }

            // Sale entries already in the property list, which came from TransProductProperty, are
            // removed so the loop below can append replacements without duplicates.
            if (transViewEntity.SpPropertyList != null && transViewEntity.SpPropertyList.Count > 0)
            {
                for (int i = transViewEntity.SpPropertyList.Count - 1; i >= 0; i--)
                {
                    Sp_property property = transViewEntity.SpPropertyList[i];
                    if (property.Issellpro != 0)
                    {
                        transViewEntity.SpPropertyList.Remove(property);
                    }
                }

            }
            Sp_property td = null;
            Dictionary<int, IList<string>> dicTdNameInfo = new Dictionary<int, IList<string>>();
            // Names are grouped by Propertyid, for example Propertyid 20 with Red and Blue gives
            // {20: [Red, Blue]}. ConvertPropertyToOtherSort receives each group as its candidate
            // values.
            foreach (Sp_property spProperty in desSpPropertyListWithsellProperty)
            {
                td = spProperty;
                if (td.Propertyid <= 0 || string.IsNullOrEmpty(td.Name))
                {
                    continue;
                }
                if (!dicTdNameInfo.ContainsKey(td.Propertyid))
                {
                    IList<string> names = new List<string>();
                    dicTdNameInfo[td.Propertyid] = names;
                }
                dicTdNameInfo[td.Propertyid].Add(td.Name);
            }

            Sys_sysProperty lastSysSysProperty = null;
            Sys_sysProperty srcSysProperty = null;
            IList<Sys_sysProperty> matchSysProperty = null;
            Dictionary<int, Sys_sysProperty> dicSourceSysSyspropertyIdAndDesSyspropertyObj = new Dictionary<int, Sys_sysProperty>();
            Dictionary<int, Sys_sysProperty> dicSourceSysSyspropertyAndDesProperty = new Dictionary<int, Sys_sysProperty>();
            List<int> matchFailList = new List<int>();
            Dictionary<int, int> dicSysSyspropertyIdsAndCount = new Dictionary<int, int>();
            // Each remaining source sale entry is mapped to a property of the target sort.
            foreach (Sp_property property in desSpPropertyListWithsellProperty)
            {
                td = property;
                IList<string> sunNames = new List<string>();
                if (dicTdNameInfo.ContainsKey(td.Propertyid))
                {
                    sunNames = dicTdNameInfo[td.Propertyid];
                }
                
                srcSysProperty = ProductData.GetPropertyById(td.Propertyid);
                if (srcSysProperty == null)
                {
                    continue;
                }
                // An empty name falls back to the value text. From here on, the name is the key
                // used for aliases and custom values.
                if (string.IsNullOrEmpty(td.Name))
                {
                    td.Name = td.Value;
                }
                string desSysPropertyValueName = td.Name;
                
                // If this property id was mapped before and the mapping has Valuetype 1, that
                // mapping is reused directly. Otherwise the property is converted again.
                if (dicSourceSysSyspropertyAndDesProperty.ContainsKey(srcSysProperty.Id))
                {
                    matchSysProperty = new List<Sys_sysProperty>();
                    lastSysSysProperty = dicSourceSysSyspropertyAndDesProperty[srcSysProperty.Id];
                    if (lastSysSysProperty.Valuetype == 1)
                    {
                        matchSysProperty = new List<Sys_sysProperty>();
                        matchSysProperty.Add(dicSourceSysSyspropertyAndDesProperty[srcSysProperty.Id]);
                    }
                    else
                    {
                        matchSysProperty = ProductData.ConvertPropertyToOtherSort(srcSysProperty.Id, sunNames, toSortId, 0, null);
                    }
                }
                else
                {
                    matchSysProperty = ProductData.ConvertPropertyToOtherSort(srcSysProperty.Id, sunNames, toSortId, 0, null);
                }
                // Fallback for single-valued source sale properties: the first target sale
                // property whose name IsSameUseSellPro accepts is taken.
                if ((matchSysProperty == null || matchSysProperty.Count <= 0) && property.Issellpro == 1 && srcSysProperty.Valuetype == 1)
                {
                    foreach (Sys_sysProperty item in sellPropertyList)
                    {
                        if (IsSameUseSellPro(srcSysProperty.Name, item.Name))
                        {
                            matchSysProperty = new List<Sys_sysProperty>() { item };
                            break;
                        }
                    }
                }
                // Properties that still have no match are listed in matchFailList and produce no
                // target entry.
                if (matchSysProperty == null || matchSysProperty.Count <= 0)
                {
                    matchFailList.Add(td.Propertyid);
                    continue;
                }
                else
                {
                    srcSysProperty = null;
                    // The first candidate that is a sale property is chosen. Valuetype 1 is always
                    // accepted, and other types only when their id is absent from
                    // dicSourceSysSyspropertyIdAndDesSyspropertyObj.
                    foreach (Sys_sysProperty item in matchSysProperty)
                    {
                        if (!item.Issellpro) continue;
                        if (item.Valuetype == 1)
                        {
                            srcSysProperty = item;
                            break;
                        }
                        else if (!dicSourceSysSyspropertyIdAndDesSyspropertyObj.ContainsKey(item.Id)
                            && item.Valuetype != 1)
                        {
                            srcSysProperty = item;
                            break;
                        }
                    }
                    if (srcSysProperty == null)
                    {
                        continue;
                    }
                    matchSysProperty.Remove(srcSysProperty);

                    // The cache key is the Id of the chosen target property. The check at the top
                    // of the loop compares it with the source property's Id.
                    dicSourceSysSyspropertyAndDesProperty[srcSysProperty.Id] = srcSysProperty;
                    
                    if (srcSysProperty.Issellpro)
                    {
                        Sp_property spSellProrty = null;
                        // A counter for each target property numbers its values in order. Three
                        // colours under one target property get 1, 2 and 3, and that number
                        // becomes Value below.
                        if (!dicSysSyspropertyIdsAndCount.ContainsKey(srcSysProperty.Id))
                        {
                            dicSysSyspropertyIdsAndCount[srcSysProperty.Id]=  1;
                        }
                        else
                        {
                            dicSysSyspropertyIdsAndCount[srcSysProperty.Id] = dicSysSyspropertyIdsAndCount[srcSysProperty.Id] + 1;
                        }

                        spSellProrty = new Sp_property();
                        spSellProrty.Issellpro = srcSysProperty.Issellpro ? 1 : 0;
                        spSellProrty.Modifytime = DateTime.Now;

                        if (dicSourceProNameAndDesProName.ContainsKey(td.Name))
                        {
                            //源属性名
                            spSellProrty.Name = dicSourceProNameAndDesProName[td.Name].Trim();
                            spSellProrty.Aliasname = dicSourceProNameAndDesProName[td.Name].Trim();
                        }
                        else
                        {
                            spSellProrty.Name = td.Name;
                            spSellProrty.Aliasname = td.Name;
                        }
                        // Target properties whose name contains 颜 are treated as the colour
                        // dimension. Their option name is mapped to its sequence number, which
                        // drives the per-colour SKU pictures.
                        if (srcSysProperty.Name.Contains("颜"))
                        {
                            dicProNameAndNewProValueId[spSellProrty.Name] = dicSysSyspropertyIdsAndCount[srcSysProperty.Id];
                        }
                        
                       
                        spSellProrty.Propertyid = srcSysProperty.Id;
                        spSellProrty.Propertykeys = srcSysProperty.Keys;
                        spSellProrty.Shopid = toShopId;
                        spSellProrty.Sysid = toSysId;
                        spSellProrty.SysProperty = srcSysProperty;

                        // Value holds the sequence number, not the source value text.
                        spSellProrty.Value = DataConvert.ToString(dicSysSyspropertyIdsAndCount[srcSysProperty.Id]);
                        string value = DataConvert.ToString(dicSysSyspropertyIdsAndCount[srcSysProperty.Id]);
                        
                        transViewEntity.SpPropertyList.Add(spSellProrty);

                        // The key is built from the source SysProperty name and the option name.
                        // When it matches a custom value, "customid:id" maps to
                        // "targetPropId:seq", for example "12:345" to "1000:1".
                        string key = td.SysProperty == null ? null : td.SysProperty.Name + ":" + td.Name;
                        if (key != null && dicSourceCustomProValue.ContainsKey(key))
                        {
                            dicAndSellProIds[dicSourceCustomProValue[key]] = srcSysProperty.Id + ":" + dicSysSyspropertyIdsAndCount[srcSysProperty.Id];
                        }
                    }
                }
            }
            Sp_sellProperty sellProperty = null;
            // Each source SKU's Sellproinfos is split on '|'. Any piece containing a known key is
            // replaced in the whole string by its target pair. For example, "12:345|13:678" with
            // only "12:345" known becomes "1000:1|13:678".
            foreach (Sp_sellProperty spSellProperty in desSpSellProperty)
            {
                string sellProValueInfo = spSellProperty.Sellproinfos;
                string sellProInfos = spSellProperty.Sellproinfos;
                string[] sellProArray = sellProInfos.Split(new char[] { '|' },StringSplitOptions.RemoveEmptyEntries);
                if (sellProArray != null && sellProArray.Length > 0)
                {
                    bool isMatch = false;
                    foreach (string sellPro in sellProArray)
                    {
                        foreach (string matchPro in dicAndSellProIds.Keys)
                        {
                            if (sellPro.Contains(matchPro))
                            {
                                isMatch = true;
                                sellProValueInfo = sellProValueInfo.Replace(sellPro, dicAndSellProIds[matchPro]);
                                break;
                            }
                        }
                    }


                    // A SKU with no replaced piece is dropped. Kept SKUs copy price, stock, code,
                    // sale-price dates and state, and take the target shop and system ids.
                    if (isMatch)
                    {
                        sellProperty = new Sp_sellProperty();
                        sellProperty.Shopid = toShopId;
                        sellProperty.Sysid = toSysId;
                        // Leading and trailing '|' characters are trimmed from the rewritten
                        // string.
                        sellProperty.Sellproinfos = sellProValueInfo.ToString().Trim(new char[] { '|' });
                        sellProperty.Price = spSellProperty.Price;
                        sellProperty.Nums = spSellProperty.Nums;
                        sellProperty.Code = spSellProperty.Code;
                        sellProperty.Remark = spSellProperty.Remark;
                        sellProperty.Modifytime = DateTime.Now;
                        sellProperty.Saleprice = spSellProperty.Saleprice;
                        sellProperty.Salepricebegindate = spSellProperty.Salepricebegindate;
                        sellProperty.Salepriceenddate = spSellProperty.Salepriceenddate;
                        sellProperty.Standardproductid = spSellProperty.Standardproductid;
                        sellProperty.State = spSellProperty.State;
                        sellProperty.Productidtype = spSellProperty.Productidtype;
                        spSellPropertyList.Add(sellProperty);
                    }
                }
                else
                {
                    continue;
                }
                
            }
            
            return spSellPropertyList;
        }

        /// <summary>
        /// Returns the Id of the first value of the property whose trimmed text equals the trimmed
        /// input. It returns 0 when there is no match or the list is null or empty.
        /// </summary>
        private int GetSysSysPropertyValueId(int propertyid, string value)
        {
            int result = 0;
            IList<Sys_sysPropertyValue> proValueList = ProductData.GetPropertyValuesByPropertyId(propertyid);
            if (proValueList != null && proValueList.Count > 0)
            {
                foreach (Sys_sysPropertyValue pro in proValueList)
                {
                    if (pro.Value.Trim().Equals(value.Trim()) )
                    {
                        result = pro.Id;
                       
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the JD item. Ad text and the filtered name are cut to 45 characters, and Iscanvat
        /// is true only when Isticket is "1". A zero market price falls back to the item price. The
        /// main photo is resized and cached.
        /// </summary>
        private Sp_jdItem TransJdBasicInfo(Sp_item product, int toShopId, int taskId, Sys_sysSort sysSort)
        {
            Sp_jdItem spJdItem = new Sp_jdItem();
            spJdItem.Adcontent = product.SellPoint;
            if (spJdItem.Adcontent.Length > 45)
            {
                spJdItem.Adcontent = spJdItem.Adcontent.Substring(0, 45);
            }
            spJdItem.Costprice = 00;
            spJdItem.Iscanvat = product.Isticket == "1";
            spJdItem.Itemname = FilterPaipaiName(product.Name);
            if (spJdItem.Itemname.Length > 45)
            {
                spJdItem.Itemname = spJdItem.Itemname.Substring(0, 45);
            }
            spJdItem.Itemnum = product.Code;
            spJdItem.Jdprice = product.Price;
            if (product.Marketprice == 00)
            {
                spJdItem.Marketprice = product.Price;
            }
            else
            {
                spJdItem.Marketprice = product.Marketprice;
            }
            spJdItem.Packlisting = string.Empty;
            // If ChangePic returns null or empty, the JD item keeps the original photo path and
            // nothing is cached.
            string photo = ChangePic(product.Photo);
            if (!string.IsNullOrEmpty(photo))
            {
                _dicSourcePicAndNewJdPic[product.Photo] = photo;
                spJdItem.Photo = photo;
            }
            else
            {
                spJdItem.Photo = product.Photo;
            }
            
            // The ratio is JD price over market price, for example 80 / 100 = 0.8, or 1 when the
            // market price fell back to the price.
            spJdItem.Pricerise = spJdItem.Jdprice / spJdItem.Marketprice;
            spJdItem.Service = string.Empty;
            spJdItem.Stocknum = product.Nums;

            spJdItem.Upccode = string.Empty;
            return spJdItem;
        }

        /// <summary>
        /// Returns null, and sets sysSysSort to null, when the sort id is unknown. Otherwise it
        /// returns a row stamped with the target shop.
        /// </summary>
        private Sp_sysSort TransProductSort(int toSortId, int toShopId, out Sys_sysSort sysSysSort)
        {
            sysSysSort = ProductData.GetSortById(toSortId);
            if (sysSysSort == null) return null;
            return new Sp_sysSort()
            {
                Shopid = toShopId,
                Sysid = sysSysSort.Sysid,
                Syssortid = toSortId,
                Syssortname = sysSysSort.Name,
                Syssortpath = sysSysSort.Path,
                Modifytime = DateTime.Now
            };
        }
      
        /// <summary>
        /// Delegates to BaseTransProductProperty. The caller receives the alias map and whatever
        /// the base writes to dicDesProNameAndPic. The other two out results stay local to this
        /// method.
        /// </summary>
        private IList<Sp_property> TransProductProperty(int fromProductId, int toSysId, int toShopId, int toSortId,  out Dictionary<string,string> dicSourceProNameAndDesProName,out Dictionary<string,string> dicDesProNameAndPic, string itemName)
        {
            IList<Sp_property> desSpPropertyList = GetItemSpPropertyList(fromProductId);
            Dictionary<string, string> dicSourceProValueAndDesProValue = new Dictionary<string, string>();
            Dictionary<string, Sys_sysProperty> dicSellPropertyBaseInfo = new Dictionary<string, Sys_sysProperty>();
            return BaseTransProductProperty(desSpPropertyList,fromProductId,  toSysId, toShopId,  toSortId, itemName, out dicSourceProNameAndDesProName, out dicDesProNameAndPic, out dicSourceProValueAndDesProValue, out dicSellPropertyBaseInfo);
        }

        /// <summary>
        /// Missing content becomes an empty string before TransContent.TransContentFunction runs on
        /// it.
        /// </summary>
        private Sp_itemContent TransProductContentInfo(int fromProductId)
        {
            Sp_itemContent itemContent = _transDetailDao.GetItemContent(fromProductId);
            string desContent = (itemContent == null ? string.Empty : itemContent.Content);
            Sp_itemContent spItemContent = new Sp_itemContent();
            string newContent = TransContent.TransContentFunction(desContent);

            // Both the unquoted and the quoted 790 widths become a quoted 730.
            newContent = newContent.Replace("width=790", "width=\"730\"").Replace("width=\"790\"", "width=\"730\"");
            spItemContent.Content = newContent;
            spItemContent.Uploadfailmsg = string.Empty;
            spItemContent.Faultreason = string.Empty;
            spItemContent.Modifydate = DateTime.Now;
            return spItemContent;
        }

        /// <summary>
        /// Returns null when the source has no pictures. Only Shopid, Localpath and Picindex are
        /// copied, so paths stay the source's relative paths.
        /// </summary>
        private IList<Sp_pictures> TransProductPictures(int fromProductId, int toShopId)
        {
            IList<Sp_pictures> spPictureList = new List<Sp_pictures>();
            IList<Sp_pictures> desPictureList = _transDetailDao.GetItemPictures(fromProductId);
            if (desPictureList == null || desPictureList.Count <= 0)
                return null;

           
            Sp_pictures picture = null;
            Sp_pictures orginalPic = null;
            for (int i = 0; i < desPictureList.Count; i++)
            {
                orginalPic = desPictureList[i];
                picture = new Sp_pictures();
                picture.Shopid = toShopId;
                picture.Localpath = orginalPic.Localpath;
                picture.Picindex = orginalPic.Picindex;
                spPictureList.Add(picture);
            }
            return spPictureList;
        }

        /// <summary>
        /// Builds the target item row. Sysid is fixed at 9, Oldname keeps the raw name and Name
        /// uses FilterPaipaiName, both cut to 45 characters. State is UpOk, and Photo stays the
        /// unresized source path.
        /// </summary>
        private Sp_item TransProductBasicInfo(Sp_item product, int toShopId, int taskId, Sys_sysSort sysSort)
        {
            int sysId = 9;
            Sp_item spItem = new Sp_item();
            spItem.Shopid = toShopId;
            spItem.Oldname = product.Name;
            if (spItem.Oldname.Length > 45)
            {
                spItem.Oldname = spItem.Oldname.Substring(0, 45);
            }
            spItem.Taskid = taskId;
            spItem.Syssortid = sysSort.Id;
            spItem.Syssortkeys = sysSort.Keys;
            spItem.Syssortname = sysSort.Name;
            spItem.Name = FilterPaipaiName(product.Name);
            if (spItem.Name.Length > 45)
            {
                spItem.Name = spItem.Name.Substring(0, 45);
            }
            spItem.Sysid = sysId;
            spItem.Photo = product.Photo;
            spItem.Price = product.Price;
            spItem.Pricerise = product.Pricerise;
            spItem.Nums = product.Nums;
            spItem.Limitnums = 0;
            spItem.Paytype = product.Paytype;
            spItem.Isrmd = product.Isrmd;
            spItem.Isreturn = product.Isreturn;
            spItem.Code = product.Code;
            spItem.Del = product.Del;
            spItem.Sszgusername = product.Sszgusername;
            spItem.State = (int)Sp_item.StateEnum.UpOk;
            spItem.Onlinekey = string.Empty;
            spItem.Photomodified = 1;
            spItem.Detailurl = product.Detailurl;
            spItem.Showurl = product.Showurl;


            // The shop category fields start empty. TransProductShopCategory fills them afterwards
            // if any category matches.
            spItem.Shopsortids = string.Empty;
            spItem.Shopsortnames = string.Empty;

            spItem.Kcitemid = product.Kcitemid;
            spItem.Kcitemname = product.Kcitemname;
            spItem.Crtdate = DateTime.Now;
            spItem.Modifydate = DateTime.Now;

            spItem.Synchstate = 1;

            return spItem;
        }

        /// <summary>
        /// Maps each source shop category through dicAutoMatchIds to a target leaf category. It
        /// returns null, and leaves the SpItem category fields empty, when the item has no
        /// categories or either dictionary is null or empty.
        /// </summary>
        private IList<Sp_shopSort> TransProductShopCategory(int fromItemId, int fromShopId, int toShopId, Sp_item spItem, Dictionary<int, int> dicAutoMatchIds, Dictionary<int, string> dicTargetIdAndName)
        {
            IList<Sp_shopSort> desShopSortList = _transDetailDao.GetItemShopSorts(fromItemId);
            //自动匹配的ID
            
            if (desShopSortList == null || desShopSortList.Count <= 0
                || dicAutoMatchIds == null || dicAutoMatchIds.Count <= 0
                || dicTargetIdAndName==null || dicTargetIdAndName.Count<=0) return null;
            IList<Sys_shopSort> travelSources = ShopData.GetShopSortsByShopId(toShopId);

            // Target categories that are the parent of another target category are removed, so
            // only leaf categories can be assigned. This changes the passed dictionary, which may
            // be the caller's own.
            foreach (Sys_shopSort target in travelSources)
            {
                if (target.Parentid != 0)
                {
                    if (dicTargetIdAndName.ContainsKey(target.Parentid))
                    {
                        dicTargetIdAndName.Remove(target.Parentid);
                    }
                }
            }

            IList<Sp_shopSort> lastResult = new List<Sp_shopSort>();
            Sp_shopSort spShopSort = null;
            StringBuilder sbIds = new StringBuilder();
            StringBuilder sbName = new StringBuilder();
            int targetShopSortId = 0;
            string targetShopSortName = string.Empty;
            foreach (Sp_shopSort shopSort in desShopSortList)
            {
                // -1 marks a source category for which no target was matched.
                if (!dicAutoMatchIds.ContainsKey(shopSort.Shopsortid) || dicAutoMatchIds[shopSort.Shopsortid] == -1)
                {
                    continue;
                }
                spShopSort = new Sp_shopSort();
                targetShopSortId=dicAutoMatchIds[shopSort.Shopsortid];
                if (!dicTargetIdAndName.ContainsKey(targetShopSortId))
                {
                    continue;
                }
                targetShopSortName = dicTargetIdAndName[targetShopSortId];
                spShopSort.Shopid = toShopId;
                spShopSort.Shopsort = targetShopSortName;
                spShopSort.Shopsortid = targetShopSortId;
                lastResult.Add(spShopSort);
                // Ids are joined with leading and trailing commas, for example ",5,9,", while
                // names are joined and then trimmed, for example "Shoes,Bags".
                sbIds.Append("," + targetShopSortId);
                sbName.Append("," + targetShopSortName);
            }
            if (!string.IsNullOrEmpty(sbIds.ToString()))
            {
                sbIds.Append(",");
            }
            spItem.Shopsortids = sbIds.ToString();
            spItem.Shopsortnames = sbName.ToString().Trim(new char[] { ',' });

            return lastResult;
        }
        #endregion

        
        #region 私有方法
        /// <summary>
        /// 获取匹配的相信
        /// </summary>
        /// <returns></returns>
        private void GetAutoMatchDic(int fromShopId, int toShopId, out Dictionary<int, int> dicAutoMatchIds, out Dictionary<int, string> dicTargetIdAndName)
        {
            dicAutoMatchIds = new Dictionary<int, int>();
            dicTargetIdAndName = new Dictionary<int, string>();
            if (fromShopId <= 0 || toShopId <= 0) return;
            IList<Sys_shopSort> desSysShopSort = ShopData.GetShopSortsByShopId(fromShopId);
            IList<Sys_shopSort> travelSources = ShopData.GetShopSortsByShopId(toShopId);
            Dictionary<int, string> dicSourceIdAndName = new Dictionary<int, string>();
            foreach (Sys_shopSort sysShopSort in desSysShopSort)
            {
                dicSourceIdAndName[sysShopSort.Id] = sysShopSort.Sortname;
            }
            foreach (Sys_shopSort sysShopSort in travelSources)
            {
                dicTargetIdAndName[sysShopSort.Id] = sysShopSort.Sortname;
            }



            bool hasTreated = false;
            // For each source category, the first target that IsSame accepts wins. Otherwise the
            // first target that IsMatch accepts wins, and otherwise the value is -1. Ties follow
            // the dictionary's enumeration order.
            foreach (KeyValuePair<int, string> k1 in dicSourceIdAndName)
            {
                hasTreated = false;
                foreach (KeyValuePair<int, string> k2 in dicTargetIdAndName)
                {
                    hasTreated = IsSame(k1.Value, k2.Value);
                    if (hasTreated)
                    {
                        dicAutoMatchIds.Add(k1.Key, k2.Key);
                        break;
                    }
                }
                if (!hasTreated)
                {
                    foreach (KeyValuePair<int, string> k2 in dicTargetIdAndName)
                    {
                        hasTreated = IsMatch(k1.Value, k2.Value);
                        if (hasTreated)
                        {
                            dicAutoMatchIds.Add(k1.Key, k2.Key);
                            break;
                        }
                    }
                }
                if (!hasTreated)
                    dicAutoMatchIds.Add(k1.Key, -1);
                continue;
            }
        }

        /// <summary>
        /// Case-insensitive equality after trimming, for example "Shoes" and " shoes" match. Null
        /// or empty input gives false.
        /// </summary>
        private bool IsSame(string sourceName, string targetName)
        {
            if (string.IsNullOrEmpty(sourceName)
                || string.IsNullOrEmpty(targetName)
                )
                return false;
            if (
                sourceName.Trim().ToLower() == targetName.Trim().ToLower())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Containment in either direction with ordinal case-insensitive comparison, for example
        /// "Bag" and "Handbags" match. Null or empty input gives false.
        /// </summary>
        private bool IsMatch(string sourceName, string targetName)
        {
            if (string.IsNullOrEmpty(sourceName)
                || string.IsNullOrEmpty(targetName)
                )
                return false;
            if (
                sourceName.IndexOf(targetName, StringComparison.OrdinalIgnoreCase) >= 0
                ||
                targetName.IndexOf(sourceName, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        

        
    }
}
