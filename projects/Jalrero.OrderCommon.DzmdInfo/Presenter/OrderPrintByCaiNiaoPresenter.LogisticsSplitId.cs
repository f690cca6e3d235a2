/*
 * Requests a Cainiao cloud-print waybill number for one split order package, then writes the
 * result back onto the order and into several stores. GetLogisticsSplitID gathers sender,
 * recipient and carrier settings from GetOrderParas, the shop record and user config. It builds
 * the request JSON by string concatenation, using GetOAIDJson, GetTownJson and EscapeJsonValue for
 * fragments and escaped values. Each returned module's print data is read either as an encrypted
 * payload or as plain routing fields, and the result is saved to the order, the waybill counter,
 * the per-order number history and the encrypted-data table, with an extra save for two Pinduoduo
 * platform ids. The remaining members open two settings dialogs and forward a template lookup to
 * the service.
 */
using Autofac;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.CpInfo;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity.TMS;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Jalrero.OrderCommon.DzmdInfo.View;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.Sdk.Tms.Request;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IControl;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.TBInterface;
using Renrafen.ToolBox.Tool.TBInterface.ApiMessEntity.KingDeeERP;
using RenrafenPrintExpress;
using RenrafenPrintExpress.BaoWangPrintEntity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Top.Api.Response;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public partial class OrderPrintByCaiNiaoPresenter
        : IOrderPrintByCaiNiaoPresenter
    {
        private static readonly object _lockobj = new object();
     
        /// <summary>
        /// 获取拆分后的当前订单单号以及修改订单
        /// </summary>
        /// <param name="order">订单实体类</param>
        /// <param name="isJoin">是否是加密面单</param>
        /// <param name="shopID">店铺ID</param>
        /// <param name="ordercodes">订单下的商品编码 【格式 商品code，商品code】</param>
        /// <param name="isFenxiao">是否是分销订单</param>
        /// <param name="sysId">平台ID</param>
        /// <param name="isPrintedDic">是否打印字典</param>
        /// <param name="ordercodeAndNumDic">订单修改序号字典</param>
        /// <returns></returns>
        public Bill_orders GetLogisticsSplitID(Bill_orders order, bool isJoin, int shopID, string ordercodes, bool isFenxiao, int sysId, Dictionary<string, bool> isPrintedDic, Dictionary<string, int> ordercodeAndNumDic)
        {
            // Sender and recipient parts start as empty strings, so any missing source field is
            // sent as an empty JSON string rather than left out of the request.
            string smallSender = string.Empty;//寄件省
            string senderCity = string.Empty;//寄件市
            string senderDistrict = string.Empty;//寄件区
            string senderDetail = string.Empty;//寄件详细地址
            string sendName = string.Empty;//寄件人姓名
            string toAddress = string.Empty;//收件人详细地址
            string toName = string.Empty;//收件人姓名
            string toProvince = string.Empty;//收件人省
            string toCity = string.Empty;//收件人市
            string toArea = string.Empty;//收件人区
            string toDetail = string.Empty;//收件人Join详细地址
            // The number held before this call is kept because order.Logisticsno is overwritten
            // with the new waybill number below. A history record created for the first time needs
            // the old number so it can list both.
            string oldLogisticsNo = order.Logisticsno;
            // Each comma-separated entry counts as one item, so "A1,A2,A3" sends count "3". Split
            // always returns at least one element, so an empty string still gives a count of "1".
            string[] strOrdercode = ordercodes.Split(',');
            // GetOrderParas supplies the carrier code, delivery address, item name, phones,
            // recipient region and source channel used throughout. objCode keeps the raw code and
            // cpCode is its mapped form. The SF blocks test cpCode, and inside them objCode tells
            // "SF" apart from "SFKY".
            OrderParasViewEntity orderPara = GetOrderParas(order, shopID, ordercodes, sysId, isFenxiao);
            string objCode = orderPara.CpCode;
            // cpCode fills "cp_code", selects the shop template URL and decides whether the SF
            // extras are added. objCode drives the service fragment, the fallback template and the
            // config keys.
            string cpCode = PrintCommonService.GetCPCodeByBrandCode(orderPara.CpCode);
            Bill_delivery delivery = orderPara.DeliveryAddress;
            if (delivery != null)
            {
                smallSender = string.IsNullOrEmpty(delivery.Province) ? string.Empty : GetConvertStr(delivery.Province);
                senderCity = string.IsNullOrEmpty(delivery.City) ? string.Empty : GetConvertStr(delivery.City);
                senderDistrict = string.IsNullOrEmpty(delivery.District) ? string.Empty : GetConvertStr(delivery.District);
                senderDetail = string.IsNullOrEmpty(delivery.Streetaddress) ? string.Empty : GetConvertStr(delivery.Streetaddress);
                sendName = GetConvertStr(delivery.Contact);
            }
            if (order != null)
            {
                toAddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : GetConvertStr(order.Receiverstreetaddress);
                toName = string.IsNullOrEmpty(order.Receivername) ? string.Empty : GetConvertStr(order.Receivername);
                toProvince = string.IsNullOrEmpty(order.JoinProvince) ? string.Empty : GetConvertStr(order.JoinProvince);
                toCity = string.IsNullOrEmpty(order.JoinCity) ? string.Empty : GetConvertStr(order.JoinCity);
                toArea = string.IsNullOrEmpty(order.JoinArea) ? string.Empty : GetConvertStr(order.JoinArea);
                toDetail = string.IsNullOrEmpty(order.JoinDetailAddress) ? string.Empty : GetConvertStr(order.JoinDetailAddress);
            }

            // A fixed item name is used when the parameters give none, so package_info.items never
            // carries an empty name.
            if (string.IsNullOrEmpty(orderPara.ItemName))
            {
                orderPara.ItemName = "星辰商品";
            }
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopID);

            // For shops whose Appkey equals either of these two keys, user_id in the request
            // becomes the shop's UserId instead of the value from GetOrderParas.
            if (shop.Appkey == "YOUR_TAOBAO_APP_KEY_1" || shop.Appkey == "YOUR_TAOBAO_APP_KEY_2")
            {
                orderPara.User_id = Convert.ToString(shop.UserId);
            }
            // The template from GetbzUrl for this shop and carrier takes priority. GetUrl(objCode)
            // is used only when that result is null or empty.
            string templateUrl = GetbzUrl(shopID, cpCode);

            if (string.IsNullOrEmpty(templateUrl))
                templateUrl = GetUrl(objCode);
            // three_pl_timing is sent as "true" only when ThreePLTiming is 1, and as "false" for
            // any other value. The flag is written only in the Tmall delivery branch.
            string threePLTiming = string.Empty;
            if (order.ThreePLTiming == 1)
                threePLTiming = "true";
            else
                threePLTiming = "false";
            Top.Api.Request.CainiaoWaybillIiGetRequest req = new Top.Api.Request.CainiaoWaybillIiGetRequest();
            // The request body is built as raw JSON text. This opening brace is closed by the
            // single "}" appended after all branches, and each fragment in between starts or ends
            // with a comma so the pieces join into one object.
            req.ParamWaybillCloudPrintApplyNewRequest = "{\"cp_code\":\"" + cpCode + "\",";
            // With isJoin, the sender address comes from the order's Join province, city, area and
            // detail fields. The phone and name still come from the parameters and the delivery
            // contact.
            if (isJoin)
            {
                req.ParamWaybillCloudPrintApplyNewRequest += "\"sender\":{\"address\":{\"city\":\"" + toCity + "\",\"detail\":\"" + toDetail + "\",\"district\":\"" + toArea + "\",\"province\":\"" + toProvince + "\"},\"mobile\":\"" + orderPara.SendPhone + "\",\"name\":\"" + sendName + "\"},";
            }
            else
            {
                req.ParamWaybillCloudPrintApplyNewRequest += "\"sender\":{\"address\":{\"city\":\"" + senderCity + "\",\"detail\":\"" + senderDetail + "\",\"district\":\"" + senderDistrict + "\",\"province\":\"" + smallSender + "\"},\"mobile\":\"" + orderPara.SendPhone + "\",\"name\":\"" + sendName + "\"},";
            }
            // Each fragment is either empty or begins with a comma. The first goes straight after
            // the recipient name and the second after the address province.
            string json = GetOAIDJson(order);
            string townJson = GetTownJson(order);

            // itemName is a local copy, so the SF branch can replace it with the fixed name
            // without changing orderPara.ItemName.
            string itemName = orderPara.ItemName;
            string memo = string.Empty;
            // For SF, the goods description comes from the product name. memo starts with a comma
            // because it is appended right after the items array inside package_info.
            if (cpCode == "SF")
            {
                itemName = "星辰商品";
                // Product names longer than 20 characters are cut to their first 19, and the
                // shortened text is written back to order.Productname.
                if (order.Productname.Length > 20) { order.Productname = order.Productname.Substring(0, 19); }
                memo = ",\"goods_description\":\"" + EscapeJsonValue(order.Productname) + "\"";
                // SFKY also sends package length, width and height. Each is read from user config
                // under a key prefixed with objCode, for example "SFKYTBServiceLength", and is
                // placed in the JSON as a string.
                if (objCode == "SFKY")
                {
                    string TBServicelength = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", objCode + "TBServiceLength", "");
                    string TBServicewidth = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", objCode + "TBServiceWidth", "");
                    string TBServiceheigth = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", objCode + "TBServiceHeigth", "");
                    memo += ",\"length\":\"" + TBServicelength + "\",\"width\":\"" + TBServicewidth + "\",\"height\":\"" + TBServiceheigth + "\"";
                }
            }
            // Three shapes of trade_order_info_dtos follow. In each, the GetService text sits
            // between the opening brace and ",\"object_id\"", so it must consist of bare JSON
            // members with no braces and no trailing comma. All shapes use Ordercode as object_id
            // and the split entry count as the items count.
            if (order.TmallDelivery == 1)//天猫代送
            {
                // Tmall delivery lists Ordercode as the trade order and uses SplitOrderCode as the
                // package id. It is the only shape that sends three_pl_timing.
                req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_info_dtos\":[{" + PrintCommonPresenter.GetService(objCode, order.Payment, order.Payacounttype, sysId) + ",\"object_id\":\"" + order.Ordercode + "\",\"order_info\":{\"order_channels_type\":\"" + orderPara.SourceFrom.Trim() + "\",\"trade_order_list\":[\"" + order.Ordercode + "\"]},\"package_info\":{\"id\":\"" + order.SplitOrderCode + "\",\"items\":[{\"count\":\"" + strOrdercode.Length.ToString() + "\",\"name\":\"" + EscapeJsonValue(itemName) + "\"}]" + memo + "},\"recipient\":{\"address\":{\"city\":\"" + EscapeJsonValue(orderPara.City) + "\",\"detail\":\"" + ConvertJsons(toAddress) + "\",\"district\":\"" + EscapeJsonValue(orderPara.Area) + "\",\"province\":\"" + EscapeJsonValue(orderPara.Province) + "\"" + townJson + "},\"mobile\":\"" + EscapeJsonValue(orderPara.ConsigneePhone) + "\",\"name\":\"" + toName + "\"" + json + "},\"template_url\":\"" + templateUrl + "\",\"user_id\":\"" + orderPara.User_id + "\"}],\"three_pl_timing\":\"" + threePLTiming + "\",\"need_encrypt\":true";
            }
            else
            {
                // For orders whose company passes CheckKY, the trade order is SplitOrderCode when
                // IsSplitNew is set and Ordercode otherwise. package_info carries
                // total_packages_count from SplitNums and id from SplitPackageId.
                if (PrintCommonPresenter.CheckKY(order.Logisticscompany, true))
                {
                    string objectid = string.Empty;
                    if (order.IsSplitNew)
                    {
                        objectid = order.SplitOrderCode;
                    }
                    else
                    {
                        objectid = order.Ordercode;
                    }
                    req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_info_dtos\":[{" + PrintCommonPresenter.GetService(objCode, order.Payment, order.Payacounttype, sysId) + ",\"object_id\":\"" + order.Ordercode + "\",\"order_info\":{\"order_channels_type\":\"" + orderPara.SourceFrom.Trim() + "\",\"trade_order_list\":[\"" + objectid + "\"]},\"package_info\":{\"total_packages_count\":\"" + order.SplitNums.ToString() + "\",\"id\":\"" + order.SplitPackageId.ToString() + "\",\"items\":[{\"count\":\"" + strOrdercode.Length.ToString() + "\",\"name\":\"" + EscapeJsonValue(itemName) + "\"}]" + memo + "},\"recipient\":{\"address\":{\"city\":\"" + EscapeJsonValue(orderPara.City) + "\",\"detail\":\"" + ConvertJsons(toAddress) + "\",\"district\":\"" + EscapeJsonValue(orderPara.Area) + "\",\"province\":\"" + EscapeJsonValue(orderPara.Province) + "\"" + townJson + "},\"mobile\":\"" + EscapeJsonValue(orderPara.ConsigneePhone) + "\",\"name\":\"" + toName + "\"" + json + "},\"template_url\":\"" + templateUrl + "\",\"user_id\":\"" + orderPara.User_id + "\"}],\"need_encrypt\":true";
                }
                else
                {
                    // Any other order lists SplitOrderCode as the trade order and sends no package
                    // id or package count.
                    req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_info_dtos\":[{" + PrintCommonPresenter.GetService(objCode, order.Payment, order.Payacounttype, sysId) + ",\"object_id\":\"" + order.Ordercode + "\",\"order_info\":{\"order_channels_type\":\"" + orderPara.SourceFrom.Trim() + "\",\"trade_order_list\":[\"" + order.SplitOrderCode + "\"]},\"package_info\":{\"items\":[{\"count\":\"" + strOrdercode.Length.ToString() + "\",\"name\":\"" + EscapeJsonValue(itemName) + "\"}]" + memo + "},\"recipient\":{\"address\":{\"city\":\"" + EscapeJsonValue(orderPara.City) + "\",\"detail\":\"" + ConvertJsons(toAddress) + "\",\"district\":\"" + EscapeJsonValue(orderPara.Area) + "\",\"province\":\"" + EscapeJsonValue(orderPara.Province) + "\"" + townJson + "},\"mobile\":\"" + EscapeJsonValue(orderPara.ConsigneePhone) + "\",\"name\":\"" + toName + "\"" + json + "},\"template_url\":\"" + templateUrl + "\",\"user_id\":\"" + orderPara.User_id + "\"}],\"need_encrypt\":true";
                }
            }


            // SF requests add top-level fields after trade_order_info_dtos: brand_code always, and
            // product_code and customer_code depending on objCode.
            if (cpCode == "SF")
            {
                // brand_code is read from a key built on cpCode, for example
                // "SFCNWayBillBrandCodeValue". monthcode is read here but is only sent by the
                // branches below.
                string brandcode = ToolServer.ConfigData.GetUserConfig("AppConfig", "CNWayBillBrandCode", cpCode + "CNWayBillBrandCodeValue", "");
                string monthcode = ToolServer.ConfigData.GetUserConfig("AppConfig", "CNWayBillMonthCode", cpCode + "CNWayBillMonthCodeValue", "");
                req.ParamWaybillCloudPrintApplyNewRequest += ",\"brand_code\":\"" + brandcode + "\"";

                if (objCode == "SF")
                {
                    // Only pay types 2 and 3 add the monthly customer_code and extra_info, and
                    // payMethod is written as a JSON number, not a string. For "SF" the key is
                    // "SFKDNPayTypeValue", and any other converted value sends neither field.
                    int KDNPayType = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNPayType", objCode + "KDNPayTypeValue", ""));
                    if (KDNPayType == 2 || KDNPayType == 3)
                    {
                        req.ParamWaybillCloudPrintApplyNewRequest += ",\"customer_code\":\"" + monthcode + "\",\"extra_info\": {\"payMethod\":" + KDNPayType.ToString() + "}";
                    }
                    string KDNShipType = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNShipType", objCode + "KDNShipTypeValue", "");
                    req.ParamWaybillCloudPrintApplyNewRequest += ",\"product_code\":\"" + KDNShipType + "\"";
                }
                else if (objCode == "SFKY")
                {
                    // SFKY always sends customer_code, without the pay-type check used for SF, and
                    // takes product_code from its own TBService setting.
                    string TBServiceTimeDelivery = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", objCode + "TBServiceTimeDeliveryValue", "");
                    req.ParamWaybillCloudPrintApplyNewRequest += ",\"product_code\":\"" + TBServiceTimeDelivery + "\"";
                    req.ParamWaybillCloudPrintApplyNewRequest += ",\"customer_code\":\"" + monthcode + "\"";
                }
            }
            req.ParamWaybillCloudPrintApplyNewRequest += "}";

            // A null response and an empty Modules list lead to different error texts. Only the
            // empty-list case includes SubErrMsg.
            CainiaoWaybillIiGetResponse response = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiGet(req, shopID);
            if (response != null)
            {
                IList<CainiaoWaybillIiGetResponse.WaybillCloudPrintResponseDomain> list = response.Modules;
                if (list != null && list.Count > 0)
                {
                    // Every module repeats the full write-back and all the saves. With several
                    // modules, each number is stored, and the returned order holds the values from
                    // the last one.
                    foreach (CainiaoWaybillIiGetResponse.WaybillCloudPrintResponseDomain print in list)
                    {
                        string LogisticsSNo = string.Empty;
                        string LogisticsNoWLCode = string.Empty;
                        string LogisticsNoWLBMCode = string.Empty;
                        string LogisticsNoWLRTCode = string.Empty;
                        string LogisticsNoFLCode = string.Empty;
                        string LogisticsNoFLMCCode = string.Empty;
                        string LogisticsNoFLMCName = string.Empty;
                        string LogisticsNoWLXWCode = string.Empty;
                        string LogisticsNoFLRTName = string.Empty;
                        string EncryptedData = string.Empty;
                        string Signature = string.Empty;
                        string TemplateURL = string.Empty;
                        string Ver = string.Empty;
                        // Each branch leaves the other branch's variables empty. The order fields
                        // they feed are therefore cleared, not kept from an earlier print.
                        JObject data = (JObject)JsonConvert.DeserializeObject(print.PrintData);

                        // The branch is chosen by a substring test on the raw print data, not by
                        // checking the parsed keys. A key missing from the parsed object leaves
                        // its value empty.
                        if (print.PrintData.Contains("encryptedData"))
                        {
                            if (data != null)
                            {
                                JValue envalue = (JValue)data["encryptedData"];
                                if (envalue != null)
                                {
                                    EncryptedData = DataConvert.ToString(envalue.Value);
                                }
                                JValue signenvalue = (JValue)data["signature"];
                                if (signenvalue != null)
                                {
                                    Signature = DataConvert.ToString(signenvalue.Value);
                                }
                                JValue templvalue = (JValue)data["templateURL"];
                                if (templvalue != null)
                                {
                                    TemplateURL = DataConvert.ToString(templvalue.Value);
                                }
                                JValue vervalue = (JValue)data["ver"];
                                if (vervalue != null)
                                {
                                    Ver = DataConvert.ToString(vervalue.Value);
                                }
                            }
                        }
                        else
                        {
                            if (data != null)
                            {
                                // Variable names do not match their sources. Consolidation name
                                // and code become PackageCenterName and PackageCenterCode, origin
                                // name and code become ShippingBranchName and ShippingBranchCode,
                                // and sortation name becomes ShortAddress.
                                JValue valuewlMCName = (JValue)data.SelectToken("data.routingInfo.consolidation.name");
                                if (valuewlMCName != null)
                                {
                                    LogisticsSNo = DataConvert.ToString(valuewlMCName.Value);
                                }
                                JValue valuewlRTCode = (JValue)data.SelectToken("data.routingInfo.consolidation.code");
                                if (valuewlRTCode != null)
                                {
                                    LogisticsNoWLCode = DataConvert.ToString(valuewlRTCode.Value);
                                }
                                JValue valuewlCode = (JValue)data.SelectToken("data.routingInfo.origin.name");
                                if (valuewlCode != null)
                                {
                                    LogisticsNoWLBMCode = DataConvert.ToString(valuewlCode.Value);
                                }
                                JValue valuewlBMCode = (JValue)data.SelectToken("data.routingInfo.origin.code");
                                if (valuewlBMCode != null)
                                {
                                    LogisticsNoWLRTCode = DataConvert.ToString(valuewlBMCode.Value);
                                }
                                JValue valueflrtname = (JValue)data.SelectToken("data.routingInfo.sortation.name");
                                if (valueflrtname != null)
                                {
                                    LogisticsNoFLCode = DataConvert.ToString(valueflrtname.Value);
                                }
                                // routeCode feeds both RouteCode and KcSaleCheckInCode.
                                // shippingOption code and title become ShippingCode and
                                // ShippingTitle.
                                JValue valuerouteCode = (JValue)data["data"]["routingInfo"]["routeCode"];
                                if (valuerouteCode != null)
                                {
                                    LogisticsNoFLMCCode = DataConvert.ToString(valuerouteCode.Value);
                                }
                                JValue valueshippingcode = (JValue)data["data"]["shippingOption"]["code"];
                                if (valueshippingcode != null)
                                {
                                    LogisticsNoFLMCName = DataConvert.ToString(valueshippingcode.Value);
                                }
                                JValue valueshippingservice;
                                // The catch discards any exception from this lookup, leaving
                                // LogisticsNoWLXWCode and so ShippingService empty.
                                try
                                {
                                    valueshippingservice = (JValue)data["data"]["shippingOption"]["services"]["SVC-PROMISE-DELIVERY"]["promise-type"];
                                    if (valueshippingservice != null)
                                    {
                                        LogisticsNoWLXWCode = DataConvert.ToString(valueshippingservice.Value);
                                    }
                                }
                                catch (Exception) { }
                                JValue valueshippingtitle = (JValue)data["data"]["shippingOption"]["title"];
                                if (valueshippingtitle != null)
                                {
                                    LogisticsNoFLRTName = DataConvert.ToString(valueshippingtitle.Value);
                                }
                            }
                        }

                        // CheckKY orders take the parent waybill code, and every other order takes
                        // the plain waybill code. The same test chose the request shape above.
                        if (PrintCommonPresenter.CheckKY(order.Logisticscompany, true))
                        {
                            order.Logisticsno = print.ParentWaybillCode;
                        }
                        else
                        {
                            order.Logisticsno = print.WaybillCode;
                        }
                        order.EncryptedData = EncryptedData;
                        order.Signature = Signature;
                        order.TemplateUrl = TemplateURL;
                        order.Ver = Ver;
                        order.ShortAddress = LogisticsNoFLCode;
                        order.RouteCode = LogisticsNoFLMCCode;
                        order.KcSaleCheckInCode = LogisticsNoFLMCCode;
                        order.SellShopName = orderPara.SellShopName;
                        // Both destination address fields get province followed by city, joined
                        // with no separator.
                        order.HTKYDestAddress = orderPara.Province + orderPara.City;
                        order.STODesteAddress = orderPara.Province + orderPara.City;
                        order.PackageCenterCode = LogisticsNoWLCode;
                        order.PackageCenterName = LogisticsSNo;
                        // IsPackage is reset to 0 and ErrorMsg is cleared, so a successful retry
                        // removes an earlier failure text.
                        order.IsPackage = 0;
                        order.ShippingBranchName = LogisticsNoWLBMCode;
                        order.ShippingBranchCode = LogisticsNoWLRTCode;
                        order.CN_ShopID = shopID;
                        order.PrintedShopId = shopID;
                        order.CN_IsJoin = isJoin;
                        order.CN_IsFenxiao = isFenxiao;
                        order.ErrorMsg = "";
                        order.ShippingCode = LogisticsNoFLMCName;
                        order.ShippingService = LogisticsNoWLXWCode;
                        order.ShippingTitle = LogisticsNoFLRTName;
                        // The printed flag is set only for orders not marked IsCaiNiaoPrint. For
                        // those orders it is left unchanged.
                        if (!order.IsCaiNiaoPrint)
                        {
                            order.Islogisticsprinted = 1;
                        }

                        // The service takes a list, so the single order is wrapped in one. The
                        // counter call then records one waybill under the given source label.
                        List<Bill_orders> orders = new List<Bill_orders>();
                        orders.Add(order);
                        _service.UpdateOrderLogisticNo(sysId, orders);
                        PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "淘宝菜鸟接口", 1);
                        // The per-order number history is a comma-joined string. An existing
                        // record gets "," plus the new number appended only when IndexOf does not
                        // find that number as a substring.
                        Bill_LogisticsNoCounts counts = _service.GetLogisticsNoCount(order.Ordercode, sysId);
                        if (counts != null)
                        {
                            if (counts.LogisticsNo.IndexOf(order.Logisticsno) < 0)
                            {
                                counts.LogisticsNo += "," + order.Logisticsno;
                            }
                        }
                        else
                        {
                            // A new record lists the number held before the call and the new one,
                            // so old "A100" and new "A200" give "A100,A200". With no earlier
                            // number it holds only the new one, and only new records get the
                            // current time.
                            counts = new Bill_LogisticsNoCounts();
                            counts.ShopId = order.Shopid;
                            counts.ShopName = order.SellShopName;
                            counts.OrderCode = order.Ordercode;
                            if (!string.IsNullOrEmpty(oldLogisticsNo))
                            {
                                if (counts.LogisticsNo.IndexOf(oldLogisticsNo) < 0)
                                {
                                    counts.LogisticsNo = oldLogisticsNo + "," + order.Logisticsno;
                                }
                            }
                            else
                            {
                                counts.LogisticsNo = order.Logisticsno;
                            }
                            counts.Modifytime = DateTime.Now;
                        }
                        _service.InsertOrUpdateLogisticNoCount(counts, sysId);
                        // The encrypted payload is stored against the waybill number. On the plain
                        // routing path, its data, signature and version fields are empty strings.
                        Bill_SplitEncryptedDatas data1 = new Bill_SplitEncryptedDatas();
                        data1.LogisticsNo = order.Logisticsno;
                        data1.EncryptedData = EncryptedData;
                        data1.Signature = Signature;
                        data1.Ver = Ver;
                        data1.Modifytime = DateTime.Now;
                        _service.InsertSplitEncryptedData(data1);

                        // For the two Pinduoduo platform ids, the number is also saved with full
                        // sender and recipient details. Tmall delivery orders use SplitOrderCode,
                        // CheckKY orders without IsSplitNew use Ordercode, and all others use
                        // SplitOrderCode.
                        if (sysId == (int)SysPlat.PinduoduoV3 || sysId == (int)SysPlat.PinduoduoV4)
                        {
                            string ordercode = string.Empty;
                            if (order.TmallDelivery == 1)
                            {
                                ordercode = order.SplitOrderCode;
                            }
                            else if (PrintCommonPresenter.CheckKY(order.Logisticscompany, true) && !order.IsSplitNew)
                            {
                                ordercode = order.Ordercode;
                            }
                            else
                            {
                                ordercode = order.SplitOrderCode;
                            }
                            // Order codes that contain "C" or "E" anywhere are skipped, so no
                            // number is saved for them. The sender name is converted again from
                            // delivery.Contact, or is empty when there is no delivery address.
                            if (!ordercode.Contains("C") && !ordercode.Contains("E"))
                            {
                                PrintCommonPresenter.SaveLogisticsNos(sysId, order.Logisticsno, order.Logisticscompanyid, delivery == null ? string.Empty : PrintCommonPresenter.GetConvertStr(delivery.Contact), orderPara.SendPhone, smallSender, senderCity, senderDistrict,
    senderDetail, PrintCommonPresenter.GetConvertStr(order.Receivername), orderPara.ConsigneePhone, orderPara.Province, orderPara.City, orderPara.Area, PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress), ordercode, order
        .Shopid, order.Postfee.ToString());
                            }
                        }
                    }
                    // Success is logged once, after all modules are processed, with the full
                    // request text and the raw response body.
                    Log.WriteLog("拆单获取面单号接口正确,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                    Log.WriteLog("拆单获取面单号接口正确,返回结果为：" + response.Body);
                }
                else
                {
                    // This branch handles a response with no modules, and SubErrMsg supplies the
                    // reason stored in ErrorMsg.
                    order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单拆单取号时出错：" + response.SubErrMsg;
                    Log.WriteLog("拆单获取面单号接口错误,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                    Log.WriteLog("拆单获取面单号接口错误：" + response.SubErrMsg);
                }
            }
            else
            {
                // A null response leaves the order unchanged apart from ErrorMsg.
                order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单拆单取号时出错：接口无返回";
                Log.WriteLog("拆单获取面单号接口错误,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                Log.WriteLog("拆单获取面单号接口错误：接口无返回");
            }
            // The caller gets back the same instance it passed in, changed in place. ErrorMsg is
            // empty after a processed module and holds the reason after a failed call.
            return order;
        }

        /// <summary>
        /// Opens the TMS account settings dialog modally. The call returns only after the dialog is
        /// closed.
        /// </summary>
        public void showSetView()
        {
            TMSAccountSetView.ShowDialog();
        }

        /// <summary>
        /// Opens the PddDZMDAccountView dialog modally, blocking until it closes.
        /// </summary>
        public void showNotPddSetView()
        {
            PddDZMDAccountView.ShowDialog();
        }

        /// <summary>
        /// Builds a recipient fragment naming the platform address identifier, but only when the
        /// receiver name, mobile, phone or street address contains "*". OAID is preferred over
        /// CAID. With neither identifier, or with no masked field, it returns an empty string and
        /// the request carries no identifier.
        /// </summary>
        public string GetOAIDJson(Bill_orders order)
        {
            string oaidJson = string.Empty;
            if (!string.IsNullOrEmpty(order.OAID)
                && (order.Receivername.Contains("*") || order.Receivermobile.Contains("*") || order.Receiverphone.Contains("*") || order.Receiverstreetaddress.Contains("*")))
            {
                oaidJson = string.Format(",\"oaid\":\"{0}\",\"tid\":\"{1}\"", EscapeJsonValue(order.OAID), EscapeJsonValue(order.Ordercode));
                // SysId 39 orders that have a TBOrderCode send that code as tid instead of
                // Ordercode. The CAID form always uses Ordercode.
                if (order.SysId == 39 && !string.IsNullOrEmpty(order.TBOrderCode))
                {
                    oaidJson = string.Format(",\"oaid\":\"{0}\",\"tid\":\"{1}\"", EscapeJsonValue(order.OAID), EscapeJsonValue(order.TBOrderCode));
                }
            }
            else if (!string.IsNullOrEmpty(order.CAID)
                && (order.Receivername.Contains("*") || order.Receivermobile.Contains("*") || order.Receiverphone.Contains("*") || order.Receiverstreetaddress.Contains("*")))
            {
                oaidJson = string.Format(",\"caid\":\"{0}\",\"tid\":\"{1}\"", EscapeJsonValue(order.CAID), EscapeJsonValue(order.Ordercode));
            }
            return oaidJson;
        }

        /// <summary>
        /// Returns a town member with a leading comma for a non-empty Town, and an empty string
        /// otherwise, so the address object gains a town field only when one is known.
        /// </summary>
        public string GetTownJson(Bill_orders order)
        {
            string townJson = string.Empty;
            if (!string.IsNullOrEmpty(order.Town))
            {
                townJson = string.Format(",\"town\":\"{0}\"", EscapeJsonValue(order.Town));
            }
            return townJson;
        }

        /// <summary>
        /// Uses Json.NET string escaping without the surrounding quotes. For example, a"b is first
        /// rendered as "a\"b", and cutting the outer quotes gives a\"b. Null is treated as empty
        /// and returns an empty string.
        /// </summary>
        private static string EscapeJsonValue(string value)
        {
            string quoted = JsonConvert.ToString(value ?? string.Empty);
            return quoted.Substring(1, quoted.Length - 2);
        }

        /// <summary>
        /// Passes the id straight to the service and returns its result without further checks.
        /// </summary>
        public Sys_shipTemplate GetTemplateByShipTemplateId(int shipTemplateId)
        {
            return _service.GetTemplateByShipTemplateId(shipTemplateId);
        }
    }
}
