/*
 * Requests a new Cainiao electronic waybill number for one order and records it, and also prepares
 * a shared counter dictionary before handing order groups to an overload of GetLogisticsSplitID.
 * GetNewDzmdCode first checks that Cainiao is open for the shop and logistics company. It then
 * derives a split index from existing split records or the stored logistics-number list, builds
 * the request JSON by hand, and calls the cloud-print API. From the returned modules it fills the
 * order, saves it, and writes a split record, the appended logistics-number list and the encrypted
 * print data. The ordercodeAndNumDic field is shared state: reSetordercodeAndNumDic replaces it,
 * and GetLogisticsSplitID fills it, so a reset before a batch starts its counts empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.Common.Tools;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api.Request;
using Top.Api.Response;
using PrintCommonService = Jalrero.OrderCommon.DzmdInfo.Service.PrintCommonService;
using SplitRecordService = Jalrero.OrderCommon.DzmdInfo.Service.SplitRecordService;
using Jalrero.OrderCommon.DzmdInfo.Common.DzmdService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// 菜鸟控制
    /// </summary>
    public partial class OrderPrintByCaiNiaoPresenter : IOrderPrintByCaiNiaoPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        /// <summary>
        /// 重新获取菜鸟电子面单号
        /// </summary>
        /// <param name="order"></param>
        /// <param name="orderCodes"></param>
        /// <param name="shopId"></param>
        /// <param name="isJoin"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Bill_orders GetNewDzmdCode(Bill_orders order, string orderCodes, int shopId, bool isJoin, int sysId)
        {
            // Split offset that becomes the order-code suffix and the stored PrintIndex. It stays
            // 0 when there are no split records and at most one stored logistics number.
            int cou = 0;
            bool isBZPrint = false;
            string orderCode = "";
            string j_province = string.Empty;
            string j_city = string.Empty;
            string j_country = string.Empty;
            string j_address = string.Empty;
            string j_name = string.Empty;
            string r_address = string.Empty;
            string r_name = string.Empty;
            string r_province = string.Empty;
            string r_city = string.Empty;
            string r_dist = string.Empty;
            string r_detail = string.Empty;
            string temUrl = string.Empty;
            // The waybill number from before the call is kept here because order.Logisticsno is
            // overwritten from the response. It is later joined with the new number in the
            // logistics-number list.
            string logisticsno = order.Logisticsno;
            // The number of comma-separated codes is used as the package item count, and in the KY
            // case also as total_packages_count.
            string[] ordercodes = orderCodes.Split(',');
            IList<Sys_shop> shops = new List<Sys_shop>();
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
          
            shops.Add(shop);
            CaiNiaoEntity cn = new CaiNiaoEntity();
            // The Tmall-delivery check is used only when sysId is 1 and the order has
            // TmallDelivery 1. Every other combination goes through CheckCaiNiaoState.
            if (sysId == 1)
            {
                if (order.TmallDelivery == 1)
                {
                    cn = CheckTmallDeliveryCaiNiaoState(shops,order.Logisticscompanyid);
                }
                else
                {
                     cn = CheckCaiNiaoState(shops,order.Logisticscompanyid);
                }
            }
            else
            {
                 cn = CheckCaiNiaoState(shops, order.Logisticscompanyid);
            }
            // Returning null rather than the order tells the caller that Cainiao is not open. No
            // order field has been changed at this point.
            if (cn.IsOpen == false)
            {
                return null;
            }

            //判断是否为标准模版
            int[] type = new int[] { }; type = new int[] { 11 };
            // The shop counts as a standard-template shop when it is among the shops returned for
            // system type 11. The flag is passed on to GetOrderParas.
            foreach (var s in ToolServer.ShopData.GetShopsBySys(type))
            {
                if (s.Id == shopId)
                {
                    isBZPrint = true;
                    break;
                }
            }

            #region 拆单面单号
            // With split records, cou is the sum of their PrintIndex values: records with indexes
            // 1 and 2 give cou 3. Without them, a stored list such as "A,B" gives 2 + 5 = 7, and a
            // single number or no record leaves cou at 0.
            IList<Bill_SplitRecord> list = _splitRecordService.GetSplitRecordList(order.Ordercode, "CN");
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    cou += item.PrintIndex;
                }
            }
            else
            {
                var lognums = _service.GetLogisticsNoCount(order.Ordercode,sysId);
                if (lognums != null && lognums.LogisticsNo.Contains(","))
                {
                    cou = lognums.LogisticsNo.Split(',').Length + 5;
                }

            }
            #endregion

            #region 订单号+后缀

            // Builds a JSON array text in which every code gets the same suffix "E000" plus cou +
            // 1. For example, "T1,T2" with cou 0 gives ["T1E0001","T2E0001"], and cou 3 gives
            // E0004.
            if (!string.IsNullOrEmpty(orderCodes))
            {
                orderCode = "[";
                for (int j = 0; j < ordercodes.Length; j++)
                {
                    if (j == ordercodes.Length - 1)
                    {
                        orderCode = orderCode + "\"" + ordercodes[j] + "E000" + (cou + 1) + "\"";
                    }
                    else
                    {
                        orderCode = orderCode + "\"" + ordercodes[j] + "E000" + (cou + 1) + "\",";
                    }
                }
                orderCode += "]";
            }
            #endregion

            // GetOrderParas supplies the cp code, delivery address, phones, recipient
            // province/city/area, item name, source channel and user id used in the request.
            OrderParasViewEntity op = GetOrderParas(order, shopId, orderCodes, sysId, isBZPrint);

            // LogCode keeps the raw CpCode, and logCode is its mapped form. LogCode is used for
            // the template fallback, the service fragment and config keys. logCode is used for
            // cp_code, the standard template lookup and the SF checks.
            string LogCode = op.CpCode;
            string logCode = PrintCommonService.GetCPCodeByBrandCode(op.CpCode);
            Bill_delivery deliveryAddress = op.DeliveryAddress;
            // Without a delivery address, all sender fields stay empty strings. Each value that is
            // present passes through GetConvertStr before it is concatenated into JSON.
            if (deliveryAddress != null)
            {
                j_province = string.IsNullOrEmpty(deliveryAddress.Province) ? string.Empty : GetConvertStr(deliveryAddress.Province);
                j_city = string.IsNullOrEmpty(deliveryAddress.City) ? string.Empty : GetConvertStr(deliveryAddress.City);
                j_country = string.IsNullOrEmpty(deliveryAddress.District) ? string.Empty : GetConvertStr(deliveryAddress.District);
                j_address = string.IsNullOrEmpty(deliveryAddress.Streetaddress) ? string.Empty : GetConvertStr(deliveryAddress.Streetaddress);
                j_name = GetConvertStr(deliveryAddress.Contact);
            }
            if (order != null)
            {
                // The Join* recipient fields are only used as the sender address when isJoin is
                // true. The recipient address itself comes from op plus r_address.
                r_address = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : GetConvertStr(order.Receiverstreetaddress);
                r_name = string.IsNullOrEmpty(order.Receivername) ? string.Empty : GetConvertStr(order.Receivername);
                r_province = string.IsNullOrEmpty(order.JoinProvince) ? string.Empty : GetConvertStr(order.JoinProvince);
                r_city = string.IsNullOrEmpty(order.JoinCity) ? string.Empty : GetConvertStr(order.JoinCity);
                r_dist = string.IsNullOrEmpty(order.JoinArea) ? string.Empty : GetConvertStr(order.JoinArea);
                r_detail = string.IsNullOrEmpty(order.JoinDetailAddress) ? string.Empty : GetConvertStr(order.JoinDetailAddress);
            }
            // Fallback so the package item never goes out with an empty name.
            if (string.IsNullOrEmpty(op.ItemName))
            {
                op.ItemName = "易掌柜商品";
            }
            // For these two app keys, the user_id sent in the request is replaced with the shop's
            // own UserId.
            if (shop.Appkey == "23436752" || shop.Appkey == "33157249")
            {
                op.User_id = shop.UserId.ToString();
            }
            // The standard template URL, looked up by shop and mapped code, is tried first. GetUrl
            // with the raw code is used only when that lookup gives an empty string.
            temUrl = GetbzUrl(shopId, logCode);

            if (string.IsNullOrEmpty(temUrl))
            {
                temUrl = GetUrl(LogCode);
            }
            CainiaoWaybillIiGetRequest req = new CainiaoWaybillIiGetRequest();
            // The request body is built as one string in pieces: cp_code, sender,
            // trade_order_info_dtos and need_encrypt, then optional SF keys. The brace opened here
            // is closed just before the call.
            req.ParamWaybillCloudPrintApplyNewRequest = "{\"cp_code\":\"" + logCode + "\",";
            // isJoin only changes the sender address. The sender name and mobile always come from
            // the delivery contact and op.SendPhone.
            if (isJoin)
            {
                req.ParamWaybillCloudPrintApplyNewRequest += "\"sender\":{\"address\":{\"city\":\"" + r_city + "\",\"detail\":\"" + r_detail + "\",\"district\":\"" + r_dist + "\",\"province\":\"" + r_province + "\"},\"mobile\":\"" + op.SendPhone + "\",\"name\":\"" + j_name + "\"},";
            }
            else
            {
                req.ParamWaybillCloudPrintApplyNewRequest += "\"sender\":{\"address\":{\"city\":\"" + j_city + "\",\"detail\":\"" + j_address + "\",\"district\":\"" + j_country + "\",\"province\":\"" + j_province + "\"},\"mobile\":\"" + op.SendPhone + "\",\"name\":\"" + j_name + "\"},";
            }

            // These fragments are spliced directly into the recipient object and the recipient
            // address object, right after name and province.
            string judgeOAID = GetOAIDJson(order);
            string judgeTown = GetTownJson(order);
            string ItemName = op.ItemName;
            string goods_description = string.Empty;
            // When the mapped code is "SF", the item name is forced to the default. A
            // goods_description is also added, using the product name cut to its first 19
            // characters when it is longer than 20. This truncation changes order.Productname on
            // the order that is returned.
            if (logCode == "SF")
            {
                ItemName = "易掌柜商品";
                if (order.Productname.Length > 20)
                {
                    order.Productname = order.Productname.Substring(0, 19);
                }
                goods_description = ",\"goods_description\":\"" + order.Productname + "\"";

                // Only the raw code "SFKY" adds length, width and height. These are read from user
                // config and sent as strings, exactly as they are stored.
                if (LogCode == "SFKY")
                {
                    string length = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", LogCode + "TBServiceLength", "");
                    string width = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", LogCode + "TBServiceWidth", "");
                    string heigth = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", LogCode + "TBServiceHeigth", "");
                    goods_description += ",\"length\":\"" + length + "\",\"width\":\"" + width + "\",\"height\":\"" + heigth + "\"";
                }
            }

            // The KY branch differs only by adding total_packages_count and package id "0". The
            // same check later decides whether the parent waybill code is taken.
            if (PrintCommonPresenter.CheckKY(order.Logisticscompany))
            {
                req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_info_dtos\":[{" + PrintCommonPresenter.GetService(LogCode, order.Payment, order.Payacounttype, sysId) + ",\"object_id\":\"" + order.Ordercode + "\",\"order_info\":{\"order_channels_type\":\"" + op.SourceFrom + "\",\"trade_order_list\":" + orderCode + "},\"package_info\":{\"items\":[{\"count\":\"" + ordercodes.Length + "\",\"name\":\"" + ItemName + "\"}],\"total_packages_count\":\"" + ordercodes.Length + "\",\"id\":\"0\"" + goods_description + "},\"recipient\":{\"address\":{\"city\":\"" + op.City + "\",\"detail\":\"" + ConvertJsons(r_address) + "\",\"district\":\"" + op.Area + "\",\"province\":\"" + op.Province + "\"" + judgeTown + "},\"mobile\":\"" + op.ConsigneePhone + "\",\"name\":\"" + r_name + "\"" + judgeOAID + "},\"template_url\":\"" + temUrl + "\",\"user_id\":\"" + op.User_id + "\"}],\"need_encrypt\":\"true\"";
            }
            else
            {
                req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_info_dtos\":[{" + PrintCommonPresenter.GetService(LogCode, order.Payment, order.Payacounttype, sysId) + ",\"object_id\":\"" + order.Ordercode + "\",\"order_info\":{\"order_channels_type\":\"" + op.SourceFrom + "\",\"trade_order_list\":" + orderCode + "},\"package_info\":{\"items\":[{\"count\":\"" + ordercodes.Length + "\",\"name\":\"" + ItemName + "\"}]" + goods_description + "},\"recipient\":{\"address\":{\"city\":\"" + op.City + "\",\"detail\":\"" + ConvertJsons(r_address) + "\",\"district\":\"" + op.Area + "\",\"province\":\"" + op.Province + "\"" + judgeTown + "},\"mobile\":\"" + op.ConsigneePhone + "\",\"name\":\"" + r_name + "\"" + judgeOAID + "},\"template_url\":\"" + temUrl + "\",\"user_id\":\"" + op.User_id + "\"}],\"need_encrypt\":\"true\"";
            }

            // For mapped "SF", brand_code is always added. Raw "SF" adds customer_code with
            // payMethod only for pay type 2 or 3, plus product_code from the ship type. Raw "SFKY"
            // adds product_code from the time-delivery setting and always adds customer_code.
            if (logCode == "SF")
            {
                string brandCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "CNWayBillBrandCode", logCode + "CNWayBillBrandCodeValue", "");
                string customerCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "CNWayBillMonthCode", logCode + "CNWayBillMonthCodeValue", "");
                req.ParamWaybillCloudPrintApplyNewRequest += ",\"brand_code\":\"" + brandCode + "\"";
                if (LogCode == "SF")
                {
                    int KDPayType = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNPayType", LogCode + "KDNPayTypeValue", ""));
                    if (KDPayType == 2 || KDPayType == 3)
                    {
                        req.ParamWaybillCloudPrintApplyNewRequest += ",\"customer_code\":\"" + customerCode + "\",\"extra_info\": {\"payMethod\":" + KDPayType + "}";
                    }
                    string ShipType = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNShipType", LogCode + "KDNShipTypeValue", "");
                    req.ParamWaybillCloudPrintApplyNewRequest += ",\"product_code\":\"" + ShipType + "\"";
                }
                else if (LogCode == "SFKY")
                {
                    string value = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", LogCode + "TBServiceTimeDeliveryValue", "");
                    req.ParamWaybillCloudPrintApplyNewRequest += ",\"product_code\":\"" + value + "\"";
                    req.ParamWaybillCloudPrintApplyNewRequest += ",\"customer_code\":\"" + customerCode + "\"";
                }


            }


            // Closes the outer object opened with cp_code. The optional SF keys must be appended
            // before this line.
            req.ParamWaybillCloudPrintApplyNewRequest += "}";

            // A null response is handled by the final else branch, which sets a generic error.
            CainiaoWaybillIiGetResponse rsp = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiGet(req, shopId);

            if (rsp != null)
            {
                #region 获取面单返回值
                // Each module overwrites the order fields and is saved separately. With several
                // modules, the last one's waybill number is what the split record,
                // logistics-number list and encrypted data below receive.
                if (rsp.Modules != null && rsp.Modules.Count > 0)
                {
                    foreach (var module in rsp.Modules)
                    {
                        string consolidation_Name = string.Empty; string consolidation_code = string.Empty; string sortation_Name = string.Empty;
                        string route_code = string.Empty; string origin_name = string.Empty; string origin_code = string.Empty;
                        string encryptedData = string.Empty; string signature = string.Empty; string templateURL = string.Empty; string ver = string.Empty;
                        // PrintData is parsed once. Its text decides between reading the
                        // encryption fields and reading data.routingInfo, so one group of fields
                        // always stays empty.
                        JObject obj = (JObject)JsonConvert.DeserializeObject(module.PrintData);
                        // In the encrypted case, ShortAddress, RouteCode and the package center
                        // fields end up empty. In the routing case, EncryptedData, Signature,
                        // TemplateUrl and Ver end up empty.
                        if (module.PrintData.Contains("encryptedData"))
                        {
                            if (obj != null)
                            {
                                JValue encryptedData_value = (JValue)obj["encryptedData"];
                                if (encryptedData_value != null)
                                {
                                    encryptedData = DataConvert.ToString(encryptedData_value.Value);
                                }
                                JValue signature_value = (JValue)obj["signature"];
                                if (signature_value != null)
                                {
                                    signature = DataConvert.ToString(signature_value.Value);
                                }
                                JValue templateURL_value = (JValue)obj["templateURL"];
                                if (templateURL_value != null)
                                {
                                    templateURL = DataConvert.ToString(templateURL_value.Value);
                                }
                                JValue ver_value = (JValue)obj["ver"];
                                if (ver_value != null)
                                {
                                    ver = DataConvert.ToString(ver_value.Value);
                                }
                            }
                        }
                        else
                        {
                            if (obj != null)
                            {
                                JValue consolidation_Name_value = (JValue)obj["data"]["routingInfo"]["consolidation"]["name"];
                                if (consolidation_Name_value != null)
                                {
                                    consolidation_Name = DataConvert.ToString(consolidation_Name_value.Value);
                                }
                                JValue consolidation_code_value = (JValue)obj["data"]["routingInfo"]["consolidation"]["code"];
                                if (consolidation_code_value != null)
                                {
                                    consolidation_code = DataConvert.ToString(consolidation_code_value.Value);
                                }
                                JValue origin_name_value = (JValue)obj["data"]["routingInfo"]["origin"]["name"];
                                if (origin_name_value != null)
                                {
                                    origin_name = DataConvert.ToString(origin_name_value.Value);
                                }
                                JValue origin_code_value = (JValue)obj["data"]["routingInfo"]["origin"]["code"];
                                if (origin_code_value != null)
                                {
                                    origin_code = DataConvert.ToString(origin_code_value.Value);
                                }
                                JValue sortation_Name_value = (JValue)obj["data"]["routingInfo"]["sortation"]["name"];
                                if (sortation_Name_value != null)
                                {
                                    sortation_Name = DataConvert.ToString(sortation_Name_value.Value);
                                }
                                JValue route_code_value = (JValue)obj["data"]["routingInfo"]["routeCode"];
                                if (route_code_value != null)
                                {
                                    route_code = DataConvert.ToString(route_code_value.Value);
                                }
                            }
                        }
                        // KY orders take the parent waybill code; all others take the module's own
                        // waybill code.
                        if (PrintCommonPresenter.CheckKY(order.Logisticscompany))
                        {
                            order.Logisticsno = module.ParentWaybillCode;
                        }
                        else
                        {
                            order.Logisticsno = module.WaybillCode;
                        }
                        order.EncryptedData = encryptedData;
                        order.Signature = signature;
                        order.TemplateUrl = templateURL;
                        order.Ver = ver;
                        order.ShortAddress = sortation_Name;
                        order.RouteCode = route_code;
                        order.SellShopName = op.SellShopName;
                        // Both destination fields receive the same province + city text taken from
                        // op.
                        order.HTKYDestAddress = op.Province + op.City;
                        order.STODesteAddress = op.Province + op.City;
                        order.PackageCenterCode = consolidation_code;
                        order.PackageCenterName = consolidation_Name;
                        // IsPackage 1 and the cleared ErrorMsg mark the order as successfully
                        // re-issued.
                        order.IsPackage = 1;
                        order.ErrorMsg = "";
                        order.KcSaleCheckInCode = route_code;
                        // Stored as "code,name", for example consolidation code C1 and name N1
                        // give "C1,N1".
                        order.KcSaleCheckCode = consolidation_code + "," + consolidation_Name;
                        IList<Bill_orders> updOrders = new List<Bill_orders>();
                        updOrders.Add(order);
                        // Each module is saved immediately as a one-element list, before the split
                        // record is written.
                        _service.UpdateOrderLogisticNo(sysId, updOrders);
                        Log.WriteLog("重新获取面单号接口正确,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                        Log.WriteLog("重新获取面单号接口正确,返回参数为：" + rsp.Body);

                    }


                    #region 拆单打印

                    // Same value as the suffix cou + 1 used in trade_order_list. Storing it as
                    // PrintIndex raises the sum the next call computes: records 1 and 2 give
                    // suffix 4, which is stored as 4.
                    int splitprintindex = cou + 1;

                    Bill_SplitRecord splitRecord = _splitRecordService.GetSplitRecord(order.Ordercode, order.Logisticsno, "CN");

                    // A record is inserted only when none exists for this order and waybill. An
                    // existing record keeps its earlier PrintIndex.
                    if (splitRecord == null)
                    {
                        splitRecord = new Bill_SplitRecord();
                        splitRecord.OrderCode = order.Ordercode;
                        splitRecord.WaybillCode = order.Logisticsno;
                        splitRecord.PrintType = "CN";
                        splitRecord.IsSplitPrinted = 1;
                        splitRecord.PrintIndex = splitprintindex;
                        splitRecord.CreateTime = DateTime.Now;
                        _splitRecordService.InsertOrUpdate(splitRecord);
                    }
                    #endregion
                    #region 生成一单运单号

                    // The waybill count is recorded once per successful response, not once per
                    // module.
                    PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "淘宝菜鸟接口", 1);
                    var lognum = _service.GetLogisticsNoCount(order.Ordercode,sysId);
                    if (lognum != null)
                    {
                        // An empty stored list is rebuilt from the pre-call number plus the new
                        // one: old "A" and new "B" give "A,B". A non-empty list such as "A,B" just
                        // gains ",C".
                        if (string.IsNullOrEmpty(lognum.LogisticsNo))
                        {
                            lognum.LogisticsNo = logisticsno + "," + order.Logisticsno;
                            lognum.Modifytime = DateTime.Now;
                        }
                        else
                        {
                            lognum.LogisticsNo = lognum.LogisticsNo + "," + order.Logisticsno;
                            lognum.Modifytime = DateTime.Now;
                        }
                    }
                    else
                    {
                        // With no stored record, a new one is created holding "old,new". If the
                        // order had no previous number, this starts with a comma.
                        lognum = new Bill_LogisticsNoCounts();
                        lognum.ShopId = order.Shopid;
                        lognum.OrderCode = order.Ordercode;
                        lognum.LogisticsNo = logisticsno + "," + order.Logisticsno;
                        lognum.Modifytime = DateTime.Now;
                    }
                    _service.InsertOrUpdateLogisticNoCount(lognum,sysId);
                    #endregion
                    #region 保存加密数据
                    // The encrypted print data is saved under the new waybill number, even when
                    // the routing-info path left it empty.
                    Bill_SplitEncryptedDatas encrptData = new Bill_SplitEncryptedDatas();
                    encrptData.LogisticsNo = order.Logisticsno;
                    encrptData.EncryptedData = order.EncryptedData;
                    encrptData.Signature = order.Signature;
                    encrptData.Ver = order.Ver;
                    encrptData.Modifytime = DateTime.Now;
                    _service.InsertSplitEncryptedData(encrptData);
                    #endregion

                }
                else
                {
                    // An empty module list leaves Logisticsno unchanged and only sets ErrorMsg,
                    // adding SubErrMsg when the API supplied one. The request is logged for
                    // diagnosis.
                    if (string.IsNullOrEmpty(rsp.SubErrMsg))
                    {
                        order.ErrorMsg = "重新获取失败";
                    }
                    else
                    {
                        order.ErrorMsg = "重新获取失败,原因：" + rsp.SubErrMsg;
                    }
                    Log.WriteLog("重新获取面单号接口错误,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                    Log.WriteLog("重新获取面单号接口错误：" + rsp.SubErrMsg);

                }
                #endregion
            }
            else
            {
                // No response at all gives the generic failure message. No service writes happen
                // on this path.
                order.ErrorMsg = "重新获取失败";
                Log.WriteLog("重新获取面单号接口错误,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                Log.WriteLog("重新获取面单号接口错误：");

            }

            // The same order instance is returned, changed in place, whether the call succeeded or
            // failed.
            return order;
        }

       /// <summary>
       /// Replaces the shared dictionary rather than clearing it. It should be called before a
       /// batch so counts from an earlier batch do not carry over.
       /// </summary>
       public void reSetordercodeAndNumDic()
        {
            ordercodeAndNumDic = new Dictionary<string, int>();
        }

        /// <summary>
        /// Two passes over the groups: the first registers each group's first order code with 0,
        /// and the second calls the overload with the shared dictionary. Every key therefore exists
        /// before any overload runs.
        /// </summary>
        public void GetLogisticsSplitID(IList<IList<Bill_orders>> orders, bool isJoin, int shopID, bool isFenxiao, int sysId, Dictionary<string, bool> isPrintedDic)
        {
            foreach (var mdlistli in orders)
            {
                var calMD = new Bill_orders();
                // A null or empty group falls back to a new blank order instead of being skipped.
                if (mdlistli != null && mdlistli.Count > 0)
                {
                    calMD = mdlistli[0];
                }
                // ContainsKey keeps counts already in the dictionary from earlier calls, and a
                // repeated order code within the batch is added only once.
                if (calMD != null && !ordercodeAndNumDic.ContainsKey(calMD.Ordercode))
                {
                    ordercodeAndNumDic.Add(calMD.Ordercode, 0);
                }

            }
            foreach (var mdlistli in orders)
            {
                var calMD = new Bill_orders();
                if (mdlistli != null && mdlistli.Count > 0)
                {
                    calMD = mdlistli[0];
                }
                // The overload receives the group's first order and its OrderCodes, together with
                // isPrintedDic and the shared dictionary.
                GetLogisticsSplitID(calMD, isJoin, shopID, calMD.OrderCodes, isFenxiao, sysId, isPrintedDic,
                    ordercodeAndNumDic);
            }
        }

    }
}
