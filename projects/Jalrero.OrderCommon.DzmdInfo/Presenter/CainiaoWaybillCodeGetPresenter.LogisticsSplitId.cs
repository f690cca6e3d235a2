/*
 * Requests a waybill number for one order or split package from the Cainiao cloud-print waybill
 * API and stores the result on the order and in several records. The request JSON is built by
 * string concatenation, with every text value passed through EscapeJsonValue. The sender address
 * comes from the order's join fields or the delivery address, depending on isJoin. The body takes
 * one of three shapes, chosen by TmallDelivery and by carrier names in the print template name.
 * Each returned module is parsed in encrypted or routing mode, copied onto the order, saved
 * through _service, and merged into the per-order list of logistics numbers.
 */
using System;
using System.Collections.Generic;

using System.Linq;

using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Tool;

using Renrafen.CommonUtil;

using Top.Api.Request;
using Top.Api.Response;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;

using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;

using Renrafen.ToolBox.DbEntity;



namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
   /// <summary>
    ///  获取菜鸟物流单号
    /// </summary>
    public partial class OrderPrintByCaiNiaoPresenter
    {
        /// <summary>
        /// Returns the same order instance that was passed in, changed in place. ErrorMsg is set to
        /// "失败" only when a response arrives with no modules. When the response is null, the order
        /// comes back without a new number and with ErrorMsg unchanged.
        /// </summary>
        public Bill_orders GetLogisticsSplitID(Bill_orders order, Boolean isJoin, int shopID, string ordercodes,Boolean isFenxiao,int sysId,Dictionary<string,bool> isPrintedDic,Dictionary<string,int> ordercodeAndNumDic)
        {

            string Province = string.Empty;
            string City = string.Empty;
            string Area = string.Empty;
            string Streetaddress = string.Empty;
            string Contact = string.Empty;
            string orderAddress = string.Empty;
            string orderReceiverName = string.Empty;
            string orderProvice = string.Empty;
            string orderCity = string.Empty;
            string orderDistrict = string.Empty;
            string orderDetailAddress = string.Empty;

            //原物流单号
            string OLogisticsno = order.Logisticsno;


            // Only the piece count is used, as the item count in package_info. For example,
            // "A,B,C" gives 3, and an empty string still gives one element, so a count of 1.
            string[] allordercodes = ordercodes.Split(',');



            // Only the exact text "false" turns encryption off here. Any other value, including
            // the default "true", goes on to the per-system list check below.
            string iscaiNiaoEncypt = ToolServer.ConfigData.GetUserConfig("AppConfig", "CNEncypt", "CNEncyptValue", "true");//获取是否需要加密的信息
            // Supplies the cp code, item name, phones, recipient region, user id, channel source
            // and shop name that are read later, plus the delivery address used as the default
            // sender.
            var orderParasViewEntity = GetOrderParas(order, shopID, ordercodes, sysId,isFenxiao);
            var bill_delivery = orderParasViewEntity.DeliveryAddress;
            if (bill_delivery != null)
            {
                // Each delivery field goes through GetConvertStr only when it is non-empty, and
                // otherwise stays empty. Contact is converted even when empty.
                Province = string.IsNullOrEmpty(bill_delivery.Province) ? string.Empty : PrintCommonPresenter.GetConvertStr(bill_delivery.Province);
                City = string.IsNullOrEmpty(bill_delivery.City) ? string.Empty : PrintCommonPresenter.GetConvertStr(bill_delivery.City);
                Area = string.IsNullOrEmpty(bill_delivery.District) ? string.Empty : PrintCommonPresenter.GetConvertStr(bill_delivery.District);
                Streetaddress = string.IsNullOrEmpty(bill_delivery.Streetaddress) ? string.Empty : PrintCommonPresenter.GetConvertStr(bill_delivery.Streetaddress);
                Contact = PrintCommonPresenter.GetConvertStr(bill_delivery.Contact);
            }
            if (order != null)
            {
                orderAddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress);
                orderReceiverName = string.IsNullOrEmpty(order.Receivername) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.Receivername);

                // These join fields become the sender address only when isJoin is true. Otherwise
                // they are read but not sent.
                orderProvice = string.IsNullOrEmpty(order.JoinProvince) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.JoinProvince);
                orderCity = string.IsNullOrEmpty(order.JoinCity) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.JoinCity);
                orderDistrict = string.IsNullOrEmpty(order.JoinArea) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.JoinArea);
                orderDetailAddress = string.IsNullOrEmpty(order.JoinDetailAddress) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.JoinDetailAddress);
            }
            //判断是否需要加密
            string needEncrypt = string.Empty;
            // needEncrypt is later inserted unquoted, so it must be exactly true or false to keep
            // the JSON valid. Example: with CNEncryptValue "12,34" and sysId 34, the loop matches
            // and the value is "true". With sysId 3 no entry matches exactly, so it is "false".
            if (iscaiNiaoEncypt != "false")
            {
                Boolean isencypt = false; //是否需要加密 true加密 fase 不需要加密
                string caintnaoEncryptValue = ToolServer.ConfigData.GetSysConfig("AppConfig", "CNEncrypt", "CNEncryptValue", "");//获取配置中需要加密的系统编号

                if (!string.IsNullOrEmpty(caintnaoEncryptValue))
                {
                    string[] datas = caintnaoEncryptValue.Split(',');
                    if (datas != null)
                    {
                        foreach (string num in datas)
                        {
                            if (num == sysId.ToString())
                            {
                                isencypt = true;
                                break;
                            }
                        }
                    }
                }
                if (isencypt)
                {
                    needEncrypt = "true";
                }
                else
                {
                    needEncrypt = "false";
                }
            }
            else
            {
                needEncrypt = "false";
            }

            // A fixed default name is used so that the items entry never carries an empty name.
            if (string.IsNullOrEmpty(orderParasViewEntity.ItemName))
            {
                orderParasViewEntity.ItemName = "Contoso商品";
            }

            Sys_shop shop = ToolServer.ShopData.GetShopById(shopID);

            // When the shop's app key equals this fixed string, the user_id sent in the request is
            // replaced by the shop's own UserId.
            if (shop.Appkey == "APP_KEY_PLACEHOLDER")
            {//从店铺的userid中获取
                orderParasViewEntity.User_id = shop.UserId.ToString();
            }


            //获取到打印模板URL


            //如果模板URL为空，则用已保存的打印机模板URl
            string urlNew = string.Empty;

            // The shop-specific template URL for the cp code is tried first. The general URL for
            // the same cp code is used only when that result is null or empty.
            urlNew = PrintCommonPresenter.GetbzUrl(shopID, orderParasViewEntity.CpCode);

            if (string.IsNullOrEmpty(urlNew))
            {
                urlNew = PrintCommonPresenter.GetUrl(orderParasViewEntity.CpCode);
            }



            //是否是三方设置为1是 0为否
            string threepl = string.Empty;
            // ThreePLTiming equal to 1 gives "true", and any other value gives "false". The flag
            // is written into the request only in the TmallDelivery branch.
            if (order.ThreePLTiming == 1)
            {
                threepl = "true";
            }
            else
            {
                threepl = "false";
            }

            var req = new CainiaoWaybillIiGetRequest();
            // The opening brace starts the request object, which is closed after the branches.
            // Text values are escaped so that quotes or backslashes in addresses cannot break the
            // JSON. Counts are inserted as quoted strings.
            req.ParamWaybillCloudPrintApplyNewRequest = "{\"cp_code\":\"" + EscapeJsonValue(orderParasViewEntity.CpCode) + "\",";

            if (isJoin == true)//是拼接
            {
                // In join mode the sender's province, city, district and detail come from the
                // order, while the name still comes from the delivery contact and the phone from
                // the order parameters.
                req.ParamWaybillCloudPrintApplyNewRequest += "\"sender\":{\"address\":{\"city\":\"" + EscapeJsonValue(orderCity) + "\",\"detail\":\"" + EscapeJsonValue(orderDetailAddress) + "\",\"district\":\"" + EscapeJsonValue(orderDistrict) + "\",\"province\":\"" + EscapeJsonValue(orderProvice) + "\"},\"mobile\":\"" + EscapeJsonValue(orderParasViewEntity.SendPhone) + "\",\"name\":\"" + EscapeJsonValue(Contact) + "\"},";
            }
            else //不是拼接
            {
                req.ParamWaybillCloudPrintApplyNewRequest += "\"sender\":{\"address\":{\"city\":\"" + EscapeJsonValue(City) + "\",\"detail\":\"" + EscapeJsonValue(Streetaddress) + "\",\"district\":\"" + EscapeJsonValue(Area) + "\",\"province\":\"" + EscapeJsonValue(Province) + "\"},\"mobile\":\"" + EscapeJsonValue(orderParasViewEntity.SendPhone) + "\",\"name\":\"" + EscapeJsonValue(Contact) + "\"},";

            }

            // This shape carries no total package count. It sends Ordercode as the trade order,
            // uses SplitOrderCode as the package id, and is the only shape that adds
            // three_pl_timing. The GetService fragment is placed as the first member of the order
            // object, followed by a comma.
            if (order.TmallDelivery == 1)  //天猫商家超市 下面不能参数物品描述
            {
                //增加支付方式
                req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_info_dtos\":[{" + GetService(orderParasViewEntity.CpCode, order.Payment) + ",\"object_id\":\"" + EscapeJsonValue(order.Ordercode) + "\",\"order_info\":{\"order_channels_type\":\"" + EscapeJsonValue(orderParasViewEntity.SourceFrom.Trim()) + "\",\"trade_order_list\":[\"" + EscapeJsonValue(order.Ordercode) + "\"]},\"package_info\":{\"id\":\"" + EscapeJsonValue(order.SplitOrderCode) + "\",\"items\":[{\"count\":\"" + allordercodes.Length + "\",\"name\":\"" + EscapeJsonValue(orderParasViewEntity.ItemName) + "\"}]},\"recipient\":{\"address\":{\"city\":\"" + EscapeJsonValue(orderParasViewEntity.City) + "\",\"detail\":\"" + EscapeJsonValue(orderAddress) + "\",\"district\":\"" + EscapeJsonValue(orderParasViewEntity.Area) + "\",\"province\":\"" + EscapeJsonValue(orderParasViewEntity.Province) + "\"},\"mobile\":\"" + EscapeJsonValue(orderParasViewEntity.ConsigneePhone) + "\",\"name\":\"" + EscapeJsonValue(orderReceiverName) + "\"},\"template_url\":\"" + EscapeJsonValue(urlNew) + "\",\"user_id\":\"" + EscapeJsonValue(orderParasViewEntity.User_id) + "\"}],\"three_pl_timing\":\"" + threepl + "\",\"need_encrypt\":" + needEncrypt + "";

            }
            else if (order.Logisticsprinttmpname.Contains("韵达快运") || order.Logisticsprinttmpname.Contains("速尔") || order.Logisticsprinttmpname.Contains("德邦快运")|| order.Logisticsprinttmpname.Contains("安能快运"))
            {
                // In the multi-package carrier branch, new-style splits report SplitOrderCode as
                // the trade order and manual splits report Ordercode. The package also carries
                // SplitNums as the total count and SplitPackageId as its id.
                string trademuoceremeo = string.Empty;
                if (order.IsSplitNew)
                {//新拆分
                    trademuoceremeo = order.SplitOrderCode;
                }
                else
                {//手动拆分
                    trademuoceremeo = order.Ordercode;
                }

                req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_info_dtos\":[{" + GetService(orderParasViewEntity.CpCode, order.Payment) + ",\"object_id\":\"" + EscapeJsonValue(order.Ordercode) + "\",\"order_info\":{\"order_channels_type\":\"" + EscapeJsonValue(orderParasViewEntity.SourceFrom.Trim()) + "\",\"trade_order_list\":[\"" + EscapeJsonValue(trademuoceremeo) + "\"]},\"package_info\":{\"total_packages_count\":\"" + EscapeJsonValue(order.SplitNums) + "\",\"id\":\"" + EscapeJsonValue(order.SplitPackageId) + "\",\"items\":[{\"count\":\"" + allordercodes.Length + "\",\"name\":\"" + EscapeJsonValue(orderParasViewEntity.ItemName) + "\"}]},\"recipient\":{\"address\":{\"city\":\"" + EscapeJsonValue(orderParasViewEntity.City) + "\",\"detail\":\"" + EscapeJsonValue(orderAddress) + "\",\"district\":\"" + EscapeJsonValue(orderParasViewEntity.Area) + "\",\"province\":\"" + EscapeJsonValue(orderParasViewEntity.Province) + "\"},\"mobile\":\"" + EscapeJsonValue(orderParasViewEntity.ConsigneePhone) + "\",\"name\":\"" + EscapeJsonValue(orderReceiverName) + "\"},\"template_url\":\"" + EscapeJsonValue(urlNew) + "\",\"user_id\":\"" + EscapeJsonValue(orderParasViewEntity.User_id) + "\"}],\"need_encrypt\":" + needEncrypt + "";
            }
            else
            {
                // The default shape reports SplitOrderCode as the trade order and sends no package
                // id, no total count and no three_pl_timing.
                req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_info_dtos\":[{" + GetService(orderParasViewEntity.CpCode, order.Payment) + ",\"object_id\":\"" + EscapeJsonValue(order.Ordercode) + "\",\"order_info\":{\"order_channels_type\":\"" + EscapeJsonValue(orderParasViewEntity.SourceFrom.Trim()) + "\",\"trade_order_list\":[\"" + EscapeJsonValue(order.SplitOrderCode) + "\"]},\"package_info\":{\"items\":[{\"count\":\"" + allordercodes.Length +
                    "\",\"name\":\"" + EscapeJsonValue(orderParasViewEntity.ItemName) + "\"}]},\"recipient\":{\"address\":{\"city\":\"" + EscapeJsonValue(orderParasViewEntity.City) + "\",\"detail\":\"" + EscapeJsonValue(orderAddress) + "\",\"district\":\"" + EscapeJsonValue(orderParasViewEntity.Area) + "\",\"province\":\"" + EscapeJsonValue(orderParasViewEntity.Province) + "\"},\"mobile\":\"" + EscapeJsonValue(orderParasViewEntity.ConsigneePhone) + "\",\"name\":\"" + EscapeJsonValue(orderReceiverName) + "\"},\"template_url\":\"" + EscapeJsonValue(urlNew) + "\",\"user_id\":\"" + EscapeJsonValue(orderParasViewEntity.User_id) + "\"}],\"need_encrypt\":" + needEncrypt + "";
            }


            // Closes the object opened with cp_code. Each branch above leaves the request without
            // its final brace.
            req.ParamWaybillCloudPrintApplyNewRequest += "}";

            // The call is made in the context of shopID, the same shop whose template URL and app
            // key were used above.
            var rsp = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiGet(req, shopID);
            if (rsp != null)
            {
                var modules = rsp.Modules;
                // Each module is saved as it is handled, on the same order object. With several
                // modules, each number is persisted in turn and the returned order holds the last
                // one.
                if (modules != null && modules.Count > 0)
                {
                    foreach (var module in modules)
                    {
                        #region  变量定义

                        var packageCenterName = string.Empty;
                        var packageCenterCode = string.Empty;
                        var shippingBranchName = string.Empty;
                        var shippingBranchCode = string.Empty;
                        var routeCode = string.Empty;
                        var sandBoxDevilery = string.Empty;
                        var shippingCode = string.Empty;
                        var shippingService = string.Empty;
                        var shippingTitle = string.Empty;

                        //加密验真
                        var encryptedData = string.Empty;
                        var signature = string.Empty;
                        var templateUrl = string.Empty;
                        var ver = string.Empty;

                        // PrintData is parsed once per module. Both modes below read from this
                        // object and do nothing when it is null.
                        var jObj = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(module.PrintData);

                        #endregion
                        //判断print_data是否含有encryptedData字段，有则是加密模式，无则是传统模式
                        if (module.PrintData.Contains("encryptedData"))
                        {
                            // A plain substring test on the raw text chooses encrypted mode. In
                            // that mode only the top-level encryptedData, signature, templateURL
                            // and ver fields are read, and every routing and shipping value stays
                            // empty.
                            if (jObj != null)
                            {
                                var jValue1 = (Newtonsoft.Json.Linq.JValue)jObj["encryptedData"];
                                if (jValue1 != null)
                                    encryptedData = DataConvert.ToString(jValue1.Value);

                                var jValue2 = (Newtonsoft.Json.Linq.JValue)jObj["signature"];
                                if (jValue2 != null)
                                    signature = DataConvert.ToString(jValue2.Value);

                                var jValue5 = (Newtonsoft.Json.Linq.JValue)jObj["templateURL"];
                                if (jValue5 != null)
                                    templateUrl = DataConvert.ToString(jValue5.Value);
                                var jValue7 = (Newtonsoft.Json.Linq.JValue)jObj["ver"];
                                if (jValue7 != null)
                                    ver = DataConvert.ToString(jValue7.Value);
                            }
                        }
                        else
                        {
                            if (jObj != null)
                            {
                                // The routing info nodes are read by path, so a missing node
                                // yields null and the value stays empty.
                                var jValue1 = (Newtonsoft.Json.Linq.JValue)jObj.SelectToken("data.routingInfo.consolidation.name");
                                if (jValue1 != null)
                                    packageCenterName = DataConvert.ToString(jValue1.Value);
                                var jValue2 = (Newtonsoft.Json.Linq.JValue)jObj.SelectToken("data.routingInfo.consolidation.code");
                                if (jValue2 != null)
                                    packageCenterCode = DataConvert.ToString(jValue2.Value);
                                var jValue3 = (Newtonsoft.Json.Linq.JValue)jObj.SelectToken("data.routingInfo.origin.name");
                                if (jValue3 != null)
                                    shippingBranchName = DataConvert.ToString(jValue3.Value);
                                var jValue4 = (Newtonsoft.Json.Linq.JValue)jObj.SelectToken("data.routingInfo.origin.code");
                                if (jValue4 != null)
                                    shippingBranchCode = DataConvert.ToString(jValue4.Value);
                                var jValue5 = (Newtonsoft.Json.Linq.JValue)jObj.SelectToken("data.routingInfo.sortation.name");
                                if (jValue5 != null)
                                    sandBoxDevilery = DataConvert.ToString(jValue5.Value);
                                var jValue6 = (Newtonsoft.Json.Linq.JValue)jObj.SelectToken("data.routingInfo.routeCode");
                                if (jValue6 != null)
                                    routeCode = DataConvert.ToString(jValue6.Value);

                                // Unlike the SelectToken reads above, this uses chained indexers.
                                // A missing key gives null at that level, and indexing into null
                                // would throw.
                                var jValue7 = (Newtonsoft.Json.Linq.JValue)jObj["data"]["shippingOption"]["code"];
                                if (jValue7 != null)
                                    shippingCode = DataConvert.ToString(jValue7.Value);

                                // The promise type sits four levels down under a service key. Any
                                // failure while walking that path is swallowed, so shippingService
                                // simply stays empty.
                                try
                                {
                                    var jValue8 = (Newtonsoft.Json.Linq.JValue)jObj["data"]["shippingOption"]["services"]["SVC-PROMISE-DELIVERY"]["promise-type"];
                                    if (jValue8 != null)
                                        shippingService = DataConvert.ToString(jValue8.Value);
                                }
                                catch (Exception)
                                {
                                }

                                var jValue9 = (Newtonsoft.Json.Linq.JValue)jObj["data"]["shippingOption"]["title"];
                                if (jValue9 != null)
                                    shippingTitle = DataConvert.ToString(jValue9.Value);
                            }
                        }

                        //获取拼接的
                        if (order.Logisticsprinttmpname.Contains("韵达快运") || order.Logisticsprinttmpname.Contains("速尔")
                            || order.Logisticsprinttmpname.Contains("德邦快运") || order.Logisticsprinttmpname.Contains("安能快运"))
                        {
                            // Same four-carrier test as in request building. Those orders store
                            // the parent waybill code, and all others store the module's own
                            // waybill code.
                            order.Logisticsno = module.ParentWaybillCode;
                        }
                        else
                        {
                            order.Logisticsno = module.WaybillCode;
                        }

                        //加密验真
                        order.EncryptedData = encryptedData;
                        // In routing mode these four values are all empty strings, so a previous
                        // encrypted result on the order is cleared.
                        order.Signature = signature;
                        order.TemplateUrl = templateUrl;
                        order.Ver = ver;


                        // The sortation name is stored as the short address, and the route code
                        // fills two fields. Both destination fields join province and city with no
                        // separator, so "P" and "C" give "PC".
                        order.ShortAddress = sandBoxDevilery;
                        order.RouteCode = routeCode;
                        order.KcSaleCheckInCode = routeCode;
                        order.SellShopName = orderParasViewEntity.SellShopName;
                        order.HTKYDestAddress = orderParasViewEntity.Province + orderParasViewEntity.City;
                        order.STODesteAddress = orderParasViewEntity.Province + orderParasViewEntity.City;
                        order.PackageCenterCode = packageCenterCode;
                        order.PackageCenterName = packageCenterName;
                        order.IsPackage = 0;
                        order.ShippingBranchName = shippingBranchName;
                        order.ShippingBranchCode = shippingBranchCode;
                        //更新信息
                        order.CN_ShopID = shopID;
                        order.PrintedShopId = shopID;
                        // These record which shop, join mode and distribution flag produced the
                        // number. ErrorMsg is cleared on success.
                        order.CN_IsJoin = isJoin;
                        order.CN_IsFenxiao = isFenxiao;
                        order.ErrorMsg = "";
                        order.ShippingCode = shippingCode;
                        order.ShippingService = shippingService;
                        order.ShippingTitle = shippingTitle;
                        // The printed flag is set to 1 only for orders not marked as
                        // Cainiao-printed. Otherwise its current value is kept.
                        if (!order.IsCaiNiaoPrint)
                        {
                            order.Islogisticsprinted = 1;
                        }

                        var orders = new List<Bill_orders> { order };
                        // The order is persisted before the usage record and the counts record are
                        // written, so those steps see the new Logisticsno.
                        _service.UpdateOrderLogisticNo(sysId, orders);

                        //记录使用记录
                        PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "淘宝菜鸟接口", 1);

                        // Existing record: the new number is appended with a comma when it is not
                        // already found in the stored text. For example, "A1" plus "B2" becomes
                        // "A1,B2".
                        var logisticNo = _service.GetLogisticsNoCount(order.Ordercode, sysId);
                        if (logisticNo != null)
                        {
                            if (logisticNo.LogisticsNo.IndexOf(order.Logisticsno) < 0)
                            {
                                logisticNo.LogisticsNo += "," + order.Logisticsno;
                            }
                        }
                        else
                        {
                            // New record: the list starts with the original number when there was
                            // one, so old "X9" and new "Y7" give "X9,Y7". Without an original
                            // number, the list holds only the new one. Modifytime is set only on
                            // this path.
                            logisticNo = new Bill_LogisticsNoCounts();
                            logisticNo.ShopId = order.Shopid;
                            logisticNo.ShopName = order.SellShopName;
                            logisticNo.OrderCode = order.Ordercode;
                            if (!string.IsNullOrEmpty(OLogisticsno))
                            {
                                if ((logisticNo.LogisticsNo ?? string.Empty).IndexOf(OLogisticsno) < 0)
                                {
                                    logisticNo.LogisticsNo = OLogisticsno + "," + order.Logisticsno;
                                }
                            }
                            else
                            {
                                logisticNo.LogisticsNo = order.Logisticsno;
                            }
                            logisticNo.Modifytime = DateTime.Now;
                        }


                        // Called on both paths, so the same method handles creating a new record
                        // and updating an existing one.
                        _service.InsertOrUpdateLogisticNoCount(logisticNo, sysId);
                        //加密验真
                        var splitEncryptedData = new Bill_SplitEncryptedDatas();
                        // One row is written per waybill number. In routing mode the encryption
                        // fields are empty strings.
                        splitEncryptedData.LogisticsNo = order.Logisticsno;
                        splitEncryptedData.EncryptedData = encryptedData;
                        splitEncryptedData.Signature = signature;
                        splitEncryptedData.Ver = ver;
                        _service.InsertSplitEncryptedData(splitEncryptedData);

                    }

                    // The success logs are written once after all modules are handled, with the
                    // full request text and the raw response body.
                    Log.WriteLog("拆单获取面单号接口正确,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                    Log.WriteLog("拆单获取面单号接口正确,返回结果为：" + rsp.Body);
                }
                else
                {
                    // A response with no modules counts as a failure. The order is flagged and the
                    // platform's sub-error message is logged.
                    order.ErrorMsg = "失败";
                    Log.WriteLog("拆单获取面单号接口错误,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                    Log.WriteLog("拆单获取面单号接口错误：" + rsp.SubErrMsg);
                }
            }
            else
            {

                // With no response at all, only logs are written. ErrorMsg is not set, and the
                // order comes back as it was after the request was built.
                Log.WriteLog("拆单获取面单号接口错误,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                Log.WriteLog("拆单获取面单号接口错误：返回结果为空");
            }

            return order;

        }

        /// <summary>
        /// Returns the inside of a JSON string literal, for splicing between quotes that are
        /// already written. Convert.ToString turns null into empty, which returns early.
        /// JsonConvert.ToString adds the quotes and escapes, and the Substring strips the two
        /// quotes. Example: the text a"b becomes "a\"b", which is returned as a\"b.
        /// </summary>
        private static string EscapeJsonValue(object value)
        {
            var text = Convert.ToString(value);
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            var quoted = Newtonsoft.Json.JsonConvert.ToString(text);
            return quoted.Substring(1, quoted.Length - 2);
        }



    }
}
