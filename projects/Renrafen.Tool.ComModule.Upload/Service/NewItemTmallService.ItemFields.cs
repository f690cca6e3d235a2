/*
 * Maps a stored product record (Sp_item) and its related rows onto the fields of a Top
 * ItemAddRequest for publishing a new item. Each Set method covers one aspect: category,
 * description, food safety data, shop categories, warranty, invoice, listing status, freight, sale
 * type and condition. Several setters replace a null code field on spItem with an empty string,
 * then map trimmed code values to API strings, with a default branch for anything else. Property
 * value lookups go through a per-sort DataTable cache in _dicPropertyValue. GetKeyAndFullValue
 * uses that cache while recursing up parent property links to build a semicolon-joined value
 * chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Domain;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common.Enum;
using Renrafen.Tool.ComModule.Upload.Service;
using Renrafen.ToolBox.Tool;
using Renrafen.DataUtil;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    /// <summary>
    /// 天猫新商品发布服务
    /// </summary>
    partial class NewItemTmallService : TaobaoService, IUploadBaseService
    {
        #region 属性值

        /// <summary>
        /// 获得商品属性值
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="propertyId"></param>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        private Sys_sysPropertyValue GetSys_sysPropertyValue(int sortId,int propertyId,string propertyValue)
        {
            // Returns the first row matching propertyId and value in the sort's property value
            // table, converted to an entity, or null when there is no table or no match.
            DataTable dt = null;

            // Each sort's table is loaded once and kept in _dicPropertyValue. A null load result
            // is cached too, so later calls for that sort return null without querying again.
            if (_dicPropertyValue.ContainsKey(sortId))
            {
                dt = _dicPropertyValue[sortId];
            }
            else
            {
                dt = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);
                _dicPropertyValue[sortId] = dt;
            }

            if (dt == null)
            {
                return null;
            }

            // The filter compares propertyId as a number and value as a quoted string. The value
            // is passed through OerateSpecialChar before being placed inside the quotes, so the
            // filter expression is built from the processed text.
            DataRow[] drProperty = dt.Select("propertyId=" + propertyId + " and value='" + Renrafen.CommonUtil.DbUtil.OerateSpecialChar(propertyValue) + "'");
            if (drProperty.Length > 0)
            {
                // Only the first matching row is converted, even when several rows match.
                return Sys_sysPropertyValue.TransDataRowToEntityList(dt, drProperty[0])[0];
            }
            else
                return null;
        }

        /// <summary>
        /// 获得Key和完全属性值
        /// </summary>
        /// <param name="isFirst"></param>
        /// <param name="sortId"></param>
        /// <param name="parentPropertyValue"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private void GetKeyAndFullValue(bool isFirst, int sortId, string parentPropertyValue,ref string key, ref string value)
        {
            // Resolves the property that owns parentPropertyValue within the sort. If either the
            // property or its value entity is missing, the method returns early and leaves key and
            // value exactly as the caller passed them.
            int propertyId = ToolServer.ProductData.GetPropertyIdByProValue(sortId.ToString(), parentPropertyValue);

            Sys_sysProperty sp = ToolServer.ProductData.GetPropertyById(propertyId);

            if (sp==null)
            {
                return;
            }

            //值实体
            Sys_sysPropertyValue spv = GetSys_sysPropertyValue(sortId, propertyId, parentPropertyValue);
            if (spv==null)
            {
                return;
            }

            // key is overwritten at every level reached, so after the recursion it holds the Keys
            // of the highest ancestor found.
            key = sp.Keys;
            // From here, parentPropertyValue holds this property's parent link, and that link
            // drives the next recursive step.
            parentPropertyValue = sp.Parentpropertyvalue;

            // The first level prepends only the property name, and only when a parent exists, then
            // always recurses. For example, with value "" and property P1 whose parent is "X",
            // value becomes "P1;". If X then resolves to property P2 with value entity S2 and
            // parent "0", the result is "S2;P1;".
            if(isFirst)
            {
                //第一次，我只考虑父属性
                //处理完父属性后，得继续递归
                if (!string.IsNullOrEmpty(parentPropertyValue) && parentPropertyValue != "0")
                {
                    value = sp.Name + ";" + value;
                }

                GetKeyAndFullValue(false, sortId, parentPropertyValue, ref key, ref value);
            }
            else
            {
                // An empty or "0" parent ends the chain by prepending only the value name.
                // Otherwise both the property and value names are prepended and the walk continues
                // upward.
                if (string.IsNullOrEmpty(parentPropertyValue) || parentPropertyValue == "0")
                {
                    //递归的最后一部分
                    value = spv.Name + ";" + value;
                }
                else
                {
                    value = sp.Name + ";" + spv.Name + ";" + value;
                    GetKeyAndFullValue(false, sortId, parentPropertyValue, ref key, ref value);
                }
            }
        }

        #endregion

        #region 主信息
        
        /// <summary>
        /// 设置商品类别
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetCid(Sp_item spItem, ItemAddRequest request)
        {
            // The item's system sort link supplies Syssortid. The Keys string of that sort is
            // converted to the numeric category id.
            Sp_sysSort ssort = _spSysSortDao.GetEntityByItemId(spItem.Id);

            Sys_sysSort sort = ToolServer.ProductData.GetSortById(ssort.Syssortid);

            request.Cid = CommonUtil.DataConvert.ToLong(sort.Keys);
        }

        /// <summary>
        /// 设置描述.
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetDescAndWirelessDesc(Sp_item spItem, ItemAddRequest request)
        {
            // Desc is set only when a content row exists. The stored content is first processed by
            // GetContent together with the shop id.
            Sp_itemContent spic = _spItemContentDao.GetEntityByItemId(spItem.Id);

            if (spic != null)
            {
                request.Desc =GetContent(spic.Content,spItem.Shopid);
            }
        }

        /// <summary>
        /// 设置食品安全信息
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetFoodSecurity(Sp_item spItem, ItemAddRequest request)
        {
            Sp_foodSecurity spfs = _spFoodSecurityDao.GetEntityByItemId(spItem.Id);

            // Whatever ToDateTime(null) returns is used as the "no date" marker. Any date equal to
            // it is left off the request, and every other date is sent as yyyy-MM-dd text.
            DateTime datenull = CommonUtil.DataConvert.ToDateTime(null);

            if (spfs != null)
            {
                request.FoodSecurityContact = spfs.Contact;
                request.FoodSecurityDesignCode = spfs.Designcode;
                request.FoodSecurityFactory = spfs.Factory;
                request.FoodSecurityFactorySite = spfs.Factorysite;
                request.FoodSecurityFoodAdditive = spfs.Foodadditive;
                request.FoodSecurityMix = spfs.Mix;
                request.FoodSecurityPeriod = spfs.Period;
                request.FoodSecurityPlanStorage = spfs.Planstorage;
                request.FoodSecurityPrdLicenseNo = spfs.Prdlicenseno;
                request.FoodSecuritySupplier = spfs.Supplier;
                // The health product number is sent only when non-empty, while the other text
                // fields are copied as they are.
                if (!string.IsNullOrEmpty(spfs.HealthProductNo))
                {
                    request.FoodSecurityHealthProductNo = spfs.HealthProductNo;
                }
                if (!spfs.Productdateend.Equals(datenull))
                    request.FoodSecurityProductDateEnd = CommonUtil.DataConvert.ToDateTime(spfs.Productdateend).ToString("yyyy-MM-dd");
                if (!spfs.Productdatestart.Equals(datenull))
                    request.FoodSecurityProductDateStart = CommonUtil.DataConvert.ToDateTime(spfs.Productdatestart).ToString("yyyy-MM-dd");
                if (!spfs.Stockdateend.Equals(datenull))
                    request.FoodSecurityStockDateEnd = CommonUtil.DataConvert.ToDateTime(spfs.Stockdateend).ToString("yyyy-MM-dd");
                if (!spfs.Stockdatestart.Equals(datenull))
                    request.FoodSecurityStockDateStart = CommonUtil.DataConvert.ToDateTime(spfs.Stockdatestart).ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// 设置店铺内部类别
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetSellerCids(Sp_item spItem, ItemAddRequest request)
        {
            // Shopsortids is a comma-separated list of shop sort ids. Each id that resolves to a
            // sort with a non-empty Keyinshop contributes that key. For example, "3,,7" splits
            // into 3 and 7; if only sort 3 has key "101", SellerCids becomes "101". When nothing
            // qualifies, SellerCids is an empty string.
            List<string> listSellerCids = new List<string>();
            Sys_shopSort ss = new Sys_shopSort();

            if (!string.IsNullOrEmpty(spItem.Shopsortids))
            {
                string[] sortids = spItem.Shopsortids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                if (sortids != null)
                {
                    for (int i = 0; i < sortids.Length; i++)
                    {
                        ss = ToolServer.ShopData.GetShopSortById(CommonUtil.DataConvert.ToInt(sortids[i]));

                        if (ss != null)
                        {
                            if (!string.IsNullOrEmpty(ss.Keyinshop))
                            {
                                listSellerCids.Add(ss.Keyinshop);
                            }
                        }
                    }
                }
            }

            request.SellerCids = string.Join(",", listSellerCids.ToArray());
        }

        /// <summary>
        /// 设置是否提供保修服务
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetHasWarranty(Sp_item spItem, ItemAddRequest request)
        {
            // The null field is replaced on spItem itself so Trim can run. Only "1" yields true;
            // "0" and every other value yield false.
            if (spItem.Isrepair == null)
            {
                spItem.Isrepair = "";
            }

            switch (spItem.Isrepair.Trim())
            {
                case "0":
                    request.HasWarranty = false;
                    break;
                case "1":
                    request.HasWarranty = true;
                    break;
                default:
                    request.HasWarranty = false;
                    break;
            }
        }

        /// <summary>
        /// 设置是否提供发票
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetHasInvoice(Sp_item spItem, ItemAddRequest request)
        {
            // Same rule as warranty: only a trimmed "1" turns the invoice flag on.
            if (spItem.Isticket == null)
            {
                spItem.Isticket = "";
            }

            switch (spItem.Isticket.Trim())
            {
                case "0":
                    request.HasInvoice = false;
                    break;
                case "1":
                    request.HasInvoice = true;
                    break;
                default:
                    request.HasInvoice = false;
                    break;
            }
        }

        /// <summary>
        /// 设置商品的上下架状态
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetApproveStatus(Sp_item spItem, ItemAddRequest request)
        {
            if (spItem.Onsell == null)
            {
                spItem.Onsell = "";
            }

            // "1" lists the item on sale at a set time. The time is the date part of Onselldate
            // plus Onsellhour hours and Onsellmin minutes, so "9" and "30" give 09:30 on that day.
            // "2" keeps the item in stock. Any other value means on sale with no ListTime.
            switch (spItem.Onsell.Trim())
            {
                case "1":
                    request.ApproveStatus = "onsale";
                    DateTime sd = spItem.Onselldate.Date;
                    int hours = CommonUtil.DataConvert.ToInt(spItem.Onsellhour);
                    int mins = CommonUtil.DataConvert.ToInt(spItem.Onsellmin);
                    request.ListTime = sd.AddHours(hours).AddMinutes(mins);

                    break;
                case "2":
                    request.ApproveStatus = "instock";
                    break;
                default:
                    request.ApproveStatus = "onsale";
                    break;
            }
        }

        /// <summary>
        /// 设置运费价格
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetFreightPayer(Sp_item spItem, ItemAddRequest request)
        {
            if (spItem.Shipway == null)
            {
                spItem.Shipway = "";
            }

            // Only "1" makes the buyer pay and consults the template settings. Every other Shipway
            // value means the seller pays, and no postage field is touched.
            switch (spItem.Shipway.Trim())
            {
                case "1":
                    request.FreightPayer = "buyer";
                    // The comparison is case-insensitive, so "True" also counts as using a
                    // template.
                    switch (spItem.Useshiptpl.Trim().ToLower())
                    {
                        case "true"://使用运费模板
                            // PostageId is set only when the template id is positive and the
                            // template is found. Otherwise it stays at whatever the request
                            // already held.
                            if (spItem.Shiptplid > 0)
                            {
                                Sys_shopShip ss = ToolServer.ShopData.GetShopShipById(spItem.Shiptplid);
                                if (ss != null)
                                {
                                    request.PostageId = CommonUtil.DataConvert.ToLong(ss.Keys);
                                }
                            }
                            break;
                        case "false"://不使用运费模板,则直接设置三个运费
                            // Without a template, PostageId is set to 0 and the slow, fast and EMS
                            // fees are sent as strings of the stored amounts.
                            request.PostageId = 0;
                            request.PostFee = spItem.Shipslow.ToString();
                            request.ExpressFee= spItem.Shipfast.ToString();
                            request.EmsFee= spItem.Shipems.ToString();

                            break;
                        default :
                            // Any flag other than true or false clears PostageId to null.
                            request.PostageId = null;
                            break;
                    }
                    break;
                case "2":
                    request.FreightPayer = "seller";
                    break;
                default:
                    request.FreightPayer = "seller";
                    break;
            }
        }

        /// <summary>
        /// 设置产品类型.商品(宝贝)上架的方式，拍卖、一口价
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetType(Sp_item spItem, ItemAddRequest request)
        {
            if (spItem.Selltype == null)
            {
                spItem.Selltype = "";
            }

            // Only "a" selects auction; every other value, including empty, selects fixed price.
            switch (spItem.Selltype.Trim())
            {
                case "a":
                    request.Type = "auction";
                    break;
                case "b":
                    request.Type = "fixed";
                    break;
                default:
                    request.Type = "fixed";
                    break;
            }
        }

        /// <summary>
        /// 设置产品类型。商品的新旧程度，全新、非全新、二手
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetStuffStatus(Sp_item spItem, ItemAddRequest request)
        {
            if (spItem.Neworold == null)
            {
                spItem.Neworold = "";
            }

            // Code 5 maps to new, 6 to second and 8 to unused. Any other code leaves StuffStatus
            // null.
            switch (spItem.Neworold.Trim())
            {
                case "5":
                    request.StuffStatus = "new";
                    break;
                case "6":
                    request.StuffStatus = "second";
                    break;
                case "8":
                    request.StuffStatus = "unused";
                    break;
                default:
                    request.StuffStatus = null;
                    break;
            }
        }     
        #endregion

        #region 公共方法区

        /// <summary>
        /// Returns true unconditionally.
        /// </summary>
        public bool IfNeedAlertMovePhoto()
        {
            return true;
        }

        #endregion
    }
}
