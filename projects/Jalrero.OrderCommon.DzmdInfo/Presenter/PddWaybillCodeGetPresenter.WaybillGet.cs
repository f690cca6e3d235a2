/*
 * Requests an electronic waybill number for one order, or a comma-joined set of order codes, from
 * the Pdd cloud-print waybill endpoint and writes the returned routing and print data back onto
 * the order. PddWaybillGet loads request parameters through PddWaybillParasGet. It picks a sender
 * profile from dicDelivery: a shared account, a fixed shop or the order's own shop, depending on
 * configuration. It then builds the request JSON by string concatenation and sends it with either
 * the profile's token pair or a member id. When a module comes back, it parses print_data, copies
 * the fields onto the order, persists the order and the encrypted data through _service, records
 * usage, and may upload share usage and order info. PddWaybillGetBySplit seeds the
 * ordercodeAndNumDic field with each group's first order code before calling a per-group overload.
 */
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Presenter;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OBLALIA.Request;
using OBLALIA.Request.dzmd;
using OBLALIA.Response;
using OBLALIA.Response.dzmd;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Renrafen.ToolBox.Tool.ToolInterfaces;
using Jalrero.OrderCommon.Common.Utility;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// 拼多多电子面单获取单号
    /// </summary>
    public partial class PddWaybillCodeGetPresenter : IPddWaybillCodeGetPresenter, IPresenterBase
    {
        /// <summary>
        /// 获取拼多多面单电子号
        /// </summary>
        /// <param name="order"></param>
        /// <param name="dicDelivery"></param>
        /// <param name="ordercode"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Bill_orders PddWaybillGet(Bill_orders order, Dictionary<int, PddWaybillDelivery> dicDelivery, string ordercode, int sysId, bool isGetNew)
        {
            // Stays 0 on the shared-account path; it is only read by the member-id overload of the
            // request call, which that path does not use.
            int memberId = 0; //共享账号Id
            string ConsignAddress = string.Empty;
            string ConsignName = string.Empty;
            string ConsigneePhone = string.Empty;
            string orderIds = string.Empty;
            // The sender profile chosen below: its pdd_* fields become the sender address, and its
            // Token/ReflushToken pair authenticates shared-account calls.
            PddWaybillDelivery pdddz = null;
            //单号字符串第一步
            string[] str = ordercode.Split(',');
            // Turns the codes into a JSON string array: "A,B" becomes ["A","B"]. The same
            // str.Length later becomes the item count and, for KY carriers, total_packages_count.
            if (!string.IsNullOrEmpty(ordercode))
            {
                orderIds = "[";
                for (int i = 0; i < str.Length; i++)
                {
                    // Only the last element is written without a trailing comma, so the array
                    // stays well formed.
                    if (i == str.Length - 1)
                    {
                        orderIds += "\"" + str[i] + "\"";
                    }
                    else
                    {
                        // Every element except the last is followed by a comma separator.
                        orderIds += "\"" + str[i] + "\"" + ",";
                    }
                }
                // Closing bracket; the quotes added above stay in orderIds, which matters when it
                // is reused as SplitOrderCode near the end.
                orderIds += "]";
            }
            //获取拼多多电子面单接口的请求参数
            PddWaybillParasEntity parasEntity = new PddWaybillParasEntity();
            // If PddWaybillParasGet throws, the failure is only logged and parasEntity keeps the
            // freshly constructed instance, so the region check below decides whether to continue.
            try
            {
                parasEntity = PddWaybillParasGet(order, ordercode, sysId);
            }
            catch
            {
                Log.WriteLog("获取拼多多电子面单Paras错误：" + orderIds);
            }
            // With neither city nor province known, no request is sent; the order comes back with
            // ErrorMsg set and without a waybill code.
            if (parasEntity == null || (string.IsNullOrEmpty(parasEntity.City) && string.IsNullOrEmpty(parasEntity.Province)))
            {
                Log.WriteLog("获取拼多多电子面单号接口错误,错误原因：未获取到收件人所在地区!订单编号为:" + order.Ordercode);
                order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单取号时出错：未获取到收件人所在地区";
                return order;
            }
            //共享设置
            string shareValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "26_ShareOpenValue", "false");
            int shareId = 0;
            DZMDShareInfo shareInfo = null;
            // Shared mode applies only when the carrier also has a share id configured; otherwise
            // selection falls back to the same shop logic as non-shared mode.
            if (shareValue.ToLower() == "true")
            {
                // The per-carrier key is the logistics company id followed by "ShareIdValue", e.g.
                // company id 7 reads "7ShareIdValue"; a non-empty value means a shared account is
                // assigned to that carrier.
                if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid + "ShareIdValue", "")))
                {
                    // The converted id must be a key of dicDelivery, because the indexer on the
                    // next line reads it directly.
                    shareId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid + "ShareIdValue", ""));
                    pdddz = dicDelivery[shareId];
                    // A profile without MailID is filled from GetShareById. Since pdddz is the
                    // object held in dicDelivery, later calls that use the same dictionary see the
                    // filled MailID and tokens.
                    if (string.IsNullOrEmpty(pdddz.MailID))
                    {
                        //defaultAccountId指定的共享账号已删除
                        shareInfo = OrderCommon.Common.GetResponse.GetShareById(DataConvert.ToInt(shareId), 0);
                        parasEntity.UserId = shareInfo.Mallid;

                        // Copies the share's mall id and token pair into the profile so the
                        // shared-account request below can use pdddz.Token and pdddz.ReflushToken.
                        pdddz.MailID = parasEntity.UserId;
                        pdddz.Token = shareInfo.Token;
                        pdddz.ReflushToken = shareInfo.ReflushToken;
                    }
                    // Whether it was fetched now or already present, the profile's MailID becomes
                    // user_id, unless a third-party shop id replaces it further down.
                    parasEntity.UserId = pdddz.MailID;
                }
                else
                {
                    // With _pddSetOnly, every order uses the one fixed shop for both member id and
                    // sender profile. Otherwise the member id comes from the per-shop
                    // "SetPddDzmdShop" setting, while the sender profile still comes from the
                    // order's own shop.
                    if (_pddSetOnly)
                    {
                        memberId = _pddShopId;
                        // _pddShopId must be a key of dicDelivery here.
                        pdddz = dicDelivery[_pddShopId];
                    }
                    else
                    {
                        //订单自己的拼多多设置店铺id
                        memberId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetPddDzmdShop", order.Shopid + "", ""));
                        //如果未设置拼多多设置店铺，则直接使用店铺数据上面的发货地址信息
                        pdddz = dicDelivery[order.Shopid];
                    }
                }
            }
            else
            {
                // Same shop-based selection as the non-shared fallback above, used when sharing is
                // switched off.
                if (_pddSetOnly)
                {
                    memberId = _pddShopId;
                    pdddz = dicDelivery[_pddShopId];
                }
                else
                {
                    //订单自己的拼多多设置店铺id
                    memberId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetPddDzmdShop", order.Shopid + "", ""));
                    //如果未设置拼多多设置店铺，则直接使用店铺数据上面的发货地址信息
                    pdddz = dicDelivery[order.Shopid];
                }
            }
            // A null profile entry ends the call quietly: the order is returned without a waybill
            // code and without ErrorMsg.
            if (pdddz == null)
            {
                return order;
            }
            IList<Bill_product> productorders = null;
            //2019.02.18 使用第三方方发货又是跨境订单，就会产生2个第三方商品关联信息，而平台只取1个且是错的，需要重新取到相应的填充才行
            string _ThirdPartySysCode = string.Empty;
            string _ThirdPartyShopID = string.Empty;
            string _ThirdPartyOuterCodeOrUrl = string.Empty;
            string _Productname = string.Empty;
            // Only for sysId 0, the order's product list is read, and the first product's
            // third-party fields drive the adjustments below; other products are not consulted.
            if (sysId == 0)
            {
                productorders = _service.GetOrderProductList(order.Id, sysId);
                if (productorders != null && productorders.Count > 0)
                {
                    _ThirdPartySysCode = productorders[0].ThirdPartySysCode;
                    _ThirdPartyShopID = productorders[0].ThirdPartyShopID;
                    _ThirdPartyOuterCodeOrUrl = productorders[0].ThirdPartyOuterCodeOrUrl;
                    _Productname = productorders[0].Productname;

                }
            }

            //拼多多平台的订单请求参数填充修改
            if (sysId == 0 && !string.IsNullOrEmpty(_ThirdPartySysCode))
            {
                // The third-party system code becomes order_channels_type in the request.
                parasEntity.SourceFrom = _ThirdPartySysCode;
                // The item name is joined as name|@code, e.g. product "Cup" with outer code "X1"
                // gives "Cup|@X1" after ToJsonText.
                parasEntity.ItemName = ToJsonText(_Productname) + "|@" + ToJsonText(_ThirdPartyOuterCodeOrUrl);
                if (!string.IsNullOrEmpty(_ThirdPartyShopID))
                {
                    // A third-party shop id replaces whichever user_id the profile selection
                    // produced.
                    parasEntity.UserId = _ThirdPartyShopID;
                }
            }
            OBLALIA.Request.dzmd.PddWaybillGetRequest req = new OBLALIA.Request.dzmd.PddWaybillGetRequest();
            if (order != null)
            {
                // For sysId 26 with an encrypted receiver name, the encrypted name, address and
                // phone are sent unchanged. Otherwise plain values pass through GetConvertStr, and
                // PddReceiverStreetAddress is preferred over Receiverstreetaddress.
                if (!string.IsNullOrEmpty(order.EncryptReceiverName) && sysId == 26)//如果是拼多多平台的话
                {
                    ConsignAddress = order.EncryptReceiverAddress;
                    ConsignName = order.EncryptReceiverName;
                    ConsigneePhone = order.EncryptReceiverPhone;
                }
                else
                {
                    if (!string.IsNullOrEmpty(order.PddReceiverStreetAddress))
                    {
                        ConsignAddress = PrintCommonPresenter.GetConvertStr(order.PddReceiverStreetAddress);
                    }
                    else
                    {
                        ConsignAddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress);
                    }
                    ConsignName = string.IsNullOrEmpty(order.Receivername) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.Receivername);
                    // The plain branch takes the phone from parasEntity rather than from the
                    // order.
                    ConsigneePhone = parasEntity.ConsigneePhone;
                }
            }
            // An empty item name is replaced by a fixed default, so the items array always carries
            // a name.
            if (string.IsNullOrEmpty(parasEntity.ItemName))
            {
                parasEntity.ItemName = "星河商品";
            }
            Guid guid = Guid.NewGuid();
            // object_id is a new GUID in "N" format (32 hex digits, no hyphens), so each request
            // gets a distinct id.
            string objectId = guid.ToString("N");//生成ObjectId
            string shopPhone = string.Empty;
            //发货人手机号 -拼多多专有
            if (parasEntity.SendPhone.Length == 11 && parasEntity.SendPhone.IndexOf("-") < 0)
            {
                shopPhone = parasEntity.SendPhone;
            }
            decimal weight = 0.0M;
            // A zero weight leaves weight at 0, and the weight field is then left out of the
            // request.
            if (order.Weight != 0M)
            {
                try
                {
                    //拼多多平台对单位是克的单位问题混淆，文档是千克，实际是克
                    //而加密后的正式内容是千克
                    weight = DataConvert.ToDecimal(order.Weight) * 1000;
                }
                catch (Exception)
                {
                    Log.WriteLog("体重只能为数字");
                }
            }

            // The country member is added only when the profile has one, as the last member inside
            // the sender address object.
            string country = "";
            if (!string.IsNullOrEmpty(pdddz.country))
            {
                country = string.Format(",\"country\":\"{0}\"", pdddz.country);
            }
            // The request JSON is built in pieces, and braces opened here are closed by later
            // appends, so the order is fixed: sender address, optional mobile, sender name and
            // phone, trade order, package items, optional weight and KY fields, recipient,
            // template and user, need_encrypt.
            req.Param_waybill_cloud_print_apply_new_request = "{" +
                                "\"wp_code\":" + "\"" + parasEntity.CpCode + "\"" +
                                ",\"sender\":{\"address\":{\"city\":\"" + pdddz.pdd_city + "\"" +
                                ",\"detail\":\"" + PrintCommonService.ConvertJsons(pdddz.pdd_streetaddress) + "\"" +
                                ",\"district\":\"" + pdddz.pdd_district + "\"" +
                                ",\"province\":\"" + pdddz.pdd_province + "\"" + ",\"town\":\"\"" + country + "}";

            // The mobile member goes after the address object but still inside sender.
            if (!string.IsNullOrEmpty(shopPhone))
            {
                req.Param_waybill_cloud_print_apply_new_request += ",\"mobile\":\"" + shopPhone + "\"";
            }
            // GetPddService's output is placed right after "[{" and before ",\"object_id\"", so it
            // has to render as JSON members with no leading or trailing comma.
            req.Param_waybill_cloud_print_apply_new_request += ",\"name\":\"" + PrintCommonPresenter.GetConvertStr(parasEntity.DeliveryAddress.Contact) +
                               "\",\"phone\":\"" + parasEntity.SendPhone + "\"" +
                               "},\"trade_order_info_dtos\":[{" +
                               PrintCommonPresenter.GetPddService(parasEntity.CpCode, order.Payment) +
                               ",\"object_id\":" + "\"" + objectId + "\"" +
                               ",\"order_info\":{\"order_channels_type\":" + "\"" + parasEntity.SourceFrom + "\"" +
                               ",\"trade_order_list\":" + orderIds +
                               "},\"package_info\":{\"items\":[{\"name\":\"" + parasEntity.ItemName + "\"" +
                               ",\"count\":\"" + str.Length + "\"}]";
            // Weight goes after the items array, inside package_info.
            if (weight != 0M)
            {
                req.Param_waybill_cloud_print_apply_new_request = req.Param_waybill_cloud_print_apply_new_request + ",\"weight\":" + weight.ToString();
            }
            // KY carriers also get an id of "0" and total_packages_count equal to the number of
            // codes, e.g. 3 for "A,B,C".
            if (PrintCommonPresenter.CheckPddKY(order.Logisticscompany))
            {
                req.Param_waybill_cloud_print_apply_new_request += ",\"id\":\"0\",\"total_packages_count\":\"" + str.Length + "\"";
            }
            // Closes package_info and adds the recipient. ConsigneePhone fills both mobile and
            // phone, and need_encrypt is always sent as true.
            req.Param_waybill_cloud_print_apply_new_request += "},\"recipient\":{\"address\":{\"" + "city" + "\":" + "\"" + parasEntity.City + "\"" +
                                                                   ",\"detail\":" + "\"" + ConsignAddress + "\"" +
                                                                   ",\"district\":" + "\"" + parasEntity.Area + "\"" +
                                                                   ",\"province\":" + "\"" + parasEntity.Province + "\"" +
                                                                   ",\"town\":\"\"" + "},\"mobile\":\"" + ConsigneePhone + "\"" +
                                                                   ",\"name\":\"" + ConsignName + "\"" +
                                                                   ",\"phone\":\"" + ConsigneePhone + "\"" +
                                                                   "},\"template_url\":\"" + parasEntity.TemplateUrl + "\"" +
                                                                   ",\"user_id\":\"" + parasEntity.UserId + "\"" +
                                                                   "}]," +
                                                                   "\"need_encrypt\":true" +
                                                                   "}";

            // Any exception from the call or from processing its result is logged by message only;
            // the order is still returned with whatever fields were set before the failure.
            try
            {
                PddWaybillGetResponse response = null;
                // Mirrors the profile selection: a configured shared account calls with the
                // profile's token pair and flag true, and every other case uses the member-id
                // overload.
                if (shareValue.ToLower() == "true")
                {
                    if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid + "ShareIdValue", "")))
                    {
                        response = ToolServer.PDD.NewOrder.PddWaybillGet(req, pdddz.Token, pdddz.ReflushToken, true);
                    }
                    else //拼多多原有接口
                    {
                        response = ToolServer.PDD.NewOrder.PddWaybillGet(req, memberId);
                    }
                }
                else
                {
                    response = ToolServer.PDD.NewOrder.PddWaybillGet(req, memberId);
                }
                // A null response is skipped without setting ErrorMsg.
                if (response != null)
                {
                    if (response.Response != null)
                    {
                        // A null modules list produces no logging and no change to the order.
                        if (response.Response.modules != null)
                        {
                            var modules1 = response.Response.modules;
                            pdd_waybill_get_response_module module = null;
                            // Only the first module is used; any further modules are ignored.
                            if (modules1 != null && modules1.Count > 0)
                            {
                                module = modules1[0];
                            }
                            if (module != null)
                            {
                                // These start empty. Whatever print_data does not supply stays
                                // empty and is still written onto the order below, replacing any
                                // previous values.
                                string routingInfo_endBranchName = string.Empty; //入仓码
                                string routingInfo_endBranchCode = string.Empty; //入仓码
                                string three_segment_code = string.Empty; //三段码
                                string routingInfo_bigShotCode = string.Empty; //大头笔
                                string signature = string.Empty; //签名
                                string printData_shippingBranchCode = string.Empty;//收货网点代码
                                string printData_shippingCode = string.Empty;//收货网点运单流水号
                                string printData_shippingService = string.Empty;//产品类型字段
                                string printData_shippingTitle = string.Empty;//揽件网点文案标识
                                string printData_sourceTransferCode = string.Empty;//始发地转运中心
                                string printData_twoDimensionCode = string.Empty;//二维码内容
                                string printData_price = string.Empty;//付款方式
                                string printData_proCode = string.Empty;//快件产品类别
                                string printData_proCodeUrl = string.Empty;//生鲜类图片
                                string printData_codingMapping = string.Empty;//集包上号分单转换码
                                string printData_codingMappingOut = string.Empty;//集包缩略地址
                                string printData_limitTypeCode = string.Empty;//承载产品类型
                                string printData_printIcon = string.Empty;//始发地图标
                                string printData_encryptedData = string.Empty;//加密字段
                                string printData_dataDigest = string.Empty;//加密验证字段
                                string printData_ver = string.Empty;//加密版本号
                                try
                                {
                                    // print_data comes in an encrypted form (encryptedData,
                                    // signature, ver) or a plain form with routingInfo and,
                                    // optionally, commonPrintDto. The branch is chosen by a
                                    // substring test on the raw text. A non-object payload or a
                                    // missing routingInfo node throws inside this try, so parsing
                                    // stops at that point and the values already read are kept.
                                    JObject jObject = (JObject)JsonConvert.DeserializeObject(module.print_data);
                                    //2019.04.25 共享账号拿到的信息，是解密之后的
                                    //2019.08.20 第三方使用到的信息是未解密的信息
                                    if (module.print_data.Contains("encryptedData"))
                                    {
                                        if (jObject != null)
                                        {
                                            JValue encryptedData = (JValue)jObject["encryptedData"];
                                            if (encryptedData != null)
                                            {
                                                printData_encryptedData = DataConvert.ToString(encryptedData.Value);
                                            }

                                            // In the encrypted form, "signature" is stored as the
                                            // digest and ends up in order.Signature.
                                            JValue dataDigest = (JValue)jObject["signature"];
                                            if (dataDigest != null)
                                            {
                                                printData_dataDigest = DataConvert.ToString(dataDigest.Value);
                                            }

                                            JValue ver = (JValue)jObject["ver"];
                                            if (ver != null)
                                            {
                                                printData_ver = DataConvert.ToString(ver.Value);
                                            }

                                        }
                                    }
                                    else
                                    {
                                        if (module.print_data.Contains("routingInfo"))
                                        {
                                            if (jObject != null)
                                            {
                                                JValue val = (JValue)jObject["routingInfo"]["endBranchName"];
                                                if (val != null)
                                                {
                                                    routingInfo_endBranchName = DataConvert.ToString(val.Value);
                                                }
                                                JValue val1 = (JValue)jObject["routingInfo"]["endBranchCode"];
                                                if (val1 != null)
                                                {
                                                    routingInfo_endBranchCode = DataConvert.ToString(val1.Value);
                                                }
                                                JValue val2 = (JValue)jObject["routingInfo"]["threeSegmentCode"];
                                                if (val2 != null)
                                                {
                                                    three_segment_code = DataConvert.ToString(val2.Value);
                                                }
                                                // In the plain form, "signature" ends up in
                                                // order.ShippingBranchName instead.
                                                JValue val3 = (JValue)jObject["signature"];
                                                if (val3 != null)
                                                {
                                                    signature = DataConvert.ToString(val3.Value);
                                                }
                                                JValue val4 = (JValue)jObject["routingInfo"]["bigShotCode"];
                                                if (val4 != null)
                                                {
                                                    routingInfo_bigShotCode = DataConvert.ToString(val4.Value);
                                                }
                                                // commonPrintDto is read only when its name appears
                                                // in the raw payload; otherwise its fields stay
                                                // empty.
                                                if (module.print_data.Contains("commonPrintDto"))
                                                {
                                                    JValue val5 = (JValue)jObject["commonPrintDto"]["sourceTransferCode"];
                                                    if (val5 != null)
                                                    {
                                                        printData_sourceTransferCode = DataConvert.ToString(val5.Value);
                                                    }
                                                    JValue val6 = (JValue)jObject["commonPrintDto"]["twoDimensionCode"];
                                                    if (val6 != null)
                                                    {
                                                        printData_twoDimensionCode = DataConvert.ToString(val6.Value);
                                                    }
                                                    JValue val7 = (JValue)jObject["commonPrintDto"]["payType"];
                                                    if (val7 != null)
                                                    {
                                                        printData_price = DataConvert.ToString(val7.Value);
                                                    }
                                                    JValue val8 = (JValue)jObject["commonPrintDto"]["proCode"];
                                                    if (val8 != null)
                                                    {
                                                        printData_proCode = DataConvert.ToString(val8.Value);
                                                    }
                                                    JValue val9 = (JValue)jObject["commonPrintDto"]["proCodeUrl"];
                                                    if (val9 != null)
                                                    {
                                                        printData_proCodeUrl = DataConvert.ToString(val9.Value);
                                                    }
                                                    JValue val10 = (JValue)jObject["commonPrintDto"]["codingMapping"];
                                                    if (val10 != null)
                                                    {
                                                        printData_codingMapping = DataConvert.ToString(val10.Value);
                                                    }
                                                    JValue val11 = (JValue)jObject["commonPrintDto"]["codingMappingOut"];
                                                    if (val11 != null)
                                                    {
                                                        printData_codingMappingOut = DataConvert.ToString(val11.Value);
                                                    }
                                                    JValue val12 = (JValue)jObject["commonPrintDto"]["limitTypeCode"];
                                                    if (val12 != null)
                                                    {
                                                        printData_limitTypeCode = DataConvert.ToString(val12.Value);
                                                    }
                                                    JValue val13 = (JValue)jObject["commonPrintDto"]["printIcon"];
                                                    if (val13 != null)
                                                    {
                                                        printData_printIcon = DataConvert.ToString(val13.Value);
                                                    }
                                                }
                                            }//if(jObject !=null) END
                                        }//if  Contains("routingInfo") END
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(ex);
                                }
                                //拼多多KY类的快递单号中母单号改为父单号
                                if (PrintCommonPresenter.CheckPddKY(order.Logisticscompany))
                                {
                                    // For KY carriers the parent waybill code becomes the
                                    // logistics number, and the module's own waybill code is kept
                                    // in CodingMapping.
                                    order.Logisticsno = module.parent_waybill_code;
                                    order.CodingMapping = module.waybill_code;
                                }
                                else
                                {
                                    // Every other carrier stores the module's waybill code
                                    // directly.
                                    order.Logisticsno = module.waybill_code;
                                }
                                // For plain-form responses, these three encrypted fields are
                                // empty.
                                order.EncryptedData = printData_encryptedData;
                                order.Signature = printData_dataDigest;
                                order.Ver = printData_ver;
                                // For KY carriers the child code set above is kept; others take
                                // the print-data value, which can be empty.
                                if (!PrintCommonPresenter.CheckPddKY(order.Logisticscompany))
                                {
                                    order.CodingMapping = printData_codingMapping;
                                }
                                order.CodingMappingOut = printData_codingMappingOut;
                                order.LimitTypeCode = printData_limitTypeCode;
                                order.PayType = printData_price;
                                order.PrintIcon = printData_printIcon;
                                order.ProCode = printData_proCode;
                                order.ProCodeUrl = printData_proCodeUrl;
                                order.SourceTransferCode = printData_sourceTransferCode;
                                order.TwoDimensionCode = printData_twoDimensionCode;
                                order.ShortAddress = routingInfo_bigShotCode;
                                order.PackageCenterCode = routingInfo_endBranchCode;
                                order.PackageCenterName = routingInfo_endBranchName;
                                // Stored as code and name joined by a comma, e.g. "C1,Hub"; with
                                // both empty it is just ",".
                                order.KcSaleCheckCode = routingInfo_endBranchCode + "," + routingInfo_endBranchName;
                                order.ShippingBranchName = signature;
                                order.RouteCode = three_segment_code;
                                // The three-segment code is written to both RouteCode and
                                // KcSaleCheckInCode.
                                order.KcSaleCheckInCode = three_segment_code;
                                // IsPackage records whether this number was requested as a new one
                                // (1) or not (0).
                                if (isGetNew)
                                {
                                    order.IsPackage = 1;
                                }
                                else
                                {
                                    order.IsPackage = 0;
                                }
                                order.ShippingBranchCode = printData_shippingBranchCode;
                                order.ShippingCode = printData_shippingCode;
                                order.ShippingService = printData_shippingService;
                                order.ShippingTitle = printData_shippingTitle;
                                // PrintedShopId is _pddShopId even when the profile came from a
                                // shared account or from the order's own shop.
                                order.PrintedShopId = _pddShopId;

                                // Persistence order: the waybill fields through
                                // UpdateOrderLogisticNo as a one-item list, then a usage count
                                // record, then the encrypted data cached under the new logistics
                                // number.
                                List<Bill_orders> orderslist = new List<Bill_orders>();
                                orderslist.Add(order);
                                _service.UpdateOrderLogisticNo(sysId, orderslist);
                                PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "拼多多电子面单接口", 1);
                                //保存加密数据到本地缓存
                                Bill_SplitEncryptedDatas splitEncryptedDatas = new Bill_SplitEncryptedDatas();
                                splitEncryptedDatas.LogisticsNo = order.Logisticsno;
                                splitEncryptedDatas.EncryptedData = printData_encryptedData;
                                splitEncryptedDatas.Signature = printData_dataDigest;
                                splitEncryptedDatas.Ver = printData_ver;
                                splitEncryptedDatas.Modifytime = DateTime.Now;
                                _service.InsertSplitEncryptedData(splitEncryptedDatas);

                                // Only sysIds 50, 63 and 26 write to the common waybill table; any
                                // other sysId skips it.
                                switch (sysId)
                                {
                                    case 50: //云打印
                                    case 63: //flv打印
                                    case 26: //拼多多
                                             //保存或更新保存电子面单于多平台公用电子面单表中
                                        PrintCommonPresenter.SaveLogisticsNos(sysId, order.Logisticsno, order.Logisticscompanyid, "true", parasEntity.SendPhone, pdddz.pdd_province,
                                            pdddz.pdd_city, pdddz.pdd_district, pdddz.pdd_streetaddress, ConsignName, parasEntity.ConsigneePhone, parasEntity.Province, parasEntity.City,
                                            parasEntity.Area, ConsignAddress, order.Ordercode, order.Shopid, order.Postfee.ToString());

                                        break;
                                }
                                // Share usage is reported only when the shared-account path was
                                // used, matching the selection and request logic above.
                                if (shareValue.ToLower() == "true")
                                {
                                    if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid + "ShareIdValue", "")))
                                    {
                                        // DetailAddress uses the plain Receiverstreetaddress even
                                        // when encrypted receiver fields were sent in the request.
                                        string sharePrintList = "{\"ShareId\":\"" + shareId + "\",\"SharePrintList\":[{\"Code\":\"" + order.Logisticsno + "\",\"PrintTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"Province\":\"" + parasEntity.Province + "\",\"City\":\"" + parasEntity.City + "\",\"Area\":\"" + parasEntity.Area + "\",\"Street\":\"" + order.Town + "\",\"DetailAddress\":\"" + PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress) + "\"}]}";
                                        //上传更新打印的电子面单
                                        if (!string.IsNullOrEmpty(OrderCommon.Common.GetResponse.UploadSharePrint(sharePrintList)))
                                        {
                                            //如果上传失败，保存上传记录到本地
                                            Bill_tempDZMDShareUseLog tempShareLog = new Bill_tempDZMDShareUseLog();
                                            tempShareLog.shareInfo = sharePrintList;
                                            _tempDZMDShareUseLogService.InsertOrUpdate(tempShareLog);
                                        }
                                    }
                                }
                                //上传订单信息到服务器
                                if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetIsEnable", "isEnable", "")))
                                {
                                    if (isGetNew)
                                    {
                                        // For new numbers, SplitOrderCode keeps the quotes and
                                        // drops only the brackets, e.g. ["A","B"] becomes "A","B".
                                        order.SplitOrderCode = orderIds.Replace("[", "").Replace("]", "");
                                    }
                                    _printCommonPresenter.UpLoadOrderInfo(order, sysId, "pddtool");
                                }
                            }//if(module!=null) END
                            // The success logs run whenever modules is non-null, even if the list
                            // was empty and no waybill code was taken.
                            Log.WriteLog("获取拼多多电子面单号接口正确,请求参数为：" + req.Param_waybill_cloud_print_apply_new_request);
                            Log.WriteLog("获取拼多多电子面单号接口正确,返回结果为：" + response.Body);
                        }//if (response.Response.modules!=null) END
                    }
                    else
                    {
                        // Reached when the response has no Response body; the request text is
                        // logged for diagnosis.
                        Log.WriteLog("获取拼多多电子面单号接口错误,请求参数为：" + req.Param_waybill_cloud_print_apply_new_request);
                        if (response != null)
                        {
                            Log.WriteLog("获取拼多多电子面单号接口错误,返回结果为：" + response.Body);
                        }

                        if (response != null && response.errorResponse != null)
                        {
                            Log.WriteLog("获取拼多多电子面单号接口错误,错误原因：" + response.errorResponse.error_msg);
                        }
                        // ErrorMsg carries the platform's error message so the caller can show why
                        // this order got no number.
                        order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单取号时出错：" + response.errorResponse.error_msg;
                    }
                }//if(response !=null) END
            }//try END
            catch (Exception ex)
            {
                // Only the message is logged here, unlike the print_data parser, which logs the
                // whole exception.
                Log.WriteLog(ex.Message);
            }

            // Every path returns the same order instance; callers check Logisticsno and ErrorMsg
            // to tell success from failure.
            return order;
        }

        /// <summary>
        /// 按拆分后的订单分组获取拼多多电子面单号
        /// </summary>
        public void PddWaybillGetBySplit(IList<IList<Bill_orders>> orders, Dictionary<int, PddWaybillDelivery> dicDelivery, int sysId, Dictionary<string, bool> isPrintedDic)
        {
            // First pass: each group's first order code is added to ordercodeAndNumDic with 0, and
            // existing keys are skipped so repeated codes do not make Add throw.
            foreach (IList<Bill_orders> lstItem in orders)
            {
                // A null or empty group falls back to a new blank Bill_orders rather than being
                // skipped.
                Bill_orders order = new Bill_orders();
                if (lstItem != null && lstItem.Count > 0)
                {
                    order = lstItem[0];
                }
                if (order != null && !ordercodeAndNumDic.ContainsKey(order.Ordercode))
                {
                    ordercodeAndNumDic.Add(order.Ordercode, 0);
                }
            }
            // Second pass: each group's first order, or the blank fallback, goes to the per-group
            // overload with its OrderCodes, after every code has already been seeded in the first
            // pass.
            foreach (var itemOrders in orders)
            {
                Bill_orders order = new Bill_orders();
                if (itemOrders != null && itemOrders.Count > 0)
                {
                    order = itemOrders[0];
                }
                // The overload receives the shared ordercodeAndNumDic, so all groups in this batch
                // work against the same counters.
                PddWaybillGetBySplit(order, dicDelivery, order.OrderCodes, sysId, isPrintedDic, ordercodeAndNumDic);

            }
        }
    }
}
