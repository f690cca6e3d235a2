/*
 * Copies one product to a target shop on the same platform and records where the copy went.
 * TransDetail takes the first transfer record and, if it has no target item yet, reads the source
 * item through the DAO. It builds new entities for the target shop: basic info, the platform item,
 * food-safety data, pictures, description, shop categories, sort and properties, and inserts them
 * in one DAO call. When the target sort equals the source sort, properties are copied as they are;
 * otherwise they are converted through ToolServer.ProductData. Shop categories are matched by name
 * when the caller supplies no mapping. The Sp_item built first is later changed by the
 * shop-category step, so the order of those calls matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    /// <summary>
    /// Transfer service for the same-platform case. It is built with a DAO that it also registers
    /// with TransBaseService, and TransDetail is its single public entry point.
    /// </summary>
    class TransIxvonexToIxvonexService : TransBaseService, ICommonTransDetailService
    {
        /// <summary>
        /// DAO used for every read of the source item and for the final insert and record update;
        /// it is set once in the constructor.
        /// </summary>
        private ICommonTransDetailDao _transDetailDao = null;
        /// <summary>
        /// Backing field for ItemCheckService; it stays null until something is assigned through
        /// the setter.
        /// </summary>
        private IItemCheckService _itemCheckService = null;
        /// <summary>
        /// When nothing has been assigned, the getter asks ObjectGetter for a service by name and
        /// gives it this service's ToolCode before returning it. An assigned instance is returned
        /// as it is.
        /// </summary>
        public IItemCheckService ItemCheckService
        {
            get
            {
                if (_itemCheckService == null)
                {
                    IItemCheckService service = ObjectGetter.GetServiceByName<IItemCheckService>(1.ToString());
                    service.ToolCode = this.ToolCode;
                    return service;
                }
                else
                {
                    return _itemCheckService;
                }
            }
            set { _itemCheckService = value; }
        }

        /// <summary>
        /// Keeps the DAO for this class's own calls and also passes it to the base class, both
        /// through the base constructor and through RegisterDao.
        /// </summary>
        public TransIxvonexToIxvonexService(ICommonTransDetailDao transDetailDao)
            : base(transDetailDao)
        {
            _transDetailDao = transDetailDao;
            base.RegisterDao(_transDetailDao);
        }

        /// <summary>
        /// 详情转移
        /// </summary>
        /// <param name="transDetailInfo"></param>
        public void TransDetail(TransDetailInfo transDetailInfo)
        {
            Sp_transferRecord transferRecord = null;
            try
            {
                // A null info, a null record list or an empty record list ends the call quietly,
                // and nothing is written.
                if (transDetailInfo == null || transDetailInfo.TransferRecordList == null || transDetailInfo.TransferRecordList.Count <= 0)
                {
                    return;
                }

                // Only the first record is processed; any further records in the list are ignored
                // by this method.
                transferRecord = transDetailInfo.TransferRecordList[0];
                int newItemId = 0;

                if (transferRecord == null)
                {
                    return;
                }

                string error = string.Empty;

                // These maps come from the caller and may be null. In that case they are rebuilt
                // below by matching category names.
                Dictionary<int, int> dicAutoMatchIds = transDetailInfo.DicAutoMatchIds;
                Dictionary<int, string> dicAutoMatchNames = transDetailInfo.DicTargetIdAndName;

                // Holder for every copied or converted entity. InsertTransDetail receives it as a
                // single unit.
                TransDetailProViewEntity transProductUtil = new TransDetailProViewEntity();
                // A Targetitemid of 0 means the record has not been carried out yet. A non-zero
                // value means the copy already exists, and only the record is saved again.
                if (transferRecord.Targetitemid == 0)
                {
                    // Without a target sort there is no place to put the item, so the method
                    // returns before copying anything or touching the record.
                    if (transferRecord.Targetsortid == 0 ||
                       transferRecord.Targetsortid == 0)
                    {
                        return;
                    }
                    int Sourceitemid = transferRecord.Sourceitemid;
                    // A source item that cannot be loaded also ends the call without updating the
                    // record.
                    Sp_item product = this._transDetailDao.GetItem(Sourceitemid);

                    if (product == null)
                    {
                        return;
                    }

                    // The target system id is only used by the property conversion branch below.
                    int Targetsysid = transferRecord.Targetsysid;

                    //源店铺ID，目标店铺ID
                    int fromShopId = this._transDetailDao.GetItem(Sourceitemid).Shopid;
                    // Target shop from the record. The source shop comes from the loaded item, and
                    // the two shop ids decide the name suffix and the category matching.
                    int toShopId = transferRecord.Targetshopid;

                    // The source item's sort is compared with the target sort to choose between
                    // copying and converting properties.
                    Sp_sysSort sourceSort = this._transDetailDao.GetItemSysSort(Sourceitemid);
                    int fromSortId = sourceSort.Syssortid;
                    int toSortId = transferRecord.Targetsortid;

                    //复制阿里巴巴商品信息
                    transProductUtil.SpAliItem = this.CopyAliItem(Sourceitemid, toShopId);

                    //复制宝贝基本信息
                    transProductUtil.SpItem = this.CopyProductBasicInfo(product, fromShopId, toShopId, transDetailInfo.taskId);

                    //复制食品安全信息
                    transProductUtil.SpFoodSecurity = this.CopyProductFoodSecurity(Sourceitemid);

                    //复制宝贝图片信息
                    transProductUtil.SpPicturesList = this.CopyProductPictures(Sourceitemid, toShopId);

                    //复制宝贝描述信息
                    transProductUtil.SpItemContent = this.CopyProductContentInfo(Sourceitemid);

                    //如果新ID和商品名称集合为空，则自动匹配
                    if (null == dicAutoMatchIds || null == dicAutoMatchNames)
                    {
                        // Auto-matching replaces both maps even if only one of them was null, so a
                        // half-supplied mapping is discarded.
                        GetAutoMatchDic(fromShopId, toShopId, out dicAutoMatchIds, out dicAutoMatchNames);
                    }

                    //复制商品自定义
                    transProductUtil.SpShopSortList = this.TransProductShopCategory
                        (Sourceitemid, fromShopId, toShopId, transProductUtil.SpItem, dicAutoMatchIds, dicAutoMatchNames);


                    //如果分类与属性不需要转换，则直接复制属性，系统属性与销售属性
                    if (fromSortId == toSortId)
                    {
                        //获取属性信息
                        transProductUtil.SpSysSort = this.CopyProductSort(sourceSort, Sourceitemid, toSortId, toShopId);
                        // With an unchanged sort, the property ids and values stay valid as they
                        // are, so they are copied one to one.
                        transProductUtil.SpPropertyList = this.CopyProductProperty(Sourceitemid, toShopId);
                        // Sell properties (price, stock and code per variant) are copied only in
                        // the same-sort branch; in the convert branch SpSellPropertyList stays
                        // unset.
                        transProductUtil.SpSellPropertyList = this.CopyProductSellProperty(Sourceitemid, toShopId);
                    }
                    else
                    {
                        // With a different sort, the sort entity is built from the target sort's
                        // definition rather than from the source item.
                        transProductUtil.SpSysSort = this.TransProductSort(toSortId, toShopId);
                        //获取属性信息(修改为标准ID)
                        transProductUtil.SpPropertyList = this.TransProductProperty(Sourceitemid, Targetsysid, toShopId, toSortId);
                    }

                    // Persists the whole holder and returns the new item's id. The enum value
                    // tells the DAO which kind of transfer it is storing.
                    newItemId = this._transDetailDao.InsertTransDetail(transProductUtil, Sp_transferRecord.TransDetailTypeEnum.IxvonexToIxvonex, Sourceitemid, null, null);
                    // Writing the new id back onto the record marks it as done, so a later call
                    // for the same record takes the branch that skips copying.
                    transferRecord.Targetitemid = newItemId;
                }
                else
                {
                    // The record was already carried out, so the existing target id is kept and
                    // nothing is copied again.
                    newItemId = transferRecord.Targetitemid;
                }

                // Saves the record in both branches. On the first run this stores the new
                // Targetitemid.
                this._transDetailDao.UpdateTransforeRecord(transferRecord);
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so the caller gets no signal. If it is
                // thrown before the update, the record keeps Targetitemid 0 and can be run again.
                Log.WriteLog(ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns a new food-safety entity with each field copied from the source item's entity,
        /// or null when the source item has none.
        /// </summary>
        private Sp_foodSecurity CopyProductFoodSecurity(int itemId)
        {
            Sp_foodSecurity foodSecurity = this._transDetailDao.GetSpFoodSecurity(itemId);

            if (foodSecurity == null)
            {
                return null;
            }

            return new Sp_foodSecurity()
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
        }


        #region 属性
        /// <summary>
        /// Maps each source property onto the target sort. A first pass groups every value name by
        /// property id. A second pass converts each property through ToolServer.ProductData and
        /// picks one target property per source property. It then converts the value and builds a
        /// new Sp_property for the target shop. Properties whose conversion yields no candidate are
        /// dropped. An empty source list gives an empty list, not null.
        /// </summary>
        private IList<Sp_property> TransProductProperty(int fromProductId, int toSysId, int toShopId, int toSortId)
        {
            //映射关系字典
            Dictionary<int, Sys_sysProperty> dics = new Dictionary<int, Sys_sysProperty>();

            IList<Sp_property> propertyList = new List<Sp_property>();

            IList<Sp_property> sourceProList = this._transDetailDao.GetItemProperties(fromProductId);
            if (sourceProList == null || sourceProList.Count <= 0)
            {
                return new List<Sp_property>();
            }

            Sys_sysProperty srcProperty = null;
            IList<Sys_sysProperty> destProProperty = null;
            IList<Sys_sysPropertyValue> destPropertyValues = null;
            Sys_sysProperty destProperty = null;
            Sp_property destSpProperty = null;

            Sys_productDefaultValue productDefaultValue = null;

            // Converted properties, keyed by the source system property id. A later property whose
            // SysProperty.Parentid equals that id gets its parent's converted id and value for its
            // own conversion, so parents must come before children in the source list.
            Dictionary<int, Sp_property> dicPropertyBySysPropParentId = new Dictionary<int, Sp_property>();


            IList<string> destSysProValues = null;

            // Example: source rows (color 7, "red") and (color 7, "blue") give 7 → ["red",
            // "blue"]. Every row of property 7 is then converted with both names.
            Dictionary<int, IList<string>> dicProSysValue = new Dictionary<int, IList<string>>();

            foreach (Sp_property sp in sourceProList)
            {
                // Rows with no property id or no name add nothing to the grouping, yet they still
                // go through the second loop with an empty name list.
                if (sp.Propertyid <= 0 || string.IsNullOrEmpty(sp.Name))
                    continue;

                if (!dicProSysValue.ContainsKey(sp.Propertyid))
                {
                    destSysProValues = new List<string>();
                    dicProSysValue[sp.Propertyid] = destSysProValues;
                }
                dicProSysValue[sp.Propertyid].Add(sp.Name);
            }

            string sellProValue = null;
            foreach (Sp_property sp in sourceProList)
            {
                destSysProValues = new List<string>();
                if (dicProSysValue.ContainsKey(sp.Propertyid))
                {
                    destSysProValues = dicProSysValue[sp.Propertyid];
                }

                // Source properties unknown to the product data are skipped without producing a
                // target property.
                srcProperty = ToolServer.ProductData.GetPropertyById(sp.Propertyid);
                if (null == srcProperty)
                    continue;

                sellProValue = string.Empty;
                //先获取销售属性值
                if (1 == sp.Issellpro && 1 == srcProperty.Valuetype)
                {
                    //先找到的销售属性中是否有该值，如果有则使用
                    foreach (Sp_property subSp in sourceProList)
                    {
                        if (subSp.SysProperty != null && subSp.SysProperty.Valuetype == 2
                            && subSp.SysProperty.Name.Equals(sp.Name))
                        {
                            sellProValue = subSp.Value;
                            break;
                        }
                    }
                }


                // With no sell-property name found, conversion goes by the source property id.
                // Otherwise it goes by that name. Both paths pass the parent's converted id and
                // value when the parent was converted earlier, and 0 and null when it was not.
                if (string.IsNullOrEmpty(sellProValue))
                {
                    //属性转换到目标分类
                    if (null != sp.SysProperty && dicPropertyBySysPropParentId.ContainsKey(sp.SysProperty.Parentid))
                    {
                        destSpProperty = dicPropertyBySysPropParentId[sp.SysProperty.Parentid];
                        destProProperty = ToolServer.ProductData.ConvertPropertyToOtherSort(srcProperty.Id,
                            destSysProValues, toSortId, destSpProperty.Propertyid, destSpProperty.Value);
                    }
                    else
                    {
                        destProProperty = ToolServer.ProductData.ConvertPropertyToOtherSort(srcProperty.Id,
        destSysProValues, toSortId, 0, null);
                    }
                }
                else
                {
                    if (null != sp.SysProperty && dicPropertyBySysPropParentId.ContainsKey(sp.SysProperty.Parentid))
                    {
                        destSpProperty = dicPropertyBySysPropParentId[sp.SysProperty.Parentid];
                        destProProperty = ToolServer.ProductData.ConvertPropertyToOtherSortByProName(sellProValue,
                            destSysProValues, toSortId, destSpProperty.Propertyid, destSpProperty.Value);
                    }
                    else
                    {
                        destProProperty = ToolServer.ProductData.ConvertPropertyToOtherSortByProName(sellProValue,
        destSysProValues, toSortId, 0, null);
                    }
                }

                // No candidate in the target sort means this source property has no counterpart
                // there, so it is left out.
                if (destProProperty.Count <= 0)
                {
                    continue;
                }


                destProperty = null;
                foreach (Sys_sysProperty p in destProProperty)
                {
                    // Value type 1 candidates may be picked more than once. Other types are picked
                    // only if their id has not been used yet. Example: candidates id 5 and id 6
                    // (both not type 1) with 5 already used give 6.
                    if (p.Valuetype == 1 || (!dics.ContainsKey(p.Id) && p.Valuetype != 1))
                    {
                        destProperty = p;
                        break;
                    }
                }

                if (null == destProperty)
                {
                    continue;
                }

                // Records the picked target property so that a later source property cannot map
                // onto it again, unless it is of value type 1.
                if (!dics.ContainsKey(destProperty.Id))
                {
                    dics[destProperty.Id] = destProperty;
                }


                destSpProperty = new Sp_property();
                destSpProperty.Issellpro = destProperty.Issellpro ? 1 : 0;
                destSpProperty.Modifytime = DateTime.Now;
                destSpProperty.Name = destProperty.Name;
                destSpProperty.Propertyid = destProperty.Id;
                destSpProperty.Propertykeys = destProperty.Keys;
                destSpProperty.Shopid = toShopId;
                destSpProperty.Sysid = toSysId;
                destSpProperty.SysProperty = destProperty;

                // Converts the value into the target property's value set. The first match is
                // used, and with no match the source value is kept as it is.
                destPropertyValues = ToolServer.ProductData.ConvertPropertyValueToOtherProperty
                    (sp.Name, sp.Value, destProperty.Id, out productDefaultValue);
                if (destPropertyValues.Count > 0)
                {
                    destSpProperty.Value = destPropertyValues[0].Value;
                }
                else
                {
                    destSpProperty.Value = sp.Value;
                }

                // Registered under the source property's id so that its children, found later by
                // Parentid, can be converted relative to this result.
                dicPropertyBySysPropParentId[srcProperty.Id] = destSpProperty;

                propertyList.Add(destSpProperty);
            }

            return propertyList;
        }


        #endregion

        #region 分类
        /// <summary>
        /// Builds the sort entity purely from the target sort's definition in the product data. It
        /// returns null when that sort id is unknown.
        /// </summary>
        private Sp_sysSort TransProductSort(int toSortId, int toShopId)
        {
            Sys_sysSort sourceSysSortList = ToolServer.ProductData.GetSortById(toSortId);

            if (sourceSysSortList == null)
            {
                return null;
            }
            return new Sp_sysSort()
            {
                Shopid = toShopId,
                Sysid = sourceSysSortList.Sysid,
                Syssortid = toSortId,
                Syssortname = sourceSysSortList.Name,
                Syssortpath = sourceSysSortList.Path,
                Modifytime = DateTime.Now
            };
        }

        /// <summary>
        /// Re-creates the source item's sort entity for the target shop with the same sort id, name
        /// and path. A null source sort gives null.
        /// </summary>
        private Sp_sysSort CopyProductSort(Sp_sysSort sourceSort, int fromProductId, int toSortId, int toShopId)
        {
            if (sourceSort == null)
            {
                return null;
            }
            return new Sp_sysSort()
            {
                Shopid = toShopId,
                Sysid = sourceSort.Sysid,
                Syssortid = sourceSort.Syssortid,
                Syssortname = sourceSort.Syssortname,
                Syssortpath = sourceSort.Syssortpath,
                Modifytime = DateTime.Now
            };
        }


        #endregion

        #region 销售属性
        /// <summary>
        /// 复制宝贝销售属性
        /// </summary>
        /// <param name="fromProductId"></param>
        /// <param name="toShopId"></param>
        private IList<Sp_sellProperty> CopyProductSellProperty(int fromProductId, int toShopId)
        {
            // Each source sell property becomes a new entity. Only Shopid and Modifytime differ
            // from the source values.
            IList<Sp_sellProperty> spSellPropertyList = new List<Sp_sellProperty>();

            IList<Sp_sellProperty> SellPrepertyList = this._transDetailDao.GetItemSellProperties(fromProductId);

            Sp_sellProperty spSellProperty = null;
            foreach (Sp_sellProperty srcSpSellProperty in SellPrepertyList)
            {
                spSellProperty = new Sp_sellProperty();
                spSellProperty.Shopid = toShopId;
                spSellProperty.Sysid = srcSpSellProperty.Sysid;
                spSellProperty.Sellproinfos = srcSpSellProperty.Sellproinfos;
                spSellProperty.Price = srcSpSellProperty.Price;
                spSellProperty.Nums = srcSpSellProperty.Nums;
                spSellProperty.Code = srcSpSellProperty.Code;
                spSellProperty.Remark = srcSpSellProperty.Remark;
                spSellProperty.Name = srcSpSellProperty.Name;
                spSellProperty.Neworold = srcSpSellProperty.Neworold;
                spSellProperty.Saleprice = srcSpSellProperty.Saleprice;
                spSellProperty.Salepricebegindate = srcSpSellProperty.Salepricebegindate;
                spSellProperty.Salepriceenddate = srcSpSellProperty.Salepriceenddate;
                spSellProperty.Standardproductid = srcSpSellProperty.Standardproductid;
                spSellProperty.State = srcSpSellProperty.State;
                spSellProperty.Productidtype = srcSpSellProperty.Productidtype;
                spSellProperty.Modifytime = DateTime.Now;
                spSellProperty.Barcode = srcSpSellProperty.Barcode;
                spSellPropertyList.Add(spSellProperty);
            }

            return spSellPropertyList;
        }

        #endregion

        #region 系统属性
        /// <summary>
        /// 复制系统属性
        /// </summary>
        /// <param name="fromProductId"></param>
        /// <param name="toShopId"></param>
        private IList<Sp_property> CopyProductProperty(int fromProductId, int toShopId)
        {
            // Copies properties field by field for the target shop. SysProperty is the same object
            // reference as the source's, not a copy.
            IList<Sp_property> spPropertyList = new List<Sp_property>();
            IList<Sp_property> sourceSpPropertyList = this._transDetailDao.GetItemProperties(fromProductId);

            // Unlike TransProductProperty, an empty source list here gives null, not an empty
            // list.
            if (sourceSpPropertyList == null || sourceSpPropertyList.Count <= 0)
            {
                return null;
            }

            Sp_property spProperty = null;
            foreach (Sp_property srcSpProperty in sourceSpPropertyList)
            {
                spProperty = new Sp_property();
                spProperty.Shopid = toShopId;
                spProperty.Issellpro = srcSpProperty.Issellpro;
                spProperty.Name = srcSpProperty.Name;
                spProperty.Propertyid = srcSpProperty.Propertyid;
                spProperty.Propertykeys = srcSpProperty.Propertykeys;
                spProperty.Sysid = srcSpProperty.Sysid;
                spProperty.SysProperty = srcSpProperty.SysProperty;
                spProperty.Value = srcSpProperty.Value;
                spProperty.Aliasname = srcSpProperty.Aliasname;
                spProperty.Modifytime = DateTime.Now;
                spProperty.PicUrl = srcSpProperty.PicUrl;
                spPropertyList.Add(spProperty);
            }

            return spPropertyList;
        }
        #endregion

        #region 宝贝描述

        /// <summary>
        /// 复制宝贝描述信息
        /// </summary>
        /// <param name="fromProductId"></param>
        private Sp_itemContent CopyProductContentInfo(int fromProductId)
        {
            // A missing description is treated as empty content. The content always passes through
            // TransContent.TransContentFunction, and the upload failure fields start empty.
            Sp_itemContent item = this._transDetailDao.GetItemContent(fromProductId);
            string content = item == null ? string.Empty : item.Content;
            return new Sp_itemContent()
            {
                Content = TransContent.TransContentFunction(content),
                Uploadfailmsg = string.Empty,
                Faultreason = string.Empty,
                Modifydate = DateTime.Now,
                WirelessDesc = item == null ? string.Empty : item.WirelessDesc
            };
        }


        #endregion

        #region 阿里巴巴宝贝

        /// <summary>
        /// The copy is a Clone of the source item's platform record; toShopId is not applied to it
        /// here.
        /// </summary>
        private Sp_ixvonexItem CopyAliItem(int fromProductId, int toShopId)
        {
            Sp_ixvonexItem aliItem = this._transDetailDao.GetSpAliItemByItemId(fromProductId);
            Sp_ixvonexItem item = new Sp_ixvonexItem();
            item = (Sp_ixvonexItem)aliItem.Clone();
            return item;
        }


        #endregion

        #region 宝贝图片

        /// <summary>
        /// 复制图片信息
        /// </summary>
        private IList<Sp_pictures> CopyProductPictures(int fromProductId, int toShopId)
        {
            // Only the picture path and index are carried over, with the target shop id. An item
            // without pictures gives null.
            IList<Sp_pictures> spPicturesList = new List<Sp_pictures>();

            IList<Sp_pictures> picturesList = this._transDetailDao.GetItemPictures(fromProductId);
            if (picturesList == null || picturesList.Count <= 0)
            {
                return null;
            }

            Sp_pictures spPictures = null;
            Sp_pictures destPictures = null;
            for (int i = 0; i < picturesList.Count; i++)
            {
                destPictures = picturesList[i];
                spPictures = new Sp_pictures();
                spPictures.Shopid = toShopId;
                spPictures.Localpath = destPictures.Localpath;
                spPictures.Picindex = destPictures.Picindex;
                spPicturesList.Add(spPictures);
            }
            return spPicturesList;
        }

        #endregion

        #region 宝贝基本信息

        /// <summary>
        /// Creates the target item from the source item. Copying within the same shop appends "-副本"
        /// to the name so the copy differs from the original, while Oldname keeps the source name.
        /// Shop category ids and names are left unset here and are filled in later by
        /// TransProductShopCategory.
        /// </summary>
        private Sp_item CopyProductBasicInfo(Sp_item product, int fromShopId, int toShopId, int taskId)
        {
            Sp_item item = new Sp_item();

            item.Shopid = toShopId;
            if (fromShopId == toShopId)
            {
                item.Name = product.Name + "-副本";
            }
            else
            {
                item.Name = product.Name;
            }
            item.Oldname = product.Name;
            item.Auctionpoint = product.Auctionpoint;
            item.Taskid = taskId;
            item.Syssortid = product.Syssortid;
            item.Syssortkeys = product.Syssortkeys;
            item.Syssortname = product.Syssortname;
            item.Sysid = product.Sysid;
            item.Neworold = product.Neworold;
            item.Province = product.Province;
            item.Provincename = product.Provincename;
            item.City = product.City;
            item.Cityname = product.Cityname;
            item.Photo = product.Photo;
            item.Selltype = product.Selltype;
            item.Selltypename = product.Selltypename;
            item.Price = product.Price;
            item.Pricerise = product.Pricerise;
            item.Nums = product.Nums;
            item.Limitnums = product.Limitnums;
            item.Validdate = product.Validdate;
            item.Shipway = product.Shipway;
            item.Shipwayname = product.Shipwayname;
            item.Useshiptpl = product.Useshiptpl;
            item.Shipslow = product.Shipslow;
            item.Shipfast = product.Shipfast;
            item.Shipems = product.Shipems;
            item.Onsell = product.Onsell;
            item.Onselldate = product.Onselldate;
            item.Onsellhour = product.Onsellhour;
            item.Onsellmin = product.Onsellmin;
            item.Paytype = product.Paytype;
            item.Isrmd = product.Isrmd;
            item.Isreturn = product.Isreturn;
            item.Isticket = product.Isticket;
            item.Ticketname = product.Ticketname;
            item.Isrepair = product.Isrepair;
            item.Repairname = product.Repairname;
            item.Code = product.Code;
            // Fixed values for Del, Shiptplid, Photomodified and State replace the source values
            // instead of copying them.
            item.Del = 0;
            item.Sszgusername = product.Sszgusername;
            item.Shiptplid = 0;
            item.Discount = product.Discount;
            item.Isautopub = product.Isautopub;
            item.Photomodified = 1;
            item.State = 2;
            item.Detailurl = product.Detailurl;
            item.Showurl = product.Showurl;
            item.Kcitemid = product.Kcitemid;
            item.Kcitemname = product.Kcitemname;
            // Creation and modification dates are set to now, not taken from the source.
            item.Crtdate = DateTime.Now;
            item.Modifydate = DateTime.Now;
            item.Weight = product.Weight;
            item.Substock = product.Substock;
            item.Size = product.Size;
            item.Aftersaleid = product.Aftersaleid;
            item.Barcode = product.Barcode;
            item.SellPoint = product.SellPoint;

            return item;
        }
        #endregion

        #region 商品自定义类
        /// <summary>
        /// 转移商品自定义类目
        /// </summary>
        /// <param name="fromItemId">源商品ID</param>
        /// <param name="spItem">商品对象</param>
        private IList<Sp_shopSort> TransProductShopCategory(int fromItemId, int fromShopId, int toShopId,
            Sp_item spItem, Dictionary<int, int> dicAutoMatchIds, Dictionary<int, string> dicTargetIdAndName)
        {
            // Maps each source shop category to its matched target category. It also writes the
            // joined target ids and names onto spItem, so spItem must already exist. Any empty
            // input gives null and leaves spItem's category fields untouched.
            IList<Sp_shopSort> sourceSpShopSortList = this._transDetailDao.GetItemShopSorts(fromItemId);

            if (sourceSpShopSortList == null || sourceSpShopSortList.Count <= 0 || null == dicAutoMatchIds || dicAutoMatchIds.Count <= 0
                || null == dicTargetIdAndName || dicTargetIdAndName.Count <= 0)
            {
                return null;
            }
            IList<Sp_shopSort> destSpShopSortList = new List<Sp_shopSort>();

            Sp_shopSort sp = null;
            StringBuilder shopSortIds = new StringBuilder();
            StringBuilder shopSortNames = new StringBuilder();

            int destShopSortId = 0;
            string destShopSortName = string.Empty;

            foreach (Sp_shopSort srcShopSortList in sourceSpShopSortList)
            {
                // Categories with no entry, or with -1 meaning no name match was found, are left
                // out of the copy.
                if (!dicAutoMatchIds.ContainsKey(srcShopSortList.Shopsortid) || dicAutoMatchIds[srcShopSortList.Shopsortid] == -1)
                {
                    continue;
                }

                sp = new Sp_shopSort();
                destShopSortId = dicAutoMatchIds[srcShopSortList.Shopsortid];
                // Every matched target id must be a key in the name map, or the indexer throws and
                // the whole transfer is logged as failed.
                destShopSortName = dicTargetIdAndName[destShopSortId];
                sp.Shopid = toShopId;
                sp.Shopsort = destShopSortName;
                sp.Shopsortid = destShopSortId;
                destSpShopSortList.Add(sp);

                shopSortIds.Append("," + destShopSortId);
                shopSortNames.Append("," + destShopSortName);
            }
            // Example: matches 10→20 ("A") and 12→21 ("B") give ids ",20" then ",20,21", then
            // ",20,21," after the closing comma. The names become "A,B" once the outer commas are
            // trimmed. With no matches the ids stay an empty string.
            if (!string.IsNullOrEmpty(shopSortIds.ToString()))
            {
                shopSortIds.Append(",");
            }
            spItem.Shopsortids = shopSortIds.ToString();
            spItem.Shopsortnames = shopSortNames.ToString().Trim(',');
            return destSpShopSortList;
        }


        /// <summary>
        /// Builds a source-to-target shop category map by name. Each source category maps to the
        /// first target with an equal name, or else the first target whose name contains it or is
        /// contained in it, or else -1. Both out maps are always new, even when a shop id is not
        /// positive and they are returned empty.
        /// </summary>
        private void GetAutoMatchDic(int fromShopId, int toShopId, out Dictionary<int, int> dicAutoMatchIds,
            out Dictionary<int, string> dicTargetIdAndName)
        {
            dicAutoMatchIds = new Dictionary<int, int>();
            dicTargetIdAndName = new Dictionary<int, string>();

            if (fromShopId <= 0 || toShopId <= 0)
            {
                return;
            }

            //获取源店铺自定义分类
            IList<Sys_shopSort> sourceSpShopSortList = ToolServer.ShopData.GetShopSortsByShopId(fromShopId);
            //获取目标店铺自定义分类
            IList<Sys_shopSort> destSpShopSortList = ToolServer.ShopData.GetShopSortsByShopId(toShopId);

            // Keyed by category id, so a repeated id keeps the last name seen.
            Dictionary<int, string> dicSourceIdAndName = new Dictionary<int, string>();
            Sys_shopSort sys;
            foreach (Sys_shopSort srcShopSortList in sourceSpShopSortList)
            {
                sys = srcShopSortList as Sys_shopSort;
                dicSourceIdAndName[sys.Id] = sys.Sortname;
            }
            foreach (Sys_shopSort tagShopSortList in destSpShopSortList)
            {
                sys = tagShopSortList as Sys_shopSort;
                dicTargetIdAndName[sys.Id] = sys.Sortname;
            }

            bool isExist = false;
            // Targets are tried in the dictionary's enumeration order, so when several names
            // match, the first one met wins. Several source categories can map to the same target.
            foreach (KeyValuePair<int, string> srcItem in dicSourceIdAndName)
            {
                isExist = false;
                foreach (KeyValuePair<int, string> tagItem in dicTargetIdAndName)
                {
                    // Exact matching runs over all targets before any partial match is tried, so
                    // "Shoes" prefers a target "shoes" over a target "Men Shoes".
                    isExist = IsSame(srcItem.Value, tagItem.Value);
                    if (isExist)
                    {
                        dicAutoMatchIds.Add(srcItem.Key, tagItem.Key);
                        break;
                    }
                }
                if (!isExist)
                {
                    foreach (KeyValuePair<int, string> tagItem in dicTargetIdAndName)
                    {
                        isExist = IsMatch(srcItem.Value, tagItem.Value);
                        if (isExist)
                        {
                            dicAutoMatchIds.Add(srcItem.Key, tagItem.Key);
                            break;
                        }
                    }
                }
                if (!isExist)
                {
                    dicAutoMatchIds.Add(srcItem.Key, -1);
                }
            }
        }

        /// <summary>
        /// Exact name comparison after trimming and lower-casing with the current culture. A null
        /// or empty name on either side never matches.
        /// </summary>
        private bool IsSame(string sourceName, string targetName)
        {
            if (string.IsNullOrEmpty(sourceName) || string.IsNullOrEmpty(targetName))
            {
                return false;
            }
            else if ((sourceName.Trim().ToLower() == targetName.Trim().ToLower()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Partial match: either name contains the other, ordinal and ignoring case, with no
        /// trimming. Example: "Shirts" and "Men Shirts" match, "Shirt" and "Shoes" do not. Null or
        /// empty names never match.
        /// </summary>
        private bool IsMatch(string sourceName, string targetName)
        {
            if (string.IsNullOrEmpty(sourceName) || string.IsNullOrEmpty(targetName))
            {
                return false;
            }
            else if (sourceName.IndexOf(targetName, StringComparison.OrdinalIgnoreCase) >= 0
                || targetName.IndexOf(sourceName, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
