/*
 * Requests and updates Cainiao electronic waybill numbers for orders through the Taobao TOP
 * client, then copies the returned routing and print details onto the same Bill_orders instance.
 * UpdateLogicticsID re-sends an existing waybill code with current recipient and sender data, and
 * GetLogisticsIDCopy applies for a new code. Both take carrier, region, phone and item data from
 * GetOrderParas, build the request JSON by string concatenation, send it through ToolServer, and
 * read the response's PrintData with Json.NET. Failures reported by the service go to
 * returnMessage or order.ErrorMsg and to the log. GetLogisticsSplitIDCopy seeds the shared
 * ordercodeAndNumDic for every split group first and only then calls GetLogisticsSplitID for each
 * group.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;
namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// 电子面单的获取和修改主要是菜鸟的物流
    /// Presenter
    /// </summary>
    public partial class OrderPrintByCaiNiaoPresenter
    {
        /// <summary>
        /// 修改电子面单 
        /// </summary>
        /// <param name="order">订单</param>
        /// <param name="shopID">店铺ID</param>
        /// <param name="ordercodes">订单编号集合,用，分割</param>
        /// <param name="isFenxiao">是否分销订单</param>
        /// <param name="returnMessage">返回信息</param>
        /// <returns></returns>
        public Bill_orders UpdateLogicticsID(Bill_orders order, int shopID, string ordercodes, bool isFenxiao, ref string returnMessage, int sysId)
        {
            // Cleared first because it is a ref parameter, so a caller sees an empty string both
            // on success and when the service returns no response at all.
            returnMessage = string.Empty;       
            // Splits on the ASCII comma only, and the element count becomes the package item
            // count, for example "A1,A2,A3" gives 3; a full-width comma separator would leave a
            // single element.
            string[] arrayOrderCode = ordercodes.Split(',');          
            // The entity supplies the carrier code, recipient province, city and area, both phone
            // numbers, the item name, the selling shop name and the warehouse delivery address
            // used below.
            OrderParasViewEntity entity = GetOrderParas(order, shopID, ordercodes, sysId, isFenxiao);
            // When no delivery address is found, fromBd is null and the sender name sent in the
            // JSON stays an empty string.
            Bill_delivery fromBd = entity.DeliveryAddress;   //仓库覆盖            
            string sendName = string.Empty;
            if (fromBd != null)
            {
                // The contact name goes through GetConvertStr before being placed in the JSON, as
                // all free-text names and addresses in this file do.
                sendName = PrintCommonPresenter.GetConvertStr(fromBd.Contact);
            }
            string strdetails = string.Empty;
            string ReceiverName = string.Empty;
            // Street and receiver name default to empty strings when the order is null or the
            // field is empty, so the JSON still gets a value for each key.
            if (order != null)
            {
                strdetails = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress); //街道                 
                ReceiverName = string.IsNullOrEmpty(order.Receivername) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.Receivername);
            }
            // The fallback is written back onto entity, so it is also the item name that later
            // steps see.
            if (string.IsNullOrEmpty(entity.ItemName))
            {
                entity.ItemName = "云铺商品";//物流打印项若为说为空会导致打印超时                        
            }
            #region 菜鸟获取面单号
            // The update path always picks the template through GetbzUrl by shop and carrier code,
            // unlike the apply path, which switches on the shop's app key.
            string templateUrl = PrintCommonPresenter.GetbzUrl(shopID, entity.CpCode);//物流公司模版
            Top.Api.Request.CainiaoWaybillIiUpdateRequest req = new Top.Api.Request.CainiaoWaybillIiUpdateRequest();
            #region 拼面单参数(修改的接口参数和获取的参数一样)
            // Sends cp_code, one package item, the recipient address, mobile and name, the sender
            // mobile and name without an address, the template URL, the current Logisticsno as
            // waybill_code and the order code as object_id. Region values are trimmed but not
            // escaped, and the count goes out as a string, so two order codes give "count":"2".
            req.ParamWaybillCloudPrintUpdateRequest = "{\"cp_code\":\"" + entity.CpCode + "\"," +
                                                        "\"package_info\":{\"items\":[{\"count\":\"" + arrayOrderCode.Length + "\",\"name\":\""
                                                        //物流打印项若为说为空会导致打印超时
                                                        + entity.ItemName + "\"}]}," +
                                                        "\"recipient\":{\"address\":{\"city\":\"" + entity.City.Trim() + "\",\"detail\":\""
                                                        + strdetails + "\",\"district\":\"" + entity.Area.Trim() + "\",\"province\":\""
                                                        + entity.Province.Trim() + "\"},\"mobile\":\"" + entity.ConsigneePhone
                                                        + "\",\"name\":\"" + ReceiverName + "\"}," +
                                                        "\"sender\":{\"mobile\":\"" + entity.SendPhone + "\",\"name\":\""
                                                        + sendName + "\"},\"template_url\":\"" + templateUrl
                                                        + "\",\"waybill_code\":\"" + order.Logisticsno
                                                  + "\",\"object_id\":\"" + order.Ordercode + "\"}";
            #endregion
            // A null response skips every branch below, so the order comes back unchanged with
            // returnMessage still empty.
            Top.Api.Response.CainiaoWaybillIiUpdateResponse tapiUpdate = Renrafen.ToolBox.Tool.ToolServer.Taobao.WuliuNew.CainiaoWaybillIiUpdate(req, shopID);
            if (tapiUpdate != null)
            {
                // Success is decided by an empty ErrMsg alone; the sub-error fields are read only
                // in the else branch.
                if (string.IsNullOrEmpty(tapiUpdate.ErrMsg))
                {
                    string shortAddress = string.Empty;
                    string routecode = string.Empty;
                    //1.获取菜鸟返回json中的basicRouteDTO里面的值
                    JObject jo = (JObject)JsonConvert.DeserializeObject(tapiUpdate.PrintData);
                    if (jo != null)
                    {
                        // SelectToken returns null when any segment of the path is missing, so
                        // shortAddress stays empty instead of throwing.
                        JValue jzhan = (JValue)jo.SelectToken("data.routingInfo.sortation.name");
                        if (jzhan != null)
                        {
                            shortAddress = DataConvert.ToString(jzhan.Value); //三段码
                        }
                        //路由信息
                        JValue jRoute = (JValue)jo.SelectToken("data.routingInfo.routeCode");
                        if (jRoute != null)
                        {
                            routecode = DataConvert.ToString(jRoute.Value); //路由码
                        }
                    }
                    #region 给实体赋值                  
                    // The waybill code in the response replaces the one sent as waybill_code. The
                    // route code goes into both RouteCode and KcSaleCheckInCode.
                    order.Logisticsno = tapiUpdate.WaybillCode;
                    order.RouteCode = routecode;
                    order.KcSaleCheckInCode = routecode;
                    order.ShortAddress = shortAddress;
                    order.SellShopName = entity.SellShopName; //销售店铺名称                    
                    // Both destination fields are province and city joined with no separator, so
                    // "Zhejiang" and "Hangzhou" give "ZhejiangHangzhou".
                    order.HTKYDestAddress = entity.Province + entity.City;
                    order.STODesteAddress = entity.Province + entity.City;
                    // IsPackage is reset to 0, and PrintedShopId records the shop whose
                    // credentials made the call.
                    order.IsPackage = 0;
                    order.PrintedShopId = shopID;
                    #endregion
                }
                else
                {
                    // The caller gets sub-code and sub-message joined by a comma, for example
                    // "CODE,message", while the log keeps ErrMsg together with the carrier code
                    // and the order codes.
                    returnMessage = tapiUpdate.SubErrCode + "," + tapiUpdate.SubErrMsg;
                    Log.WriteLog("获取面单号接口错误：" + tapiUpdate.ErrMsg);
                    Log.WriteLog("获取面单号接口返回为空物流公司：" + entity.CpCode + "订单编号:" + ordercodes);
                }
            }
            #endregion
            // The same instance passed in is returned, with its fields changed only on success.
            return order;
        }

        /// <summary>
        /// 下单 电子面单的获取和修改主要是菜鸟的物流
        /// </summary>
        /// <param name="order">订单</param>
        /// <param name="shopId">店铺ID</param>
        /// <param name="IsJoin">是否拼单</param>
        /// <returns></returns>
        public Bill_orders GetLogisticsIDCopy(Bill_orders order, bool isJoin, int shopID, string ordercodes, bool isFenxiao, int sysId)
        {
            string SendName = string.Empty;
            string strdetails = string.Empty;
            string ReceiverName = string.Empty;
            string fTProvince = string.Empty;
            string fTCity = string.Empty;
            string fTZone = string.Empty;
            string fTAddress = string.Empty;
            string templateUrl = string.Empty;
            // needEncrypt is appended unquoted as a JSON boolean at the end of the request, so it
            // must hold exactly "true" or "false".
            string needEncrypt = String.Empty;
            //是否支持电子面单加密 
            Sys_shop sysShop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopID);
            // The user setting defaults to "true". Only the exact text "false" turns encryption
            // off; any other value, including "False", falls through to the system list check.
            string CNEncypt = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CNEncypt", "CNEncyptValue", "true");
            if (CNEncypt == "false")
            {
                needEncrypt = "false";
            }
            else
            {
                bool isEncrypt = false;
                // The system setting is a comma-separated list of system ids, and encryption is
                // requested only on an exact match: with "12,34" and sysId 34 it is on, but with
                // "12, 34" the element " 34" does not match.
                string strCNEncypt = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "CNEncrypt", "CNEncryptValue", "");
                if (!string.IsNullOrEmpty(strCNEncypt))
                {
                    string[] arrCNEncypt = strCNEncypt.Split(',');
                    if (arrCNEncypt != null)
                    {
                        foreach (var a in arrCNEncypt)
                        {
                            if (a == sysId.ToString())
                            {
                                isEncrypt = true;
                                break;
                            }
                        }
                    }
                }
                if (isEncrypt)
                {
                    needEncrypt = "true";
                }
                else
                {
                    needEncrypt = "false";
                }
            }
            // Sent as a quoted string, not a JSON boolean. Only ThreePLTiming equal to 1 gives
            // "true"; every other value gives "false".
            string threePLTiming = "false";
            if (order.ThreePLTiming == 1)
            {
                threePLTiming = "true";
            }
            // The number of order codes fills both the item count and, for the four listed
            // carriers, total_packages_count.
            string[] arrayOrderCode = ordercodes.Split(',');
            OrderParasViewEntity entity = GetOrderParas(order, shopID, ordercodes, sysId, isFenxiao);
            //仓库覆盖
            Bill_delivery fromBd = entity.DeliveryAddress;
            if (fromBd != null)
            {
                SendName = PrintCommonPresenter.GetConvertStr(fromBd.Contact);
            }
            // The Join fields supply the sender address, so the sender region comes from the order
            // rather than from the warehouse record; a null order leaves all four parts empty.
            if (order != null)
            {
                strdetails = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress); //街道                 
                ReceiverName = string.IsNullOrEmpty(order.Receivername) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.Receivername);
                fTProvince = string.IsNullOrEmpty(order.JoinProvince) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.JoinProvince);
                //省市区街道                    
                fTCity = string.IsNullOrEmpty(order.JoinCity) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.JoinCity);
                fTZone = string.IsNullOrEmpty(order.JoinArea) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.JoinArea);
                fTAddress = string.IsNullOrEmpty(order.JoinDetailAddress) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.JoinDetailAddress);
            }
            if (string.IsNullOrEmpty(entity.ItemName))
            {
                entity.ItemName = "云铺商品";//物流打印项若为说为空会导致打印超时                        
            }
            #region 菜鸟获取面单号
            // For shops with this app key, the template comes from GetUrl by carrier code alone
            // and entity.User_id is replaced by the shop's own UserId as text. All other shops use
            // GetbzUrl and keep the user id from GetOrderParas.
            if (sysShop.Appkey == "YOUR_APP_KEY")
            {
                templateUrl = PrintCommonPresenter.GetUrl(entity.CpCode);
                entity.User_id = sysShop.UserId + "";
            }
            else
            {
                templateUrl = PrintCommonPresenter.GetbzUrl(shopID, entity.CpCode);//物流公司模版
            }
            Top.Api.Request.CainiaoWaybillIiGetRequest req = new Top.Api.Request.CainiaoWaybillIiGetRequest();
            #region  拼面单参数
            // The JSON is built by plain string concatenation. Item name and recipient fields are
            // escaped; any quote or backslash left in a sender field after GetConvertStr will
            // produce invalid JSON.
            req.ParamWaybillCloudPrintApplyNewRequest = "{\"cp_code\":\"" + entity.CpCode + "\",";
            // The sender object carries the Join address parts, the phone from entity and the
            // converted contact name. These values are not passed through EscapeJsonText.
            req.ParamWaybillCloudPrintApplyNewRequest += "\"sender\":{\"address\":"+"{\"city\":\""+ fTCity + "\",\"detail\":\"" + fTAddress + "\",\"district\":\"" + fTZone + "\",\"province\":\"" + fTProvince + "\"}" +",\"mobile\":\""+ entity.SendPhone+ "\",\"name\":\"" + SendName + "\"},";
         
            // Names are matched as substrings of the print template name. The same four-name test
            // at the response stage decides whether the parent or the child waybill code becomes
            // Logisticsno, so the two lists must stay the same.
            if (order.Logisticsprinttmpname.Contains("韵达快运")||order.Logisticsprinttmpname.Contains("速尔") || order.Logisticsprinttmpname.Contains("德邦快运") || order.Logisticsprinttmpname.Contains("安能快运"))
            {
                // GetService's result is spliced in as the first members of the single trade order
                // object, and a comma follows it, so it must be object members without a trailing
                // comma.
                req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_info_dtos\":[{" + GetService(entity.CpCode,order.Payment) + ",";
                req.ParamWaybillCloudPrintApplyNewRequest += "\"object_id\":\"" + order.Ordercode + "\",";
                req.ParamWaybillCloudPrintApplyNewRequest += "\"order_info\":{\"order_channels_type\":\"" + entity.SourceFrom.Trim() + "\",";
                // entity.Codes is placed without quotes, so its text is used directly as the JSON
                // value of trade_order_list.
                req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_list\":" + entity.Codes + "},";
                // For these carriers the package also declares its total count and a fixed id of
                // "0"; three order codes give "total_packages_count":"3" and an item count of "3".
                req.ParamWaybillCloudPrintApplyNewRequest += "\"package_info\":{\"total_packages_count\":\"" + arrayOrderCode.Length + "\",\"id\":\"0\",";
                req.ParamWaybillCloudPrintApplyNewRequest += "\"items\":[{\"count\":\"" + arrayOrderCode.Length + "\",\"name\":\"" + EscapeJsonText(entity.ItemName) + "\"}]},";
            }
            else
            {
                // Same trade order header as the branch above; only package_info differs, carrying
                // just the items array.
                req.ParamWaybillCloudPrintApplyNewRequest +="\"trade_order_info_dtos\":[{" + GetService(entity.CpCode, order.Payment) + ",";
                req.ParamWaybillCloudPrintApplyNewRequest += "\"object_id\":\"" + order.Ordercode + "\",";
                req.ParamWaybillCloudPrintApplyNewRequest += "\"order_info\":{\"order_channels_type\":\"" + entity.SourceFrom.Trim() + "\",";
                req.ParamWaybillCloudPrintApplyNewRequest += "\"trade_order_list\":" + entity.Codes + "},";

                //两个大的电子面单例如:1:包裹信息2:寄件人信息
                //需要组装JSON格式(1.封装为类2.手动拼)
                //包裹里的商品内容是原来WEB端的下单框，但需要统一，因为平台下单时
                //并没有这个选项(可以让用户选择打印的名称)
                req.ParamWaybillCloudPrintApplyNewRequest += "\"package_info\":{\"items\":[{\"count\":\"" + arrayOrderCode.Length + "\",\"name\":\""
                                                                                            //物流打印项若为说为空会导致打印超时
                                                                                            + EscapeJsonText(entity.ItemName) + "\"}]},";
            }
                //收件人信息
            req.ParamWaybillCloudPrintApplyNewRequest += "\"recipient\":{\"address\":{\"city\":\"" + EscapeJsonText(entity.City) + "\",\"detail\":\""
                                                                    + EscapeJsonText(strdetails) + "\",\"district\":\"" + EscapeJsonText(entity.Area) + "\",\"province\":\""
                                                                    + EscapeJsonText(entity.Province) + "\"},\"mobile\":\"" + EscapeJsonText(entity.ConsigneePhone)
                                        + "\",\"name\":\"" + EscapeJsonText(ReceiverName) + "\"},\"template_url\":\"" + templateUrl + "\",";
            // Closes the single trade order object and the array, so each request applies for
            // waybills for one object_id.
            req.ParamWaybillCloudPrintApplyNewRequest += "\"user_id\":\"" + entity.User_id + "\"}],";
            req.ParamWaybillCloudPrintApplyNewRequest += "\"three_pl_timing\":\"" + threePLTiming + "\",";

            // The finished body has cp_code, sender, a one-element trade_order_info_dtos,
            // three_pl_timing and need_encrypt as a bare boolean.
            req.ParamWaybillCloudPrintApplyNewRequest += "\"need_encrypt\":" + needEncrypt + ""; ;
            
            req.ParamWaybillCloudPrintApplyNewRequest += "}";
            #endregion
            
            // The result is judged by its Modules list, not by an error message field as in the
            // update path.
            Top.Api.Response.CainiaoWaybillIiGetResponse tapi = Renrafen.ToolBox.Tool.ToolServer.Taobao.WuliuNew.CainiaoWaybillIiGet(req, shopID);
            if (tapi != null)
            {
                IList<Top.Api.Response.CainiaoWaybillIiGetResponse.WaybillCloudPrintResponseDomain> modules = tapi.Modules;
                // A null or empty module list counts as failure, and SubErrMsg is written into
                // order.ErrorMsg.
                if (modules != null && modules.Count > 0)
                {
                    // Each module overwrites the same order fields, so with several modules the
                    // order keeps the last one's values, while each module still gets its own
                    // split record and SaveLogisticsNos call.
                    foreach (Top.Api.Response.CainiaoWaybillIiGetResponse.WaybillCloudPrintResponseDomain print in modules)
                    {
                        #region 菜鸟返回的路由节点
                        string nodename = string.Empty;
                        //1.路由所属区域名称
                        string nodesynname = string.Empty;
                        var nodecode = string.Empty;
                        //2.路由所属区域编码
                        string nodesyncode = string.Empty;
                        //3.路由地址
                        string node = string.Empty;
                        string routecode = string.Empty;//路由码
                        string shippingCode = string.Empty;//路由码child-route-code(ICS 物流品类)
                        string shippingService = string.Empty;//路由码child-route-code(ICS 物流品类)
                        string shippingTitle = string.Empty;//路由码child-route-code(ICS 物流品类)                            
                        string encryptedData = string.Empty;//菜鸟电子面单信息加密
                        string signature = string.Empty;
                        string ver = string.Empty;
                        string templateURL = string.Empty;
                        //1.获取菜鸟返回json中的basicRouteDTO里面的值
                        JObject jo = (JObject)JsonConvert.DeserializeObject(print.PrintData);
                        if(print.PrintData.Contains("encryptedData"))
                        {
                            if (jo != null)
                            {
                                // The JObject indexer returns null for a missing key, so each
                                // field is read only when present.
                                JValue jEncryptedData = (JValue)jo["encryptedData"];
                                if (jEncryptedData != null)
                                {
                                    encryptedData = DataConvert.ToString(jEncryptedData.Value);  //加密数据                                        
                                }
                                JValue jsignature = (JValue)jo["signature"];
                                if (jsignature != null)
                                {
                                   signature = DataConvert.ToString(jsignature.Value); //绘制运单号等参素            
                                }
                                JValue jtemplateURL = (JValue)jo["templateURL"];
                                if (jtemplateURL != null)
                                {
                                    templateURL = DataConvert.ToString(jtemplateURL.Value);  //面单模板url                                      
                                }
                                JValue jver = (JValue)jo["ver"];
                                if (jver != null)
                                {
                                    ver = DataConvert.ToString(jver.Value); //模板版本 證書版本
                                }
                            }
                        }
                        else
                        {
                            if (jo != null)
                            {
                                // Each lookup uses a token path, so a missing section yields null
                                // and the field stays an empty string.
                                JValue jzhan = (JValue)jo.SelectToken("data.routingInfo.consolidation.name");
                                // The consolidation code and name become PackageCenterCode and
                                // PackageCenterName and are combined into KcSaleCheckCode.
                                if (jzhan != null)
                                {
                                    nodename = DataConvert.ToString(jzhan.Value); //一段编码名称(大头笔)
                                }
                                JValue jzhan2 = (JValue)jo.SelectToken("data.routingInfo.consolidation.code");
                                if (jzhan2 != null)
                                {
                                    nodecode = DataConvert.ToString(jzhan2.Value); //一段编码code
                                }
                                JValue ishippingBranchName = (JValue)jo.SelectToken("data.routingInfo.origin.name");
                                if (ishippingBranchName != null)
                                {
                                    nodesynname = DataConvert.ToString(ishippingBranchName.Value); //出仓号名称
                                }
                                JValue jsourceorg = (JValue)jo.SelectToken("data.routingInfo.origin.code");
                                if (jsourceorg != null)
                                {
                                    nodesyncode = DataConvert.ToString(jsourceorg.Value); //面单地址集包地简码                            
                                }
                                //三段编码
                                JValue jzhan4 = (JValue)jo.SelectToken("data.routingInfo.sortation.name");
                                if (jzhan4 != null)
                                {
                                    node = DataConvert.ToString(jzhan4.Value); //三段码
                                }
                                JValue jrouteCode = (JValue)jo.SelectToken("data.routingInfo.routeCode");
                                if (jrouteCode != null)
                                {
                                    routecode = DataConvert.ToString(jrouteCode.Value); //路由码
                                }
                                // The shipping option code, service and title are copied onto the
                                // order unchanged as ShippingCode, ShippingService and
                                // ShippingTitle.
                                JValue jShippingCode = (JValue)jo.SelectToken("data.shippingOption.code");
                                if (jShippingCode != null)
                                {
                                    shippingCode = DataConvert.ToString(jShippingCode.Value); //ICS 物流品类
                                }
                                // The promise-type path is often absent, so failures here are
                                // swallowed and shippingService stays empty.
                                try
                                {
                                    JValue jShippingService = (JValue)jo["data"]["shippingOption"]["services"]["SVC-PROMISE-DELIVERY"]["promise-type"];
                                    if (jShippingService != null)
                                    {
                                        shippingService = DataConvert.ToString(jShippingService.Value); //ICS 物流服务
                                    }
                                }
                                catch (Exception)
                                {
                                }

                                JValue jShippingTitle = (JValue)jo.SelectToken("data.shippingOption.title");
                                if (jShippingTitle != null)
                                {
                                    shippingTitle = DataConvert.ToString(jShippingTitle.Value); //ICS 物流品类说明
                                }
                            }
                        }                           
                        #endregion
                        // For the four listed carriers, Logisticsno takes the parent waybill code
                        // and CodingMapping the child code; for every other carrier, Logisticsno
                        // takes WaybillCode and CodingMapping is left as it was.
                        if (order.Logisticsprinttmpname.Contains("韵达快运") || order.Logisticsprinttmpname.Contains("速尔") || order.Logisticsprinttmpname.Contains("德邦快运") || order.Logisticsprinttmpname.Contains("安能快运"))
                        {
                            //父级单号(菜鸟响应varchar(64)可以当成运单号)
                            order.Logisticsno = print.ParentWaybillCode;
                            //子单号(用于响应原始面单号)
                            order.CodingMapping = print.WaybillCode;
                        }
                        else
                        {
                            order.Logisticsno = print.WaybillCode; //菜鸟返回的面单号(正确的)
                        }
                        //赋值
                        order.EncryptedData = encryptedData;
                        order.Signature = signature;
                        order.TemplateUrl = templateURL;
                        order.Ver = ver;

                        #region 给商品实体赋值
                        order.ShortAddress = node;
                        order.RouteCode = routecode;
                        order.KcSaleCheckInCode = routecode;
                        order.SellShopName = entity.SellShopName; //显示需要的             
                        order.HTKYDestAddress = entity.Province + entity.City;
                        order.STODesteAddress = entity.Province + entity.City;
                        order.PackageCenterCode = nodecode;//代表这个一段编码Code
                        order.PackageCenterName = nodename;//代表一段编码名称
                        // Joined as "code,name", so "A1" and "East" give "A1,East", and two empty
                        // values give ",".
                        order.KcSaleCheckCode = nodecode + "," + nodename;
                        order.IsPackage = 0;
                        order.ShippingBranchName = nodesynname;//出仓号名称
                        order.ShippingBranchCode = nodesyncode;//出仓号简码
                        order.CN_ShopID = shopID;
                        order.PrintedShopId = shopID;
                        order.CN_IsJoin = isJoin; //是否拼单
                        order.CN_IsFenxiao = isFenxiao;
                        // ErrorMsg is cleared on success so that an earlier failure message does
                        // not remain on the order.
                        order.ErrorMsg = ""; //获取面单号成功置为空串
                        order.ShippingCode = shippingCode;
                        order.ShippingService = shippingService;
                        order.ShippingTitle = shippingTitle;
                        // The printed flag is set to 1 only when IsCaiNiaoPrint is false;
                        // otherwise it keeps its current value.
                        if (!order.IsCaiNiaoPrint)
                        {
                            order.Islogisticsprinted = 1;
                        }
                        // One split record is built per module and keyed by the waybill number
                        // just chosen. After it is inserted through _service, SaveLogisticsNos
                        // stores that number with the sender and recipient details.
                        Bill_SplitEncryptedDatas model = new Bill_SplitEncryptedDatas();
                        model.LogisticsNo = order.Logisticsno;
                        model.EncryptedData = encryptedData;
                        model.Signature = signature;
                        model.Ver = ver;
                        //菜鸟物流订单详情单独插入一条
                        _service.InsertSplitEncryptedData(model);
                        //获取面单号成功
                        PrintCommonPresenter.SaveLogisticsNos(sysId, order.Logisticsno, order.Logisticscompanyid, SendName, entity.SendPhone, fTProvince, fTCity, fTZone, fTAddress, ReceiverName, entity.ConsigneePhone, entity.Province, entity.City, entity.Area, strdetails, order.Ordercode, order.Shopid, order.Postfee.ToString());
                        #endregion
                    }
                    // The request and the full response body are logged once, after all modules
                    // have been handled.
                    Log.WriteLog("获取面单号接口正确,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                    Log.WriteLog("获取面单号接口正确,返回结果为：" + tapi.Body);
                }
                else
                {
                    // The message carries the order code, and a hint about special characters is
                    // appended when the sub-message contains the apply-failure text.
                    order.ErrorMsg = "订单编号为："+order.Ordercode+"的订单取号时出错："+tapi.SubErrMsg;
                    if(order.ErrorMsg.Contains("fail to apply new waybillCode"))
                    {
                        order.ErrorMsg+="(请检查收件人姓名或地址是否含有特殊字符或非主流文字)";
                    }
                    Log.WriteLog("获取面单号接口错误,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                    Log.WriteLog("获取面单号接口错误："+tapi.SubErrMsg);
                }
            }
            else
            {
                // When the response is null, ErrorMsg is not touched, so the order keeps whatever
                // message it already had and only the log records the failure.
                Log.WriteLog("获取面单号接口错误,请求参数为：" + req.ParamWaybillCloudPrintApplyNewRequest);
                Log.WriteLog("获取面单号接口错误：接口返回为空");
            }
            
            #endregion
            // The caller gets the same instance back, whether the call succeeded or failed.
            return order;
        }

        /// <summary>
        /// 获取拆分订单面单
        /// </summary>
        /// <param name="orders"></param>
        /// <param name="isJoin"></param>
        /// <param name="shopID"></param>
        /// <param name="isFenxiao"></param>
        /// <param name="sysId"></param>
        /// <param name="isPrintedDic"></param>
        public void GetLogisticsSplitIDCopy(IList<IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>> orders, bool isJoin, int shopID, bool isFenxiao, int sysId, Dictionary<string, bool> isPrintedDic)
        {
            //新的获取电子面单逻辑(tid+订单编号)
            Jalrero.OrderCommon.Common.DbEntity.Bill_orders dbOrder;
            // The first pass registers the first order code of every group at 0 in the shared
            // ordercodeAndNumDic, skipping codes already present, before any waybill request is
            // made. The dictionary is not cleared here, so entries from earlier calls stay in it.
            foreach (IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> list in orders)
            {
                // A null or empty group falls back to a new, empty Bill_orders instance, so the
                // loop carries on with it.
                dbOrder = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
                if (list != null && list.Count > 0)
                {
                    dbOrder = list[0];
                }
                if (dbOrder != null && !ordercodeAndNumDic.ContainsKey(dbOrder.Ordercode))
                {
                    ordercodeAndNumDic.Add(dbOrder.Ordercode, 0);
                }
            }
            // The second pass sends each group's first order to GetLogisticsSplitID with its
            // OrderCodes, the shared dictionary and isPrintedDic; the two passes need this order,
            // so every code is registered before the first request.
            foreach (IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> list in orders)
            {
                dbOrder = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
                if (list != null && list.Count > 0)
                {
                    dbOrder = list[0];
                }
                GetLogisticsSplitID(dbOrder, isJoin, shopID, dbOrder.OrderCodes, isFenxiao, sysId, isPrintedDic, ordercodeAndNumDic);              
            }
        }

        /// <summary>
        /// Returns JSON-escaped text without the surrounding quotes, ready to sit between quotes
        /// written by the caller; null is treated as empty.
        /// </summary>
        private static string EscapeJsonText(string value)
        {
            // JsonConvert.ToString produces a quoted JSON literal and the outer quotes are cut
            // off, so a"b becomes "a\"b" and then a\"b.
            string quoted = JsonConvert.ToString(value ?? string.Empty);
            return quoted.Substring(1, quoted.Length - 2);
        }
    }
}
