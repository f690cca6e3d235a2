/*
 * Applies for an electronic waybill number for one order through the Top API cloud-print waybill
 * request and writes the reply back onto that order. GetLogisticsID gathers sender, recipient and
 * package details from the order and from GetOrderParas, builds the request JSON by string
 * concatenation, adds carrier-specific fields for the "SF" brand code and for orders that CheckKY
 * accepts, and sends it under the given shop. It then parses each returned module's PrintData into
 * waybill, routing and print-signature fields on the same order object it returns. GetUrl supplies
 * the print template address for shops with either of the two listed app keys. Rejections are
 * reported through order.ErrorMsg and the log, not by a return value.
 */
using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public partial class OrderPrintByCaiNiaoPresenter : IOrderPrintByCaiNiaoPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        /// <summary>
        /// 阿里接口获取物流编码
        /// </summary>
        /// <param name="order">订单实体</param>
        /// <param name="isJoin">是否合并订单</param>
        /// <param name="shopID">店铺ID</param>
        /// <param name="ordercodes">订单编码</param>
        /// <param name="isFenxiao">是否分销订单</param>
        /// <param name="sysId">分销商ID</param>
        /// <returns>订单实体</returns>
        public Bill_orders GetLogisticsID(Bill_orders order, bool isJoin, int shopID, string ordercodes, bool isFenxiao, int sysId)
        {
            // These locals start empty so that any value not filled in below goes into the request
            // JSON as an empty string rather than as null text.
            string Address = string.Empty;
            string _ReceiverstreetAddress = string.Empty;
            string _ReceiverName = string.Empty;
            string _Province = string.Empty;
            string _City = string.Empty;
            string _Area = string.Empty;
            string _DetailAddress = string.Empty;
            string TemplateUrl = string.Empty;

            // The shop record decides two things later: which template lookup is used and, for the
            // listed app keys, the user_id sent with the request.
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopID);
            // Kept as a string because it is placed inside quotes in the request JSON; it becomes
            // "true" only when ThreePLTiming is exactly 1, and any other value sends "false".
            string isThreePLTiming = "false";
            if (order.ThreePLTiming == 1)
            {
                isThreePLTiming = "true";
            }

            // The number of comma-separated codes becomes the package item count and, for CheckKY
            // orders, the total package count. For example "A,B,C" gives 3, and a string with no
            // comma gives 1.
            string[] Ordercodes = ordercodes.Split(new char[] { ',' });

            // Supplies most of the request content: carrier code, sender phone and contact,
            // recipient province/city/area and phone, item name, order channel and the
            // trade_order_list value, which is inserted unquoted.
            OrderParasViewEntity entity = GetOrderParas(order, shopID, ordercodes, sysId, isFenxiao);

            string cpCode = entity.CpCode;
            // Two codes are kept apart: cp_code and the SF checks use this brand-mapped code,
            // while the template lookup for the listed app keys and the SF sub-branches use the
            // raw cpCode.
            string brandCpCode = PrintCommonService.GetCPCodeByBrandCode(entity.CpCode);

            if (entity.DeliveryAddress != null)
            {
                // The sender name in the request is this contact value, not a shop name.
                Address = GetConvertStr(entity.DeliveryAddress.Contact);
            }
            if (order != null)
            {
                // Empty or null fields are left as empty strings instead of being passed to the
                // converters.
                _ReceiverstreetAddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : GetConvertStr(order.Receiverstreetaddress);
                _ReceiverName = string.IsNullOrEmpty(order.Receivername) ? string.Empty : GetConvertStr(order.Receivername);
                _Province = string.IsNullOrEmpty(order.JoinProvince) ? string.Empty : GetConvertStr(order.JoinProvince);
                _City = string.IsNullOrEmpty(order.JoinCity) ? string.Empty : GetConvertStr(order.JoinCity);
                _Area = string.IsNullOrEmpty(order.JoinArea) ? string.Empty : GetConvertStr(order.JoinArea);

                // The sender detail address goes through ConvertJsons, while the other sender and
                // recipient fields go through GetConvertStr.
                _DetailAddress = string.IsNullOrEmpty(order.JoinDetailAddress) ? string.Empty : ConvertJsons(order.JoinDetailAddress);
            }

            // Gives the package item a default name so that the items array never carries an empty
            // name.
            if (string.IsNullOrEmpty(entity.ItemName))
            {
                entity.ItemName = "云栈商品";
            }
            //获取面单接口
            if (shop.Appkey == "YOUR_APP_KEY_1" || shop.Appkey == "YOUR_APP_KEY_2")
            {
                TemplateUrl = GetUrl(cpCode);
                entity.User_id = shop.UserId.ToString();
            }
            else
            {
                TemplateUrl = GetbzUrl(shopID, brandCpCode);
            }
            Top.Api.Request.CainiaoWaybillIiGetRequest req = new Top.Api.Request.CainiaoWaybillIiGetRequest();

            // The request body is an unterminated JSON object assembled piece by piece; it stays
            // open until the closing brace is appended after all optional SF fields.
            req.ParamWaybillCloudPrintApplyNewRequest = "{\"cp_code\":\"" + brandCpCode + "\",";
            // The sender address uses the order's Join* province, city, area and detail fields,
            // while the recipient address further down uses the province, city and area from the
            // parameter entity.
            req.ParamWaybillCloudPrintApplyNewRequest += "\"sender\":{\"address\":{\"city\":\"" + _City + "\",\"detail\":\"" + _DetailAddress + "\",\"district\":\"" + _Area + "\",\"province\":\"" + _Province + "\"},\"mobile\":\"" + entity.SendPhone + "\",\"name\":\"" + Address + "\"},";

            // Both fragments are spliced in verbatim: the town right after the recipient province
            // and the OAID right after the recipient name, so each must already carry its own
            // leading separator or be empty.
            string oaid = GetOAIDJson(order);
            string town = GetTownJson(order);

            string itemname = entity.ItemName;
            string goodsdesc = string.Empty;
            // For the SF brand the item name is always the default one, and the real product name
            // goes into goods_description instead.
            if (brandCpCode == "SF")
            {
                itemname = "云栈商品";
                // Names longer than 20 characters are cut to their first 19. For example, a
                // 25-character name is sent as 19 characters, while a name of exactly 20 is sent
                // unchanged. The order's Productname itself is overwritten.
                if (order.Productname.Length > 20)
                {
                    order.Productname = order.Productname.Substring(0, 19);
                }
                goodsdesc = ",\"goods_description\":\"" + order.Productname + "\"";
                // Only the SFKY code adds package dimensions. They are read from user config keys
                // built from the code, such as "SFKYTBServiceLength", and are sent as strings,
                // empty when not configured.
                if (cpCode == "SFKY")
                {
                    string length = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceLength", "");
                    string width = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceWidth", "");
                    string height = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceHeigth", "");
                    goodsdesc += ",\"length\":\"" + length + "\",\"width\":\"" + width + "\",\"height\":\"" + height + "\"";
                }
            }

            // Orders that CheckKY accepts add total_packages_count (the same code count) and a
            // package id "0" to package_info. The same check later decides which response waybill
            // code becomes Logisticsno.
            if (this.PrintCommonPresenter.CheckKY(order.Logisticscompany))
            {
                req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_info_dtos\":[{" + this.PrintCommonPresenter.GetService(cpCode, order.Payment,order.Payacounttype, sysId) + ",\"object_id\":\"" + order.Ordercode + "\",\"order_info\":{\"order_channels_type\":\"" + entity.SourceFrom.Trim() + "\",\"trade_order_list\":" + entity.Codes + "},\"package_info\":{\"items\":[{\"count\":\"" + Ordercodes.Length.ToString() + "\",\"name\":\"" + itemname + "\"}],\"total_packages_count\":\"" + Ordercodes.Length.ToString() + "\",\"id\":\"0\"" + goodsdesc + "},\"recipient\":{\"address\":{\"city\":\"" + entity.City + "\",\"detail\":\"" + ConvertJsons(_ReceiverstreetAddress) + "\",\"district\":\"" + entity.Area + "\",\"province\":\"" + entity.Province + "\"" + town + "},\"mobile\":\"" + entity.ConsigneePhone + "\",\"name\":\"" + _ReceiverName + "\"" + oaid + "},\"template_url\":\"" + TemplateUrl + "\",\"user_id\":\"" + entity.User_id + "\"}],\"three_pl_timing\":\"" + isThreePLTiming + "\",\"need_encrypt\":true";
            }
            else
            {
                // Same structure as the branch above, minus total_packages_count and the package
                // id; need_encrypt is requested as true in both branches.
                req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_info_dtos\":[{" + this.PrintCommonPresenter.GetService(cpCode, order.Payment,order.Payacounttype, sysId) + ",\"object_id\":\"" + order.Ordercode + "\",\"order_info\":{\"order_channels_type\":\"" + entity.SourceFrom.Trim() + "\",\"trade_order_list\":" + entity.Codes + "},\"package_info\":{\"items\":[{\"count\":\"" + Ordercodes.Length.ToString() + "\",\"name\":\"" + itemname + "\"}]" + goodsdesc + "},\"recipient\":{\"address\":{\"city\":\"" + entity.City + "\",\"detail\":\"" + ConvertJsons(_ReceiverstreetAddress) + "\",\"district\":\"" + entity.Area + "\",\"province\":\"" + entity.Province + "\"" + town + "},\"mobile\":\"" + entity.ConsigneePhone + "\",\"name\":\"" + _ReceiverName + "\"" + oaid + "},\"template_url\":\"" + TemplateUrl + "\",\"user_id\":\"" + entity.User_id + "\"}],\"three_pl_timing\":\"" + isThreePLTiming + "\",\"need_encrypt\":true";
            }

            // SF brand requests always carry brand_code. The monthly customer code is added only
            // under the cpCode-specific conditions below.
            if (brandCpCode == "SF")
            {
                string brand_code = ToolServer.ConfigData.GetUserConfig("AppConfig", "CNWayBillBrandCode", brandCpCode + "CNWayBillBrandCodeValue", "");
                string customer_code = ToolServer.ConfigData.GetUserConfig("AppConfig", "CNWayBillMonthCode", brandCpCode + "CNWayBillMonthCodeValue", "");
                req.ParamWaybillCloudPrintApplyNewRequest += ",\"brand_code\":\"" + brand_code + "\"";

                if (cpCode == "SF")
                {
                    // payMethod and customer_code are added only when the configured pay type is 2
                    // or 3; payMethod is written as a bare JSON number, not a string.
                    int extra_paymethodvalue = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNPayType", cpCode + "KDNPayTypeValue", ""));
                    if (extra_paymethodvalue == 2 || extra_paymethodvalue == 3)
                    {
                        req.ParamWaybillCloudPrintApplyNewRequest += ",\"customer_code\":\"" + customer_code + "\",\"extra_info\": {\"payMethod\":" + extra_paymethodvalue.ToString() + "}";
                    }
                    // product_code is always sent for cpCode "SF", even when the configured ship
                    // type is empty.
                    string shiptype = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNShipType", cpCode + "KDNShipTypeValue", "");
                    req.ParamWaybillCloudPrintApplyNewRequest += ",\"product_code\":\"" + shiptype + "\"";
                }
                else if (cpCode == "SFKY")
                {
                    // For SFKY, product_code comes from the time-delivery setting and
                    // customer_code is always sent, with no pay-type condition.
                    string shiptype = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceTimeDeliveryValue", "");
                    req.ParamWaybillCloudPrintApplyNewRequest += ",\"product_code\":\"" + shiptype + "\"";
                    req.ParamWaybillCloudPrintApplyNewRequest += ",\"customer_code\":\"" + customer_code + "\"";
                }
            }
            // Closes the top-level JSON object opened with cp_code; every field appended above
            // must come before this line.
            req.ParamWaybillCloudPrintApplyNewRequest += "}";
            // The request is sent on behalf of the given shop. A null response leaves the order
            // untouched apart from the earlier Productname cut and is only logged.
            Top.Api.Response.CainiaoWaybillIiGetResponse oResponse = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiGet(req, shopID);
            if (oResponse != null)
            {
                System.Collections.Generic.IList<Top.Api.Response.CainiaoWaybillIiGetResponse.WaybillCloudPrintResponseDomain> Modules = oResponse.Modules;
                // An empty or missing Modules list is treated as a rejection and reported through
                // order.ErrorMsg in the else branch.
                if (Modules != null && Modules.Count > 0)
                {
                    // Each module writes to the same order fields and inserts its own
                    // encrypted-data record, so with several modules the order ends up holding the
                    // last module's values.
                    foreach (var logistics in Modules)
                    {
                            // All parsed values reset to empty for each module, so fields missing
                            // from one reply do not keep values from an earlier module.
                            string _name = string.Empty;
                            string _code = string.Empty;
                            string _origin = string.Empty;
                            string _origin_code = string.Empty;
                            string _destion = string.Empty;
                            string _routecode = string.Empty;
                            string _shippingCode = string.Empty;
                            string _shippingService = string.Empty;
                            string _shippingTitle = string.Empty;

                            string _encDats = string.Empty;
                            string _signature = string.Empty;
                            string _ver = string.Empty;
                            string _templateURL = string.Empty;

                            // PrintData is parsed once and read in one of two shapes: an encrypted
                            // reply with top-level keys, or a plain reply whose routing details
                            // sit under data.
                            Newtonsoft.Json.Linq.JObject json = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(logistics.PrintData);
                            // A plain substring test chooses the shape; in the encrypted shape the
                            // routing, branch and shipping fields all stay empty.
                            if (logistics.PrintData.Contains("encryptedData"))
                            {
                                if (json != null)
                                {
                                    Newtonsoft.Json.Linq.JValue encryptedData = (Newtonsoft.Json.Linq.JValue)json["encryptedData"];
                                    if (encryptedData != null)
                                    {
                                        _encDats = DataConvert.ToString(encryptedData.Value);
                                    }

                                    Newtonsoft.Json.Linq.JValue signature = (Newtonsoft.Json.Linq.JValue)json["signature"];
                                    if (signature != null)
                                    {
                                        _signature = DataConvert.ToString(signature.Value);
                                    }

                                    Newtonsoft.Json.Linq.JValue templateURL = (Newtonsoft.Json.Linq.JValue)json["templateURL"];
                                    if (templateURL != null)
                                    {
                                        _templateURL = DataConvert.ToString(templateURL.Value);
                                    }

                                    Newtonsoft.Json.Linq.JValue ver = (Newtonsoft.Json.Linq.JValue)json["ver"];
                                    if (ver != null)
                                    {
                                        _ver = DataConvert.ToString(ver.Value);
                                    }
                                }
                            }
                            else
                            {
                                if (json != null)
                                {
                                    // Each lookup chains JObject indexers. A missing final key
                                    // yields null and is skipped by the check, but a missing
                                    // intermediate object makes the next indexer throw.
                                    Newtonsoft.Json.Linq.JValue Name = (Newtonsoft.Json.Linq.JValue)json["data"]["routingInfo"]["consolidation"]["name"];
                                    if (Name != null)
                                    {
                                        _name = DataConvert.ToString(Name.Value);
                                    }
                                    Newtonsoft.Json.Linq.JValue Code = (Newtonsoft.Json.Linq.JValue)json["data"]["routingInfo"]["consolidation"]["code"];
                                    if (Code != null)
                                    {
                                        _code = DataConvert.ToString(Code.Value);
                                    }

                                    // Origin name and code become the shipping branch fields on
                                    // the order, and sortation name becomes ShortAddress.
                                    Newtonsoft.Json.Linq.JValue Origin = (Newtonsoft.Json.Linq.JValue)json["data"]["routingInfo"]["origin"]["name"];
                                    if (Origin != null)
                                    {
                                        _origin = DataConvert.ToString(Origin.Value);
                                    }
                                    Newtonsoft.Json.Linq.JValue OriginCode = (Newtonsoft.Json.Linq.JValue)json["data"]["routingInfo"]["origin"]["code"];
                                    if (OriginCode != null)
                                    {
                                        _origin_code = DataConvert.ToString(OriginCode.Value);
                                    }
                                    Newtonsoft.Json.Linq.JValue shortAddress = (Newtonsoft.Json.Linq.JValue)json["data"]["routingInfo"]["sortation"]["name"];
                                    if (shortAddress != null)
                                    {
                                        _destion = DataConvert.ToString(shortAddress.Value);
                                    }
                                    Newtonsoft.Json.Linq.JValue routeCode = (Newtonsoft.Json.Linq.JValue)json["data"]["routingInfo"]["routeCode"];
                                    if (routeCode != null)
                                    {
                                        _routecode = DataConvert.ToString(routeCode.Value);
                                    }
                                    Newtonsoft.Json.Linq.JValue shippingCode = (Newtonsoft.Json.Linq.JValue)json["data"]["shippingOption"]["code"];
                                    if (shippingCode != null)
                                    {
                                        _shippingCode = DataConvert.ToString(shippingCode.Value);
                                    }

                                    // The promise lookup is wrapped in try/catch because the
                                    // services object or its SVC-PROMISE-DELIVERY entry may be
                                    // absent. Indexing into the resulting null throws, and the
                                    // handler then just leaves _shippingService empty.
                                    Newtonsoft.Json.Linq.JValue shippingPromise;
                                    try
                                    {
                                        shippingPromise = (Newtonsoft.Json.Linq.JValue)json["data"]["shippingOption"]["services"]["SVC-PROMISE-DELIVERY"]["promise-type"];
                                        if (shippingPromise != null)
                                        {
                                            _shippingService = DataConvert.ToString(shippingPromise.Value);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    // The same variable is reused to read the shipping option
                                    // title.
                                    shippingPromise = (Newtonsoft.Json.Linq.JValue)json["data"]["shippingOption"]["title"];
                                    if (shippingPromise != null)
                                    {
                                        _shippingTitle = DataConvert.ToString(shippingPromise.Value);
                                    }
                                }
                            }
                            // For orders that CheckKY accepts, the parent waybill code becomes the
                            // logistics number and the module's own waybill code is kept in
                            // CodingMapping; other orders use the waybill code directly.
                            if (this.PrintCommonPresenter.CheckKY(order.Logisticscompany))
                            {
                                order.Logisticsno = logistics.ParentWaybillCode;
                                order.CodingMapping = logistics.WaybillCode;
                            }
                            else
                            {
                                order.Logisticsno = logistics.WaybillCode;
                            }
                            // Encrypted print data, signature, template URL and version are copied
                            // even when empty, so a plain reply clears any values left by an
                            // earlier call.
                            order.EncryptedData = _encDats;
                            order.Signature = _signature;
                            order.TemplateUrl = _templateURL;
                            order.Ver = _ver;

                            order.ShortAddress = _destion;
                            order.RouteCode = _routecode;
                            // The route code is written to two fields, and KcSaleCheckCode joins
                            // package center code and name with a comma. For example, code "A1"
                            // and name "X" give "A1,X", and two empty values give ",".
                            order.KcSaleCheckInCode = _routecode;
                            order.SellShopName = entity.SellShopName;
                            order.HTKYDestAddress = entity.Province + entity.City;

                            order.STODesteAddress = entity.Province + entity.City;

                            order.PackageCenterCode = _code;
                            order.PackageCenterName = _name;
                            order.KcSaleCheckCode = _code + "," + _name;
                            // Records which shop, join and distribution flags produced this
                            // waybill, and clears any earlier error message for the order.
                            order.IsPackage = 0;
                            order.ShippingBranchName = _origin;
                            order.ShippingBranchCode = _origin_code;
                            order.CN_ShopID = shopID;
                            order.PrintedShopId = shopID;
                            order.CN_IsJoin = isJoin;
                            order.CN_IsFenxiao = isFenxiao;
                            order.ErrorMsg = "";
                            order.ShippingCode = _shippingCode;
                            order.ShippingService = _shippingService;
                            order.ShippingTitle = _shippingTitle;

                            // The printed flag is set here only for orders not marked
                            // IsCaiNiaoPrint.
                            if (!order.IsCaiNiaoPrint)
                            {
                                order.Islogisticsprinted = 1;
                            }
                            // A separate record keyed by the new logistics number stores the
                            // encrypted print data for each module, written through the service
                            // before the loop moves on.
                            Bill_SplitEncryptedDatas splitEncryptedData = new Bill_SplitEncryptedDatas();
                            splitEncryptedData.LogisticsNo = order.Logisticsno;
                            splitEncryptedData.EncryptedData = _encDats;
                            splitEncryptedData.Signature = _signature;
                            splitEncryptedData.Ver = _ver;
                            splitEncryptedData.Modifytime = DateTime.Now;
                            _service.InsertSplitEncryptedData(splitEncryptedData);
                            // For sysId 26 or 50 the new number is also saved together with the
                            // full sender and recipient details, the order code, shop and postage.
                            if (sysId == 26 || sysId == 50)
                            {
                                this.PrintCommonPresenter.SaveLogisticsNos(sysId, order.Logisticsno, order.Logisticscompanyid, Address, entity.SendPhone, _Province, _City, _Area, _DetailAddress, _ReceiverName, entity.ConsigneePhone, entity.Province, entity.City, entity.Area, _ReceiverstreetAddress,order.Ordercode,order.Shopid,order.Postfee.ToString());
                            }
                    }                  
                    // Logging happens once after all modules are processed, recording the full
                    // request and the raw response body.
                    Renrafen.CommonUtil.Log.WriteLog("获取面单号接口正确,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                    Renrafen.CommonUtil.Log.WriteLog("获取面单号接口正确,返回结果为：" + oResponse.Body);
                }
                else
                {
                    // The platform's sub-error message is wrapped with the order code. When it
                    // contains the "fail to apply new waybillCode" text, a hint about special
                    // characters in the recipient name or address is appended.
                    order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单取号时出错：" + oResponse.SubErrMsg;
                    if (order.ErrorMsg.Contains("fail to apply new waybillCode"))
                    {
                        order.ErrorMsg += "(请检查收件人姓名或地址是否含有特殊字符或非主流文字)";
                    }
                    Renrafen.CommonUtil.Log.WriteLog("获取面单号接口错误,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                    Renrafen.CommonUtil.Log.WriteLog("获取面单号接口错误：" + oResponse.SubErrMsg);
                }
                
            }
            else
            {
                // A null response only writes to the log and leaves order.ErrorMsg as it was, so
                // the caller sees no error text for this case.
                Renrafen.CommonUtil.Log.WriteLog("获取面单号接口错误,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                Renrafen.CommonUtil.Log.WriteLog("获取面单号接口错误：接口未返回结果");
            }

            // The same order instance that was passed in is returned after being changed in place.
            return order;
        }

        /// <summary>
        /// 获取物流模版地址
        /// </summary>
        /// <param name="cpCode">物流来源</param>
        /// <returns></returns>
        public string GetUrl(string cpCode)
        {
            // Empty is returned for any carrier code not listed below.
            string TemplateUrl = string.Empty;
            // The checks are independent ifs on exact, case-sensitive matches, so at most one of
            // them sets the value and any later match would win.
            if (cpCode == "YUNDA")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/401/152";
            }
            if (cpCode == "ZJS")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/901/110";
            }
            if (cpCode == "GTO")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/1101/98";
            }
            if (cpCode == "5000000007756")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/82710/15";
            }
            if (cpCode == "BESTQJT")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/84010/27";
            }
            if (cpCode == "DBKD")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/1301/92";
            }
            if (cpCode == "EMS")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/701/114";
            }
            if (cpCode == "QFKD")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/1401/110";
            }
            if (cpCode == "POSTB")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/801/120";
            }
            if (cpCode == "UC")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/1001/102";
            }
            if (cpCode == "STO")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/201/160";
            }
            if (cpCode == "EYB")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/1601/110";
            }
            if (cpCode == "CN7000001003751")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/181603";
            }
            // The fixed SF and SFKY entries are replaced by the final check whenever the brand
            // mapping of the code gives "SF".
            if (cpCode == "SF")
            {
                TemplateUrl = "https://cloudprint.cainiao.com/template/standard/1501/71";
            }
            if (cpCode == "SFKY")
            {
                TemplateUrl = "https://cloudprint.cainiao.com/template/standard/471611/8";
            }
            if (cpCode == "ZTO")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/301/176";
            }
            if (cpCode == "YTO")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/101/572";
            }
            if (cpCode == "TTKDEX")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/601/136";
            }
            if (cpCode == "2608021499_235")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/183119";
            }
            if (cpCode == "HTKY")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/501/130";
            }
            if (cpCode == "FAST")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/1201/98";
            }
            if (cpCode == "100004928")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/34725/40";
            }
            if (cpCode == "CP468398")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/272141/4";
            }
            if (cpCode == "CN7000001000869")
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/251315/6";
            }
            if (cpCode == "CN7000001021040") 
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/256622/10";
            }
            if (cpCode == "SURE") 
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/281280/3";
            }
            if (cpCode == "3108002701_1011") 
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/256771/9";
            }
            if (cpCode == "CN7000001009020") 
            {
                TemplateUrl = "http://cloudprint.cainiao.com/template/standard/250621/4";
            }
            // For the SF brand the configured template under the key "<brand>NewTemplateUrl"
            // always replaces the table value, even when the setting is empty.
            if (this.PrintCommonPresenter.GetCPCodeByBrandCode(cpCode) == "SF")
            {
                TemplateUrl = ToolServer.ConfigData.GetUserConfig("AppConfig", "TemplateUrl", this.PrintCommonPresenter.GetCPCodeByBrandCode(cpCode) + "NewTemplateUrl", "");
            }
            return TemplateUrl;
        }
    }
}
