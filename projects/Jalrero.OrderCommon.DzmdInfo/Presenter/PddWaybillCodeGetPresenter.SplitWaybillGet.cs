/*
 * Requests a Pinduoduo electronic waybill number for one split package of an order and cancels
 * such waybills. PddWaybillGetBySplit gathers the request data from the order, the parameters
 * returned by PddWaybillParasGet and a delivery-address dictionary. It builds the JSON request by
 * string concatenation, calls ToolServer.PDD.NewOrder, and copies the waybill number and parsed
 * print data back onto the order. It then persists the order, the logistics-number history and the
 * encryption data, and records usage. Both public methods choose their account the same way:
 * either a shared account from the AppConfig "Share" settings, or a shop id taken from the
 * _pddSetOnly/_pddShopId fields or the per-shop "SetPddDzmdShop" setting. EscapeJsonValue escapes
 * the text values placed into the hand-built JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Jalrero.OrderCommon.Common.DbEntity;
using OBLALIA.Response.dzmd;
using Jalrero.OrderCommon.Common.Entity;
using Newtonsoft.Json;
using OBLALIA.Request.dzmd;
using Newtonsoft.Json.Linq;
using Jalrero.OrderCommon.DzmdInfo.Common.Entity;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// 获取拼多多电子面单号Presenter
    /// </summary>
    public partial class PddWaybillCodeGetPresenter : IPddWaybillCodeGetPresenter, IPresenterBase
    {
        /// <summary>
        /// 拼多多电子面单获取接口.订单有复杂包裹拆分使用,OrderType 0常规，2 京东TOP，3API，6资源，7分销，10有赞airTag，11有赞kdtag，12有赞WaybillCode
        /// </summary>
        /// <param name="order">订单对象</param>
        /// <param name="dicDelivery">拼多多发货地址字典</param>
        /// <param name="ordercodes">订单集合(用逗号分隔)</param>
        /// <param name="sysId">来源Id</param>
        /// <param name="isPrintedDic">订单是否打过单</param>
        /// <returns></returns>
        public Bill_orders PddWaybillGetBySplit(Bill_orders order, Dictionary<int,PddWaybillDelivery> dicDelivery, string ordercodes, int sysId, Dictionary<string, bool> isPrintedDic, Dictionary<string, int> ordercodeAndNumDic)
        {
            // Shop id whose authorization is used for the non-share call at 211; it stays 0 in
            // share mode, where the share token is used instead.
            int printAppShopId = 0;
            #region 参数定义
            // Captures the logistics number the order had before this call, because the order's
            // own field is overwritten with the new waybill number. The history record built at
            // 437-453 needs the old value.
            string logisticsno = order.Logisticsno;
            string receiverstreetaddress = string.Empty;//详细地址
            string receivername = string.Empty;//收件人
            string receiverphone = string.Empty;//收件人电话
            string receiverAddressJson = string.Empty;//请求报文中的详细地址
            string receiverNameJson = string.Empty;//请求报文中的收件人
            string itemname = string.Empty;//商品名称
            PddWaybillDelivery deliveryAddress = null;//地址
            PddWaybillParasEntity pddWaybillParasEntity = new PddWaybillParasEntity();//获取协议的信息
            #endregion
            try
            {
                // PddWaybillParasGet returns object, so the result is cast here. If it throws, the
                // default entity created at 49 is kept and the method continues with empty
                // carrier, address and template values.
                pddWaybillParasEntity = (PddWaybillParasEntity)PddWaybillParasGet(order, ordercodes, sysId);
            }
            catch
            {
                Log.WriteLog("获取拼多多电子面单Paras错误：" + ordercodes);
            }
            // Share mode is on only when this setting equals "true", compared case-insensitively.
            // The per-carrier share id is then read from the key logisticscompanyid +
            // "ShareIdValue", for example "5ShareIdValue" for company 5. The same test is repeated
            // at 205 and 482.
            string defaultShareId = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "26_ShareOpenValue", "false");
            int shareId = 0;
            DZMDShareInfo dzmdShareInfo = null;
            if (defaultShareId.ToLower() == "true")
            {
                if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid + "ShareIdValue", "")))
                {
                    // In share mode, the sender is the shared account's mall, and the delivery
                    // address is looked up by share id. The dictionary therefore has to hold
                    // entries keyed by share ids as well as by shop ids, and the indexer throws
                    // when the key is absent.
                    shareId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid + "ShareIdValue", ""));
                    dzmdShareInfo = GetResponse.GetShareById(DataConvert.ToInt(shareId), 0);
                    // UserId comes from the share's Mallid here, but it can still be replaced by
                    // the third-party shop id at 174 when sysId is 0.
                    pddWaybillParasEntity.UserId = dzmdShareInfo.Mallid;
                    deliveryAddress = dicDelivery[shareId];
                }
                else
                {
                    // With _pddSetOnly, every order uses the single shop _pddShopId for both the
                    // API account and the sender address.
                    if (_pddSetOnly)
                    {
                        printAppShopId = _pddShopId;
                        deliveryAddress = dicDelivery[_pddShopId];
                    }
                    else
                    {
                        // The API account comes from the per-shop setting, but the sender address
                        // is still looked up under the order's own Shopid, not the mapped id.
                        printAppShopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetPddDzmdShop", order.Shopid.ToString(), ""));
                        deliveryAddress = dicDelivery[order.Shopid];
                    }
                }
            }
            else
            {
                if (_pddSetOnly)
                {
                    printAppShopId = _pddShopId;
                    deliveryAddress = dicDelivery[_pddShopId];
                }
                else
                {
                    printAppShopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetPddDzmdShop", order.Shopid.ToString(), ""));
                    deliveryAddress = dicDelivery[order.Shopid];
                }
            }
            // This only stops processing when the dictionary holds a null entry. A missing key has
            // already thrown at the lookup above.
            if (deliveryAddress == null)//判断是否存在发货地址，不存在直接退出
            {
                return order;
            }
            // A new GUID per call gives a unique object_id in the request. It is written with
            // format "N", which means 32 hex digits without hyphens.
            Guid object_id = Guid.NewGuid();//唯一标识对象号
            #region 第一步:订单信息收集
            if (order != null)
            {
                if (!string.IsNullOrEmpty(order.EncryptReceiverName) && sysId == 26)//云栈的用没加密处理过的收货人信息
                {
                    // On this path all three receiver values come from the order's Encrypt*
                    // fields. Name and address are JSON-escaped before they go into the request
                    // body.
                    receiverstreetaddress = order.EncryptReceiverAddress;
                    receivername = order.EncryptReceiverName;
                    receiverphone = order.EncryptReceiverPhone;
                    receiverAddressJson = EscapeJsonValue(receiverstreetaddress);
                    receiverNameJson = EscapeJsonValue(receivername);
                }
                else
                {
                    if (!string.IsNullOrEmpty(order.PddReceiverStreetAddress))
                    {
                        // On this path the street address prefers PddReceiverStreetAddress and
                        // falls back to Receiverstreetaddress. Both are passed through
                        // GetConvertStr and inserted into the JSON without EscapeJsonValue.
                        receiverstreetaddress = PrintCommonPresenter.GetConvertStr(order.PddReceiverStreetAddress);
                    }
                    else
                    {
                        receiverstreetaddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress);
                    }
                    receivername = string.IsNullOrEmpty(order.Receivername) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.Receivername);
                    // On this path the phone comes from the waybill parameters, not from the
                    // order.
                    receiverphone = pddWaybillParasEntity.ConsigneePhone;
                    receiverAddressJson = receiverstreetaddress;
                    receiverNameJson = receivername;
                }
            }
            #endregion

            //第二步:获取商品名称
            if (string.IsNullOrEmpty(pddWaybillParasEntity.ItemName))
            {
                // When the parameters carry no item name, a fixed placeholder name is sent,
                // because the request always includes one item entry.
                pddWaybillParasEntity.ItemName = "云舟商品";
            }

            //第三步 包裹重量
            decimal weigh = new decimal();//体重
            // A weight of 0 leaves weigh at 0, and then no weight field is sent (see 193).
            // Otherwise the weight is scaled by 1000, so 1.5 becomes 1500.
            if (order.Weight != 0)
            {
                try
                {
                    weigh = DataConvert.ToDecimal(order.Weight) * 1000;
                }
                catch (Exception)
                {
                    Log.WriteLog("体重只能为数字");
                }
            }

            #region 获取订单来源
            IList<Bill_product> BillproductList = null;
            string thirdPartySysCode = string.Empty;
            string thirdPartyShopID = string.Empty;
            string thirdPartyOuterCodeOrUrl = string.Empty;
            string productname = string.Empty;
            // Only orders with sysId 0 look up products. Only the first product row supplies the
            // third-party source fields.
            if (sysId == 0)//订单来源
            {
                //根据Bill_ orders 的 ID 查询 Bill_product 记录，只取一行
                BillproductList = _service.GetOrderProductList(order.Id, sysId);
                if (BillproductList != null && BillproductList.Count > 0)
                {
                    thirdPartySysCode = BillproductList[0].ThirdPartySysCode;
                    thirdPartyShopID = BillproductList[0].ThirdPartyShopID;
                    thirdPartyOuterCodeOrUrl = BillproductList[0].ThirdPartyOuterCodeOrUrl;
                    productname = BillproductList[0].Productname;
                }
            }
            // A third-party source code replaces the channel type, the item name and the user id.
            // For example, product "Cup" with outer code "X1" gives the item name "Cup|@X1".
            if (sysId == 0 && !string.IsNullOrEmpty(thirdPartySysCode))
            {
                pddWaybillParasEntity.SourceFrom = thirdPartySysCode;//订单来源Code编码
                pddWaybillParasEntity.ItemName = productname + "|@" + thirdPartyOuterCodeOrUrl;//商品名称(由于订单来源Code编码替换)
                pddWaybillParasEntity.UserId = thirdPartyShopID;//用户ID
            }
            #endregion

            //第四步 获电子面单号
            PddWaybillGetRequest request = new PddWaybillGetRequest();
            string trade_order_list=string.Empty;
            // For carriers that pass CheckPddKY, the trade order is SplitOrderCode when IsSplitNew
            // is set and Ordercode otherwise. Every other carrier always sends SplitOrderCode.
            if (PrintCommonPresenter.CheckPddKY(order.Logisticscompany, true))
            {
                if (order.IsSplitNew)
                    trade_order_list = order.SplitOrderCode;
                else
                    trade_order_list = order.Ordercode;
            }
            else
            {
                trade_order_list = order.SplitOrderCode;
            }
            // The request JSON is assembled in stages and the order matters. This part ends inside
            // package_info after the items array, leaving that object open. 195 and 199 append
            // optional fields into it, and 201 closes it and adds the recipient and the outer
            // closings. The item count is the number of comma-separated order codes: "A,B,C" gives
            // 3, and an empty string still gives 1.
            request.Param_waybill_cloud_print_apply_new_request = "{\"wp_code\":\"" + EscapeJsonValue(pddWaybillParasEntity.CpCode) + "\",\"sender\":{\"address\":{\"city\":\"" + EscapeJsonValue(deliveryAddress.pdd_city) + "\",\"detail\":\"" + PrintCommonService.ConvertJsons(deliveryAddress.pdd_streetaddress) + "\",\"district\":\"" + EscapeJsonValue(deliveryAddress.pdd_district) + "\",\"province\":\"" + EscapeJsonValue(deliveryAddress.pdd_province) + "\",\"town\":\"\"},\"mobile\":\"" + EscapeJsonValue(pddWaybillParasEntity.SendPhone) + "\",\"name\":\"" + PrintCommonPresenter.GetConvertStr(pddWaybillParasEntity.DeliveryAddress.Contact) + "\",\"phone\":\"" + EscapeJsonValue(pddWaybillParasEntity.SendPhone) + "\"},\"trade_order_info_dtos\":[{" + PrintCommonPresenter.GetPddService(pddWaybillParasEntity.CpCode, order.Payment) + ",\"object_id\":\"" + object_id.ToString("N") + "\",\"order_info\":{\"order_channels_type\":\"" + EscapeJsonValue(pddWaybillParasEntity.SourceFrom) + "\",\"trade_order_list\":[\"" + EscapeJsonValue(trade_order_list) + "\"]},\"package_info\":{\"items\":[{\"name\":\"" + EscapeJsonValue(pddWaybillParasEntity.ItemName) + "\",\"count\":\"" + ordercodes.Split(',').Length + "\"}]";
            if (weigh != 0)
            {
                // The weight is emitted as a bare JSON number, and only when it is non-zero.
                request.Param_waybill_cloud_print_apply_new_request = request.Param_waybill_cloud_print_apply_new_request + ",\"weight\":" + weigh;
            }
            //解决标准快递详情数据为空
            if (PrintCommonPresenter.CheckPddKY(order.Logisticscompany,true))
                request.Param_waybill_cloud_print_apply_new_request = request.Param_waybill_cloud_print_apply_new_request + ",\"id\":\"" + order.SplitPackageId + "\",\"total_packages_count\":\"" + order.SplitNums + "\"";

            // Closes package_info and adds the recipient, template_url and user_id. It then closes
            // the trade_order_info_dtos array and the root object with need_encrypt set to true.
            request.Param_waybill_cloud_print_apply_new_request = request.Param_waybill_cloud_print_apply_new_request + "},\"recipient\":{\"address\":{\"city\":\"" + EscapeJsonValue(pddWaybillParasEntity.City) + "\",\"detail\":\"" + receiverAddressJson + "\",\"district\":\"" + EscapeJsonValue(pddWaybillParasEntity.Area) + "\",\"province\":\"" + EscapeJsonValue(pddWaybillParasEntity.Province) + "\",\"town\":\"\"},\"mobile\":\"" + EscapeJsonValue(receiverphone) + "\",\"name\":\"" + receiverNameJson + "\",\"phone\":\"" + EscapeJsonValue(receiverphone) + "\"},\"template_url\":\"" + EscapeJsonValue(pddWaybillParasEntity.TemplateUrl) + "\",\"user_id\":\"" + EscapeJsonValue(pddWaybillParasEntity.UserId) + "\"}],\"need_encrypt\":true}";
            try
            {
                PddWaybillGetResponse response = null;
                // The share condition is evaluated again from configuration. When it holds, the
                // call uses the token and refresh token of the share loaded at 67; otherwise it
                // uses printAppShopId.
                if (defaultShareId.ToLower() == "true" && !string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid + "ShareIdValue", "")))
                {
                    response = ToolServer.PDD.NewOrder.PddWaybillGet(request, dzmdShareInfo.Token, dzmdShareInfo.ReflushToken, true);
                }
                else
                {
                    response = ToolServer.PDD.NewOrder.PddWaybillGet(request, printAppShopId);//调用接口返回结果
                }
                // A null response falls through, so the order is returned unchanged and nothing is
                // logged.
                if (response != null)
                {
                    if (response.Response != null)
                    {
                        if (response.Response.modules != null)
                        {
                            #region 获取单号和加密信息
                            pdd_waybill_get_response_module pddWaybillGetResponseModule = null;
                            List<pdd_waybill_get_response_module> list = response.Response.modules;
                            //校验返回的list
                            if (list != null && list.Count > 0)
                            {
                                // Only the first module of the response is used, even if the API
                                // returns several.
                                pddWaybillGetResponseModule = list[0];
                            }

                            if (pddWaybillGetResponseModule != null)
                            {
                                // These hold values parsed from print_data. Anything not found
                                // stays empty and is still written to the order below.
                                // shippingBranchCode, shippingCode, shippingService and
                                // shippingTitle are never assigned here, so those four order
                                // fields always become empty.
                                string endBranchName = string.Empty;
                                string endBranchCode = string.Empty;
                                string threeSegmentCode = string.Empty;
                                string shippingBranchCode = string.Empty;
                                string bigShotCode = string.Empty;
                                string shippingCode = string.Empty;
                                string shippingService = string.Empty;
                                string shippingTitle = string.Empty;
                                string shippingBranchName = string.Empty;
                                string codingMapping = string.Empty;
                                string codingMappingOut = string.Empty;
                                string limitTypeCode = string.Empty;
                                string sourceTransferCode = string.Empty;
                                string twoDimensionCode = string.Empty;
                                string payType = string.Empty;
                                string printIcon = string.Empty;
                                string proCode = string.Empty;
                                string proCodeUrl = string.Empty;
                                string encryptedData = string.Empty;
                                string signature = string.Empty;
                                string ver = string.Empty;

                                try
                                {
                                    // print_data is parsed once. The branch is then chosen by a
                                    // plain substring test on the raw text, and encryptedData wins
                                    // over routingInfo when both appear. In the encrypted case
                                    // only encryptedData, signature and ver are read. In the
                                    // routing case, branch, segment and signature values are read,
                                    // plus the commonPrintDto fields when that text is present.
                                    JObject jo = (JObject)JsonConvert.DeserializeObject(pddWaybillGetResponseModule.print_data);
                                    if (pddWaybillGetResponseModule.print_data.Contains("encryptedData"))
                                    {
                                        if (jo != null)
                                        {
                                            JValue podstring = (JValue)jo["encryptedData"];
                                            if (podstring != null)
                                            {
                                                encryptedData = DataConvert.ToString(podstring.Value);
                                            }
                                            JValue signaturestring = (JValue)jo["signature"];
                                            if (signaturestring != null)
                                            {
                                                signature = DataConvert.ToString(signaturestring.Value);
                                            }
                                            JValue verstring = (JValue)jo["ver"];
                                            if (verstring != null)
                                            {
                                                ver = DataConvert.ToString(verstring.Value);
                                            }

                                        }
                                    }
                                    else if (pddWaybillGetResponseModule.print_data.Contains("routingInfo"))
                                    {
                                        if (jo != null)
                                        {
                                            // The nested lookups assume routingInfo is an object.
                                            // Any exception from indexing or casting is caught at
                                            // 359, and the fields already read keep their values.
                                            JValue endBranchNamestring = (JValue)jo["routingInfo"]["endBranchName"];
                                            if (endBranchNamestring != null)
                                            {
                                                endBranchName = DataConvert.ToString(endBranchNamestring.Value);
                                            }
                                            JValue endBranchCodestring = (JValue)jo["routingInfo"]["endBranchCode"];
                                            if (endBranchCodestring != null)
                                            {
                                                endBranchCode = DataConvert.ToString(endBranchCodestring.Value);
                                            }
                                            JValue threeSegmentCodestring = (JValue)jo["routingInfo"]["threeSegmentCode"];
                                            if (threeSegmentCodestring != null)
                                            {
                                                threeSegmentCode = DataConvert.ToString(threeSegmentCodestring.Value);
                                            }
                                            JValue printSignaturestring = (JValue)jo["signature"];
                                            if (printSignaturestring != null)
                                            {
                                                signature = DataConvert.ToString(printSignaturestring.Value);
                                            }
                                            JValue bigShotCodestring = (JValue)jo["routingInfo"]["bigShotCode"];
                                            if (bigShotCodestring != null)
                                            {
                                                bigShotCode = DataConvert.ToString(bigShotCodestring.Value);//根据监控对象返回。“收件方＋责任段 ”
                                            }
                                            if (pddWaybillGetResponseModule.print_data.Contains("commonPrintDto"))
                                            {
                                                JValue sourceTransferCodestring = (JValue)jo["commonPrintDto"]["sourceTransferCode"];
                                                if (sourceTransferCodestring != null)
                                                {
                                                    sourceTransferCode = DataConvert.ToString(sourceTransferCodestring.Value);
                                                }
                                                JValue twoDimensionCodestring = (JValue)jo["commonPrintDto"]["twoDimensionCode"];
                                                if (twoDimensionCodestring != null)
                                                {
                                                    twoDimensionCode = DataConvert.ToString(twoDimensionCodestring.Value);
                                                }
                                                JValue payTypestring = (JValue)jo["commonPrintDto"]["payType"];
                                                if (payTypestring != null)
                                                {
                                                    payType = DataConvert.ToString(payTypestring.Value);
                                                }
                                                JValue proCodestring = (JValue)jo["commonPrintDto"]["proCode"];
                                                if (proCodestring != null)
                                                {
                                                    proCode = DataConvert.ToString(proCodestring.Value);
                                                }
                                                JValue proCodeUrlstring = (JValue)jo["commonPrintDto"]["proCodeUrl"];
                                                if (proCodeUrlstring != null)
                                                {
                                                    proCodeUrl = DataConvert.ToString(proCodeUrlstring.Value);
                                                }
                                                JValue codingMappingstring = (JValue)jo["commonPrintDto"]["codingMapping"];
                                                if (codingMappingstring != null)
                                                {
                                                    codingMapping = DataConvert.ToString(codingMappingstring.Value);
                                                }
                                                JValue codingMappingOutstring = (JValue)jo["commonPrintDto"]["codingMappingOut"];
                                                if (codingMappingOutstring != null)
                                                {
                                                    codingMappingOut = DataConvert.ToString(codingMappingOutstring.Value);
                                                }
                                                JValue limitTypeCodestring = (JValue)jo["commonPrintDto"]["limitTypeCode"];
                                                if (limitTypeCodestring != null)
                                                {
                                                    limitTypeCode = DataConvert.ToString(limitTypeCodestring.Value);
                                                }
                                                JValue printIconstring = (JValue)jo["commonPrintDto"]["printIcon"];
                                                if (printIconstring != null)
                                                {
                                                    printIcon = DataConvert.ToString(printIconstring.Value);
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A parse failure is only logged. The order is still updated
                                    // and saved with whatever values were extracted before the
                                    // error.
                                    Log.WriteLog(ex);
                                }
                                #region 更新订单
                                // For CheckPddKY carriers the stored logistics number is the
                                // parent waybill and the child waybill goes to CodingMapping.
                                // Other carriers take CodingMapping from the print data below.
                                if (PrintCommonPresenter.CheckPddKY(order.Logisticscompany, true))
                                {
                                    order.Logisticsno = pddWaybillGetResponseModule.parent_waybill_code;
                                    order.CodingMapping = pddWaybillGetResponseModule.waybill_code;
                                }
                                else
                                {
                                    order.Logisticsno = pddWaybillGetResponseModule.waybill_code;
                                }
                                // For the encrypted print data these three fields carry the data
                                // needed to print. In the routing case only signature may be
                                // filled.
                                order.EncryptedData = encryptedData;
                                order.Signature = signature;
                                order.Ver = ver;
                                if (!PrintCommonPresenter.CheckPddKY(order.Logisticscompany, true))
                                    order.CodingMapping = codingMapping;
                                order.CodingMappingOut = codingMappingOut;
                                order.LimitTypeCode = limitTypeCode;
                                order.PayType = payType;
                                order.PrintIcon = printIcon;
                                order.ProCode = proCode;
                                order.ProCodeUrl = proCodeUrl;
                                order.SourceTransferCode = sourceTransferCode;
                                order.TwoDimensionCode = twoDimensionCode;

                                // The carrier's bigShotCode is stored as the order's short
                                // address.
                                order.ShortAddress = bigShotCode;

                                order.RouteCode = threeSegmentCode;
                                order.KcSaleCheckInCode = threeSegmentCode;

                                order.PackageCenterCode = endBranchCode;
                                order.PackageCenterName = endBranchName;

                                // Branch code and branch name are joined with a comma. For
                                // example, "A01" and "Hub" give "A01,Hub".
                                order.KcSaleCheckCode = endBranchCode + "," + endBranchName;
                                order.ShippingBranchName = signature;
                                order.RouteCode = threeSegmentCode;
                                order.KcSaleCheckInCode = threeSegmentCode;

                                order.IsPackage = 1;//包裹完成

                                order.ShippingBranchCode = shippingBranchCode;
                                order.ShippingCode = shippingCode;
                                order.ShippingService = shippingService;
                                order.ShippingTitle = shippingTitle;

                                // The printed shop is always recorded as _pddShopId, whichever
                                // account was actually used for the call.
                                order.PrintedShopId = _pddShopId;

                                // The order is persisted before the history, encryption and usage
                                // records. If a later step throws, the new waybill number is
                                // already saved.
                                IList<Bill_orders> l = new List<Bill_orders>();
                                l.Add(order);
                                _service.UpdateOrderLogisticNo(sysId, l);
                                //更改保存底单使用次数方式
                                PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "拼多多电子面单接口", 1);
                                #endregion

                                #region 插入或更新面单号记录
                                // The number history is keyed by Ordercode. An existing record
                                // gets the new number appended with a comma, for example "111,222"
                                // plus "333" becomes "111,222,333". The presence test is a
                                // substring IndexOf on the joined text.
                                Bill_LogisticsNoCounts billLogisticsNoCount1 = _service.GetLogisticsNoCount(order.Ordercode, sysId);
                                if (billLogisticsNoCount1 != null)
                                {
                                    if (billLogisticsNoCount1.LogisticsNo.IndexOf(order.Logisticsno) < 0)
                                    {
                                        billLogisticsNoCount1.LogisticsNo = billLogisticsNoCount1.LogisticsNo + "," + order.Logisticsno;
                                    }
                                    else
                                    {
                                        // When the number is already in the history, only ErrorMsg
                                        // is set. The record is still saved at 457 and the order
                                        // keeps the returned number.
                                        order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单的拆单单号为已打印过单号，请重新拆单取号打印！";
                                    }
                                }
                                else
                                {
                                    // A new record is created when none exists. ShopName is
                                    // assigned twice, so the literal at 436 is the value kept.
                                    billLogisticsNoCount1 = new Bill_LogisticsNoCounts();
                                    billLogisticsNoCount1.ShopId = order.Shopid;
                                    billLogisticsNoCount1.ShopName = order.SellShopName;
                                    billLogisticsNoCount1.OrderCode = order.Ordercode;
                                    billLogisticsNoCount1.ShopName = "拼多多";
                                    if (!string.IsNullOrEmpty(logisticsno))
                                    {
                                        // On a fresh record LogisticsNo is still null and is
                                        // treated as empty, so this test always passes. The result
                                        // is either the old number alone, or "old,new" when the
                                        // API returned a different number.
                                        if ((billLogisticsNoCount1.LogisticsNo ?? string.Empty).IndexOf(logisticsno) < 0)//代表没有匹配的项
                                        {
                                            if (order.Logisticsno == logisticsno)
                                            {
                                                billLogisticsNoCount1.LogisticsNo = logisticsno;
                                            }
                                            else
                                            {
                                                billLogisticsNoCount1.LogisticsNo = logisticsno + "," + order.Logisticsno;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        billLogisticsNoCount1.LogisticsNo = order.Logisticsno;
                                    }
                                    // Modifytime is set only when a record is created, not when an
                                    // existing one is appended to.
                                    billLogisticsNoCount1.Modifytime = DateTime.Now;
                                }
                                _service.InsertOrUpdateLogisticNoCount(billLogisticsNoCount1, sysId);
                                #endregion

                                #region 保存电子面单加密信息
                                // The encryption data is saved under order.Logisticsno. For
                                // split-package carriers that is the parent waybill code set at
                                // 367.
                                Bill_SplitEncryptedDatas encryptedDataModel = new Bill_SplitEncryptedDatas();
                                encryptedDataModel.LogisticsNo = order.Logisticsno;
                                encryptedDataModel.EncryptedData = encryptedData;
                                encryptedDataModel.Signature = signature;
                                encryptedDataModel.Ver = ver;

                                encryptedDataModel.Modifytime = DateTime.Now;
                                _service.InsertSplitEncryptedData(encryptedDataModel);
                                #endregion

                                #region 插入物流抓包数据
                                // Only source systems 26, 50 and 63 store the logistics-number
                                // capture record; all other sysIds skip it.
                                switch (sysId)
                                {
                                    case 26:
                                    case 50:
                                    case 63:
                                        PrintCommonPresenter.SaveLogisticsNos(sysId, order.Logisticsno, order.Logisticscompanyid, "true", pddWaybillParasEntity.SendPhone, deliveryAddress.pdd_province, deliveryAddress.pdd_city, deliveryAddress.pdd_district, deliveryAddress.pdd_streetaddress, receivername, pddWaybillParasEntity.ConsigneePhone, pddWaybillParasEntity.Province, pddWaybillParasEntity.City, pddWaybillParasEntity.Area, receiverstreetaddress, order.Ordercode, order.Shopid, order.Postfee.ToString());
                                        break;
                                }
                                #endregion

                                // In share mode, usage of the shared number is uploaded as JSON.
                                // It is also stored through _tempDZMDShareUseLogService, but only
                                // when the upload returns a non-empty string.
                                if (defaultShareId.ToLower() == "true" && !string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid + "ShareIdValue", "")))
                                {
                                    //使用记录
                                    string shareInfo = "{\"ShareId\":\"" + shareId + "\",\"SharePrintList\":[{\"Code\":\"" + EscapeJsonValue(order.Logisticsno) + "\",\"PrintTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"Province\":\"" + EscapeJsonValue(pddWaybillParasEntity.Province) + "\",\"City\":\"" + EscapeJsonValue(pddWaybillParasEntity.City) + "\",\"Area\":\"" + EscapeJsonValue(pddWaybillParasEntity.Area) + "\",\"Street\":\"" + EscapeJsonValue(order.Town) + "\",\"DetailAddress\":\"" + PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress) + "\"}]}";
                                    //单号使用记录
                                    if (!string.IsNullOrEmpty(GetResponse.UploadSharePrint(shareInfo)))//上传分享单号使用记录
                                    {
                                        Bill_tempDZMDShareUseLog model = new Bill_tempDZMDShareUseLog();
                                        model.shareInfo = shareInfo;
                                        _tempDZMDShareUseLogService.InsertOrUpdate(model);
                                    }
                                }

                                //上传运单关系单连接
                                PrintCommonPresenter.UploadRelationLogistics(sysId, order.Shopid, order.Ordercode, order.Logisticscompanyid, order.Logisticsno);

                            }
                            // These success lines are logged whenever modules is non-null, even
                            // when the list was empty and no order field was changed.
                            Log.WriteLog("拆单获取拼多多电子面单号接口正确,请求参数为：" + request.Param_waybill_cloud_print_apply_new_request);
                            Log.WriteLog("拆单获取拼多多电子面单号接口正确,返回结果为：" + response.Body);
                            #endregion
                        }
                    }
                    else
                    {
                        // The failure branch is taken when the response has no Response part. It
                        // reads errorResponse directly, and any exception raised here is caught at
                        // 514.
                        Log.WriteLog("拆单获取拼多多电子面单号接口错误,请求参数为：" + request.Param_waybill_cloud_print_apply_new_request);
                        Log.WriteLog("拆单获取拼多多电子面单号接口错误,错误原因：" + response.errorResponse.error_msg);
                        // ErrorMsg carries the API error text back to the caller, which receives
                        // the order without a new number.
                        order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单拆单取号时出错：" + response.errorResponse.error_msg;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during the call or the saves is logged by message only. The order
                // is returned in whatever state it had reached.
                Log.WriteLog(ex.Message);
            }
            // The same order instance is always returned. Callers tell success from failure by the
            // updated Logisticsno and by ErrorMsg.
            return order;
        }

        /// <summary>
        /// 拼多多电子面单废弃接口
        /// </summary>
        /// <param name="waybillCode">电子面单号</param>
        /// <param name="printedShopId">最近一次打印店铺ID</param>
        /// <param name="orderShopId">订单店铺ID</param>
        /// <returns></returns>
        public string PddWaybillDiscard(string waybillCode, int printedShopId, int logisticscompanyid, int orderShopId)
        {
            // An empty result means no error was reported, which includes the case of a null
            // cancel response. Otherwise the result holds the message built at 599.
            string error = string.Empty;
            //实际取消应传入商家下单的发货地址对应的shopid

            int printAppShopId = 0;
            string defaultShareId = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "26_ShareOpenValue", "false");
            // This starts as an empty instance rather than null. On the non-share path it is never
            // used for the call.
            DZMDShareInfo dzmdShareInfo = new DZMDShareInfo();
            if (defaultShareId.ToLower() == "true")
            {
                if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", logisticscompanyid + "ShareIdValue", "")))
                {
                    // In share mode the share that issued this waybill is looked up first. If
                    // there is none, the method falls back to the share id configured for the
                    // carrier.
                    dzmdShareInfo = GetResponse.GetShareByWaybillCode(waybillCode);
                    if (dzmdShareInfo == null)
                    {
                        dzmdShareInfo = GetResponse.GetShareById(DataConvert.ToInt(DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", logisticscompanyid + "ShareIdValue", ""))), 0);
                    }
                }
                else
                {
                    // This matches the shop choice in PddWaybillGetBySplit. A result of 0, for
                    // example when no per-shop mapping is configured, falls back to printedShopId.
                    if (_pddSetOnly)
                    {
                        printAppShopId = _pddShopId;
                    }
                    else
                    {
                        printAppShopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetPddDzmdShop", orderShopId.ToString(), ""));
                    }

                    //如果printAppShopId为0，则直接取printedShopId
                    if (printAppShopId == 0)
                    {
                        printAppShopId = printedShopId;
                    }
                }

            }
            else
            {
                if (_pddSetOnly)
                {
                    printAppShopId = _pddShopId;
                }
                else
                {
                    printAppShopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetPddDzmdShop", orderShopId.ToString(), ""));
                }

                //如果printAppShopId为0，则直接取printedShopId
                if (printAppShopId == 0)
                {
                    printAppShopId = printedShopId;
                }
            }
            // The carrier id is mapped to the carrier code that the cancel request expects.
            string logisticsCode = Jalrero.OrderCommon.DzmdInfo.Common.Enum.PddLogisticsCompanyGetter.GetLogisticsCompany(logisticscompanyid);
            OBLALIA.Request.dzmd.PddWaybillCancelRequest wcr = new OBLALIA.Request.dzmd.PddWaybillCancelRequest();
            wcr.WpCode = logisticsCode;
            wcr.WaybillCode = waybillCode;

            PddWaybillCancelResponse pwcr = null;

            if (defaultShareId.ToLower() == "true" && !string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", logisticscompanyid + "ShareIdValue", "")))
            {
                // The cancel call uses the same account choice as the request did: the share's
                // tokens in share mode, otherwise printAppShopId.
                pwcr = ToolServer.PDD.NewOrder.PddWaybillCancel(wcr, dzmdShareInfo.Token, dzmdShareInfo.ReflushToken, true);
            }
            else
            {
                pwcr = ToolServer.PDD.NewOrder.PddWaybillCancel(wcr, printAppShopId);
            }
            if (pwcr != null)
            {
                if (pwcr.errorResponse != null)
                {
                    error = "取消电子面单：" + waybillCode + "失败，原因：" + pwcr.errorResponse.error_msg;
                }
            }
            // The recovery of a shared number is uploaded only in share mode and only when the
            // cancel produced no error message.
            if (defaultShareId.ToLower() == "true" && !string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", logisticscompanyid + "ShareIdValue", "")) && string.IsNullOrEmpty(error))
            {
                GetResponse.RecoverUpload("{\"ShareId\":\"" + dzmdShareInfo.Id.ToString() + "\",\"SharePrintList\":[{\"Code\":\"" + EscapeJsonValue(waybillCode) + "\",\"RecoverTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\"}]}");
            }
            return error;
        }

        /// <summary>
        /// 转义JSON字符串值(不含两端引号)
        /// </summary>
        private static string EscapeJsonValue(string value)
        {
            // JsonConvert.ToString returns a quoted, escaped JSON string, and the outer quotes are
            // then cut off. For example, a"b becomes "a\"b" and then a\"b. Null is treated as
            // empty and yields an empty string.
            string quoted = JsonConvert.ToString(value ?? string.Empty);
            return quoted.Substring(1, quoted.Length - 2);
        }
    }
}
