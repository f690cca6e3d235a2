/*
 * Copies one item (宝贝) from a source shop into a target shop as a new item record, driven by the
 * first transfer record of a TransDetailInfo. TransDetail reads the source item through the
 * injected DAO and builds each part in turn (basic info, food safety, pictures, description, shop
 * categories, system category and properties) into a TransDetailProViewEntity. It then inserts
 * that entity and writes the new item id back onto the transfer record. Shop categories are
 * remapped through a map from source to target category ids, taken from the caller or built here
 * by name matching. Properties are copied as they are when the system category stays the same, and
 * converted through ToolServer.ProductData otherwise.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.ItemCheck.IService;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    /// <summary>
    /// 淘宝电脑宝贝迁移到淘宝宝贝迁移的业务
    /// </summary>
    public class TransTaobaoToTaobaoService : TransBaseService, ICommonTransDetailService
    {
        #region 属性
        /// <summary>
        /// Set in the constructor and used for every source read, the insert of the new item and
        /// the update of the transfer record.
        /// </summary>
        private ICommonTransDetailDao _transDetailDao = null;

        private IItemCheckService _itemCheckService = null;

        /// <summary>
        /// 宝贝校验服务对象
        /// </summary>
        public IItemCheckService ItemCheckService
        {
            set
            {
                _itemCheckService = value;
            }
            // When nothing was assigned, each read fetches a new service by the key "1" and gives
            // it this service's ToolCode; that instance is not stored, so the next read fetches
            // another one.
            get
            {
                if (_itemCheckService == null)
                {
                    IItemCheckService temp = ObjectGetter.GetServiceByName<IItemCheckService>("1");
                    temp.ToolCode = ToolCode;
                    return temp;
                }

                return _itemCheckService;
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 迁移宝贝的业务
        /// </summary>
        public TransTaobaoToTaobaoService(ICommonTransDetailDao transDetailDao)
            : base(transDetailDao)
        {
            // Stored as ICommonTransDetailDao so the private copy methods below can call its item
            // queries.
            _transDetailDao = transDetailDao;

            //注册dao
            RegisterDao(_transDetailDao);
        }
        #endregion

        #region ICommonTransDetailService 成员
        /// <summary>
        /// 迁移宝贝
        /// </summary>
        /// <param name="transDetailInfo">迁移宝贝的信息</param>
        public void TransDetail(TransDetailInfo transDetailInfo)
        {
            // Declared outside the try; any exception in the body, whether from the DAO or from a
            // null lookup result, is logged in the catch and not rethrown, so callers get no error
            // signal.
            Sp_transferRecord transRecord = null;
            try
            {
                #region 迁移宝贝

                // Null info, a null list or an empty list all end the method quietly; only the
                // first record in the list is handled and the rest are ignored.
                if (transDetailInfo == null || transDetailInfo.TransferRecordList == null || transDetailInfo.TransferRecordList.Count <= 0)
                {
                    return;
                }

                transRecord = transDetailInfo.TransferRecordList[0];

                int targetItemId = 0;

                if (transRecord == null)
                {
                    return;
                }

                string errMsg = string.Empty;

                //自动匹配结果
                Dictionary<int, int> DicAutoMatchIds = transDetailInfo.DicAutoMatchIds;
                //目标店铺类目<类目ID,类目名称>
                Dictionary<int, string> DicTargetIdAndName = transDetailInfo.DicTargetIdAndName;

                //获取已存在的宝贝记录，并更新

                TransDetailProViewEntity productDetailInfo = new TransDetailProViewEntity();
                // A Targetitemid of 0 makes this build and insert a full copy; a non-zero id skips
                // the copy and only the record update below runs.
                if (transRecord.Targetitemid == 0)
                {
                    int sourceItemId = transRecord.Sourceitemid;
                    Sp_item sSpItem = _transDetailDao.GetItem(sourceItemId);
                    // A source item missing from the database ends the method without updating the
                    // transfer record.
                    if (sSpItem == null)
                    {
                        return;
                    }

                    int toSysId = transRecord.Targetsysid;
                    int fromShopId = _transDetailDao.GetItem(sourceItemId).Shopid;
                    int toShopId = transRecord.Targetshopid;
                    // The source item's system category decides below whether properties can be
                    // copied directly or must be converted.
                    Sp_sysSort ssSpSysSort = _transDetailDao.GetItemSysSort(sourceItemId);
                    int fromSortId = ssSpSysSort.Syssortid;
                    int toSortId = transRecord.Targetsortid;

                    //宝贝基本信息
                    productDetailInfo.SpItem = CopyProductBasicInfo(sSpItem, fromShopId, toShopId, transDetailInfo.taskId);

                    //宝贝食品信息
                    productDetailInfo.SpFoodSecurity = CopyProductFoodSecurity(sourceItemId);

                    //宝贝图片
                    productDetailInfo.SpPicturesList = CopyProductPictures(sourceItemId, toShopId);

                    //宝贝描述
                    productDetailInfo.SpItemContent = CopyProductContentInfo(sourceItemId);

                    // Matching maps from the caller are used only when both are given; if either
                    // is null, both are rebuilt from the two shops' categories by name.
                    if (DicAutoMatchIds == null || DicTargetIdAndName == null)
                    {
                        GetAutoMatchDic(fromShopId, toShopId, out DicAutoMatchIds, out DicTargetIdAndName);
                    }

                    //宝贝店铺类目
                    productDetailInfo.SpShopSortList = TransProductShopCategory(sourceItemId, fromShopId, toShopId, productDetailInfo.SpItem, DicAutoMatchIds, DicTargetIdAndName);

                    //宝贝系统类目
                    if (fromSortId == toSortId)
                    {
                        // Same system category: the category, properties and sell properties are
                        // copied field by field with the target shop id.
                        productDetailInfo.SpSysSort = CopyProductSort(ssSpSysSort, sourceItemId, toSortId, toShopId);

                        productDetailInfo.SpPropertyList = CopyProductProperty(sourceItemId, toShopId);

                        productDetailInfo.SpSellPropertyList = CopyProductSellProperty(sourceItemId, toShopId);
                    }
                    else
                    {
                        // Different category: the target category is looked up by id and
                        // properties are converted to it; only the other branch sets sell
                        // properties.
                        productDetailInfo.SpSysSort = TransProductSort(toSortId, toShopId);

                        // toSysId, read from the transfer record, becomes Sysid on each converted
                        // property.
                        productDetailInfo.SpPropertyList = TransProductProperty(sourceItemId, toSysId, toShopId, toSortId);
                    }

                    //将宝贝存储到数据库
                    targetItemId = _transDetailDao.InsertTransDetail(productDetailInfo, Sp_transferRecord.TransDetailTypeEnum.TransToNewSort, sourceItemId, null, null);

                    // Storing the inserted id means a later run over this record takes the else
                    // branch and does not insert a second copy.
                    transRecord.Targetitemid = targetItemId;
                }
                else
                {
                    targetItemId = transRecord.Targetitemid;
                }

                #region 更新宝贝迁移记录数据
                // Runs for both new and existing target items, persisting the record with its
                // target id.
                _transDetailDao.UpdateTransforeRecord(transRecord);
                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                // Failures are only logged; the record is left as it was if the error came before
                // the update.
                Log.WriteLog(ex);
            }
            finally
            {

            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 复制宝贝食品安全信息
        /// </summary>
        /// <param name="itemId">源宝贝ID</param>
        /// <returns>新的食品安全信息实体</returns>
        private Sp_foodSecurity CopyProductFoodSecurity(int itemId)
        {
            // Returns null when the source item has no food safety row; otherwise a new entity
            // carrying only the listed fields.
            Sp_foodSecurity foodSecurity = _transDetailDao.GetSpFoodSecurity(itemId);
            if (foodSecurity == null)
            {
                return null;
            }

            Sp_foodSecurity newFoodSecurity = new Sp_foodSecurity
            {
                Contact = foodSecurity.Contact,
                Designcode = foodSecurity.Designcode,
                Factory = foodSecurity.Factory,
                Factorysite = foodSecurity.Factorysite,
                Foodadditive = foodSecurity.Foodadditive,
                Mix = foodSecurity.Mix,
                Period = foodSecurity.Period,
                Planstorage = foodSecurity.Planstorage,
                Prdlicenseno = foodSecurity.Prdlicenseno,
                Productdateend = foodSecurity.Productdateend,
                Productdatestart = foodSecurity.Productdatestart,
                Stockdateend = foodSecurity.Stockdateend,
                Stockdatestart = foodSecurity.Stockdatestart,
                Supplier = foodSecurity.Supplier,
                HealthProductNo = foodSecurity.HealthProductNo
            };

            return newFoodSecurity;
        }

        /// <summary>
        /// 转换源宝贝属性到目标宝贝的属性
        /// </summary>
        /// <param name="fromProductId">源宝贝ID</param>
        /// <param name="toSysId">目标平台类型</param>
        /// <param name="toShopId">目标店铺ID</param>
        /// <param name="toSortId">目标宝贝类目ID</param>
        /// <returns>目标宝贝的属性集合</returns>
        private IList<Sp_property> TransProductProperty(int fromProductId, int toSysId, int toShopId, int toSortId)
        {
            #region 初始化变量
            //建一个缓存，用于存在源宝贝属性已存在的目标宝贝属性
            Dictionary<int, Sys_sysProperty> newProperties = new Dictionary<int, Sys_sysProperty>();
            //定义转换后的宝贝属性列表
            IList<Sp_property> lTargetPropreties = new List<Sp_property>();

            //获取宝贝对应的属性值集合
            IList<Sp_property> properties = _transDetailDao.GetItemProperties(fromProductId);
            // No source properties gives an empty list, not null, unlike CopyProductProperty.
            if (properties == null || properties.Count <= 0)
            {
                return new List<Sp_property>();
            }

            Sys_sysProperty findProperty = null;
            IList<Sys_sysProperty> properyList = null;
            IList<Sys_sysPropertyValue> oldValues = null;

            Sys_sysProperty targetProperty = null;
            Sp_property parentPropreity = null;
            Sys_productDefaultValue defaultValue = null;

            // Maps a source property's system id to the converted property built for it, so a
            // child row whose parent was converted earlier can pass the parent's new id and value
            // to the conversion.
            Dictionary<int, Sp_property> dicNewProperty = new Dictionary<int, Sp_property>();

            IList<string> values = null;
            // Collects every name seen for each source property id; for example two rows with
            // Propertyid 5 named A and B give 5 → [A, B], which is passed to the conversion as the
            // candidate names.
            Dictionary<int, IList<string>> dicCheckRepart = new Dictionary<int, IList<string>>();

            //按属性ID归集属性名
            foreach (Sp_property spProperty in properties)
            {
                // Rows with a non-positive id or empty name are left out of the grouping only;
                // they still reach the second loop.
                if (spProperty.Propertyid <= 0)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(spProperty.Name))
                {
                    continue;
                }

                if (!dicCheckRepart.ContainsKey(spProperty.Propertyid))
                {
                    values = new List<string>();
                    dicCheckRepart[spProperty.Propertyid] = values;
                }

                dicCheckRepart[spProperty.Propertyid].Add(spProperty.Name);
            }
            #endregion

            #region 进行类目迁移
            //获取每个属性对应的系统可识别属性
            string proValue = null;
            // Rows are handled in list order, so a parent must come before its child for the
            // parent-aware conversion to be used.
            foreach (Sp_property spProperty in properties)
            {
                //1.获取属性
                findProperty = ToolServer.ProductData.GetPropertyById(spProperty.Propertyid);

                values = new List<string>();
                if (dicCheckRepart.ContainsKey(spProperty.Propertyid))
                {
                    values = dicCheckRepart[spProperty.Propertyid];
                }

                // Rows whose property id is unknown to ProductData are dropped.
                if (findProperty == null)
                {
                    continue;
                }

                proValue = string.Empty;

                //如果源属性为单品属并且是解析出来的属性则，获取销售属性中名称相同的销售属性
                //如果为单品属则使用单品属性的值，否则使用常规属性的值
                if (spProperty.Issellpro == 1 && findProperty.Valuetype == 1)
                {
                    // For a sell-property row whose system property has Valuetype 1, the value of
                    // the first row whose system property has Valuetype 2 and the same name
                    // becomes proValue; rows with no SysProperty are passed over.
                    foreach (Sp_property prop in properties)
                    {
                        if (prop.SysProperty != null)
                        {
                            if (prop.SysProperty.Valuetype == 2 && prop.SysProperty.Name.Equals(spProperty.Name))
                            {
                                proValue = prop.Value;
                                break;
                            }
                        }
                    }
                }

                //2.将该属性转换到系统可识别的属性上
                //a.进行名称与值的匹配
                if (string.IsNullOrEmpty(proValue))
                {
                    //如果它的父属性已转换
                    if (spProperty.SysProperty != null && dicNewProperty.ContainsKey(spProperty.SysProperty.Parentid))
                    {
                        //那么获取转换后的父属性
                        parentPropreity = dicNewProperty[spProperty.SysProperty.Parentid];
                        // With proValue empty the conversion goes by the source property id; the
                        // parent's converted id and value narrow it when the parent was converted,
                        // otherwise 0 and null are passed.
                        properyList = ToolServer.ProductData.ConvertPropertyToOtherSort(findProperty.Id, values, toSortId, parentPropreity.Propertyid, parentPropreity.Value);
                    }
                    else
                    {
                        properyList = ToolServer.ProductData.ConvertPropertyToOtherSort(findProperty.Id, values, toSortId, 0, null);
                    }
                }
                else
                {
                    //如果它的父属性已转换
                    if (spProperty.SysProperty != null && dicNewProperty.ContainsKey(spProperty.SysProperty.Parentid))
                    {
                        //那么获取转换后的父属性
                        parentPropreity = dicNewProperty[spProperty.SysProperty.Parentid];
                        // With proValue set, the conversion goes by that value instead of the
                        // property id, with the same parent handling.
                        properyList = ToolServer.ProductData.ConvertPropertyToOtherSortByProName(proValue, values, toSortId, parentPropreity.Propertyid, parentPropreity.Value);
                    }
                    else
                    {
                        properyList = ToolServer.ProductData.ConvertPropertyToOtherSortByProName(proValue, values, toSortId, 0, null);
                    }
                }


                // No candidate property in the target category skips the row.
                if (properyList.Count <= 0)
                {
                    continue;
                }

                targetProperty = null;

                //查询没有存储到map中的属性或取多个属性第一个有效值判断，如果没有那么跳到下个属性
                foreach (Sys_sysProperty p in properyList)
                {
                    // Takes the first candidate that is a text-box property or has not been used
                    // yet, so a non-text target property receives at most one source row while
                    // text-box targets may be reused.
                    if (p.Valuetype == (int)Sys_sysProperty.ValueTypeEnum.TextBoxValue || (
                        !newProperties.ContainsKey(p.Id) && p.Valuetype != (int)Sys_sysProperty.ValueTypeEnum.TextBoxValue))
                    {
                        targetProperty = p;
                        break;
                    }
                }

                // Every candidate already used: the row is skipped.
                if (targetProperty == null)
                {
                    continue;
                }

                //如果编码没有在缓存中，将该属性转换结果存储到缓存中
                if (!newProperties.ContainsKey(targetProperty.Id))
                {
                    newProperties[targetProperty.Id] = targetProperty;
                }

                // The new row points at the target property and shop; Issellpro comes from the
                // target property's flag, not from the source row.
                Sp_property pro = new Sp_property();
                pro.Issellpro = targetProperty.Issellpro ? 1 : 0;
                pro.Modifytime = DateTime.Now;
                pro.Name = targetProperty.Name;
                pro.Propertyid = targetProperty.Id;
                pro.Propertykeys = targetProperty.Keys;
                pro.Shopid = toShopId;
                pro.Sysid = toSysId;
                pro.SysProperty = targetProperty;

                // The source name and value are mapped onto the target property's values; the
                // first result becomes the value, and with no result Value stays unset.
                oldValues = ToolServer.ProductData.ConvertPropertyValueToOtherProperty(spProperty.Name, spProperty.Value, targetProperty.Id, out defaultValue);

                if (oldValues.Count > 0)
                {
                    pro.Value = oldValues[0].Value;
                }

                // Keyed by the source property id so later child rows can find their converted
                // parent.
                dicNewProperty[findProperty.Id] = pro;

                lTargetPropreties.Add(pro);
            }

            #endregion


            return lTargetPropreties;
        }

        /// <summary>
        /// 拷贝宝贝的系统类目
        /// </summary>
        /// <param name="toSortId">目标商品所在系统类目ID</param>
        /// <param name="toShopId">目标商品所在店铺ID</param>
        /// <returns>宝贝的系统类目实体</returns>
        private Sp_sysSort TransProductSort(int toSortId, int toShopId)
        {
            // Returns null if the target category id is unknown; otherwise platform id, name and
            // path come from the target category, not from the source item.
            Sys_sysSort findSort = ToolServer.ProductData.GetSortById(toSortId);
            if (findSort == null)
            {
                return null;
            }

            Sp_sysSort tSort = new Sp_sysSort
            {
                Shopid = toShopId,
                Sysid = findSort.Sysid,
                Syssortid = toSortId,
                Syssortname = findSort.Name,
                Syssortpath = findSort.Path,
                Modifytime = DateTime.Now
            };

            return tSort;
        }

        /// <summary>
        /// 拷贝宝贝的系统类目
        /// </summary>
        /// <param name="sourceSort">原商品的系统类目实体</param>
        /// <param name="fromProductId">源宝贝ID</param>
        /// <param name="toSortId">目标商品所在系统类目ID</param>
        /// <param name="toShopId">目标商品所在店铺ID</param>
        /// <returns>宝贝的系统类目实体</returns>
        private Sp_sysSort CopyProductSort(Sp_sysSort sourceSort, int fromProductId, int toSortId, int toShopId)
        {
            // A null source category gives null. Syssortid comes from the source, which in
            // TransDetail equals toSortId because this is only called when both match.
            if (sourceSort == null)
            {
                return null;
            }

            Sp_sysSort tSort = new Sp_sysSort
            {
                Shopid = toShopId,
                Sysid = sourceSort.Sysid,
                Syssortid = sourceSort.Syssortid,
                Syssortname = sourceSort.Syssortname,
                Syssortpath = sourceSort.Syssortpath,
                Modifytime = DateTime.Now
            };

            return tSort;
        }

        /// <summary>
        /// 拷贝宝贝的销售属性
        /// </summary>
        /// <param name="fromProductId">源宝贝ID</param>
        /// <param name="toShopId">目标商品所在店铺ID</param>
        /// <returns>宝贝的销售属性实体集合</returns>
        private IList<Sp_sellProperty> CopyProductSellProperty(int fromProductId, int toShopId)
        {
            IList<Sp_sellProperty> lSpSellPropreties = new List<Sp_sellProperty>();
            // Each source sell property becomes a new row for the target shop with the same values
            // and a fresh modify time.
            IList<Sp_sellProperty> fromSpSellpProperties = _transDetailDao.GetItemSellProperties(fromProductId);

            Sp_sellProperty temp;

            foreach (Sp_sellProperty sp in fromSpSellpProperties)
            {
                temp = new Sp_sellProperty();
                temp.Shopid = toShopId;
                temp.Sysid = sp.Sysid;
                temp.Sellproinfos = sp.Sellproinfos;
                temp.Price = sp.Price;
                temp.Nums = sp.Nums;
                temp.Code = sp.Code;
                temp.Remark = sp.Remark;
                temp.Name = sp.Name;
                temp.Neworold = sp.Neworold;
                temp.Saleprice = sp.Saleprice;
                temp.Salepricebegindate = sp.Salepricebegindate;
                temp.Salepriceenddate = sp.Salepriceenddate;
                temp.Standardproductid = sp.Standardproductid;
                temp.State = sp.State;
                temp.Productidtype = sp.Productidtype;
                temp.Modifytime = DateTime.Now;
                temp.Barcode = sp.Barcode;
                lSpSellPropreties.Add(temp);
            }
            return lSpSellPropreties;
        }

        /// <summary>
        /// 拷贝宝贝的属性
        /// </summary>
        /// <param name="fromProductId">源宝贝ID</param>
        /// <param name="toShopId">目标商品所在店铺ID</param>
        /// <returns>宝贝的属性实体集合</returns>
        private IList<Sp_property> CopyProductProperty(int fromProductId, int toShopId)
        {
            IList<Sp_property> lSpProperties = new List<Sp_property>();
            IList<Sp_property> fromSpProperties = _transDetailDao.GetItemProperties(fromProductId);

            // Unlike TransProductProperty, no source properties returns null rather than an empty
            // list.
            if (fromSpProperties == null || fromSpProperties.Count <= 0)
            {
                return null;
            }

            Sp_property temp;

            foreach (Sp_property sp in fromSpProperties)
            {
                temp = new Sp_property();
                temp.Shopid = toShopId;
                temp.Issellpro = sp.Issellpro;
                temp.Name = sp.Name;
                temp.Propertyid = sp.Propertyid;
                temp.Propertykeys = sp.Propertykeys;
                temp.Sysid = sp.Sysid;
                // SysProperty is taken from the source row rather than looked up again.
                temp.SysProperty = sp.SysProperty;
                temp.Value = sp.Value;
                temp.Aliasname = sp.Aliasname;
                temp.Modifytime = DateTime.Now;
                temp.PicUrl = sp.PicUrl;
                lSpProperties.Add(temp);
            }

            return lSpProperties;
        }

        /// <summary>
        /// 拷贝宝贝的描述
        /// </summary>
        /// <param name="fromProductId">源宝贝ID</param>
        /// <returns>宝贝的描述实体</returns>
        private Sp_itemContent CopyProductContentInfo(int fromProductId)
        {
            // A missing description row is treated as empty content and an empty wireless
            // description, so a content entity is always returned.
            Sp_itemContent sp_content = _transDetailDao.GetItemContent(fromProductId);

            string content = (sp_content == null) ? string.Empty : sp_content.Content;

            // The description text passes through TransContent.TransContentFunction; the upload
            // failure message and fault reason start empty.
            Sp_itemContent tSp_content = new Sp_itemContent
            {
                Content = TransContent.TransContentFunction(content),
                Uploadfailmsg = string.Empty,
                Faultreason = string.Empty,
                Modifydate = DateTime.Now,
                WirelessDesc = sp_content == null ? string.Empty : sp_content.WirelessDesc
            };

            return tSp_content;
        }

        /// <summary>
        /// 拷贝宝贝的图片
        /// </summary>
        /// <param name="fromProductId">源宝贝ID</param>
        /// <param name="toShopId">目标商品所在店铺ID</param>
        /// <returns>宝贝的图片实体集合</returns>
        private IList<Sp_pictures> CopyProductPictures(int fromProductId, int toShopId)
        {
            IList<Sp_pictures> lTProductPictures = new List<Sp_pictures>();
            IList<Sp_pictures> lSProductPictures = _transDetailDao.GetItemPictures(fromProductId);

            // Returns null when the source item has no pictures.
            if (lSProductPictures == null || lSProductPictures.Count <= 0)
            {
                return null;
            }

            Sp_pictures tProPic = null;
            Sp_pictures sourcePic = null;
            // Only local path and index are carried over, so the copy keeps the picture files and
            // their order while other picture fields start at their defaults.
            for (int i = 0; i < lSProductPictures.Count; i++)
            {
                sourcePic = lSProductPictures[i];
                tProPic = new Sp_pictures();
                tProPic.Shopid = toShopId;
                tProPic.Localpath = sourcePic.Localpath;
                tProPic.Picindex = sourcePic.Picindex;
                lTProductPictures.Add(tProPic);
            }

            return lTProductPictures;
        }

        /// <summary>
        /// 拷贝宝贝信息
        /// </summary>
        /// <param name="product">源商品实体</param>
        /// <param name="fromShopId">源商品所在店铺ID</param>
        /// <param name="toShopId">目标商品所在店铺ID</param>
        /// <param name="taskId">任务ID</param>
        /// <returns>拷贝宝贝信息</returns>
        private Sp_item CopyProductBasicInfo(Sp_item product, int fromShopId, int toShopId, int taskId)
        {
            //1.浅拷贝宝贝


            Sp_item tProduct = new Sp_item();
            tProduct.Shopid = toShopId;

            //如果是单店铺复制，宝贝名称末尾新增“-副本”
            if (fromShopId == toShopId)
            {
                // Copying within one shop appends -副本, so Shirt becomes Shirt-副本; Oldname keeps
                // the source name either way.
                tProduct.Name = product.Name + "-副本";
            }
            else
            {
                tProduct.Name = product.Name;
            }


            tProduct.Oldname = product.Name;
            tProduct.Auctionpoint = product.Auctionpoint;
            tProduct.Taskid = taskId;
            tProduct.Syssortid = product.Syssortid;
            tProduct.Syssortkeys = product.Syssortkeys;
            tProduct.Syssortname = product.Syssortname;
            tProduct.Sysid = product.Sysid;
            tProduct.Neworold = product.Neworold;
            tProduct.Province = product.Province;
            tProduct.Provincename = product.Provincename;
            tProduct.City = product.City;
            tProduct.Cityname = product.Cityname;
            tProduct.Photo = product.Photo;
            tProduct.Selltype = product.Selltype;
            tProduct.Selltypename = product.Selltypename;
            tProduct.Price = product.Price;
            tProduct.Pricerise = product.Pricerise;
            tProduct.Nums = product.Nums;
            tProduct.Limitnums = product.Limitnums;
            tProduct.Validdate = product.Validdate;
            tProduct.Shipway = product.Shipway;
            tProduct.Shipwayname = product.Shipwayname;
            tProduct.Useshiptpl = product.Useshiptpl;
            tProduct.Shipslow = product.Shipslow;
            tProduct.Shipfast = product.Shipfast;
            tProduct.Shipems = product.Shipems;
            tProduct.Onsell = product.Onsell;
            tProduct.Onselldate = product.Onselldate;
            tProduct.Onsellhour = product.Onsellhour;
            tProduct.Onsellmin = product.Onsellmin;
            tProduct.Paytype = product.Paytype;
            tProduct.Isrmd = product.Isrmd;
            tProduct.Isreturn = product.Isreturn;
            tProduct.Isticket = product.Isticket;
            tProduct.Ticketname = product.Ticketname;
            tProduct.Isrepair = product.Isrepair;
            tProduct.Repairname = product.Repairname;
            tProduct.Code = product.Code;
            // Del, Shiptplid, Photomodified and State get fixed values instead of the source
            // values, and both dates are set to now.
            tProduct.Del = 0;
            tProduct.Sszgusername = product.Sszgusername;
            tProduct.Shiptplid = 0;
            tProduct.Discount = product.Discount;
            tProduct.Isautopub = product.Isautopub;
            tProduct.Photomodified = 1;
            tProduct.State = 2;
            tProduct.Detailurl = product.Detailurl;
            tProduct.Showurl = product.Showurl;
            tProduct.Kcitemid = product.Kcitemid;
            tProduct.Kcitemname = product.Kcitemname;
            tProduct.Crtdate = DateTime.Now;
            tProduct.Modifydate = DateTime.Now;
            tProduct.Weight = product.Weight;
            tProduct.Substock = product.Substock;
            tProduct.Size = product.Size;
            tProduct.Aftersaleid = product.Aftersaleid;
            tProduct.Operatetypes = product.Operatetypes;
            tProduct.Barcode = product.Barcode;
            tProduct.SellPoint = product.SellPoint;

            // The source item's system category row supplies the path and name that form the key
            // compared with the configured list.
            Sp_sysSort syssort = _transDetailDao.GetItemSysSort(product.Id);
            string sysSortPath = string.Empty;
            // Seven config values are joined as they are and then split on commas into entries.
            string config = ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort1", "")
                         + ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort2", "")
                         + ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort3", "")
                         + ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort4", "")
                         + ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort5", "")
                         + ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort6", "")
                         + ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort7", "");

            string[] strTemp = config.Split(',');

            if (strTemp != null && strTemp.Length > 0)
            {
                // The key is path>>name, or only the name when the path is empty; for example path
                // A>>B and name C give A>>B>>C.
                sysSortPath = string.IsNullOrEmpty(syssort.Syssortpath)
                        ? syssort.Syssortname
                        : syssort.Syssortpath + ">>" + syssort.Syssortname;
            }

            bool bFind = false;

            foreach (string temp in strTemp)
            {
                // Trailing ! characters are removed and only the part before the first | is
                // compared, so an entry A>>B>>C|x! matches the key above.
                string[] strTrmp = temp.TrimEnd('!').Split('|');

                if (strTrmp != null && strTrmp.Length > 0)
                {
                    if (strTrmp[0].Equals(sysSortPath))
                    {
                        bFind = true;
                        break;
                    }
                }

            }

            if (bFind)
            {
                tProduct.Operatetypes = product.Operatetypes;
            }

            return tProduct;
        }

        /// <summary>
        /// 转换源宝贝类目到目标宝贝的类目
        /// </summary>
        /// <param name="fromItemId">源宝贝ID</param>
        /// <param name="fromShopId">源宝贝所在店铺ID</param>
        /// <param name="toShopId">目标宝贝所在店铺ID</param>
        /// <param name="spItem">宝贝所在店铺类目拼接，用于后期更新到商品表</param>
        /// <param name="dicAutoMatchIds">自动匹配结果</param>
        /// <param name="dicTargetIdAndName">目标店铺类目<类目ID,类目名称></param>
        /// <returns>目标宝贝类目集合</returns>
        private IList<Sp_shopSort> TransProductShopCategory(int fromItemId, int fromShopId, int toShopId,
            Sp_item spItem, Dictionary<int, int> dicAutoMatchIds, Dictionary<int, string> dicTargetIdAndName)
        {
            //根据fromItemId查询sp_shopSort表得到源宝贝类目集合

            IList<Sp_shopSort> lFromSpShopSorts = _transDetailDao.GetItemShopSorts(fromItemId);

            // If any of the three inputs is empty the method returns null and leaves SpItem's
            // category fields unchanged.
            if (lFromSpShopSorts == null || lFromSpShopSorts.Count <= 0)
            {
                return null;
            }

            if (dicAutoMatchIds == null || dicAutoMatchIds.Count <= 0)
            {
                return null;
            }

            if (dicTargetIdAndName == null || dicTargetIdAndName.Count <= 0)
            {
                return null;
            }

            //遍历所有源数据店铺类目，将匹配到的新类目存储到目标宝贝类目集合中
            IList<Sp_shopSort> lToSpShopSorts = new List<Sp_shopSort>();
            Sp_shopSort tSpShopSorts = null;

            StringBuilder sbTargetShopSortIds = new StringBuilder();
            StringBuilder sbTargetShopSortNames = new StringBuilder();

            int targetShopSortId = 0;
            string targetShopSortName = string.Empty;

            foreach (Sp_shopSort sp in lFromSpShopSorts)
            {
                //如果自动匹配结果集合中没有它的类目或类目ID为-1则忽略
                if (!dicAutoMatchIds.ContainsKey(sp.Shopsortid) || dicAutoMatchIds[sp.Shopsortid] == -1)
                {
                    // Source categories absent from the map or mapped to -1 (no match found) are
                    // skipped.
                    continue;
                }

                tSpShopSorts = new Sp_shopSort();

                targetShopSortId = dicAutoMatchIds[sp.Shopsortid];

                // The target id must be a key of dicTargetIdAndName; maps from GetAutoMatchDic
                // satisfy this, and maps from the caller must too, or the lookup throws and
                // TransDetail logs it.
                targetShopSortName = dicTargetIdAndName[targetShopSortId];

                tSpShopSorts.Shopid = toShopId;
                tSpShopSorts.Shopsort = targetShopSortName;
                tSpShopSorts.Shopsortid = targetShopSortId;
                lToSpShopSorts.Add(tSpShopSorts);

                // Each id and name gets a leading comma; for example targets 3 and 7 named X and Y
                // give ,3,7 and ,X,Y.
                sbTargetShopSortIds.Append("," + targetShopSortId);
                sbTargetShopSortNames.Append("," + targetShopSortName);
            }

            //处理宝贝表中的类目
            if (!string.IsNullOrEmpty(sbTargetShopSortIds.ToString()))
            {
                // Only the id string gets a closing comma (,3,7,), while names are trimmed of
                // commas (X,Y); with no matches both stay empty strings.
                sbTargetShopSortIds.Append(",");
            }

            spItem.Shopsortids = sbTargetShopSortIds.ToString();
            spItem.Shopsortnames = sbTargetShopSortNames.ToString().Trim(',');

            return lToSpShopSorts;
        }

        /// <summary>
        /// 获取自动匹配结果和目标店铺类目字典
        /// </summary>
        /// <param name="fromShopId">源店铺ID</param>
        /// <param name="toShopId">目标店铺ID</param>
        /// <param name="dicAutoMatchIds">存储自动匹配结果字典</param>
        /// <param name="dicTargetIdAndName">存储目的店铺类目ID和名称字典</param>
        private void GetAutoMatchDic(int fromShopId, int toShopId, out Dictionary<int, int> dicAutoMatchIds, out Dictionary<int, string> dicTargetIdAndName)
        {
            // Both outputs are created first so callers get non-null maps, which stay empty when
            // either shop id is not positive.
            dicAutoMatchIds = new Dictionary<int, int>();
            dicTargetIdAndName = new Dictionary<int, string>();

            if (fromShopId <= 0 || toShopId <= 0)
            {
                return;
            }

            //获取源店铺类目
            IList<Sys_shopSort> lFormShopSorts = ToolServer.ShopData.GetShopSortsByShopId(fromShopId);
            //获取目标店铺类目
            IList<Sys_shopSort> lToShopSorts = ToolServer.ShopData.GetShopSortsByShopId(toShopId);

            //存储源数据字典
            Dictionary<int, string> dicSourceShopIdAndName = new Dictionary<int, string>();

            Sys_shopSort shopSort;

            // A repeated id keeps the name of its last occurrence.
            foreach (Sys_shopSort sh in lFormShopSorts)
            {
                shopSort = sh;
                dicSourceShopIdAndName[shopSort.Id] = shopSort.Sortname;
            }

            foreach (Sys_shopSort sh in lToShopSorts)
            {
                shopSort = sh;
                dicTargetIdAndName[shopSort.Id] = shopSort.Sortname;
            }

            //自动匹配结果存储
            bool isMatch = false;
            // Each source category gets exactly one entry: the first target with an exact name
            // match, else the first whose name contains or is contained in the source name, else
            // -1; first follows dictionary enumeration order.
            foreach (KeyValuePair<int, string> pair in dicSourceShopIdAndName)
            {
                isMatch = false;
                //先进行完全匹配
                foreach (KeyValuePair<int, string> p in dicTargetIdAndName)
                {
                    isMatch = IsSame(pair.Value, p.Value);
                    if (isMatch)
                    {
                        // Add cannot meet a duplicate key because each source id is visited once.
                        dicAutoMatchIds.Add(pair.Key, p.Key);
                        break;
                    }
                }

                if (!isMatch)
                {
                    foreach (KeyValuePair<int, string> p in dicTargetIdAndName)
                    {
                        isMatch = IsMatch(pair.Value, p.Value);

                        if (isMatch)
                        {
                            dicAutoMatchIds.Add(pair.Key, p.Key);
                            break;
                        }
                    }
                }

                if (!isMatch)
                {
                    dicAutoMatchIds.Add(pair.Key, -1);
                }
            }
        }

        /// <summary>
        /// 完全匹配
        /// </summary>
        /// <param name="sourceName">源名称</param>
        /// <param name="targetName">目标名称</param>
        /// <returns>true:可以匹配；false:不可以匹配</returns>
        private bool IsSame(string sourceName, string targetName)
        {
            // A null or empty name on either side never matches.
            if (string.IsNullOrEmpty(sourceName) || string.IsNullOrEmpty(targetName))
            {
                return false;
            }

            // Compares after trimming and lowercasing, so " Shoes" equals "shoes".
            if (sourceName.Trim().ToLower() == targetName.Trim().ToLower())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 模糊匹配
        /// </summary>
        /// <param name="sourceName">源名称</param>
        /// <param name="targetName">目标名称</param>
        /// <returns>true:可以匹配；false:不可以匹配</returns>
        private bool IsMatch(string sourceName, string targetName)
        {
            if (string.IsNullOrEmpty(sourceName) || string.IsNullOrEmpty(targetName))
            {
                return false;
            }

            // Matches when either name contains the other, ignoring case, so Shoes matches Men
            // Shoes; unlike IsSame, no trimming is done.
            if (sourceName.IndexOf(targetName, StringComparison.OrdinalIgnoreCase) >= 0 ||
                targetName.IndexOf(sourceName, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }

            return false;
        }


        #endregion
    }
}
