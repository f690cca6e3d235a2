/*
 * Requests PDD electronic waybill numbers for a batch of orders in one cloud-print call and writes
 * the results back onto the same order objects. PddThreadWaybillListGet reads settings from the
 * first order only, and these pick the sender address, the shop or shared account that authorizes
 * the call, and the sender phone and contact. It then appends one trade-order element per order to
 * a JSON request built by hand, tagging each element with a fresh GUID object id. Each returned
 * module is matched back to its order through that id, and its print_data is parsed. The order is
 * then saved and counted, optionally reported to the share platform and uploaded to the cloud.
 * ToJsonText escapes text for embedding inside the request's JSON string literals.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OBLALIA.Request.dzmd;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.OrderPrintInfo;
using Jalrero.OrderCommon.DzmdInfo.Service;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public partial class PddWaybillCodeGetPresenter : IPddWaybillCodeGetPresenter, IPresenterBase
    {
        /// <summary>
        /// Returns the same listorder instance after changing its orders in place; no new list is
        /// built. dicDelivery must hold the key chosen for the first order, and dicordercode must
        /// map every order's Ordercode to a non-null comma-separated code list. Otherwise the
        /// indexers or Split throw before the guarded request section is reached. An empty
        /// listorder skips the first loop, leaves the delivery settings null and returns at once.
        /// </summary>
        public IList<Bill_orders> PddThreadWaybillListGet(IList<Bill_orders> listorder, Dictionary<int, PddWaybillDelivery> dicDelivery, Dictionary<string, string> dicordercode, int sysId, bool isGetNew)
        {
            // Sender settings for the whole batch; this stays null when listorder is empty, which
            // ends the call early.
            PddWaybillDelivery dicDeliveryData = null;
            // Shop id that authorizes the call when sharing is off; it stays 0 in shared mode,
            // where the share token is used instead.
            int performShopId = 0;
            // Holds the share record's Mallid, which becomes the user_id of every element in
            // shared mode. It is distinct from usernickname below, which holds the raw share id
            // setting.
            string usernickName = string.Empty;
            DZMDShareInfo kc_shareaddressinfoEntity = null;
            //check share enable
            string isShareOpen = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "26_ShareOpenValue", "false");
            var request = new PddWaybillGetRequest();
            // Maps each element's GUID object_id to its order code, so that response modules can
            // be traced back to their orders.
            Dictionary<string, string> objectOrderDictionary = new Dictionary<string, string>();
            var provider = "";
            // Sender mobile, contact name and phone, all taken from the first order's parameters.
            string sendPhone = "", contactToPrint = "", phone = "";


            // Counts the elements appended so far; a comma follows each element except the last.
            int sendOrderCount = 0;
            // Per order code, the receiver fields and parameters sent in the request, reused when
            // logistics numbers are saved after the response.
            var listUpateOrder = new Dictionary<string, Savewaybillorder>();
            string usernickname = string.Empty;
            // Runs for the first order only, because of the break at its end. The share mode,
            // delivery settings, shop, provider and sender contact chosen here apply to the whole
            // batch, even when later orders have another shop or logistics company.
            foreach (var order in listorder)
            {
                //check shareaddress is opened
                var isShareOpenShopid = 0;
                // The share id configured for this logistics company; for company id 5 the key is
                // "5ShareIdValue". An empty value means no sharing for that company.
                usernickname = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid + "ShareIdValue", "");
                if (isShareOpen.ToLower() == "true" && !string.IsNullOrEmpty(usernickname))
                {
                    // Reads the same setting again, now parsed as an integer to look up the share
                    // record and to key dicDelivery.
                    isShareOpenShopid = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid + "ShareIdValue", ""));
                    // The share record supplies the Mallid used as user_id, and the Token and
                    // ReflushToken used to call the interface.
                    kc_shareaddressinfoEntity = Jalrero.OrderCommon.Common.GetResponse.GetShareById(DataConvert.ToInt(isShareOpenShopid), 0);
                    usernickName = kc_shareaddressinfoEntity.Mallid;
                    dicDeliveryData = dicDelivery[isShareOpenShopid];
                }
                //所有订单走同一个设置
                else if (_pddSetOnly)
                {
                    // When one setting covers all orders, _pddShopId picks both the delivery
                    // settings and the calling shop.
                    performShopId = _pddShopId;
                    dicDeliveryData = dicDelivery[_pddShopId];
                }
                else
                {

                    // Otherwise the calling shop comes from a per-shop mapping setting, while the
                    // delivery settings are still keyed by the order's own Shopid.
                    performShopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetPddDzmdShop", order.Shopid + "", ""));
                    dicDeliveryData = dicDelivery[order.Shopid];
                }

                // The logistics company code becomes wp_code for the entire request.
                provider = PddLogisticsCompanyGetter.GetLogisticsCompany((int)order.Logisticscompanyid);
                string configparas = string.Empty;
                var ordercode = dicordercode[order.Ordercode];
                var orders = ordercode.Split(',');
                if (!string.IsNullOrEmpty(ordercode))
                {

                    configparas = "[";
                    for (var i = 0; i < orders.Length; i++)
                    {
                        if (i == orders.Length - 1)
                        {
                            configparas += "\"" + orders[i] + "\"";
                        }
                        else
                        {
                            configparas += "\"" + orders[i] + "\",";
                        }
                    }
                    configparas += "]";
                }







                PddWaybillParasEntity paras = new PddWaybillParasEntity();
                // A failure while loading parameters is swallowed here; paras then keeps the blank
                // entity created above.
                try
                {
                    paras = PddWaybillParasGet(order, ordercode, sysId);
                }
                catch
                {
                }
                // && binds tighter than ||, so the error is set when paras is null or when City
                // and Province are both empty. Having either one of the two is enough to avoid it.
                if (paras == null || string.IsNullOrEmpty(paras.City) && string.IsNullOrEmpty(paras.Province))
                {
                    order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单取号时出错：未获取到收件人所在地区";
                }
                // Only an 11-character value with no hyphen is used as the sender mobile, so
                // "021-5555" is skipped. phone below still takes the value whatever its format.
                if (paras != null && paras.SendPhone != null && paras.SendPhone.Length == 11 && paras.SendPhone.IndexOf("-") < 0)
                {
                    sendPhone = paras.SendPhone;
                }
                if (paras != null && paras.DeliveryAddress != null)
                {
                    contactToPrint = PrintCommonPresenter.GetConvertStr(paras.DeliveryAddress.Contact);
                }
                // phone keeps the raw SendPhone; it is sent as the sender phone and later passed
                // to SaveLogisticsNos.
                phone = paras == null ? string.Empty : paras.SendPhone;
                break;
            }
            // Null delivery settings mean no order was visited, so the list is returned untouched.
            if (dicDeliveryData == null)
            {
                return listorder;
            }
            var deliverycountry = "";
            if (!string.IsNullOrEmpty(dicDeliveryData.country))
            {
                // country is added only when it is set; an empty value leaves the key out of the
                // address object.
                deliverycountry = string.Format(",\"country\":\"{0}\"", ToJsonText(dicDeliveryData.country));
            }
            // Opens the root object, sets wp_code and writes the sender address. This closes the
            // address object but leaves sender open for mobile, name and phone.
            request.Param_waybill_cloud_print_apply_new_request = "{\"wp_code\":\"" + ToJsonText(provider) + "\",\"sender\":{\"address\":{\"city\":\"" + ToJsonText(dicDeliveryData.pdd_city) + "\",\"detail\":\"" + Service.PrintCommonService.ConvertJsons(dicDeliveryData.pdd_streetaddress) + "\",\"district\":\"" + ToJsonText(dicDeliveryData.pdd_district) + "\",\"province\":\"" + ToJsonText(dicDeliveryData.pdd_province) + "\",\"town\":\"\"" + deliverycountry + "}";
            if (!string.IsNullOrEmpty(sendPhone))
            {
                // mobile is included only when the first order's phone passed the 11-character
                // check above.
                request.Param_waybill_cloud_print_apply_new_request += ",\"mobile\":\"" + ToJsonText(sendPhone) + "\"";
            }
            // contactToPrint goes in as GetConvertStr returned it, not through ToJsonText. This
            // closes sender and opens the trade_order_info_dtos array that the loop below fills.
            request.Param_waybill_cloud_print_apply_new_request += ",\"name\":\"" + contactToPrint + "\",\"phone\":\"" + ToJsonText(phone) + "\"},\"trade_order_info_dtos\":[";



            // Appends exactly one array element per order, with no skipped iteration; the comma
            // logic at the bottom of the loop relies on this.
            foreach (var order in listorder)
            {
                var order_Receivername = string.Empty;
                var order_Receiverstreetaddress = string.Empty;
                var order_Receiverphone = string.Empty;
                string configparase = string.Empty;

                var ordercode = dicordercode[order.Ordercode];
                var orders = ordercode.Split(',');
                if (!string.IsNullOrEmpty(ordercode))
                {

                    // Builds a JSON array of escaped codes, so "A1,A2" becomes ["A1","A2"].
                    // orders.Length, here 2, is also sent as the item count and as the package
                    // count.
                    configparase = "[";
                    for (var i = 0; i < orders.Length; i++)
                    {
                        if (i == orders.Length - 1)
                        {
                            configparase += "\"" + ToJsonText(orders[i]) + "\"";
                        }
                        else
                        {
                            configparase += "\"" + ToJsonText(orders[i]) + "\",";
                        }

                    }
                    configparase += "]";
                }

                PddWaybillParasEntity paras = new PddWaybillParasEntity();
                try
                {
                    paras = PddWaybillParasGet(order, ordercode, sysId);

                }
                catch
                {
                    // When loading fails, the blank entity from above is kept and the code list is
                    // logged.
                    Log.WriteLog("获取拼多多电子面单Paras错误：" + configparase);
                }
                if (paras == null || string.IsNullOrEmpty(paras.City) && string.IsNullOrEmpty(paras.Province))
                {
                    Log.WriteLog("获取拼多多电子面单号接口错误,错误原因：未获取到收件人所在地区!订单编号为:" + order.Ordercode);
                    order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单取号时出错：未获取到收件人所在地区";
                    // From here on paras is never null, so the property writes below cannot hit a
                    // null entity.
                    if (paras == null)
                    {
                        paras = new PddWaybillParasEntity();
                    }
                }
                if (isShareOpen.ToLower() == "true" && !string.IsNullOrEmpty(usernickname))
                {
                    // In shared mode, user_id becomes the share's Mallid; the sysId 0 product
                    // branch below can still replace it.
                    paras.UserId = usernickName;
                }
                IList<Bill_product> productinfos = null;
                var productName = string.Empty;
                string productCode = string.Empty;
                string productUrl = string.Empty;
                var singleOrderModel = string.Empty;
                // For sysId 0, only the first product row of the order supplies the channel, item
                // name and user id; any other rows are ignored.
                if (sysId == 0)
                {
                    productinfos = _service.GetOrderProductList(order.Id, sysId);
                    if (productinfos != null && productinfos.Count > 0)
                    {
                        productName = productinfos[0].ThirdPartySysCode;
                        productCode = productinfos[0].ThirdPartyShopID;
                        productUrl = productinfos[0].ThirdPartyOuterCodeOrUrl;
                        singleOrderModel = productinfos[0].Productname;
                    }
                }

                if (sysId == 0 && !string.IsNullOrEmpty(productName))
                {
                    paras.SourceFrom = productName;
                    // ItemName joins the product name and URL with "|@", so "Cup" and "u1" give
                    // "Cup|@u1".
                    paras.ItemName = singleOrderModel + "|@" + productUrl;
                    paras.UserId = productCode;
                }
                if (order != null)
                {
                    // For sysId 26 with an encrypted name, the encrypted receiver fields are sent
                    // as stored. Otherwise the plain fields are converted, and the mobile comes
                    // from the loaded parameters.
                    if (!string.IsNullOrEmpty(order.EncryptReceiverName) && sysId == 26)
                    {
                        order_Receiverstreetaddress = order.EncryptReceiverAddress;
                        order_Receivername = order.EncryptReceiverName;
                        order_Receiverphone = order.EncryptReceiverPhone;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(order.PddReceiverStreetAddress))
                        {
                            // PddReceiverStreetAddress is preferred, with Receiverstreetaddress as
                            // the fallback.
                            order_Receiverstreetaddress = PrintCommonPresenter.GetConvertStr(order.PddReceiverStreetAddress);
                        }
                        else
                        {
                            order_Receiverstreetaddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress);
                        }
                        order_Receivername = string.IsNullOrEmpty(order.Receivername) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.Receivername);
                        order_Receiverphone =  paras.ConsigneePhone;
                    }

                }
         
                if (string.IsNullOrEmpty(paras.ItemName))
                {
                    // Fallback item name, used when neither the parameters nor the product branch
                    // gave one.
                    paras.ItemName = "小店商品";
                }
                // A fresh 32-hex-digit GUID per element is the only link between a response module
                // and its order.
                var objectId = Guid.NewGuid().ToString("N");
                if (!objectOrderDictionary.ContainsKey(objectId))
                {
                    objectOrderDictionary.Add(objectId, order.Ordercode);
                }
                decimal postBill = 0;
                // Weight is multiplied by 1000 and sent as a bare number, so 1.5 becomes 1500. A
                // zero weight leaves the key out. A conversion failure keeps postBill at 0, which
                // also leaves the key out.
                if (order.Weight != 0)
                {
                    try
                    {
                        postBill = DataConvert.ToDecimal(order.Weight) * 1000;
                    }
                    catch (Exception)
                    {
                        Log.WriteLog("体重只能为数字");
                    }
                    
                }
                // Opens the element with the fragment from GetPddService, then adds object_id,
                // order_info holding the code array, and package_info with one item whose count is
                // the number of codes. package_info stays open for the optional fields below.
                request.Param_waybill_cloud_print_apply_new_request += "{" + PrintCommonPresenter.GetPddService(paras.CpCode,order.Payment) + ",\"object_id\":\"" + objectId + "\",\"order_info\":{\"order_channels_type\":\"" + ToJsonText(paras.SourceFrom) + "\",\"trade_order_list\":" + configparase + "},\"package_info\":{\"items\":[{\"name\":\"" + ToJsonText(paras.ItemName) + "\",\"count\":\"" + orders.Length + "\"}]";
                if (postBill != 0)
                {
                    request.Param_waybill_cloud_print_apply_new_request += ",\"weight\":" + postBill;
                }
                if (PrintCommonPresenter.CheckPddKY(order.Logisticscompany))
                {
                    // For companies that CheckPddKY accepts, id "0" is added and
                    // total_packages_count is set to the code count. The waybill number for these
                    // companies is read from parent_waybill_code further down.
                    request.Param_waybill_cloud_print_apply_new_request += ",\"id\":\"0\",\"total_packages_count\":\"" + orders.Length + "\"";
                }

                // Closes package_info and adds recipient. mobile carries the chosen receiver
                // phone, while phone always carries EncryptReceiverPhone. The receiver detail and
                // name go in without ToJsonText.
                request.Param_waybill_cloud_print_apply_new_request += "},\"recipient\":{\"address\":{\"city\":\"" + ToJsonText(paras.City) + "\",\"detail\":\"" + order_Receiverstreetaddress + "\",\"district\":\"" + ToJsonText(paras.Area) + "\",\"province\":\"" + ToJsonText(paras.Province) + "\",\"town\":\"\"},\"mobile\":\"" + ToJsonText(order_Receiverphone) + "\",\"name\":\"" + order_Receivername + "\",\"phone\":\"" + ToJsonText(order.EncryptReceiverPhone) + "\"},\"template_url\":\"" + ToJsonText(paras.TemplateUrl) + "\",\"user_id\":\"" + ToJsonText(paras.UserId) + "\"}";

                sendOrderCount++;
                // With 3 orders, commas follow only the first and second elements.
                if (sendOrderCount < listorder.Count)
                {
                    request.Param_waybill_cloud_print_apply_new_request += ",";
                }
                // A repeated order code keeps the fields from its first element.
                if (!listUpateOrder.ContainsKey(order.Ordercode))
                {
                    listUpateOrder.Add(order.Ordercode, new Savewaybillorder() { order_Receivername = order_Receivername, order_Receiverphone = order_Receiverphone, order_Receiverstreetaddress = order_Receiverstreetaddress, viewEntity = paras });
                }

            }
            // Closes the array and the root object; need_encrypt is always true.
            request.Param_waybill_cloud_print_apply_new_request += "],\"need_encrypt\":true}";



            try
            {
                OBLALIA.Response.dzmd.PddWaybillGetResponse wayResponse = null;
                // Shared mode authorizes with the share's token pair; otherwise performShopId
                // selects the shop.
                if (isShareOpen.ToLower() == "true" && !string.IsNullOrEmpty(usernickname))
                {
                    wayResponse = ToolServer.PDD.NewOrder.PddWaybillGet(request, kc_shareaddressinfoEntity.Token, kc_shareaddressinfoEntity.ReflushToken, true);
                }
                else
                {
                    wayResponse = ToolServer.PDD.NewOrder.PddWaybillGet(request, performShopId);
                }
                // A null response leaves every order unchanged and logs nothing.
                if (wayResponse != null)
                {
                    if (wayResponse.Response != null)
                    {
                        if (wayResponse.Response.modules != null)
                        {
                            // Each module is matched to an order by its object_id; ids that are
                            // not in the map are ignored.
                            foreach (OBLALIA.Response.dzmd.pdd_waybill_get_response_module data in wayResponse.Response.modules)
                            {
                                if (objectOrderDictionary.ContainsKey(data.object_id))
                                {
                                    string orderCode = objectOrderDictionary[data.object_id];
                                    string ordercode = string.Empty;
                                    // Falls back to a blank record if the code was never stored,
                                    // although every sent order code is added above.
                                    Savewaybillorder updateorder = new Savewaybillorder();
                                    if (listUpateOrder.ContainsKey(orderCode))
                                    {
                                        updateorder = listUpateOrder[orderCode];
                                    }
                                    // Finds the first order with this code; the break at the end
                                    // of the match stops the scan there.
                                    foreach (var itemOrder in listorder)
                                    {
                                        if (itemOrder.Ordercode == orderCode)
                                        {
                                            ordercode = dicordercode[itemOrder.Ordercode];

                                            #region 解析三段码 地址信息
                                            string endBranchName = string.Empty;
                                            string endBranchCode = string.Empty;
                                            string threeSegmentCode = string.Empty;
                                            string signature = string.Empty;
                                            string shortAddress = string.Empty;
                                            string sourceTransferCode = string.Empty;
                                            string filterRoute = string.Empty;
                                            string shippingCode = string.Empty;
                                            string shippingService = string.Empty;
                                            string shippingTitle = string.Empty;
                                            string twoDimensionCode = string.Empty;
                                            string payType = string.Empty;
                                            string limitTypeCode = string.Empty;
                                            string proCode = string.Empty;
                                            string proCodeUrl = string.Empty;
                                            string codingMapping = string.Empty;
                                            string codingMappingOut = string.Empty;
                                            string printIcon = string.Empty;
                                            string encryptedData = string.Empty;
                                            string signaturepdd = string.Empty;
                                            string verpdd = string.Empty; 

                                            try
                                            {
                                                // print_data is parsed before the key checks. A
                                                // parse failure, null print_data, a missing
                                                // routingInfo or commonPrintDto object, or a field
                                                // that is not a plain value throws into the catch.
                                                // Any field not yet read then stays empty.
                                                JObject jo = (JObject)JsonConvert.DeserializeObject(data.print_data);
                                                

                                                // The checks look for the key text anywhere in the
                                                // raw string, not for a property. The encrypted form
                                                // wins when both texts appear.
                                                if (data.print_data.Contains("encryptedData"))
                                                {
                                                    if (jo != null)
                                                    {
                                                        JValue wantedPost = (JValue)jo["encryptedData"];
                                                        if (wantedPost != null)
                                                        {
                                                            encryptedData = DataConvert.ToString(wantedPost.Value);
                                                        }
                                                        JValue wantedPost4Sign = (JValue)jo["signature"];
                                                        if (wantedPost4Sign != null)
                                                        {
                                                            signaturepdd = DataConvert.ToString(wantedPost4Sign.Value);
                                                        }
                                                        JValue wantedPost4ver = (JValue)jo["ver"];
                                                        if (wantedPost4ver != null)
                                                        {
                                                            verpdd = DataConvert.ToString(wantedPost4ver.Value);
                                                        }
                                                    }
                                                }
                                                else if (data.print_data.Contains("routingInfo"))
                                                {
                                                    // Plain routing data: the branch, the three-segment
                                                    // code, the signature and bigShotCode, plus the
                                                    // commonPrintDto fields when that text is present.
                                                    if (jo != null)
                                                    {
                                                        JValue wantedPost = (JValue)(jo["routingInfo"]["endBranchName"]);
                                                        if (wantedPost != null)
                                                        {
                                                            endBranchName = DataConvert.ToString(wantedPost.Value);
                                                        }
                                                        JValue wantedPost1 = (JValue)(jo["routingInfo"]["endBranchCode"]);
                                                        if (wantedPost1 != null)
                                                        {
                                                            endBranchCode = DataConvert.ToString(wantedPost1.Value);
                                                        }
                                                        JValue wantedPost2 = (JValue)(jo["routingInfo"]["threeSegmentCode"]);
                                                        if (wantedPost2 != null)
                                                        {
                                                            threeSegmentCode = DataConvert.ToString(wantedPost2.Value);
                                                        }
                                                        JValue wantedPost3 = (JValue)jo["signature"];
                                                        if (wantedPost3 != null)
                                                        {
                                                            signature = DataConvert.ToString(wantedPost3.Value);
                                                        }
                                                        JValue wantedPost5 = (JValue)jo["routingInfo"]["bigShotCode"];
                                                        if (wantedPost5 != null)
                                                        {
                                                            // bigShotCode is stored as the short address.
                                                            shortAddress = DataConvert.ToString(wantedPost5.Value);
                                                        }
                                                        if (data.print_data.Contains("commonPrintDto"))
                                                        {
                                                            JValue wantedPost6 = (JValue)(jo["commonPrintDto"]["sourceTransferCode"]);
                                                            if (wantedPost6 != null)
                                                            {
                                                                sourceTransferCode = DataConvert.ToString(wantedPost6.Value);
                                                            }
                                                            JValue wantedPost7 = (JValue)(jo["commonPrintDto"]["twoDimensionCode"]);
                                                            if (wantedPost7 != null)
                                                            {
                                                                twoDimensionCode = DataConvert.ToString(wantedPost7.Value);
                                                            }
                                                            JValue wantedPost8 = (JValue)(jo["commonPrintDto"]["payType"]);
                                                            if (wantedPost8 != null)
                                                            {
                                                                payType = DataConvert.ToString(wantedPost8.Value);
                                                            }
                                                            JValue wantedPost10 = (JValue)(jo["commonPrintDto"]["proCode"]);
                                                            if (wantedPost10 != null)
                                                            {
                                                                proCode = DataConvert.ToString(wantedPost10.Value);
                                                            }
                                                            JValue wantedPost11 = (JValue)(jo["commonPrintDto"]["proCodeUrl"]);
                                                            if (wantedPost11 != null)
                                                            {
                                                                proCodeUrl = DataConvert.ToString(wantedPost11.Value);
                                                            }
                                                            JValue wantedPost12 = (JValue)(jo["commonPrintDto"]["codingMapping"]);
                                                            if (wantedPost12 != null)
                                                            {
                                                                codingMapping = DataConvert.ToString(wantedPost12.Value);
                                                            }
                                                            JValue wantedPost13 = (JValue)(jo["commonPrintDto"]["codingMappingOut"]);
                                                            if (wantedPost13 != null)
                                                            {
                                                                codingMappingOut = DataConvert.ToString(wantedPost13.Value);
                                                            }
                                                            JValue wantedPost14 = (JValue)(jo["commonPrintDto"]["limitTypeCode"]);
                                                            if (wantedPost14 != null)
                                                            {
                                                                limitTypeCode = DataConvert.ToString(wantedPost14.Value);
                                                            }
                                                            JValue wantedPost15 = (JValue)(jo["commonPrintDto"]["printIcon"]);
                                                            if (wantedPost15 != null)
                                                            {
                                                                printIcon = DataConvert.ToString(wantedPost15.Value);
                                                            }
                                                        }

                                                    }
                                                }


                                            }
                                            catch (Exception exception)
                                            {
                                                // Parse errors are only logged; the waybill number
                                                // is still saved along with whatever fields were
                                                // read.
                                                Log.WriteLog(exception);
                                            }


                                            #endregion

                                            // For CheckPddKY companies, the parent waybill code
                                            // becomes the logistics number. The module's own
                                            // waybill_code is kept as CodingMapping, replacing any
                                            // parsed value.
                                            if (PrintCommonPresenter.CheckPddKY(itemOrder.Logisticscompany))
                                            {
                                                itemOrder.Logisticsno = data.parent_waybill_code;
                                                codingMapping = data.waybill_code;
                                            }
                                            else
                                            {
                                                itemOrder.Logisticsno = data.waybill_code;
                                            }
                                            // In the encrypted form only EncryptedData, Signature
                                            // and Ver get values, so every routing field below is
                                            // written as an empty string.
                                            itemOrder.EncryptedData = encryptedData;
                                            itemOrder.Signature = signaturepdd;
                                            itemOrder.Ver = verpdd;
                                            itemOrder.CodingMapping = codingMapping;
                                            itemOrder.CodingMappingOut = codingMappingOut;
                                            itemOrder.LimitTypeCode = limitTypeCode;
                                            itemOrder.PayType = payType;
                                            itemOrder.PrintIcon = printIcon;
                                            itemOrder.ProCode = proCode;
                                            itemOrder.ProCodeUrl = proCodeUrl;
                                            itemOrder.SourceTransferCode = sourceTransferCode;
                                            itemOrder.TwoDimensionCode = twoDimensionCode;
                                            itemOrder.ShortAddress = shortAddress;
                                            itemOrder.PackageCenterCode = endBranchCode;
                                            itemOrder.PackageCenterName = endBranchName;
                                           // Joins the code and name with a comma, so "021" and
                                           // "Hub" give "021,Hub"; with no routing data the result
                                           // is just ",".
                                           itemOrder.KcSaleCheckCode = endBranchCode + "," + endBranchName;
                                           // The routing signature is stored in
                                           // ShippingBranchName.
                                           itemOrder.ShippingBranchName = signature;
                                           itemOrder.RouteCode = threeSegmentCode;
                                           itemOrder.KcSaleCheckInCode = threeSegmentCode;
                                            // IsPackage records whether this call was made with
                                            // isGetNew.
                                            if (isGetNew)
                                            {
                                                itemOrder.IsPackage = 1;
                                            }
                                            else
                                            {
                                                itemOrder.IsPackage = 0;
                                            }

                                            itemOrder.ShippingBranchCode = filterRoute;
                                            itemOrder.ShippingCode = shippingCode;
                                            itemOrder.ShippingService = shippingService;
                                            itemOrder.ShippingTitle = shippingTitle;
                                            // PrintedShopId is set to _pddShopId in every mode,
                                            // including shared and per-shop calls.
                                            itemOrder.PrintedShopId = _pddShopId;
                                            var list = new List<Bill_orders>();
                                            list.Add(itemOrder);
                                            // Each order is saved on its own as soon as its module
                                            // is handled, so a later exception still leaves
                                            // earlier orders saved.
                                            _service.UpdateOrderLogisticNo(sysId, list);

                                            // Counts one waybill per matched module.
                                            PrintCommonPresenter.SaveWaybillCountRecord(itemOrder, sysId, "拼多多电子面单接口", 1);

                                            Bill_SplitEncryptedDatas itemData = new Bill_SplitEncryptedDatas();
                                            itemData.LogisticsNo = itemOrder.Logisticsno;
                                            itemData.EncryptedData = encryptedData;
                                            itemData.Signature = signaturepdd;
                                            itemData.Ver = verpdd;
                                            itemData.Modifytime = DateTime.Now;
                                            // A row is written for each waybill, even when the
                                            // encrypted fields are empty.
                                            _service.InsertSplitEncryptedData(itemData);

                                            // Only sysId 50, 63 and 26 record sender and receiver
                                            // details. The sender side comes from the batch
                                            // delivery settings and the receiver side from the
                                            // fields sent in the request.
                                            switch (sysId)
                                            {
                                                case 50:
                                                case 63:
                                                case 26:
                                                    PrintCommonPresenter.SaveLogisticsNos(sysId, itemOrder.Logisticsno, itemOrder.Logisticscompanyid, "true", phone, dicDeliveryData.pdd_province, dicDeliveryData.pdd_city, dicDeliveryData.pdd_district, dicDeliveryData.pdd_streetaddress, updateorder.order_Receivername, updateorder.viewEntity.ConsigneePhone, updateorder.viewEntity.Province, updateorder.viewEntity.City, updateorder.viewEntity.Area, updateorder.order_Receiverstreetaddress, itemOrder.Ordercode, itemOrder.Shopid, itemOrder.Postfee.ToString());
                                                    break;
                                            }
                                            //share
                                            if (isShareOpen.ToLower() == "true" && !string.IsNullOrEmpty(usernickname))
                                            {
                                                // Parameters are loaded again, keyed by the order's
                                                // own code rather than its code list. An exception
                                                // here reaches only the outer handler, which stops
                                                // processing the remaining modules.
                                                PddWaybillParasEntity paras = PddWaybillParasGet(itemOrder, orderCode, sysId);
                                                //单号回传到共享平台
                                                string sharePrintInfo = "{\"ShareId\":\"" + ToJsonText(usernickName) + "\",\"SharePrintList\":[{\"Code\":\"" + ToJsonText(itemOrder.Logisticsno) + "\",\"PrintTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"Province\":\"" + ToJsonText(paras.Province) + "\",\"City\":\"" + ToJsonText(paras.City) + "\",\"Area\":\"" + ToJsonText(paras.Area) + "\",\"Street\":\"" + ToJsonText(itemOrder.Town) + "\",\"DetailAddress\":\"" + PrintCommonPresenter.GetConvertStr(itemOrder.Receiverstreetaddress) + "\"}]}";

                                                // The share report carries the logistics number, the
                                                // local time as yyyy-MM-dd HH:mm:ss and the receiver
                                                // region. A non-empty reply from the upload stores
                                                // the report in the share use log.
                                                if (!string.IsNullOrEmpty(Jalrero.OrderCommon.Common.GetResponse.UploadSharePrint(sharePrintInfo)))
                                                {
                                                    Bill_tempDZMDShareUseLog shareLog = new Bill_tempDZMDShareUseLog();
                                                    shareLog.shareInfo = sharePrintInfo;
                                                    _tempDZMDShareUseLogService.InsertOrUpdate(shareLog);
                                                }
                                            }







                                            #region 上传云
                                            // The cloud upload runs only when the isEnable setting
                                            // converts to true.
                                            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetIsEnable", "isEnable", "")))
                                            {
                                                if (isGetNew)
                                                {
                                                    // With isGetNew, the code list is stored with any
                                                    // brackets removed, so "[A1,A2]" becomes "A1,A2".
                                                    itemOrder.SplitOrderCode = ordercode.Replace("[", "").Replace("]", "");
                                                }

                                                _printCommonPresenter.UpLoadOrderInfo(itemOrder, sysId, "pddtool");
                                            }
                                            #endregion
                                            // Request and body are written under waylock, so
                                            // threads locking the same object do not interleave
                                            // the pair. This runs once per matched order, so the
                                            // request text is repeated for each one.
                                            lock (waylock)
                                            {
                                                Log.WriteLog("获取拼多多电子面单号接口正确,请求参数为：" + request.Param_waybill_cloud_print_apply_new_request);
                                                Log.WriteLog("获取拼多多电子面单号接口正确,返回结果为：" + wayResponse.Body);
                                            }
                                            break;


                                        }

                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A reply without Response is treated as an error. The message is logged
                        // and copied into every order's ErrorMsg. If errorResponse is also null,
                        // the outer catch takes the exception.
                        lock (waylock)
                        {
                            Log.WriteLog("获取拼多多电子面单号接口错误,请求参数为：" + request.Param_waybill_cloud_print_apply_new_request);
                            Log.WriteLog("获取拼多多电子面单号接口错误,错误原因：" + wayResponse.errorResponse.error_msg);
                            foreach (var itemOrder in listorder)
                            {
                                itemOrder.ErrorMsg = "订单编号为：" + itemOrder.Ordercode + "的订单取号时出错：" + wayResponse.errorResponse.error_msg;

                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Only the message is logged. Changes already made to orders stay in place, and
                // the list is still returned.
                Log.WriteLog(exp.Message);
            }
            return listorder;


        }

        /// <summary>
        /// Escapes text for use inside a JSON string literal. JsonConvert.ToString adds quotes and
        /// escapes, and Substring strips the quotes, so a"b becomes a\"b. null is treated as empty
        /// and yields an empty string.
        /// </summary>
        private static string ToJsonText(string value)
        {
            string quoted = JsonConvert.ToString(value ?? string.Empty);
            return quoted.Substring(1, quoted.Length - 2);
        }


    }

}
