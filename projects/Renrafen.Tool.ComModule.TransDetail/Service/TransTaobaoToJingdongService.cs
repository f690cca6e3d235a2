/*
 * Converts one stored source product into a new Jingdong product record for a target shop and
 * category, then writes the result through the DAO. TransDetail drives the whole flow in a fixed
 * order. It builds the target sort, the basic and JD item info, the pictures and the description,
 * then the shop categories, the category properties and the sell (SKU) properties, and finally the
 * JD SKU picture rows. Everything is collected in one TransDetailProViewEntity and handed to
 * InsertTransDetail. The picture map field is shared by TransJdBasicInfo and TransJdSkuPic.
 * Sell-property conversion also edits the property list that TransProductProperty produced
 * earlier.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Text;
namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    /// <summary>
    /// 淘宝转京东
    /// </summary>
    public class TransTaobaoToJingdongService : TransBaseService, ICommonTransDetailService
    {
        /// <summary>
        /// The DAO used for every read of the source item and for the final insert and record
        /// update; it is the same instance passed to the base class.
        /// </summary>
        ICommonTransDetailDao _transDetailDao = null;
        ////将原图片和上传得到新图片的Dictionary
        Dictionary<string, string> _dicSourcePicAndNewJdPic = new Dictionary<string, string>();

        /// <summary>
        /// 淘宝转京东
        /// </summary>
        /// <param name="transDetailDao"></param>
        public TransTaobaoToJingdongService(ICommonTransDetailDao transDetailDao)
            : base(transDetailDao)
        {
            _transDetailDao = transDetailDao;
            RegisterDao(_transDetailDao);
        }

        /// <summary>
        /// 转化详细
        /// </summary>
        /// <param name="transDetailInfo"></param>
        public void TransDetail(TransDetailInfo transDetailInfo)
        {
            Sp_transferRecord sourceTransRecord = null;
            try
            {
                if (transDetailInfo == null)
                {
                    return;
                }
                if (transDetailInfo.TransferRecordList == null
                              || transDetailInfo.TransferRecordList.Count <= 0)
                {
                    return;
                }
                // Only the first transfer record in the list is processed; any others are ignored
                // by this method.
                sourceTransRecord = transDetailInfo.TransferRecordList[0];
                int newTargetItemId = 0;
                if (sourceTransRecord == null)
                {
                    return;
                }
                // A zero Targetitemid means no target item exists yet, so the full conversion
                // runs. Otherwise the existing id is kept and only the record update at the end
                // happens.
                if (sourceTransRecord.Targetitemid == 0)
                {
                    if (sourceTransRecord.Targetsortid == 0
                        || sourceTransRecord.Targetsortid == 0)
                    {
                        return;
                    }
                    // The source item is read once here to check it exists; Shopid below comes
                    // from a second GetItem call with the same id.
                    int fromItemId = sourceTransRecord.Sourceitemid;
                    Sp_item item = _transDetailDao.GetItem(fromItemId);
                    if (item == null)
                    {
                        return;
                    }
                    //目标产品所属系统
                    int fromSysId = sourceTransRecord.Targetsysid;
                    //来源产品所属店铺
                    int fromShopId = _transDetailDao.GetItem(fromItemId).Shopid;
                    //目标的店铺编号
                    int toShopId = sourceTransRecord.Targetshopid;
                    // The source item's system sort is used further down to decide, through its
                    // IsNewSellPro flag, which sell-property conversion runs.
                    Sp_sysSort fromSysSort = _transDetailDao.GetItemSysSort(fromItemId);
                    int sysSortId = fromSysSort.Syssortid;
                    //目标分类编号
                    int toSortId = sourceTransRecord.Targetsortid;
                    Sys_sysSort destSort;

                    // Order matters from here on. TransProductSort fills destSort, which the two
                    // basic-info builders read. SpItem must exist before TransProductShopCategory
                    // writes its shop-sort fields. SpPropertyList must be filled before the
                    // sell-property conversion strips and re-adds sell properties. SpPicturesList
                    // must be set before TransJdSkuPic.
                    TransDetailProViewEntity transViewEntity = new TransDetailProViewEntity();
                    //转换获取目标分类
                    transViewEntity.SpSysSort = TransProductSort(toSortId, toShopId, out destSort);
                    //转换获取基本信息
                    transViewEntity.SpItem = TransProductBasicInfo(item, toShopId, transDetailInfo.taskId, destSort);
                    //转换获取京东基本信息
                    transViewEntity.SpJdItem = TransJdBasicInfo(item, toShopId, transDetailInfo.taskId, destSort);
                    //转换获取图片信息
                    transViewEntity.SpPicturesList = TransProductPictures(fromItemId, toShopId);
                    //转换获取货品描述
                    transViewEntity.SpItemContent = TransProductContentInfo(fromItemId);

                    // The caller may supply precomputed shop-category matches. If either
                    // dictionary is missing, both are rebuilt from the two shops' category lists
                    // by name matching.
                    Dictionary<int, int> dicAutoMatchIds = transDetailInfo.DicAutoMatchIds;
                    Dictionary<int, string> dicTargetIdAndName = transDetailInfo.DicTargetIdAndName;

                    if (dicAutoMatchIds == null || dicTargetIdAndName == null)
                    {
                        GetAutoMatchDic(fromShopId, toShopId, out dicAutoMatchIds, out dicTargetIdAndName);
                    }

                    transViewEntity.SpShopSortList = TransProductShopCategory(fromItemId, fromShopId,
                        toShopId, transViewEntity.SpItem, dicAutoMatchIds, dicTargetIdAndName);

                    // These two maps are filled by the base property conversion and passed
                    // unchanged to InsertTransDetail. There they let the DAO relate source
                    // property names to destination names and pictures.
                    Dictionary<string, string> dicSourceProNameAndDesProName = null;
                    Dictionary<string, string> dicDesProNameAndPic = null;
                    transViewEntity.SpPropertyList = TransProductProperty(fromItemId, fromSysId, toShopId,
                        toSortId, out dicSourceProNameAndDesProName, out dicDesProNameAndPic, item.Name);
                    // These are filled by the sell-property conversion and then read by
                    // TransJdSkuPic. The first maps a property name to an image path; the second
                    // maps a destination color name to its order number, which becomes the SKU
                    // picture color id.
                    Dictionary<string, string> dicProNameAndImg = new Dictionary<string, string>();
                    Dictionary<string, int> dicProNameAndNewProValueId = new Dictionary<string, int>();
                    int colorId = 0;
                    Sys_sysSort fromSysSysSort = ProductData.GetSortById(fromSysSort.Syssortid);
                    // Defaults to the older conversion when the source system sort cannot be
                    // found. IsNewSellPro chooses how colors, aliases and pictures are read from
                    // the source properties.
                    bool isNewSellPro = false;
                    if (fromSysSysSort != null)
                    {
                        isNewSellPro = fromSysSysSort.IsNewSellPro;
                    }
                    if (isNewSellPro)
                    {
                        transViewEntity.SpSellPropertyList = TransNewSellProperty(fromItemId, fromSysId, toShopId, toSortId,
                                         transViewEntity, ref dicProNameAndImg, ref dicProNameAndNewProValueId, ref colorId);
                    }
                    else
                    {
                        transViewEntity.SpSellPropertyList = TransSellProperty(fromItemId, fromSysId, toShopId, toSortId,
                                         transViewEntity, ref dicProNameAndImg, ref dicProNameAndNewProValueId, ref colorId);
                    }
                    ////转换京东图片
                    transViewEntity.SpJdSkuPicList = TransJdSkuPic(dicProNameAndImg, dicProNameAndNewProValueId, colorId, transViewEntity);
                    //修改并添加父子属性
                    newTargetItemId = _transDetailDao.InsertTransDetail(transViewEntity,
                        Sp_transferRecord.TransDetailTypeEnum.TaobaoToJingdong, fromItemId, dicSourceProNameAndDesProName, dicDesProNameAndPic);
                    // The new id is written back onto the record object so the update below stores
                    // it. A later call with the same record then takes the else branch instead of
                    // inserting again.
                    sourceTransRecord.Targetitemid = newTargetItemId;
                }
                else
                {
                    newTargetItemId = sourceTransRecord.Targetitemid;
                }
                // Runs on both branches, so an already converted record is still saved. It is
                // skipped only when an early return or an exception happens first.
                _transDetailDao.UpdateTransforeRecord(sourceTransRecord);
            }
            catch (Exception ex)
            {
                // Every failure in the conversion is logged and swallowed here. The caller gets no
                // signal, and no partial insert is rolled back by this method.
                Log.WriteLog(ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// 转化京东skupic
        /// </summary>
        /// <param name="dicProNameAndImg"></param>
        /// <param name="dicProNameAndNewProValueId"></param>
        /// <param name="colorId"></param>
        /// <param name="transViewEntity"></param>
        /// <returns></returns>
        private List<Sp_jdSkuPic> TransJdSkuPic(Dictionary<string, string> dicProNameAndImg, Dictionary<string, int> dicProNameAndNewProValueId,
            int colorId, TransDetailProViewEntity transViewEntity)
        {
            // Builds the JD SKU picture rows from the gallery pictures. When color values exist,
            // it makes one full set of pictures per color; otherwise it makes a single set with no
            // color.
            List<Sp_jdSkuPic> jdSkuPicList = new List<Sp_jdSkuPic>();
            Sp_jdSkuPic jdSkuPic = null;
            // With no gallery pictures an empty list is returned, not null. This covers the null
            // that TransProductPictures returns for an item without pictures.
            if (transViewEntity.SpPicturesList == null || transViewEntity.SpPicturesList.Count <= 0)
            {
                return jdSkuPicList;
            }
            int i = 0;
            Sp_pictures pic;
            string localpath = string.Empty;
            // Every gallery picture is resized once up front, and the result is stored under its
            // source path. The loops below therefore only look paths up and do not resize again.
            for (i = 0; i < transViewEntity.SpPicturesList.Count; i++)
            {
                pic = transViewEntity.SpPicturesList[i];
                localpath = ChangePic(pic.Localpath);
                _dicSourcePicAndNewJdPic[pic.Localpath] = localpath;
            }
            // Example: two colors, Red with order 1 and Blue with order 2, and three gallery
            // pictures. This gives six rows. Each color gets Picindex 1 to 3, and only its
            // Picindex 1 row is the main picture.
            if (dicProNameAndNewProValueId != null && dicProNameAndNewProValueId.Count > 0)
            {
                foreach (KeyValuePair<string, int> pair in dicProNameAndNewProValueId)
                {
                    for (i = 0; i < transViewEntity.SpPicturesList.Count; i++)
                    {
                        pic = transViewEntity.SpPicturesList[i];
                        jdSkuPic = new Sp_jdSkuPic();
                        // The color id is the order number given to this color in the
                        // sell-property conversion, not a database id.
                        jdSkuPic.Colorid = pair.Value.ToString();
                        jdSkuPic.Colorname = pair.Key;
                        jdSkuPic.Picindex = i + 1;
                        jdSkuPic.Ismodify = 0;
                        if (i == 0)
                        {
                            jdSkuPic.IsMainPic = 1;
                            // A color that carried its own image uses that image, resized, as its
                            // main picture. Colors without one fall back to the resized first
                            // gallery picture.
                            if (dicProNameAndImg.ContainsKey(pair.Key))
                            {
                                localpath = ChangePic(dicProNameAndImg[pair.Key]);
                                jdSkuPic.Localpath = localpath;
                            }
                            else
                            {
                                // The key is always present after the first loop. Its value may
                                // still be an empty string when resizing failed, and that empty
                                // path is then stored on the row.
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
                        jdSkuPicList.Add(jdSkuPic);
                    }
                }
            }
            else
            {
                // No color order numbers were produced, so one row is made per gallery picture
                // with empty color fields. The first picture is the main one.
                for (i = 0; i < transViewEntity.SpPicturesList.Count; i++)
                {
                    pic = transViewEntity.SpPicturesList[i];
                    jdSkuPic = new Sp_jdSkuPic();
                    jdSkuPic.Colorid = string.Empty;
                    jdSkuPic.Colorname = string.Empty;
                    jdSkuPic.Picindex = i + 1;
                    jdSkuPic.Ismodify = 0;
                    if (i == 0)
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
                    jdSkuPicList.Add(jdSkuPic);
                }

            }
            return jdSkuPicList;
        }

        /// <summary>
        /// Turns a relative picture path into a resized copy and returns the new path relative to
        /// the application directory. It returns an empty string when ChangePicSize gives back null
        /// or empty.
        /// </summary>
        private string ChangePic(string pic)
        {
            string localPath = AppConfig.CurrentDomainDirectory + pic;
            // The values passed are 800, 800 and 1,048,576 (1024 * 1024).
            string newFilePath = LocalFileOperater.ChangePicSize(localPath, 800, 800, 1024 * 1024);
            string path = string.Empty;
            if (!string.IsNullOrEmpty(newFilePath))
            {
                // Only the length of the directory prefix is cut off, so this assumes the returned
                // path starts with the same directory. Example: directory "D:\app\" and a result
                // of "D:\app\pic\a.jpg" give "pic\a.jpg".
                path = newFilePath.Substring(AppConfig.CurrentDomainDirectory.Length);
            }
            return path;
        }

        /// <summary>
        /// 转化产品销售属性
        /// </summary>
        /// <param name="fromProductId"></param>
        /// <param name="toSysId"></param>
        /// <param name="toShopId"></param>
        /// <param name="toSortId"></param>
        /// <param name="transViewEntity"></param>
        /// <param name="dicProNameAndImg"></param>
        /// <param name="dicProNameAndNewProValueId"></param>
        /// <param name="colorId"></param>
        /// <returns></returns>
        private IList<Sp_sellProperty> TransSellProperty(int fromProductId, int toSysId, int toShopId, int toSortId, TransDetailProViewEntity transViewEntity,
            ref Dictionary<string, string> dicProNameAndImg, ref Dictionary<string, int> dicProNameAndNewProValueId, ref int colorId)
        {
            // Older sell-property conversion. It maps each source sell-property value to a
            // destination property with a per-property order number. It then rewrites each source
            // SKU's Sellproinfos id pairs to the destination pairs, keeping only SKUs where at
            // least one pair was converted.
            IList<Sp_sellProperty> destSellPropertyList = new List<Sp_sellProperty>();
            //转换前销售属性
            IList<Sp_sellProperty> sourceSellPropertyList = _transDetailDao.GetItemSellProperties(fromProductId);
            //转换前分类属性
            IList<Sp_property> sourceSpPropertyList = _transDetailDao.GetItemProperties(fromProductId);
            //转换后的分类销售属性
            IList<Sys_sysProperty> destSellPropertyList1 = ProductData.GetSellPropertyBySortId(toSortId);
            //转换后的分类属性
            IList<Sys_sysProperty> destPropertyList = ProductData.GetPropertyBySortId(toSortId);

            Dictionary<string, string> dicSourceIdAndDesId = new Dictionary<string, string>();
            // Returns null, not an empty list, when the item has no SKUs or no properties.
            // TransDetail then stores null as the sell-property list.
            if (sourceSellPropertyList == null || sourceSellPropertyList.Count <= 0 ||
                sourceSpPropertyList == null || sourceSpPropertyList.Count <= 0)
            {
                return null;
            }
            //将带颜色的属性加入一个颜色集合
            Dictionary<string, string> dicProNameAndColor = new Dictionary<string, string>();
            //移除非销售属性，并将部分属性加入属性集合
            for (int i = sourceSpPropertyList.Count - 1; i >= 0; i--)
            {
                Sp_property pro = sourceSpPropertyList[i];
                if (pro.Issellpro == 0)
                {
                    sourceSpPropertyList.Remove(pro);
                }
                else
                {
                    // Valuetype 2 values are moved into the color map, and Valuetype 3 values into
                    // the image map, both keyed by the system property name. Both are removed from
                    // the list, so only the other sell properties go on to conversion.
                    if (pro.SysProperty != null && pro.SysProperty.Valuetype == 2)
                    {
                        dicProNameAndColor[pro.SysProperty.Name] = pro.Value;
                        sourceSpPropertyList.Remove(pro);
                    }
                    if (pro.SysProperty != null && pro.SysProperty.Valuetype == 3)
                    {
                        dicProNameAndImg[pro.SysProperty.Name] = pro.Value;
                        sourceSpPropertyList.Remove(pro);
                    }
                }
            }
            //移除目标属性中的销售属性
            if (transViewEntity.SpPropertyList != null && transViewEntity.SpPropertyList.Count > 0)
            {
                // Sell properties that the generic property conversion put into SpPropertyList are
                // dropped. The sell properties built below then replace them.
                for (int i = transViewEntity.SpPropertyList.Count - 1; i >= 0; i--)
                {
                    Sp_property pro = transViewEntity.SpPropertyList[i];
                    if (pro.Issellpro != 0)
                    {
                        transViewEntity.SpPropertyList.Remove(pro);
                    }
                }
            }
            IList<string> values = null;
            Dictionary<int, IList<string>> formerGroupList = new Dictionary<int, IList<string>>();
            //合并相同类型属性的值
            foreach (Sp_property pro in sourceSpPropertyList)
            {
                if (pro.Propertyid <= 0 || string.IsNullOrEmpty(pro.Name))
                {
                    continue;
                }
                if (!formerGroupList.ContainsKey(pro.Propertyid))
                {
                    IList<string> newValues = new List<string>();
                    formerGroupList[pro.Propertyid] = newValues;
                }
                formerGroupList[pro.Propertyid].Add(pro.Name);
            }
            Sys_sysProperty sourceSysPro = null;
            Sys_sysProperty destProValue = null;
            IList<Sys_sysProperty> destProValueList = null;
            //转换过的平台属性集合
            Dictionary<int, Sys_sysProperty> itemTransferProTypeList = new Dictionary<int, Sys_sysProperty>();
            //下面集合与上面的集合的区别在与转换不成功的属性是否被加入
            //转换过的平台属性值
            Dictionary<int, Sys_sysProperty> itemTransferProValueList = new Dictionary<int, Sys_sysProperty>();
            List<int> nosupportProIdList = new List<int>();
            ////保存销售属性的值的顺序，原来的颜色da，销售属性按蓝，1，2的顺序编号，则其对应的淘宝属性值的顺序idex为蓝是1，1是2，2 是3，我们需要知道具体的对应关系
            Dictionary<int, int> dicCurrentProValueOrder = new Dictionary<int, int>();
            foreach (Sp_property pro in sourceSpPropertyList)
            {
                //合并主要分类属性
                values = new List<string>();
                if (formerGroupList.ContainsKey(pro.Propertyid))
                {
                    values = formerGroupList[pro.Propertyid];
                }
                sourceSysPro = ProductData.GetPropertyById(pro.Propertyid);
                if (sourceSysPro == null)
                {
                    continue;
                }
                if (string.IsNullOrEmpty(pro.Name))
                {
                    pro.Name = pro.Value;
                }
                string bakPropertyValue = pro.Name;
                // A source property already converted to a Valuetype 1 destination reuses that
                // same destination directly. In every other case ConvertPropertyToOtherSort is
                // called with the grouped values.
                if (itemTransferProTypeList.ContainsKey(sourceSysPro.Id))
                {
                    destProValueList = new List<Sys_sysProperty>();
                    Sys_sysProperty p = itemTransferProTypeList[sourceSysPro.Id];
                    if (p.Valuetype == 1)
                    {
                        destProValueList = new List<Sys_sysProperty>();
                        destProValueList.Add(itemTransferProTypeList[sourceSysPro.Id]);
                    }
                    else
                    {
                        destProValueList = ProductData.ConvertPropertyToOtherSort(sourceSysPro.Id,
                                       values, toSortId, 0);
                    }
                }
                else
                {
                    destProValueList = ProductData.ConvertPropertyToOtherSort(sourceSysPro.Id,
                                values, toSortId, 0);
                }
                ////如果都没有匹配并且属性名称为颜色 则直接返回销售属性
                if ((destProValueList == null || destProValueList.Count <= 0) &&
                    pro.Issellpro == 1
                    && sourceSysPro.Valuetype == 1)
                {
                    foreach (Sys_sysProperty temp in destSellPropertyList1)
                    {
                        //是否匹配
                        if (IsSameUseSellPro(sourceSysPro.Name, temp.Name))
                        {
                            destProValueList = new List<Sys_sysProperty>() { temp };
                            break;
                        }
                    }
                }
                // Properties that still have no candidate are listed as unsupported and produce no
                // destination property or id mapping.
                if (destProValueList == null || destProValueList.Count <= 0)
                {
                    nosupportProIdList.Add(pro.Propertyid);
                    continue;
                }
                else
                {
                    destProValue = null;

                    //取一下值
                    foreach (Sys_sysProperty newPro in destProValueList)
                    {
                        //需要为实际的销售属性
                        if (!newPro.Issellpro)
                        {
                            continue;
                        }
                        // Takes the first candidate that is a sell property and is either
                        // Valuetype 1 or not yet present in itemTransferProValueList. If no
                        // candidate qualifies, this source value is skipped.
                        if (newPro.Valuetype == 1
                            || ((!itemTransferProValueList.ContainsKey(newPro.Id))
                            && newPro.Valuetype != 1))
                        {
                            destProValue = newPro;
                            break;
                        }
                    }
                    if (destProValue == null)
                    {
                        continue;
                    }
                    destProValueList.Remove(destProValue);
                    // Remembers the chosen destination for this source system property. A later
                    // value of the same property can then reuse it when it is Valuetype 1.
                    itemTransferProTypeList[sourceSysPro.Id] = destProValue;

                    if (destProValue.Issellpro)
                    {
                        Sp_property destPro = null;

                        if (!dicCurrentProValueOrder.ContainsKey(destProValue.Id))
                        {
                            dicCurrentProValueOrder[destProValue.Id] = 1;
                        }
                        else
                        {
                            dicCurrentProValueOrder[destProValue.Id] = dicCurrentProValueOrder[destProValue.Id] + 1;
                        }
                        destPro = new Sp_property();
                        destPro.Issellpro = destProValue.Issellpro ? 1 : 0;
                        destPro.Modifytime = DateTime.Now;
                        // When the source name is a key of the color map, the mapped value,
                        // trimmed, becomes both the name and the alias. Otherwise the source name
                        // is copied.
                        if (dicProNameAndColor.ContainsKey(pro.Name))
                        {
                            destPro.Name = dicProNameAndColor[pro.Name].Trim();
                            destPro.Aliasname = dicProNameAndColor[pro.Name].Trim();
                        }
                        else
                        {
                            destPro.Name = pro.Name;
                            destPro.Aliasname = pro.Name;
                        }
                        // Destination properties whose name contains "颜" record this value's order
                        // number under the new name. TransJdSkuPic uses those entries as color
                        // ids.
                        if (destProValue.Name.Contains("颜"))
                        {
                            dicProNameAndNewProValueId[destPro.Name] = dicCurrentProValueOrder[destProValue.Id];
                        }
                        // The image is copied under the new name because TransJdSkuPic looks
                        // images up by destination name.
                        if (dicProNameAndImg.ContainsKey(pro.Name))
                        {
                            dicProNameAndImg[destPro.Name] = dicProNameAndImg[pro.Name];
                        }
                        destPro.Propertyid = destProValue.Id;
                        destPro.Propertykeys = destProValue.Keys;
                        destPro.Shopid = toShopId;
                        destPro.Sysid = toSysId;
                        destPro.SysProperty = destProValue;
                        destPro.Value = DataConvert.ToString(dicCurrentProValueOrder[destProValue.Id]);
                        string valuestr = DataConvert.ToString(dicCurrentProValueOrder[destProValue.Id]);
                        transViewEntity.SpPropertyList.Add(destPro);
                        // The key is "sourcePropertyId:valueId" and the value is
                        // "destPropertyId:order". Example: property 5 with value id 31, mapped as
                        // the first value of property 100, gives "5:31" → "100:1". The value id is
                        // 0 when the value text is not found.
                        int valueId = GetSysSysPropertyValueId(pro.Propertyid, pro.Value);
                        dicSourceIdAndDesId[pro.Propertyid.ToString() + ":" + valueId] = destProValue.Id + ":" + dicCurrentProValueOrder[destProValue.Id];
                    }
                }
            }
            Sp_sellProperty destSellPro = null;
            foreach (Sp_sellProperty sp in sourceSellPropertyList)
            {
                string converedSaleInfo = sp.Sellproinfos;
                string originalSaleInfo = sp.Sellproinfos;
                // Sellproinfos is treated as '|'-separated segments, with empty segments dropped.
                string[] sourceSaleInfos = originalSaleInfo.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (sourceSaleInfos != null && sourceSaleInfos.Length > 0)
                {
                    bool isSuccessfulConverted = false;
                    // For each segment, the first key it contains replaces that segment's text in
                    // the SKU string. Example: "5:31|7:40" with "5:31"→"100:1" and "7:40"→"200:2"
                    // becomes "100:1|200:2". Segments that match no key keep their source text.
                    foreach (string destValue in sourceSaleInfos)
                    {
                        foreach (string kv in dicSourceIdAndDesId.Keys)
                        {
                            if (destValue.Contains(kv))
                            {
                                isSuccessfulConverted = true;
                                converedSaleInfo = converedSaleInfo.Replace(destValue, dicSourceIdAndDesId[kv]);
                                break;
                            }
                        }
                    }
                    // Only SKUs with at least one converted segment are carried over. Price,
                    // stock, code, sale price window and state are copied as they are.
                    if (isSuccessfulConverted)
                    {
                        destSellPro = new Sp_sellProperty();
                        destSellPro.Shopid = toShopId;
                        destSellPro.Sysid = toSysId;
                        // Trim removes any leading or trailing '|'.
                        destSellPro.Sellproinfos = converedSaleInfo.ToString().Trim('|');
                        destSellPro.Price = sp.Price;
                        destSellPro.Nums = sp.Nums;
                        destSellPro.Code = sp.Code;
                        destSellPro.Remark = sp.Remark;
                        destSellPro.Modifytime = DateTime.Now;
                        destSellPro.Saleprice = sp.Saleprice;
                        destSellPro.Salepricebegindate = sp.Salepricebegindate;
                        destSellPro.Salepriceenddate = sp.Salepriceenddate;
                        destSellPro.Standardproductid = sp.Standardproductid;
                        destSellPro.State = sp.State;
                        destSellPro.Productidtype = sp.Productidtype;
                        destSellPropertyList.Add(destSellPro);
                    }
                }
            }
            return destSellPropertyList;
        }

        /// <summary>
        /// 转化新销售属性
        /// </summary>
        /// <param name="fromProductId"></param>
        /// <param name="toSysId"></param>
        /// <param name="toShopId"></param>
        /// <param name="toSortId"></param>
        /// <param name="transViewEntity"></param>
        /// <param name="dicProNameAndImg"></param>
        /// <param name="dicProNameAndNewProValueId"></param>
        /// <param name="colorId"></param>
        /// <returns></returns>
        private IList<Sp_sellProperty> TransNewSellProperty(int fromProductId, int toSysId, int toShopId, int toSortId, TransDetailProViewEntity transViewEntity,
            ref Dictionary<string, string> dicProNameAndImg, ref Dictionary<string, int> dicProNameAndNewProValueId, ref int colorId)
        {
            // Conversion used when the source system sort sets IsNewSellPro. It works like
            // TransSellProperty except in two places: how aliases and pictures are collected, and
            // how source value keys are built when the value contains '-'.
            IList<Sp_sellProperty> destSellPropertyList = new List<Sp_sellProperty>();
            //转换前销售属性
            IList<Sp_sellProperty> sourceSellPropertyList = _transDetailDao.GetItemSellProperties(fromProductId);
            //转换前分类属性
            IList<Sp_property> sourceSpPropertyList = _transDetailDao.GetItemProperties(fromProductId);
            //转换后的分类销售属性
            IList<Sys_sysProperty> destSellPropertyList1 = ProductData.GetSellPropertyBySortId(toSortId);
            //转换后的分类属性
            IList<Sys_sysProperty> destPropertyList = ProductData.GetPropertyBySortId(toSortId);

            Dictionary<string, string> dicSourceIdAndDesId = new Dictionary<string, string>();
            if (sourceSellPropertyList == null || sourceSellPropertyList.Count <= 0 ||
                sourceSpPropertyList == null || sourceSpPropertyList.Count <= 0)
            {
                return null;
            }
            //将带颜色的属性加入一个颜色集合
            Dictionary<string, string> dicProNameAndColor = new Dictionary<string, string>();
            //移除非销售属性，并将部分属性加入属性集合
            for (int i = sourceSpPropertyList.Count - 1; i >= 0; i--)
            {
                Sp_property pro = sourceSpPropertyList[i];
                if (pro.Issellpro == 0)
                {
                    sourceSpPropertyList.Remove(pro);
                }
                else
                {
                    //属性值不为空的就有别名
                    if (!string.IsNullOrEmpty(pro.Aliasname))
                    {
                        dicProNameAndColor[pro.Name] = pro.Aliasname;
                    }
                    else if (pro.SysProperty.Parentid != 0)
                        dicProNameAndColor[pro.SysProperty.Name] = pro.Name;
                    //属性的图片
                    if (!string.IsNullOrEmpty(pro.PicUrl))
                    {
                        dicProNameAndImg[pro.Name] = pro.PicUrl;
                    }
                }
            }
            //移除目标属性中的销售属性
            if (transViewEntity.SpPropertyList != null && transViewEntity.SpPropertyList.Count > 0)
            {
                for (int i = transViewEntity.SpPropertyList.Count - 1; i >= 0; i--)
                {
                    Sp_property pro = transViewEntity.SpPropertyList[i];
                    if (pro.Issellpro != 0)
                    {
                        transViewEntity.SpPropertyList.Remove(pro);
                    }
                }
            }
            IList<string> values = null;
            Dictionary<int, IList<string>> formerGroupList = new Dictionary<int, IList<string>>();
            //合并相同类型属性的值
            foreach (Sp_property pro in sourceSpPropertyList)
            {
                if (pro.Propertyid <= 0 || string.IsNullOrEmpty(pro.Name))
                {
                    continue;
                }
                if (!formerGroupList.ContainsKey(pro.Propertyid))
                {
                    IList<string> newValues = new List<string>();
                    formerGroupList[pro.Propertyid] = newValues;
                }
                formerGroupList[pro.Propertyid].Add(pro.Name);
            }
            Sys_sysProperty sourceSysPro = null;
            Sys_sysProperty destProValue = null;
            IList<Sys_sysProperty> destProValueList = null;
            //转换过的平台属性集合
            Dictionary<int, Sys_sysProperty> itemTransferProTypeList = new Dictionary<int, Sys_sysProperty>();
            //下面集合与上面的集合的区别在与转换不成功的属性是否被加入
            //转换过的平台属性值
            Dictionary<int, Sys_sysProperty> itemTransferProValueList = new Dictionary<int, Sys_sysProperty>();
            List<int> nosupportProIdList = new List<int>();
            ////保存销售属性的值的顺序，原来的颜色da，销售属性按蓝，1，2的顺序编号，则其对应的淘宝属性值的顺序idex为蓝是1，1是2，2 是3，我们需要知道具体的对应关系
            Dictionary<int, int> dicCurrentProValueOrder = new Dictionary<int, int>();
            foreach (Sp_property pro in sourceSpPropertyList)
            {
                //合并主要分类属性
                values = new List<string>();
                if (formerGroupList.ContainsKey(pro.Propertyid))
                {
                    values = formerGroupList[pro.Propertyid];
                }
                sourceSysPro = ProductData.GetPropertyById(pro.Propertyid);
                if (sourceSysPro == null)
                {
                    continue;
                }
                if (string.IsNullOrEmpty(pro.Name))
                {
                    pro.Name = pro.Value;
                }
                string bakPropertyValue = pro.Name;
                // Reuses an earlier Valuetype 1 destination for the same source system property;
                // otherwise asks ConvertPropertyToOtherSort for candidates.
                if (itemTransferProTypeList.ContainsKey(sourceSysPro.Id))
                {
                    destProValueList = new List<Sys_sysProperty>();
                    Sys_sysProperty p = itemTransferProTypeList[sourceSysPro.Id];
                    if (p.Valuetype == 1)
                    {
                        destProValueList = new List<Sys_sysProperty>();
                        destProValueList.Add(itemTransferProTypeList[sourceSysPro.Id]);
                    }
                    else
                    {
                        destProValueList = ProductData.ConvertPropertyToOtherSort(sourceSysPro.Id,
                                       values, toSortId, 0);
                    }
                }
                else
                {
                    destProValueList = ProductData.ConvertPropertyToOtherSort(sourceSysPro.Id,
                                values, toSortId, 0);
                }
                ////如果都没有匹配并且属性名称为颜色 则直接返回销售属性
                if ((destProValueList == null || destProValueList.Count <= 0) &&
                    pro.Issellpro == 1
                    && sourceSysPro.Valuetype == 1)
                {
                    foreach (Sys_sysProperty temp in destSellPropertyList1)
                    {
                        //是否匹配
                        if (IsSameUseSellPro(sourceSysPro.Name, temp.Name))
                        {
                            destProValueList = new List<Sys_sysProperty>() { temp };
                            break;
                        }
                    }
                }
                if (destProValueList == null || destProValueList.Count <= 0)
                {
                    nosupportProIdList.Add(pro.Propertyid);
                    continue;
                }
                else
                {
                    destProValue = null;

                    //取一下值
                    foreach (Sys_sysProperty newPro in destProValueList)
                    {
                        //需要为实际的销售属性
                        if (!newPro.Issellpro)
                        {
                            continue;
                        }
                        // Candidate selection is the same rule as the older conversion: the first
                        // sell property that is Valuetype 1 or not yet in
                        // itemTransferProValueList.
                        if (newPro.Valuetype == 1
                            || ((!itemTransferProValueList.ContainsKey(newPro.Id))
                            && newPro.Valuetype != 1))
                        {
                            destProValue = newPro;
                            break;
                        }
                    }
                    if (destProValue == null)
                    {
                        continue;
                    }
                    destProValueList.Remove(destProValue);
                    itemTransferProTypeList[sourceSysPro.Id] = destProValue;

                    if (destProValue.Issellpro)
                    {
                        Sp_property destPro = null;

                        // The first value mapped to a destination property gets order 1, and each
                        // later one adds 1. The order number is the destination value.
                        if (!dicCurrentProValueOrder.ContainsKey(destProValue.Id))
                        {
                            dicCurrentProValueOrder[destProValue.Id] = 1;
                        }
                        else
                        {
                            dicCurrentProValueOrder[destProValue.Id] = dicCurrentProValueOrder[destProValue.Id] + 1;
                        }
                        destPro = new Sp_property();
                        destPro.Issellpro = destProValue.Issellpro ? 1 : 0;
                        destPro.Modifytime = DateTime.Now;
                        if (dicProNameAndColor.ContainsKey(pro.Name))
                        {
                            destPro.Name = dicProNameAndColor[pro.Name].Trim();
                            destPro.Aliasname = dicProNameAndColor[pro.Name].Trim();
                        }
                        else
                        {
                            destPro.Name = pro.Name;
                            destPro.Aliasname = pro.Name;
                        }
                        // The same name check as in the older conversion records color order
                        // numbers for the SKU picture rows.
                        if (destProValue.Name.Contains("颜"))
                        {
                            dicProNameAndNewProValueId[destPro.Name] = dicCurrentProValueOrder[destProValue.Id];
                        }
                        if (dicProNameAndImg.ContainsKey(pro.Name))
                        {
                            dicProNameAndImg[destPro.Name] = dicProNameAndImg[pro.Name];
                        }
                        destPro.Propertyid = destProValue.Id;
                        destPro.Propertykeys = destProValue.Keys;
                        destPro.Shopid = toShopId;
                        destPro.Sysid = toSysId;
                        destPro.SysProperty = destProValue;
                        destPro.Value = DataConvert.ToString(dicCurrentProValueOrder[destProValue.Id]);
                        string valuestr = DataConvert.ToString(dicCurrentProValueOrder[destProValue.Id]);
                        transViewEntity.SpPropertyList.Add(destPro);
                        // A value containing '-' after its first character is keyed by the
                        // property id plus the text from the '-' onward, dash included. Example:
                        // property 5 with value "31-2" gives key "5:-2". Other values are looked
                        // up as value ids, as in the older conversion.
                        if (pro.Value.IndexOf('-') > 0)
                        {
                            int index = pro.Value.IndexOf('-');
                            dicSourceIdAndDesId[pro.Propertyid.ToString() + ":" + pro.Value.Substring(index)] = destProValue.Id + ":" + dicCurrentProValueOrder[destProValue.Id];
                        }
                        else
                        {
                            int valueId = GetSysSysPropertyValueId(pro.Propertyid, pro.Value);
                            dicSourceIdAndDesId[pro.Propertyid.ToString() + ":" + valueId] = destProValue.Id + ":" + dicCurrentProValueOrder[destProValue.Id];
                        }
                    }
                }
            }
            Sp_sellProperty destSellPro = null;
            // SKU strings are rewritten segment by segment with the same first-contained-key rule,
            // and only SKUs with at least one converted segment are kept.
            foreach (Sp_sellProperty sp in sourceSellPropertyList)
            {
                string converedSaleInfo = sp.Sellproinfos;
                string originalSaleInfo = sp.Sellproinfos;
                string[] sourceSaleInfos = originalSaleInfo.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (sourceSaleInfos != null && sourceSaleInfos.Length > 0)
                {
                    bool isSuccessfulConverted = false;
                    foreach (string destValue in sourceSaleInfos)
                    {
                        foreach (string kv in dicSourceIdAndDesId.Keys)
                        {
                            if (destValue.Contains(kv))
                            {
                                isSuccessfulConverted = true;
                                converedSaleInfo = converedSaleInfo.Replace(destValue, dicSourceIdAndDesId[kv]);
                                break;
                            }
                        }
                    }
                    if (isSuccessfulConverted)
                    {
                        destSellPro = new Sp_sellProperty();
                        destSellPro.Shopid = toShopId;
                        destSellPro.Sysid = toSysId;
                        destSellPro.Sellproinfos = converedSaleInfo.ToString().Trim('|');
                        destSellPro.Price = sp.Price;
                        destSellPro.Nums = sp.Nums;
                        destSellPro.Code = sp.Code;
                        destSellPro.Remark = sp.Remark;
                        destSellPro.Modifytime = DateTime.Now;
                        destSellPro.Saleprice = sp.Saleprice;
                        destSellPro.Salepricebegindate = sp.Salepricebegindate;
                        destSellPro.Salepriceenddate = sp.Salepriceenddate;
                        destSellPro.Standardproductid = sp.Standardproductid;
                        destSellPro.State = sp.State;
                        destSellPro.Productidtype = sp.Productidtype;
                        destSellPropertyList.Add(destSellPro);
                    }
                }
            }
            return destSellPropertyList;
        }

        /// <summary>
        /// 通过属性Id和值来获取sySPropertyValue
        /// </summary>
        /// <param name="propertyid"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private int GetSysSysPropertyValueId(int propertyid, string value)
        {
            // Returns the id of the first value of the property whose trimmed text equals the
            // trimmed input, with a case-sensitive comparison. It returns 0 when the property has
            // no values or none match.
            int i = 0;
            IList<Sys_sysPropertyValue> valueList = ProductData.GetPropertyValuesByPropertyId(propertyid);
            if (valueList != null && valueList.Count > 0)
            {
                foreach (Sys_sysPropertyValue v in valueList)
                {
                    if (v.Value.Trim().Equals(value.Trim()))
                    {
                        i = v.Id;
                        break;
                    }
                }
            }
            return i;
        }

        /// <summary>
        /// 转换京东基本信息
        /// </summary>
        /// <param name="product"></param>
        /// <param name="toShopId"></param>
        /// <param name="taskId"></param>
        /// <param name="sysSort"></param>
        /// <returns></returns>
        private Sp_jdItem TransJdBasicInfo(Sp_item product, int toShopId, int taskId, Sys_sysSort sysSort)
        {
            // Builds the JD-specific fields from the source item. Ad text and item name are cut to
            // 45 characters, and the main photo is resized.
            Sp_jdItem newProduct = new Sp_jdItem();
            newProduct.Adcontent = product.SellPoint;
            if (newProduct.Adcontent.Length > 45)
            {
                newProduct.Adcontent = newProduct.Adcontent.Substring(0, 45);
            }
            newProduct.Costprice = 0;
            // VAT capability is true only when Isticket is exactly "1".
            newProduct.Iscanvat = product.Isticket == "1";
            newProduct.Itemname = FilterPaipaiName(product.Name);
            if (newProduct.Itemname.Length > 45)
            {
                newProduct.Itemname = newProduct.Itemname.Substring(0, 45);
            }
            newProduct.Itemnum = product.Code;
            newProduct.Jdprice = product.Price;
            // A zero market price falls back to the selling price. Example: Price 80 and
            // Marketprice 0 give Marketprice 80 and a Pricerise of 1.
            newProduct.Marketprice = product.Marketprice == 0 ? product.Price : product.Marketprice;
            newProduct.Packlisting = string.Empty;
            // The resized main photo is recorded in the shared picture map. When resizing yields
            // nothing, the JD item keeps the original photo path.
            string localPath = ChangePic(product.Photo);
            if (!string.IsNullOrEmpty(localPath))
            {
                _dicSourcePicAndNewJdPic[product.Photo] = localPath;
                newProduct.Photo = localPath;
            }
            else
            {
                newProduct.Photo = product.Photo;
            }
            newProduct.Pricerise = newProduct.Jdprice / newProduct.Marketprice;
            newProduct.Service = string.Empty;
            newProduct.Stocknum = product.Nums;
            newProduct.Upccode = string.Empty;
            return newProduct;
        }

        /// <summary>
        /// 转换产品分类
        /// </summary>
        /// <param name="toSortId"></param>
        /// <param name="toShopId"></param>
        /// <param name="sysSysSort"></param>
        /// <returns></returns>
        private Sp_sysSort TransProductSort(int toSortId, int toShopId, out Sys_sysSort sysSysSort)
        {
            // Looks up the target system sort. When none is found it returns null and sets the out
            // value to null; otherwise it returns a shop-level sort record copying id, name and
            // path.
            sysSysSort = ProductData.GetSortById(toSortId);
            if (sysSysSort == null)
            {
                return null;
            }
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
        /// 转化分类属性
        /// </summary>
        /// <param name="fromProductId"></param>
        /// <param name="toSysId"></param>
        /// <param name="toShopId"></param>
        /// <param name="toSortId"></param>
        /// <param name="dicSourceProNameAndDesProName"></param>
        /// <param name="dicDesProNameAndPic"></param>
        /// <returns></returns>
        private IList<Sp_property> TransProductProperty(int fromProductId, int toSysId, int toShopId, int toSortId, out Dictionary<string, string> dicSourceProNameAndDesProName, out Dictionary<string, string> dicDesProNameAndPic,
            string itemName)
        {
            // Delegates to the base conversion with the item's properties. Only the property list
            // and the two name/picture maps are passed back; the unit and name-mapping outputs are
            // dropped.
            IList<Sp_property> spPropertyList = GetItemSpPropertyList(fromProductId);
            Dictionary<string, string> dicPropertyTypeAndUnit = new Dictionary<string, string>();
            Dictionary<string, Sys_sysProperty> dicOriginalAndDestName = new Dictionary<string, Sys_sysProperty>();
            return BaseTransProductProperty(spPropertyList, fromProductId, toSysId, toShopId, toSortId, itemName,
                out dicSourceProNameAndDesProName, out dicDesProNameAndPic, out dicPropertyTypeAndUnit, out dicOriginalAndDestName);
        }

        /// <summary>
        /// 转换描述
        /// </summary>
        /// <param name="fromProductId"></param>
        /// <returns></returns>
        private Sp_itemContent TransProductContentInfo(int fromProductId)
        {
            // A missing source description becomes an empty string before conversion.
            Sp_itemContent sourceItemContent = _transDetailDao.GetItemContent(fromProductId);
            string html = sourceItemContent == null ? string.Empty : sourceItemContent.Content;
            Sp_itemContent itemContent = new Sp_itemContent();
            string jdHtml = TransContent.TransContentFunction(html);
            // Both the unquoted and quoted forms of width 790 become width="730". Example: <img
            // width=790> becomes <img width="730">.
            jdHtml = jdHtml.Replace("width=790", "width=\"730\"").Replace("width=\"790\"", "width=\"730\"");
            itemContent.Content = jdHtml;
            itemContent.Uploadfailmsg = string.Empty;
            itemContent.Faultreason = string.Empty;
            itemContent.Modifydate = DateTime.Now;
            return itemContent;
        }

        /// <summary>
        /// 图转换片
        /// </summary>
        /// <param name="fromProductId"></param>
        /// <param name="toShopId"></param>
        /// <returns></returns>
        private IList<Sp_pictures> TransProductPictures(int fromProductId, int toShopId)
        {
            // Copies only the path and index of each source picture and assigns the target shop.
            // It returns null when the source has no pictures.
            IList<Sp_pictures> picList = new List<Sp_pictures>();
            IList<Sp_pictures> sourcePicList = _transDetailDao.GetItemPictures(fromProductId);
            if (sourcePicList == null || sourcePicList.Count <= 0)
            {
                return null;
            }
            Sp_pictures pic = null;
            Sp_pictures sourcePic = null;
            for (int i = 0; i < sourcePicList.Count; i++)
            {
                sourcePic = sourcePicList[i];
                pic = new Sp_pictures();
                pic.Shopid = toShopId;
                pic.Localpath = sourcePic.Localpath;
                pic.Picindex = sourcePic.Picindex;
                picList.Add(pic);
            }
            return picList;
        }

        /// <summary>
        /// 转换产品基本信息
        /// </summary>
        /// <param name="product"></param>
        /// <param name="toShopId"></param>
        /// <param name="taskId"></param>
        /// <param name="sysSort"></param>
        /// <returns></returns>
        private Sp_item TransProductBasicInfo(Sp_item product, int toShopId, int taskId, Sys_sysSort sysSort)
        {
            // The system id is always the Jingdong type from the enum, whatever the source system
            // was.
            int toSysId = (int)SzgIsFind.Type.Jingdong;
            Sp_item sp = new Sp_item();
            sp.Shopid = toShopId;
            sp.Oldname = product.Name;
            // Oldname keeps the raw source name and Name keeps the filtered one; both are cut to
            // 45 characters.
            if (sp.Oldname.Length > 45)
            {
                sp.Oldname = sp.Oldname.Substring(0, 45);
            }
            sp.Taskid = taskId;
            sp.Syssortid = sysSort.Id;
            sp.Syssortkeys = sysSort.Keys;
            sp.Syssortname = sysSort.Name;
            sp.Name = FilterPaipaiName(product.Name);
            if (sp.Name.Length > 45)
            {
                sp.Name = sp.Name.Substring(0, 45);
            }
            sp.Sysid = toSysId;
            // The item keeps the source photo path; only the JD item gets the resized one.
            sp.Photo = product.Photo;
            sp.Price = product.Price;
            sp.Pricerise = product.Pricerise;
            sp.Nums = product.Nums;
            sp.Limitnums = 0;
            sp.Paytype = product.Paytype;
            sp.Isrmd = product.Isrmd;
            sp.Isreturn = product.Isreturn;
            sp.Code = product.Code;
            sp.Del = product.Del;
            sp.Sszgusername = product.Sszgusername;
            sp.State = (int)Sp_item.SpItemState.Ok;
            sp.Onlinekey = string.Empty;
            sp.Photomodified = (int)Sp_item.SpPhotomodified.ModifiedNotUploded;
            sp.Detailurl = product.Detailurl;
            sp.Showurl = product.Showurl;
            // Left empty here; TransProductShopCategory fills both fields later from the matched
            // shop categories.
            sp.Shopsortids = string.Empty;
            sp.Shopsortnames = string.Empty;
            sp.Kcitemid = product.Kcitemid;
            sp.Kcitemname = product.Kcitemname;
            sp.Crtdate = DateTime.Now;
            sp.Modifydate = DateTime.Now;
            sp.Synchstate = 1;
            return sp;
        }

        /// <summary>
        /// 转换店铺分类
        /// </summary>
        /// <param name="fromItemId"></param>
        /// <param name="fromShopId"></param>
        /// <param name="toShopId"></param>
        /// <param name="spItem"></param>
        /// <param name="dicAutoMatchIds"></param>
        /// <param name="dicTargetIdAndName"></param>
        private IList<Sp_shopSort> TransProductShopCategory(int fromItemId, int fromShopId, int toShopId, Sp_item spItem, Dictionary<int, int> dicAutoMatchIds, Dictionary<int, string> dicTargetIdAndName)
        {
            // Maps the item's source shop categories to target categories through the match
            // dictionaries. It also writes the joined ids and names onto spItem. It returns null
            // if the item has no categories or either dictionary is empty.
            IList<Sp_shopSort> sourceShopSort = _transDetailDao.GetItemShopSorts(fromItemId);
            if (sourceShopSort == null || sourceShopSort.Count <= 0
                || dicAutoMatchIds == null || dicAutoMatchIds.Count <= 0
                || dicTargetIdAndName == null || dicTargetIdAndName.Count <= 0)
            {
                return null;
            }
            IList<Sys_shopSort> lt = ShopData.GetShopSortsByShopId(toShopId);
            // Any target category that is the parent of another is removed from the name
            // dictionary, so only leaf categories can be assigned. This changes the dictionary
            // passed in, including one supplied through transDetailInfo.
            foreach (Sys_shopSort temp in lt)
            {
                if (temp.Parentid != 0)
                {
                    if (dicTargetIdAndName.ContainsKey(temp.Parentid))
                        dicTargetIdAndName.Remove(temp.Parentid);
                }
            }
            IList<Sp_shopSort> destShopSort = new List<Sp_shopSort>();
            Sp_shopSort dest = null;
            StringBuilder sbSortIds = new StringBuilder();
            StringBuilder sbSortnames = new StringBuilder();
            int targetID = 0;
            string targetName = string.Empty;
            foreach (Sp_shopSort sp in sourceShopSort)
            {
                // A missing entry or -1 means the source category had no match, and such
                // categories are skipped.
                if (!dicAutoMatchIds.ContainsKey(sp.Shopsortid) || dicAutoMatchIds[sp.Shopsortid] == -1)
                {
                    continue;
                }
                dest = new Sp_shopSort();
                targetID = dicAutoMatchIds[sp.Shopsortid];
                if (!dicTargetIdAndName.ContainsKey(targetID))
                {
                    continue;
                }
                targetName = dicTargetIdAndName[targetID];
                dest.Shopid = toShopId;
                dest.Shopsort = targetName;
                dest.Shopsortid = targetID;
                destShopSort.Add(dest);
                sbSortIds.Append("," + targetID);
                sbSortnames.Append("," + targetName);
            }
            // The ids are wrapped in commas on both sides, while the names are only joined.
            // Example: targets 12 "A" and 34 "B" give ",12,34," and "A,B". With no match, both
            // fields are empty strings.
            if (!string.IsNullOrEmpty(sbSortIds.ToString()))
            {
                sbSortIds.Append(",");
            }
            spItem.Shopsortids = sbSortIds.ToString();
            spItem.Shopsortnames = sbSortnames.ToString().Trim(',');
            return destShopSort;
        }

        /// <summary>
        /// 获取店铺分类匹配关系
        /// </summary>
        /// <param name="fromShopId"></param>
        /// <param name="toShopId"></param>
        /// <param name="dicAutoMatchIds"></param>
        /// <param name="dicTargetIdAndName"></param>
        private void GetAutoMatchDic(int fromShopId, int toShopId, out Dictionary<int, int> dicAutoMatchIds, out Dictionary<int, string> dicTargetIdAndName)
        {
            // Both outputs are always non-null. They stay empty when either shop id is 0 or less.
            dicAutoMatchIds = new Dictionary<int, int>();
            dicTargetIdAndName = new Dictionary<int, string>();
            if (fromShopId <= 0 || toShopId <= 0)
            {
                return;
            }
            IList<Sys_shopSort> sourceShopSortList = ShopData.GetShopSortsByShopId(fromShopId);
            IList<Sys_shopSort> targetShopSortList = ShopData.GetShopSortsByShopId(toShopId);
            Dictionary<int, string> dicSourceIdAndName = new Dictionary<int, string>();
            Sys_shopSort shopSort;
            foreach (Sys_shopSort sss in sourceShopSortList)
            {
                shopSort = sss;
                dicSourceIdAndName[shopSort.Id] = shopSort.Sortname;
            }
            foreach (Sys_shopSort sss in targetShopSortList)
            {
                shopSort = sss;
                dicTargetIdAndName[shopSort.Id] = shopSort.Sortname;
            }
            bool bIsFind = false;
            // Each source category is matched first by exact name and then by containment, taking
            // the first target in dictionary order that passes. Unmatched categories get -1.
            // Example: "Shoes" matches "shoes " exactly, or "Men's Shoes" by containment.
            foreach (KeyValuePair<int, string> pair in dicSourceIdAndName)
            {

                bIsFind = false;
                foreach (KeyValuePair<int, string> destPair in dicTargetIdAndName)
                {
                    bIsFind = IsSame(pair.Value, destPair.Value);
                    if (bIsFind)
                    {
                        dicAutoMatchIds.Add(pair.Key, destPair.Key);
                        break;
                    }
                }
                ////不是一样的则看是否包含
                if (!bIsFind)
                {
                    foreach (KeyValuePair<int, string> destPair in dicTargetIdAndName)
                    {
                        bIsFind = IsMatch(pair.Value, destPair.Value);
                        if (bIsFind)
                        {
                            dicAutoMatchIds.Add(pair.Key, destPair.Key);
                            break;
                        }
                    }
                }
                if (!bIsFind)
                {
                    dicAutoMatchIds.Add(pair.Key, -1);
                }
            }
        }

        #region 判断名称是否相同
        /// <summary>
        /// True when both names are non-empty and equal after trimming and lowercasing. Null or
        /// empty input returns false.
        /// </summary>
        private bool IsSame(string sourceName, string targetName)
        {
            if (string.IsNullOrEmpty(sourceName) || string.IsNullOrEmpty(targetName))
            {
                return false;
            }
            if (sourceName.Trim().ToLower() == targetName.Trim().ToLower())
            {
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// 判断名称是否匹配
        /// </summary>
        /// <param name="sourceName"></param>
        /// <param name="targetName"></param>
        /// <returns></returns>
        private bool IsMatch(string sourceName, string targetName)
        {
            if (string.IsNullOrEmpty(sourceName) || string.IsNullOrEmpty(targetName))
            {
                return false;
            }
            if (sourceName.IndexOf(targetName, StringComparison.OrdinalIgnoreCase) >= 0
                || targetName.IndexOf(sourceName, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            return false;
        }
    }
}
