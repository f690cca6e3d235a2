/*
 * Builds the parameter object that Cainiao waybill printing needs for one order, and fetches
 * cloud-print templates and resources from the Taobao open platform. GetOrderParas reads the order
 * and works out the sender address, receiver and sender phones, item name, carrier code, product
 * type, source channel, province/city/area, barcode list and seller user id, then packs them into
 * an OrderParasViewEntity. GetUserId, GetFenxiaoUserId and GetProductType share one caching
 * pattern: they read a user config under "AppConfig"/"ShipTemplate", call the API only when that
 * value is empty, and write the result back when the call succeeds. The template methods each make
 * one cloud-print call for the shop and pick entries out of the result; GetStdTemplate and
 * GetMyTemplate return "id_url" strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Domain;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public partial class OrderPrintByCaiNiaoPresenter
    {
        /// <summary>
        /// 参数赋值
        /// </summary>
        /// <param name="order"></param>
        /// <param name="shopID"></param>
        /// <param name="ordercodes"></param>
        /// <param name="sysId"></param>
        /// <param name="isfenxiao"></param>
        /// <returns></returns>
        public Common.ViewEntity.OrderParasViewEntity GetOrderParas(Jalrero.OrderCommon.Common.DbEntity.Bill_orders order, int shopID, string ordercodes, int sysId, bool isfenxiao)
        {
            //省市区
            string city = string.Empty;
            string province = string.Empty;
            string area = string.Empty;
            //来源
            string sourceFrom = string.Empty;
            //收件人手机
            string consigneePhone = string.Empty;
            //发件人手机
            string sendPhone = string.Empty;
            //物品名称
            string itemName = string.Empty;
            //物流公司编码
            string cpCode = string.Empty;
            //产品类型
            string producttype = string.Empty;
            string user_id = string.Empty;
            string sellshopname = string.Empty;
            // Holds the receiver's district record, looked up from Receiverdistrictid; together
            // with its parent record it later yields province, city and area when the order is not
            // from sysId 49.
            Renrafen.ToolBox.DbEntity.Sys_sysDistrict sysSysdistrSend = null;
            Jalrero.OrderCommon.Common.DbEntity.Bill_delivery deliveryEntity = null;
            // The parent record of sysSysdistrSend, fetched only on the non-49 path; its Parentid
            // decides whether the receiver district is two or three levels deep.
            Renrafen.ToolBox.DbEntity.Sys_sysDistrict districts = null;
            

            //取出订单详情
            if (order != null)
            {
                Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);

                //获取省市区
                sysSysdistrSend = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);

                //发件人信息
                if (order.Deliveryaddressid == 0 )
                {
                    // With no delivery address id (0), the sender address comes from the list for
                    // sysId. With several entries the first one flagged Isdefault wins; with
                    // exactly one entry that entry is used whatever its flag. When there are
                    // several entries and none is default, deliveryEntity stays null and the
                    // sender phone stays empty.
                    IList<Jalrero.OrderCommon.Common.DbEntity.Bill_delivery> deliveryList = _service.GetBillDeliveryAddressesList(sysId);
                    if(deliveryList != null && deliveryList.Count > 0)
                    {
                        if(deliveryList.Count > 1)
                        {
                            foreach (Jalrero.OrderCommon.Common.DbEntity.Bill_delivery model in deliveryList)
                            {
                                if(model.Isdefault)
                                {
                                    deliveryEntity = model;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            deliveryEntity = deliveryList[0];
                        }
                    }
                }
                else
                {
                    // A non-zero Deliveryaddressid fetches that specific sender address for this
                    // sysId instead of choosing from the list.
                    deliveryEntity = _service.GetBillDeliveryAddress(sysId,order.Deliveryaddressid);
                }

                //收货人手机号码
                if (string.IsNullOrEmpty(order.Receivermobile))
                {
                    // The receiver mobile is preferred. Only when it is empty is the landline
                    // Receiverphone used, cut to its first 19 characters when its trimmed length
                    // exceeds 19. For example, a 22-character phone keeps characters 0–18. When
                    // both are empty the phone stays empty.
                    if (!string.IsNullOrEmpty(order.Receiverphone))
                    {
                        if (order.Receiverphone.Trim().Length > 19)
                        {
                            consigneePhone = PrintCommonPresenter.GetConvertStr(order.Receiverphone).Substring(0, 19);
                        }
                        else
                        {
                            consigneePhone = PrintCommonPresenter.GetConvertStr(order.Receiverphone);
                        }
                    }
                }
                else
                {
                    consigneePhone = PrintCommonPresenter.GetConvertStr(order.Receivermobile);
                }
                //物品名称
                if (order.Productname.Trim().Contains(","))
                {
                    // Only the text before the first comma is kept, then capped at 30 characters.
                    // For example, "Shirt A,Shirt B" becomes "Shirt A".
                    itemName = PrintCommonPresenter.GetConvertStr(order.Productname).Substring(0, PrintCommonPresenter.GetConvertStr(order.Productname).IndexOf(','));
                    if (itemName.Length > 30)
                    {
                        itemName = itemName.Substring(0,30);
                    }
                }
                else
                {
                     // A name without a comma is kept whole, apart from the same 30-character cap.
                     itemName = PrintCommonPresenter.GetConvertStr(order.Productname);
                     if (itemName.Length > 30)
                     {
                         itemName = itemName.Substring(0, 30);
                     }
                }

                //物流公司编码
                cpCode = Jalrero.OrderCommon.DzmdInfo.Common.Enum.LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
                // The carrier code from Logisticscompanyid is passed through GetCPCode. The
                // resulting cpCode is the cache key in GetProductType and the value the template
                // methods match against each result's CpCode.
                cpCode = PrintCommonPresenter.GetCPCode(cpCode);

                //获取产品类型
                producttype = GetProductType(shopID, cpCode);
            }

            //来源
            if (sysId == 1)
            {
                // Maps sysId to a source channel code. Any sysId not listed here, including 0 and
                // 49, gets "OTHERS".
                sourceFrom = "TB";
            }
            else if (sysId == 9)
            {
                sourceFrom = "JD";
            }
            else if (sysId == 13)
            {
                sourceFrom = "DD";
            }
            else if (sysId == 5)
            {
                sourceFrom = "AMAZON";
            }
            else if (sysId == 12)
            {
                sourceFrom = "SN";
            }
            else if (sysId == 19)
            {
                sourceFrom = "WPH";
            }
            else if (sysId == 20)
            {
                sourceFrom = "PELBETEC";
            }
            else if (sysId == 10)
            {
                sourceFrom = "YHD";
            }
            else if (sysId == 7)
            {
                sourceFrom = "1688";
            }
            else
            {
                sourceFrom = "OTHERS";
            }

            //省市区
            if (sysId == 49)
            {
                #region 拼多多订单
                // For sysId 49 the district text prefers PddReceiverDistrict and falls back to
                // Receiverdistrict. It is split only when it contains a space: the first three
                // pieces become province, city and area, and extra pieces are ignored. For
                // example, "A B C D" gives A, B, C. Text without a space leaves all three empty,
                // and repeated spaces produce empty pieces.
                string districtforpdd = string.Empty;
                if (!string.IsNullOrEmpty(order.PddReceiverDistrict))
                {
                    districtforpdd = order.PddReceiverDistrict;
                }
                else
                {
                    districtforpdd = order.Receiverdistrict;
                }
                if (!string.IsNullOrEmpty(districtforpdd) && districtforpdd.Contains(" "))
                {
                    string[] addrs = districtforpdd.Split(' ');
                    for (int i = 0; i < addrs.Length; i++)
                    {
                        if (i == 0)
                        {
                            province = addrs[i];
                        }
                        else if (i == 1)
                        {
                            city = addrs[i];
                        }
                        else if (i == 2)
                        {
                            area = addrs[i];
                        }
                    }
                }
                #endregion
            }
            else if (sysSysdistrSend != null)
            {
                #region 其他订单
                // The parent's Parentid of 0 marks the parent as top level. In that case the
                // receiver record is city level: city is its District and province is its Parent,
                // and area stays empty. Otherwise there are three levels: area is the record's
                // District, city is its Parent, and province is the grandparent name taken from
                // districts.Parent. When the parent lookup returns null, all three stay empty.
                districts = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(sysSysdistrSend.Parentid);
                if (districts != null)
                {
                    if (districts.Parentid == 0)
                    {
                        city = PrintCommonPresenter.GetConvertStr(sysSysdistrSend.District);
                        province = PrintCommonPresenter.GetConvertStr(sysSysdistrSend.Parent);
                    }
                    else
                    {
                        city = PrintCommonPresenter.GetConvertStr(sysSysdistrSend.Parent);
                        area = PrintCommonPresenter.GetConvertStr(sysSysdistrSend.District);
                        province = PrintCommonPresenter.GetConvertStr(districts.Parent);
                    }
                }
                #endregion
            }
            else if (order != null)
            {
                #region 优先取订单地址信息
                // Reached only when the district lookup found nothing. Receiverdistrict is split
                // on spaces, and only exactly three pieces (province, city, area) or two pieces
                // (province, city) are used; any other count leaves all three empty.
                string[] arrdistrict = order.Receiverdistrict.Split(' ');
                if (arrdistrict.Length == 3)
                {
                    province = PrintCommonPresenter.GetConvertStr(arrdistrict[0]);
                    city = PrintCommonPresenter.GetConvertStr(arrdistrict[1]);
                    area = PrintCommonPresenter.GetConvertStr(arrdistrict[2]);
                }
                else if (arrdistrict.Length == 2)
                {
                    province = PrintCommonPresenter.GetConvertStr(arrdistrict[0]);
                    city = PrintCommonPresenter.GetConvertStr(arrdistrict[1]);
                }
                #endregion
            }
            //拼多多订单
            if((sysId == 0 || sysId == 49) && string.IsNullOrEmpty(area) && !string.IsNullOrEmpty(order.PddReceiverDistrict))
            {
                #region 拼多多订单，地址信息为空
                // For sysId 0 or 49, when area is still empty after the steps above, a
                // PddReceiverDistrict of exactly three space-separated pieces overwrites province,
                // city and area together. Any other piece count leaves the earlier values as they
                // are.
                string[] arrPddDistrict = order.PddReceiverDistrict.Split(' ');
                if (arrPddDistrict.Length == 3)
                {
                    province = PrintCommonPresenter.GetConvertStr(arrPddDistrict[0]);
                    city = PrintCommonPresenter.GetConvertStr(arrPddDistrict[1]);
                    area = PrintCommonPresenter.GetConvertStr(arrPddDistrict[2]);
                }
                #endregion
            }

            //发件人手机
            if (deliveryEntity != null)
            {
                // The sender phone follows the receiver rule: Mobile first, otherwise Telephone
                // cut to 19 characters when its trimmed length exceeds 19. It stays empty when no
                // delivery address was resolved.
                if (string.IsNullOrEmpty(deliveryEntity.Mobile))
                {
                    if (!string.IsNullOrEmpty(deliveryEntity.Telephone))
                    {
                        if (deliveryEntity.Telephone.Trim().Length > 19)
                        {
                            sendPhone = PrintCommonPresenter.GetConvertStr(deliveryEntity.Telephone).Substring(0, 19);
                        }
                        else
                        {
                            sendPhone = PrintCommonPresenter.GetConvertStr(deliveryEntity.Telephone);
                        }
                    }
                }
                else
                {
                    sendPhone = PrintCommonPresenter.GetConvertStr(deliveryEntity.Mobile);
                }
            }

            //条形码
            string codes = string.Empty;
            // Comma-separated order codes become a JSON-style array of quoted strings; for
            // example, "A1,B2" becomes ["A1","B2"]. A trailing comma adds an empty entry, so "A1,"
            // gives ["A1",""]. Null or empty input leaves codes as an empty string, not "[]".
            if (!string.IsNullOrEmpty(ordercodes))
            {
                //取订单id
                string[] ordercodesArr = ordercodes.Split(',');
                codes = "[";
                for (int i = 0; i < ordercodesArr.Length; i++)
                {
                    if (i == ordercodesArr.Length - 1)
                    {
                        codes += "\"" + ordercodesArr[i] + "\"";
                    }
                    else
                    {
                        codes += "\"" + ordercodesArr[i] + "\",";
                    }
                }
                codes += "]";
            }

            //卖家userID
            if (isfenxiao)
            {
                // Distributor shops resolve the user id through the fenxiao login-user API, and
                // other shops through the seller API. Both methods cache under the same key
                // "user_id_" + shop id, so once either has stored a value, both return it.
                user_id = GetFenxiaoUserId(shopID);
            }
            else
            {
                user_id = GetUserId(shopID);
            }

            //赋值给对象
            Common.ViewEntity.OrderParasViewEntity OrderParasViewEntity = new Common.ViewEntity.OrderParasViewEntity()
            {
                City = city,
                Province = province,
                Area = area,
                SourceFrom = sourceFrom,
                ConsigneePhone = consigneePhone,
                SendPhone = sendPhone,
                Codes = codes,
                ItemName = itemName,
                CpCode = cpCode,
                Producttype = producttype,
                User_id = user_id,
                SellShopName = sellshopname,
                DeliveryAddress = deliveryEntity

            };

            // DeliveryAddress carries the whole chosen sender record, or null when none was
            // resolved, so callers can read more address fields than the phone extracted here.
            return OrderParasViewEntity;
        }

        /// <summary>
        /// 获取卖家userID
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public string GetUserId(int shopID)
        {
            // The cached seller id is read from the config key "user_id_" + shopID; for example,
            // shop 12 reads "user_id_12". The API is called only when that value is empty, the
            // shop exists and its Appkey differs from the compared constant. Otherwise the empty
            // string is returned.
            string user_id = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopID,"");
            if(string.IsNullOrEmpty(user_id))
            {
                Renrafen.ToolBox.DbEntity.Sys_shop currentShop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopID);

                if (currentShop != null && currentShop.Appkey != "APP_KEY_PLACEHOLDER")
                {
                    UserSellerGetRequest req = new UserSellerGetRequest();
                    req.Fields = "user_id";
                    // Only the user_id field is requested. A null response returns an empty id and
                    // caches nothing.
                    UserSellerGetResponse rsp = Renrafen.ToolBox.Tool.ToolServer.Taobao.UserSellerGet(req, shopID);
                    if (rsp != null)
                    {
                        if (!string.IsNullOrEmpty(rsp.ErrMsg))
                        {
                            // On an API error the message is logged and the empty id is returned
                            // without caching, so the next call tries the API again.
                            Log.WriteLog("获取卖家用户信息错误：" + rsp.ErrMsg);
                        }
                        else
                        {
                            User user = rsp.User;
                            user_id = user.UserId.ToString();

                            // Only a successful lookup is written back, so later calls for this
                            // shop skip the API.
                            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopID, user_id);
                        }
                    }
                }
            }
            return user_id;
        }
        /// <summary>
        /// 获取卖家userID
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public string GetFenxiaoUserId(int shopId)
        {
            // Same cached lookup as GetUserId, and under the same "user_id_" + shopId key, but it
            // resolves the id through the fenxiao login-user API with no fields set.
            string user_id = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopId, "");
            if (string.IsNullOrEmpty(user_id))
            {
                Renrafen.ToolBox.DbEntity.Sys_shop currentShop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);

                if (currentShop != null && currentShop.Appkey != "APP_KEY_PLACEHOLDER")
                {
                    FenxiaoLoginUserGetRequest req = new FenxiaoLoginUserGetRequest();
                    FenxiaoLoginUserGetResponse rsp = Renrafen.ToolBox.Tool.ToolServer.Taobao.Fenxiao.FenxiaoLoginUserGet(req, shopId);
                    if (rsp != null)
                    {
                        if (!string.IsNullOrEmpty(rsp.ErrMsg))
                        {
                            Log.WriteLog("获取卖家用户信息错误：" + rsp.ErrMsg);
                        }
                        else
                        {
                            LoginUser user = rsp.LoginUser;
                            // On success the distributor login user's id is stored under the
                            // shared key, where GetUserId will also find it.
                            user_id = user.UserId.ToString();

                            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopId, user_id);
                        }
                    }
                }
            }
            return user_id;
        }
        

        /// <summary>
        /// 记取产品类型编码
        /// </summary>
        /// <param name="shopID"></param>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public string GetProductType(int shopID,string cpCode)
        {
            // The product type cache key is cpCode alone, with no shop id. A value stored once for
            // a carrier is returned for every shop that reads this config, and the API is called
            // only when the value is empty.
            string produceType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", cpCode, "");
            if (string.IsNullOrEmpty(produceType))
            {
                CainiaoWaybillIiProductRequest req = new CainiaoWaybillIiProductRequest();
                req.CpCode = cpCode;
                // The waybill product-type query is made for the given carrier code, using the
                // shop's authorization.
                CainiaoWaybillIiProductResponse rsp = Renrafen.ToolBox.Tool.ToolServer.Taobao.WuliuNew.CainiaoWaybillIiProduct(req, shopID);
                if (rsp != null)
                {
                    if (!string.IsNullOrEmpty(rsp.ErrMsg))
                    {
                        Log.WriteLog("获取产品类型编码接口错误：" + rsp.ErrMsg);
                    }
                    else
                    {
                        List<CainiaoWaybillIiProductResponse.WaybillProductTypeDomain> data = rsp.ProductTypes;
                        if (data != null && data.Count > 0)
                        {
                            // Only the first product type returned is used and cached. An empty
                            // list leaves the result empty and caches nothing.
                            produceType = data[0].Code;
                            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", cpCode, produceType);
                        }
                    }
                }
            }

            return produceType;
        }

        /// <summary>
        /// 获取库存模板
        /// </summary>
        /// <returns></returns>
        public string GetStdTemplate(int shopId, string cpCode, string shipName)
        {
            int templateId = 0;
            // The ship template id is looked up by ship name and stays 0 when no template matches.
            // It prefixes the print-page config key; for example, id 7 reads
            // "7CaiNiaoPrintPageValue", which defaults to "secondPage".
            var shipInfo =  dzmdShipTemplatePresenter.GetShipIdByName(shipName);
            if (shipInfo != null)
                templateId = shipInfo.Id;

            string CaiNiaoPrintPageValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", templateId + "CaiNiaoPrintPageValue", "secondPage");
            string standardTemplateId = string.Empty;
            string standardTemplateUrl = string.Empty;

            CainiaoCloudprintStdtemplatesGetRequest req = new CainiaoCloudprintStdtemplatesGetRequest();
            // One call returns the standard templates for every carrier. A null response returns
            // "" with no underscore, while an unsuccessful or unmatched result falls through and
            // returns "_".
            CainiaoCloudprintStdtemplatesGetResponse rsp = Renrafen.ToolBox.Tool.ToolServer.Taobao.WuliuNew.CainiaoCloudprintStdtemplatesGet(req, shopId);
            if (rsp == null)
            {
                return "";
            }
            if (rsp.Result != null && rsp.Result.Success)
            {
                foreach(var datas1 in rsp.Result.Datas)
                {
                    //get by CpCode 电子面单客户端cpCode 如emsb2c
                    if (datas1.CpCode == cpCode)
                    {
                        var lst = datas1.StandardTemplates;
                        // With "thirdPage", the first template whose name contains "三联" is chosen,
                        // falling back to the first template in the list. Any other page value
                        // takes the first template directly.
                        if (CaiNiaoPrintPageValue == "thirdPage")
                        {
                            foreach (var datas in lst)
                            {
                                if (datas.StandardTemplateName.Contains("三联"))
                                {
                                    standardTemplateId = datas.StandardTemplateId.ToString();
                                    standardTemplateUrl = datas.StandardTemplateUrl;
                                    break;
                                }
                            }

                            //如果没有默认第一个版本
                            if (string.IsNullOrEmpty(standardTemplateUrl) && lst!=null && lst.Count > 0)
                            {
                                standardTemplateId = lst[0].StandardTemplateId.ToString();
                                standardTemplateUrl = lst[0].StandardTemplateUrl;
                            }

                        }
                        else
                        {
                            if (lst != null && lst.Count > 0)
                            {
                                standardTemplateId = lst[0].StandardTemplateId.ToString();
                                standardTemplateUrl = lst[0].StandardTemplateUrl;
                            }                          
                        }
                    }
                }
            }
            return standardTemplateId + "_" + standardTemplateUrl;
        }

        /// <summary>
        /// 获取自定义模板
        /// </summary>
        /// <returns></returns>
        public string GetMyTemplate(int shopId, string cpCode, string shipName)
        {
            int templateId = 0;
            var shipInfo = dzmdShipTemplatePresenter.GetShipIdByName(shipName);
            if (shipInfo != null)
                templateId = shipInfo.Id;

            // Reads the print-page setting the same way as GetStdTemplate. The selection below
            // chooses the template by cpCode alone.
            string CaiNiaoPrintPageValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", templateId + "CaiNiaoPrintPageValue", "secondPage");
            string userStandardTemplateId = string.Empty;
            string userStandardTemplateUrl = string.Empty;

            CainiaoCloudprintMystdtemplatesGetRequest req = new CainiaoCloudprintMystdtemplatesGetRequest();
            // Fetches the user's own templates for all carriers. A null response returns "", and a
            // failed or unmatched result returns "_".
            CainiaoCloudprintMystdtemplatesGetResponse rsp = Renrafen.ToolBox.Tool.ToolServer.Taobao.WuliuNew.CainiaoCloudprintMystdtemplatesGet(req, shopId);
            if (rsp == null)
            {
                return "";
            }
            if (rsp.Result != null && rsp.Result.Success)
            {
                foreach(var result1 in rsp.Result.Datas)
                {
                    if(result1.CpCode == cpCode)
                    {
                        var lst = result1.UserStdTemplates;
                        // The loop breaks after its first pass, so it takes the first user
                        // template of each matching carrier entry. An empty list leaves the
                        // earlier values unchanged.
                        foreach (var result in lst)
                        {
                            userStandardTemplateId = result.UserStdTemplateId.ToString();
                            userStandardTemplateUrl = result.UserStdTemplateUrl;
                            break;
                        }
                    }
                }
               
            }

            return userStandardTemplateId + "_" + userStandardTemplateUrl;
        }

        /// <summary>
        /// 获取服务商支持的资源
        /// </summary>
        /// <returns></returns>
        public string GetIsvTemplate(int shopId, ref string middleFontUrl, ref string bigFontUrl, ref string smallDiscUrl, ref string middleDiscUrl, ref string bigDiscUrl, ref string ylUrl, ref string middleYLUrl, ref string bigYLUrl)
        {
            // Requests CUSTOM_AREA resources. Each ref parameter is set only when a resource name
            // exactly equals its fixed Chinese name; otherwise it keeps the value the caller
            // passed in. When several resources share a name, the last one in the list wins.
            string customAreaUrl = string.Empty;

            CainiaoCloudprintIsvResourcesGetRequest req = new CainiaoCloudprintIsvResourcesGetRequest();
            req.IsvResourceType = "CUSTOM_AREA";
            CainiaoCloudprintIsvResourcesGetResponse rsp = Renrafen.ToolBox.Tool.ToolServer.Taobao.WuliuNew.CainiaoCloudprintIsvResourcesGet(req, shopId);
            // A null response, null result or unsuccessful result returns an empty custom-area URL
            // and leaves every ref parameter untouched.
            if (rsp != null && rsp.Result != null && rsp.Result.Success)
            {
                IList<CainiaoCloudprintIsvResourcesGetResponse.IsvResourceDoDomain> lst = rsp.Result.ResourceList;
                // A null resource list is replaced with an empty one, so the loop simply does
                // nothing and no exception is thrown.
                foreach (var result in lst ?? new List<CainiaoCloudprintIsvResourcesGetResponse.IsvResourceDoDomain>())
                {
                        if (result.ResourceName == "易掌柜自定义区")
                        {
                            customAreaUrl = result.ResourceUrl;
                        }
                        if (result.ResourceName == "易掌柜自定义区中号字体")
                        {
                            middleFontUrl = result.ResourceUrl;
                        }
                        if (result.ResourceName == "易掌柜自定义区大号字体")
                        {
                            bigFontUrl = result.ResourceUrl;
                        }

                        if (result.ResourceName == "易掌柜自定义区-优惠券版")
                        {
                            smallDiscUrl = result.ResourceUrl;
                        }
                        if (result.ResourceName == "易掌柜自定义区中号字体-优惠券版")
                        {
                            middleDiscUrl = result.ResourceUrl;
                        }
                        if (result.ResourceName == "易掌柜自定义区大号字体-优惠券版")
                        {
                            bigDiscUrl = result.ResourceUrl;
                        }

                        if (result.ResourceName == "易掌柜一联自定义区")
                        {
                            ylUrl = result.ResourceUrl;
                        }
                        if (result.ResourceName == "易掌柜一联自定义区中号")
                        {
                            middleYLUrl = result.ResourceUrl;
                        }
                        if (result.ResourceName == "易掌柜一联自定义区大号")
                        {
                            bigYLUrl = result.ResourceUrl;
                        }
                    
                }
                if (string.IsNullOrEmpty(customAreaUrl) && lst != null && lst.Count > 0)
                {
                    // When no resource matched the custom-area name, a non-empty list ends with
                    // the first resource's URL as the return value. The ref parameters keep the
                    // values the loop matched by name.
                    customAreaUrl = lst[0].ResourceUrl;
                }
            }

            return customAreaUrl;
        }

        /// <summary>
        /// 获取自定义打印模板
        /// </summary>
        /// <returns></returns>
        public string GetIsvTemplateUrl(int shopId)
        {
            // Requests TEMPLATE resources and returns the first resource's URL. It returns empty
            // on a null response, a failed result or an empty list.
            string template = string.Empty;

            CainiaoCloudprintIsvResourcesGetRequest req = new CainiaoCloudprintIsvResourcesGetRequest();
            req.IsvResourceType = "TEMPLATE";
            CainiaoCloudprintIsvResourcesGetResponse rsp = Renrafen.ToolBox.Tool.ToolServer.Taobao.WuliuNew.CainiaoCloudprintIsvResourcesGet(req, shopId);
            
            if (rsp != null && rsp.Result != null && rsp.Result.Success)
            {
                IList<CainiaoCloudprintIsvResourcesGetResponse.IsvResourceDoDomain> lst = rsp.Result.ResourceList;
                if (lst != null && lst.Count > 0)
                {
                    template = lst[0].ResourceUrl;
                }
            }

            return template;
        }

        /// <summary>
        /// 获取自定义区内容
        /// </summary>
        /// <returns></returns>
        public string GetCustomerTemp(int templateId, int shopId)
        {
            string customAreaUrl = string.Empty;

            CainiaoCloudprintCustomaresGetRequest req = new CainiaoCloudprintCustomaresGetRequest();
            // Requests the custom areas defined for the given cloud-print template id under this
            // shop's authorization.
            req.TemplateId = templateId;
            CainiaoCloudprintCustomaresGetResponse rsp = Renrafen.ToolBox.Tool.ToolServer.Taobao.WuliuNew.CainiaoCloudprintCustomaresGet(req, shopId);
            if (rsp != null && rsp.Result != null && rsp.Result.Success)
            {
                IList<CainiaoCloudprintCustomaresGetResponse.CustomAreaResultDomain> lst = rsp.Result.Datas;
                if (lst != null && lst.Count > 0)
                {
                    // Only the first custom area's URL is returned. It stays empty when the call
                    // fails or returns no areas.
                    customAreaUrl = lst[0].CustomAreaUrl;
                }
            }

            return customAreaUrl;
        }
    }
}
