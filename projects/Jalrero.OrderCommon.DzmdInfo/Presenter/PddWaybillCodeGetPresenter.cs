/*
 * Requests an electronic waybill number for one shipment order from the PDD cloud-print API, then
 * writes the returned print data back onto that order. PddThreadWaybillGet loads sender and
 * template parameters through PddWaybillParasGet under Paraslock. It then picks an account entry
 * from dicDelivery, either through the shared-account setting or by shop, and builds the request
 * JSON by hand. It calls ToolServer.PDD.NewOrder.PddWaybillGet with either a token pair or a shop
 * id. On success it reads the first returned module, fills the order's waybill and print fields,
 * persists them through _service, records usage, and may upload share and order information.
 * Failures go to order.ErrorMsg or the log, and the same order object is returned.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using OBLALIA;
using OBLALIA.Request.dzmd;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Renrafen.CommonUtil;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public partial class PddWaybillCodeGetPresenter : IPddWaybillCodeGetPresenter, IPresenterBase
    {
        #region 方法
        /// <summary>
        /// 取拼多多号
        /// </summary>
        /// <param name="order">发货单</param>
        /// <param name="dicDelivery">拼多多取号信息集合</param>
        /// <param name="ordercode">订单号</param>
        /// <param name="sysId">系统Id</param>
        /// <param name="isGetNew">是否获取新单号</param>
        /// <returns></returns>
        public Bill_orders PddThreadWaybillGet(Bill_orders order, Dictionary<int, PddWaybillDelivery> dicDelivery, string ordercode, int sysId, bool isGetNew)
        {
            //店铺Id
            int shopId = 0;
            //收件人地址
            string receiver_address = string.Empty;
            //收件人姓名
            string receiver_name = string.Empty;
            //收件人电话
            string receiver_phone = string.Empty;
            //订单编号集合
            string ordercodeList = string.Empty;
            //拼多多取号信息
            PddWaybillDelivery APIGetInfo = null;
            // Turns the comma-separated order codes into a JSON string array for trade_order_list,
            // so "A1,B2" becomes ["A1","B2"]. When ordercode is null or empty, ordercodeList stays
            // an empty string.
            if (!string.IsNullOrEmpty(ordercode))
            {
                ordercodeList = "[";
                for (int i = 0; i < ordercode.Split(',').Length; i++)
                {
                    // The last element is appended without a trailing comma so the array stays
                    // valid JSON. The string is split again on every test and append, so it is
                    // split several times per element.
                    if (i == ordercode.Split(',').Length - 1)
                    {
                        ordercodeList = ordercodeList + "\"" + ordercode.Split(',')[i] + "\"";
                    }
                    else
                    {
                        ordercodeList = ordercodeList + "\"" + ordercode.Split(',')[i] + "\",";
                    }
                }
                ordercodeList = ordercodeList + "]";
            }
            //拼多多取号 3个参数：发货人地址、物流公司信息、寄件人信息
            PddWaybillParasEntity pddEntity = new PddWaybillParasEntity();
            // Only one caller at a time can run PddWaybillParasGet while holding the shared
            // Paraslock object. A failure there is only logged, and pddEntity keeps the freshly
            // created instance, which is then judged by the region check below.
            try
            {
                lock (Paraslock)
                {
                    pddEntity = PddWaybillParasGet(order, ordercode, sysId);
                }
            }
            catch
            {
                Log.WriteLog("获取拼多多电子面单Paras错误：" + ordercodeList);
            }
            // A null parameter entity, or one with both City and Province empty, ends the call
            // here. ErrorMsg is set on the order and the API is never contacted.
            if (pddEntity == null || (string.IsNullOrEmpty(pddEntity.City) && string.IsNullOrEmpty(pddEntity.Province)))
            {
                Log.WriteLog("获取拼多多电子面单号接口错误,错误原因：未获取到收件人所在地区!订单编号为:" + order.Ordercode);
                order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单取号时出错：未获取到收件人所在地区";
                return order;
            }
            //是否使用拼多多共享
            string isSharePdd = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "26_ShareOpenValue", "false");
            var shareId = 0;
            //拼多多共享则 当前物流公司下拼多多账号配置
            DZMDShareInfo Bill_ShareInfo = null;
            // Shared mode needs both the switch and a non-empty "<Logisticscompanyid>ShareIdValue"
            // setting. The same two-part test is repeated before the API call and before the share
            // upload, so all three places must stay in step.
            if (isSharePdd.ToLower() == "true" && !string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid.ToString() + "ShareIdValue", "")))
            {
                shareId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid.ToString() + "ShareIdValue", ""));
                // The Dictionary indexer throws KeyNotFoundException when the share id has no
                // entry. This line sits outside any try block, so that exception reaches the
                // caller.
                APIGetInfo = dicDelivery[shareId];
                // An entry with a MailID supplies user_id directly. Otherwise the share record is
                // fetched and its Mallid is used, and Bill_ShareInfo is kept so the API call can
                // reuse its tokens.
                if (APIGetInfo != null && !string.IsNullOrEmpty(APIGetInfo.MailID))
                {
                    pddEntity.UserId = APIGetInfo.MailID;
                }
                else
                {
                    Bill_ShareInfo = Jalrero.OrderCommon.Common.GetResponse.GetShareById(DataConvert.ToInt(shareId), 0);
                    pddEntity.UserId = Bill_ShareInfo.Mallid;
                }
            }
            else
            {
                // With _pddSetOnly, the single configured shop _pddShopId supplies both the API
                // shop id and the dictionary entry. Otherwise the API shop id comes from the
                // SetPddDzmdShop setting keyed by order.Shopid, while the entry is looked up by
                // order.Shopid itself.
                if (_pddSetOnly)
                {
                    shopId = _pddShopId;
                    APIGetInfo = dicDelivery[_pddShopId];
                }
                else
                {
                    shopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetPddDzmdShop", order.Shopid.ToString(), ""));
                    APIGetInfo = dicDelivery[order.Shopid];
                }
            }
            // Without an account entry the order is returned unchanged and no ErrorMsg is set, so
            // callers cannot tell this case apart from an untouched order.
            if (APIGetInfo == null)
                return order;
            //系统来源
            IList<Bill_product> list = null;
            // These stay empty unless sysId is 0 and the order has product lines. Empty values
            // leave SourceFrom, ItemName and UserId as PddWaybillParasGet set them.
            string sysCode = string.Empty;
            string shopID = string.Empty;
            string sourceid = string.Empty;
            string itemName = string.Empty;
            if (sysId == 0)
            {
                // Only the first product line is read. Its third-party system code, shop id, outer
                // code or URL, and product name describe the whole order.
                list = _service.GetOrderProductList(order.Id, sysId);
                if (list != null && list.Count > 0)
                {
                    sysCode = list[0].ThirdPartySysCode;
                    shopID = list[0].ThirdPartyShopID;
                    sourceid = list[0].ThirdPartyOuterCodeOrUrl;
                    itemName = list[0].Productname;
                }
            }
            // The product data overrides the channel type, item name and user_id only when a
            // third-party system code was found. For example, product "Cup" with outer code "X1"
            // gives the item name "Cup|@X1".
            if (sysId == 0 && !string.IsNullOrEmpty(sysCode))
            {
                //系统来源
                pddEntity.SourceFrom = sysCode;
                pddEntity.ItemName = itemName + "|@" + sourceid;
                pddEntity.UserId = shopID;
            }
            //拼多多取号请求参数
            PddWaybillGetRequest request = new PddWaybillGetRequest();

            if (order != null)
            {
                //收件人地址获取
                if (!string.IsNullOrEmpty(order.EncryptReceiverName) && sysId == 26)
                {
                    // For sysId 26 with a non-empty encrypted receiver name, the encrypted
                    // address, name and phone are passed through as stored, with no conversion.
                    receiver_address = order.EncryptReceiverAddress;
                    receiver_name = order.EncryptReceiverName;
                    receiver_phone = order.EncryptReceiverPhone;
                }
                else
                {
                    // Otherwise the PDD-specific street address is preferred over the plain one,
                    // and each value goes through GetConvertStr. A missing plain address or name
                    // becomes an empty string.
                    if (!string.IsNullOrEmpty(order.PddReceiverStreetAddress))
                    {
                        receiver_address = _printCommonPresenter.GetConvertStr(order.PddReceiverStreetAddress);
                    }
                    else
                    {
                        receiver_address = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : _printCommonPresenter.GetConvertStr(order.Receiverstreetaddress);
                    }

                    receiver_name = string.IsNullOrEmpty(order.Receivername) ? string.Empty : _printCommonPresenter.GetConvertStr(order.Receivername);
                    // In the unencrypted path the receiver phone comes from the parameter entity,
                    // not from the order.
                    receiver_phone = pddEntity.ConsigneePhone;
                }
            }
            //商品名称
            if (string.IsNullOrEmpty(pddEntity.ItemName))
            {
                // A fixed default name is used so the package item name is never empty in the
                // request.
                pddEntity.ItemName = "云帆商品";
            }
            Guid guid = Guid.NewGuid();
            // Format "N" gives 32 hex digits without hyphens. A new value is generated per request
            // and sent as object_id.
            string object_id = guid.ToString("N");

            // mobile为寄件人手机，仅当寄件人电话为不含“-”的11位号码时填写
            string sendCellPhone = "";
            // SendPhone is dereferenced here, so the parameter entity must carry a non-null sender
            // phone. An 11-digit number without '-' becomes the mobile field; a number written
            // with an area code and '-' does not.
            if (pddEntity.SendPhone.Length == 11 && pddEntity.SendPhone.IndexOf("-") < 0)
                sendCellPhone = pddEntity.SendPhone;

            //订单重量
            decimal weight = new decimal();
            // A non-zero weight is multiplied by 1000, so 1.5 becomes 1500. A zero weight, or one
            // that fails to convert and is only logged, leaves weight at 0, and the weight field
            // is then omitted.
            if (order.Weight != 0)
            {
                try
                {
                    weight = DataConvert.ToDecimal(order.Weight) * 1000;
                }
                catch (Exception)
                {
                    Log.WriteLog("体重只能为数字");
                }
            }
            string objectCountry = "";
            // The country field is added to the sender address only when the account entry has
            // one. It is placed right after town, inside the address object.
            if (!string.IsNullOrEmpty(APIGetInfo.country))
                objectCountry = string.Format(",\"country\":\"{0}\"", APIGetInfo.country);
            //拼多多接口参数
            request.Param_waybill_cloud_print_apply_new_request = "{" + "\"wp_code\":\"" + pddEntity.CpCode + "\"" //物流服务类型编码 
                    + ",\"sender\":"
                    + "{\"address\":{"
                    + "\"city\":\"" + APIGetInfo.pdd_city + "\"" //城市
                    + ",\"detail\":\"" + PrintCommonService.ConvertJsons(APIGetInfo.pdd_streetaddress) + "\"" //详细地址
                    + ",\"district\":\"" + APIGetInfo.pdd_district + "\""//区县
                    + ",\"province\":\"" + APIGetInfo.pdd_province + "\""//省份
                    + ",\"town\":\"\""  //乡镇
                    + objectCountry
                    + "}";
            // The mobile field is written only for a qualifying cell number. The sender object is
            // then completed with the converted contact name and the raw SendPhone.
            if (!string.IsNullOrEmpty(sendCellPhone))
                request.Param_waybill_cloud_print_apply_new_request += ",\"mobile\":\"" + sendCellPhone + "\"";//寄件人手机
            // After the sender, a trade_order_info_dtos array with one element is opened.
            // GetPddService supplies the service fields from the carrier code and the payment, and
            // the item count is the number of order codes, so "A1,B2" gives "2". package_info is
            // left open so optional fields can be appended.
            request.Param_waybill_cloud_print_apply_new_request += ",\"name\":\"" + _printCommonPresenter.GetConvertStr(pddEntity.DeliveryAddress.Contact) + "\"" //发件人姓名
                    + ",\"phone\":\"" + pddEntity.SendPhone + "\"},"
                    + "\"trade_order_info_dtos\":"
                    + "[{" + _printCommonPresenter.GetPddService(pddEntity.CpCode, order.Payment)//服务类型   基础、COD服务
                    + ",\"object_id\":\"" + object_id + "\"" //用户自定义数据，回调接口推送该字段 
                    + ",\"order_info\":{\"order_channels_type\":\"" + pddEntity.SourceFrom + "\"" //来源
                    + ",\"trade_order_list\":" + ordercodeList + "}" //订单编号集合
                    + ",\"package_info\":{\"items\":[{\"name\":\"" + pddEntity.ItemName + "\",\"count\":\"" + ordercode.Split(',').Length + "\"}]";
            // Weight is written as a bare JSON number, not a quoted string like the other fields.
            if (weight != 0)
            {
                request.Param_waybill_cloud_print_apply_new_request += ",\"weight\":" + weight;
            }
            // For the carrier that CheckPddKY recognizes, an id of "0" and total_packages_count
            // are added. total_packages_count equals the order-code count, for example "3" for
            // three codes.
            if (_printCommonPresenter.CheckPddKY(order.Logisticscompany))
            {
                request.Param_waybill_cloud_print_apply_new_request += ",\"id\":\"0\",\"total_packages_count\":\"" + ordercode.Split(',').Length + "\"";
            }
            // Closes package_info and adds the recipient. Its region comes from the parameter
            // entity, its address, name and phone from the values chosen above, and receiver_phone
            // fills both mobile and phone. template_url and user_id finish the element, and
            // need_encrypt is set to true at the top level.
            request.Param_waybill_cloud_print_apply_new_request +=  "},"
                    + "\"recipient\":{\"address\":{\"city\":\"" + pddEntity.City + "\"" //收件人地址 市
                    + ",\"detail\":\"" + receiver_address + "\""  //详细地址
                    + ",\"district\":\"" + pddEntity.Area + "\"" //区县
                    + ",\"province\":\"" + pddEntity.Province + "\"" //收件人地址 省
                    + ",\"town\":\"" + "\"},"
                    + "\"mobile\":\"" + receiver_phone + "\"" //收件人手机
                    + ",\"name\":\"" + receiver_name + "\"" //收件人姓名 不能为空
                    + ",\"phone\":\"" + receiver_phone + "\"},\"template_url\":\"" + pddEntity.TemplateUrl + "\"" //模板
                    + ",\"user_id\":\"" + pddEntity.UserId + "\"}],\"need_encrypt\":true}";
            try
            {
                OBLALIA.Response.dzmd.PddWaybillGetResponse result = null;
                //拼多多共享获取电子面单
                if (isSharePdd.ToLower() == "true" && !string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid.ToString() + "ShareIdValue", "")))
                {
                    // In shared mode the dictionary entry's tokens are used when it has a Token.
                    // Otherwise the share record's tokens are used, fetched now if the MailID path
                    // skipped the earlier lookup.
                    if (APIGetInfo != null && !string.IsNullOrEmpty(APIGetInfo.Token))
                    {
                        result = ToolServer.PDD.NewOrder.PddWaybillGet(request, APIGetInfo.Token, APIGetInfo.ReflushToken, true);
                    }
                    else
                    {
                        if (Bill_ShareInfo == null)
                            Bill_ShareInfo = Jalrero.OrderCommon.Common.GetResponse.GetShareById(DataConvert.ToInt(shareId), 0);
                        result = ToolServer.PDD.NewOrder.PddWaybillGet(request, Bill_ShareInfo.Token, Bill_ShareInfo.ReflushToken, true);
                    }
                }
                else
                {
                    // The non-shared call identifies the account only by shopId, which came from
                    // _pddShopId or from the shop configuration.
                    result = ToolServer.PDD.NewOrder.PddWaybillGet(request, shopId);
                }
                // Success requires a non-null Response. When modules is null nothing is written to
                // the order and even the success log is skipped.
                if (result != null && result.Response != null)
                {
                    if (result.Response.modules != null)
                    {
                        List<OBLALIA.Response.dzmd.pdd_waybill_get_response_module> modules = result.Response.modules;
                        OBLALIA.Response.dzmd.pdd_waybill_get_response_module lastModule = null;
                        if (modules != null && modules.Count > 0)
                        {
                            // Only the first module is used, even though the variable is named
                            // lastModule. An empty module list skips all order updates but still
                            // writes the success log.
                            lastModule = modules[0];
                        }
                        if (lastModule != null)
                        {
                            string endBranchName = string.Empty;
                            string endBranchCode = string.Empty;
                            string shippingBranchName = string.Empty;
                            string shippingBranchCode = string.Empty;
                            string shippingCode = string.Empty;
                            string shippingService = string.Empty;
                            string shippingTitle = string.Empty;
                            string threeSegmentCode = string.Empty;
                            string bigShotCode = string.Empty;
                            string signature = string.Empty;
                            string codingMapping = string.Empty;
                            string codingMappingOut = string.Empty;
                            string limitTypeCode = string.Empty;
                            string payType = string.Empty;
                            string printIcon = string.Empty;
                            string priCode = string.Empty;
                            string proCodeUrl = string.Empty;
                            string sourceTransferCode = string.Empty;
                            string twoDimensionCode = string.Empty;
                            string encryptedData = string.Empty;
                            string ver = string.Empty;
                            try
                            {
                                // print_data is parsed as a JSON object, and a plain substring
                                // test picks its layout. The encryptedData layout yields
                                // encryptedData, signature and ver; the routingInfo layout yields
                                // routing fields and, optionally, commonPrintDto fields. Any parse
                                // or cast error is logged and leaves the remaining fields empty,
                                // but the waybill number is still saved below.
                                JObject j = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(lastModule.print_data);
                                if (lastModule.print_data.Contains("encryptedData"))
                                {
                                    if (j != null)
                                    {
                                        JValue encryptedDa = (JValue)j["encryptedData"];
                                        if (encryptedDa != null)
                                        {
                                            encryptedData = DataConvert.ToString(encryptedDa.Value);
                                        }
                                        JValue sign = (JValue)j["signature"];
                                        if (sign != null)
                                        {
                                            signature = DataConvert.ToString(sign.Value);
                                        }
                                        JValue vers = (JValue)j["ver"];
                                        if (vers != null)
                                        {
                                            ver = DataConvert.ToString(vers.Value);
                                        }
                                    }
                                }
                                else if (lastModule.print_data.Contains("routingInfo"))
                                {
                                    if (j != null)
                                    {
                                        // Each (JValue) cast throws if that node is an object or
                                        // an array. The exception is caught by the handler below,
                                        // and fields not read yet stay empty.
                                        JValue endBranchNameJValue = (JValue)j["routingInfo"]["endBranchName"];
                                        if (endBranchNameJValue != null)
                                        {
                                            endBranchName = DataConvert.ToString(endBranchNameJValue.Value);
                                        }
                                        JValue endBranchCodeJValue = (JValue)j["routingInfo"]["endBranchCode"];
                                        if (endBranchCodeJValue != null)
                                        {
                                            endBranchCode = DataConvert.ToString(endBranchCodeJValue.Value);
                                        }
                                        JValue threeSegmentCodeJValue = (JValue)j["routingInfo"]["threeSegmentCode"];
                                        if (threeSegmentCodeJValue != null)
                                        {
                                            threeSegmentCode = DataConvert.ToString(threeSegmentCodeJValue.Value);
                                        }
                                        JValue signatureJValue = (JValue)j["signature"];
                                        if (signatureJValue != null)
                                        {
                                            // In the routingInfo layout the signature value is
                                            // stored in shippingBranchName, which later becomes
                                            // order.ShippingBranchName.
                                            shippingBranchName = DataConvert.ToString(signatureJValue.Value);
                                        }
                                        JValue bigShotCodeJValue = (JValue)j["routingInfo"]["bigShotCode"];
                                        if (bigShotCodeJValue != null)
                                        {
                                            bigShotCode = DataConvert.ToString(bigShotCodeJValue.Value);
                                        }

                                        // commonPrintDto fields are read only when that text
                                        // appears somewhere in the raw print data.
                                        if (lastModule.print_data.Contains("commonPrintDto"))
                                        {
                                            JValue sourceTransferCodeJValue = (JValue)j["commonPrintDto"]["sourceTransferCode"];
                                            if (sourceTransferCodeJValue != null)
                                            {
                                                sourceTransferCode = DataConvert.ToString(sourceTransferCodeJValue.Value);
                                            }
                                            JValue twoDimensionCodeJValue = (JValue)j["commonPrintDto"]["twoDimensionCode"];
                                            if (twoDimensionCodeJValue != null)
                                            {
                                                twoDimensionCode = DataConvert.ToString(twoDimensionCodeJValue.Value);
                                            }
                                            JValue payTypeJValue = (JValue)j["commonPrintDto"]["payType"];
                                            if (payTypeJValue != null)
                                            {
                                                payType = DataConvert.ToString(payTypeJValue.Value);
                                            }
                                            // The proCode value is kept in priCode and later
                                            // written to order.ProCode.
                                            JValue priCodeJValue = (JValue)j["commonPrintDto"]["proCode"];
                                            if (priCodeJValue != null)
                                            {
                                                priCode = DataConvert.ToString(priCodeJValue.Value);
                                            }
                                            JValue proCodeUrlJValue = (JValue)j["commonPrintDto"]["proCodeUrl"];
                                            if (proCodeUrlJValue != null)
                                            {
                                                proCodeUrl = DataConvert.ToString(proCodeUrlJValue.Value);
                                            }
                                            JValue codingMappingJValue = (JValue)j["commonPrintDto"]["codingMapping"];
                                            if (codingMappingJValue != null)
                                            {
                                                codingMapping = DataConvert.ToString(codingMappingJValue.Value);
                                            }
                                            JValue codingMappingOutJValue = (JValue)j["commonPrintDto"]["codingMappingOut"];
                                            if (codingMappingOutJValue != null)
                                            {
                                                codingMappingOut = DataConvert.ToString(codingMappingOutJValue.Value);
                                            }
                                            JValue limitTypeCodeJValue = (JValue)j["commonPrintDto"]["limitTypeCode"];
                                            if (limitTypeCodeJValue != null)
                                            {
                                                limitTypeCode = DataConvert.ToString(limitTypeCodeJValue.Value);
                                            }
                                            JValue printIconJValue = (JValue)j["commonPrintDto"]["printIcon"];
                                            if (printIconJValue != null)
                                            {
                                                printIcon = DataConvert.ToString(printIconJValue.Value);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(ex);
                            }
                            // For this carrier the tracking number is parent_waybill_code, and
                            // waybill_code is what is saved as CodingMapping a few lines below.
                            if (_printCommonPresenter.CheckPddKY(order.Logisticscompany))
                            {
                                //拼多多的跨越快运的物流单号需要取parent_waybill_code
                                order.Logisticsno = lastModule.parent_waybill_code;
                                codingMapping = lastModule.waybill_code;
                            }
                            else
                            {
                                order.Logisticsno = lastModule.waybill_code;
                            }
                            //加密面单信息
                            order.EncryptedData = encryptedData;
                            order.Signature = signature;
                            order.Ver = ver;
                            //面单新需求字段
                            order.CodingMapping = codingMapping;
                            order.CodingMappingOut = codingMappingOut;
                            order.LimitTypeCode = limitTypeCode;
                            order.PayType = payType;
                            order.PrintIcon = printIcon;
                            order.ProCode = priCode;
                            order.ProCodeUrl = proCodeUrl;
                            order.SourceTransferCode = sourceTransferCode;
                            order.TwoDimensionCode = twoDimensionCode;

                            // bigShotCode becomes ShortAddress. The end branch code and name are
                            // stored separately and joined as "code,name" in KcSaleCheckCode, for
                            // example "571,Hub". threeSegmentCode fills both RouteCode and
                            // KcSaleCheckInCode.
                            order.ShortAddress = bigShotCode;
                            order.PackageCenterCode = endBranchCode;
                            order.PackageCenterName = endBranchName;
                            order.KcSaleCheckCode = endBranchCode + "," + endBranchName;
                            order.ShippingBranchName = shippingBranchName;
                            order.RouteCode = threeSegmentCode;
                            order.KcSaleCheckInCode = threeSegmentCode;
                            // IsPackage records whether this request was for a new number: 1 when
                            // it was, 0 otherwise.
                            if (isGetNew)
                            {
                                order.IsPackage = 1;
                            }
                            else
                            {
                                order.IsPackage = 0;
                            }
                            // These four shipping values are written with the empty strings they
                            // were initialized with.
                            order.ShippingBranchCode = shippingBranchCode;
                            order.ShippingCode = shippingCode;
                            order.ShippingService = shippingService;
                            order.ShippingTitle = shippingTitle;
                            // PrintedShopId takes _pddShopId in every mode, including shared mode
                            // and the per-shop lookup.
                            order.PrintedShopId = _pddShopId;
                            //保存订单信息到订单表
                            IList<Bill_orders> listOrders = new List<Bill_orders>();
                            listOrders.Add(order);
                            // The order is saved through a one-element list, and then one waybill
                            // use is counted for it.
                            _service.UpdateOrderLogisticNo(sysId, listOrders);

                            _printCommonPresenter.SaveWaybillCountRecord(order, sysId, "拼多多电子面单接口", 1);

                            // The encrypted print data is also stored separately under the new
                            // waybill number, stamped with the current local time.
                            Bill_SplitEncryptedDatas bill_encryptData = new Bill_SplitEncryptedDatas();
                            bill_encryptData.LogisticsNo = order.Logisticsno;
                            bill_encryptData.EncryptedData = encryptedData;
                            bill_encryptData.Signature = signature;
                            bill_encryptData.Ver = ver;
                            bill_encryptData.Modifytime = DateTime.Now;
                            _service.InsertSplitEncryptedData(bill_encryptData);

                            // Only sysIds 50, 63 and 26 store the full sender and receiver record
                            // of the waybill. Other systems skip this step.
                            switch (sysId)
                            {
                                case 50:
                                case 63:
                                case 26:
                                    _printCommonPresenter.SaveLogisticsNos(sysId, order.Logisticsno, order.Logisticscompanyid, "true", pddEntity.SendPhone, APIGetInfo.pdd_province, APIGetInfo.pdd_city, APIGetInfo.pdd_district, APIGetInfo.pdd_streetaddress, receiver_name, pddEntity.ConsigneePhone, pddEntity.Province, pddEntity.City, pddEntity.Area, receiver_address, order.Ordercode, order.Shopid, order.Postfee.ToString());
                                    break;
                                default:
                                    break;

                            }
                            //拼多多共享,自动上传记录
                            if (isSharePdd.ToLower() == "true" && !string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid.ToString() + "ShareIdValue", "")))
                            {
                                // Builds the shared-account usage record: share id, waybill code,
                                // a local "yyyy-MM-dd HH:mm:ss" time, and region. order.Town
                                // serves as the street, and the converted plain
                                // Receiverstreetaddress is the detail, even when the PDD street
                                // address was sent to the API.
                                string jsonShare = "{\"ShareId\":\"" + shareId + "\"," +
                                                      "\"SharePrintList\":" + //使用数据
                                                      "[{\"Code\":\"" + order.Logisticsno + "\"," +
                                                      "\"PrintTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\"," +
                                                      "\"Province\":\"" + pddEntity.Province + "\"," +
                                                      "\"City\":\"" + pddEntity.City + "\"," +
                                                      "\"Area\":\"" + pddEntity.Area + "\"," +
                                                      "\"Street\":\"" + order.Town + "\"," +
                                                      "\"DetailAddress\":\"" + _printCommonPresenter.GetConvertStr(order.Receiverstreetaddress) + "\"}]}";
                                //前端请求直接上传
                                string respShareInfo = Jalrero.OrderCommon.Common.GetResponse.UploadSharePrint(jsonShare);
                                // The usage JSON is written to the local share-use log table only
                                // when the upload returns a non-empty response.
                                if (!string.IsNullOrEmpty(respShareInfo))
                                {

                                    Bill_tempDZMDShareUseLog entity = new Bill_tempDZMDShareUseLog();
                                    entity.shareInfo = jsonShare;
                                    _tempDZMDShareUseLogService.InsertOrUpdate(entity);
                                }
                            }
                            // When SetIsEnable is on, order data is uploaded. For new-number
                            // requests SplitOrderCode first gets the order list with only the
                            // brackets removed, so ["A1","B2"] becomes "A1","B2" with its quotes
                            // kept.
                            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetIsEnable", "isEnable", "")))
                            {
                                if (isGetNew)
                                {
                                    order.SplitOrderCode = ordercodeList.Replace("[", "").Replace("]", "");
                                }
                                _printCommonPresenter.UpLoadOrderInfo(order, sysId, "pddtool");
                            }
                        }
                        // Logs the full request and the raw response body whenever modules is
                        // non-null, including when it is empty.
                        Log.WriteLog("获取拼多多电子面单号接口正确,请求参数为：" + request.Param_waybill_cloud_print_apply_new_request + System.Environment.NewLine + System.Environment.NewLine
                            + "获取拼多多电子面单号接口正确,返回结果为：" + result.Body);
                    }
                }
                else if (result != null)
                {
                    // A result without a Response is treated as an API error: its error_msg is
                    // logged together with the request and copied into order.ErrorMsg.
                    Log.WriteLog("获取拼多多电子面单号接口错误,请求参数为：" + request.Param_waybill_cloud_print_apply_new_request + System.Environment.NewLine + System.Environment.NewLine
                        + "获取拼多多电子面单号接口错误,错误原因：" + result.errorResponse.error_msg);
                    order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单取号时出错：" + result.errorResponse.error_msg;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the request onward is logged by message only. The order is
                // returned with whatever was assigned or saved before the failure, for example a
                // waybill number already persisted before a later upload failed.
                Log.WriteLog(ex.Message);
            }
            return order;
        }

        #endregion
    }
}
