/*
 * Requests an electronic waybill number from the Pdd cloud-print waybill API for orders on the
 * path for having no Pdd shop, and writes the result back onto the order. NotPddWaybillGet takes
 * parameters from PddWaybillParasGet, the receiver fields of the order, the sender address in
 * pddDelivery and an account token from user config. It builds the request JSON by string
 * concatenation, calls ToolServer.PDD.NewOrder.PddWaybillGet and parses print_data of the first
 * returned module. It then saves the fields through _service and PrintCommonPresenter. The batch
 * method seeds the shared ordercodeAndNumDic before calling the per-group overload for each group,
 * and failures are mostly logged or put in order.ErrorMsg rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OBLALIA.Request.dzmd;
using OBLALIA.Response.dzmd;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public partial class PddWaybillCodeGetPresenter : IPddWaybillCodeGetPresenter
    {
        #region 无拼多多店铺取号
        /// <summary>
        /// 无拼多多店铺获取电子面单号
        /// </summary>
        /// <param name="order">打印的订单</param>
        /// <param name="pddDelivery">拼多多发货地址</param>
        /// <param name="ordercode">拼团订单</param>
        /// <param name="sysId">快递公司id</param>
        /// <returns></returns>
        public Bill_orders NotPddWaybillGet(Bill_orders order, PddWaybillDelivery pddDelivery, string ordercode, int sysId, bool isGetNew)
        {
            // These start empty so the request string below always has a value to concatenate,
            // even when order is null.
            string receiverstreetaddress = string.Empty;
            string reciverName = string.Empty;
            string tradeOrderList = string.Empty;
            // strs.Length is also used later as the package item count, so "A,B" gives a count of
            // 2.
            string[] strs = ordercode.Split(',');
            // Turns the comma-separated codes into a JSON array literal, so "A,B" becomes
            // ["A","B"]. It is inserted raw after "trade_order_list": in the request.
            if (!string.IsNullOrEmpty(ordercode))
            {
                tradeOrderList = "[";
                for (int i = 0; i < strs.Length; i++)
                {
                    // Only the last element is written without a trailing comma, which keeps the
                    // array valid for any count of codes.
                    if (i == (strs.Length - 1))
                    {
                        tradeOrderList = tradeOrderList + "\"" + strs[i] + "\"";
                    }
                    else
                    {
                        tradeOrderList = tradeOrderList + "\"" + strs[i] + "\",";
                    }
                }
                tradeOrderList += "]";
            }
            // The entity built here is kept if PddWaybillParasGet throws, so the region check
            // below decides whether to go on.
            PddWaybillParasEntity pddWaybillParasEntity = new PddWaybillParasEntity();
            try
            {
                // A failure here is only logged with the code list, and does not stop the method
                // by itself.
                pddWaybillParasEntity = PddWaybillParasGet(order, ordercode, sysId);
            }
            catch
            {
                Log.WriteLog("获取无拼多多店铺电子面单Paras错误：" + tradeOrderList);
            }

            // At least one of City or Province must be present. Otherwise the order comes back at
            // once with ErrorMsg set, and no request is sent.
            if (pddWaybillParasEntity == null || (string.IsNullOrEmpty(pddWaybillParasEntity.City)
                && string.IsNullOrEmpty(pddWaybillParasEntity.Province)))
            {
                Log.WriteLog("获取无拼多多店铺电子面单号接口错误,错误原因：未获取到收件人所在地区");
                order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单取号时出错：未获取到收件人所在地区";
                return order;
            }

            // The token and refresh token go to the API call, and ownerId becomes user_id in the
            // request. Each one defaults to an empty string when the config key is missing.
            string pddWaybillAccountToken = ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "token", "");
            string pddWaybillAccountRefreshToken = ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "refreshToken", "");
            string pddWaybillAccountOwnerId = ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "ownerId", "");

            // Without a sender address the order comes back unchanged, with no ErrorMsg set and no
            // request sent.
            if (pddDelivery == null)
            {
                return order;
            }
            PddWaybillGetRequest request = new PddWaybillGetRequest();
            if (order != null)
            {
                // PddReceiverStreetAddress wins over Receiverstreetaddress when both are set.
                // Either way the text passes through GetConvertStr before it goes into the JSON.
                if (!string.IsNullOrEmpty(order.PddReceiverStreetAddress))
                {
                    receiverstreetaddress = PrintCommonPresenter.GetConvertStr(order.PddReceiverStreetAddress);
                }
                else
                {
                    receiverstreetaddress = string.IsNullOrEmpty(order.Receiverstreetaddress)
                                                ? string.Empty
                                                : PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress);
                }
                reciverName = string.IsNullOrEmpty(order.Receivername) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.Receivername);
            }
            // The request always carries an item name, so this placeholder is used when the
            // parameters supply none.
            if (string.IsNullOrEmpty(pddWaybillParasEntity.ItemName))
            {
                pddWaybillParasEntity.ItemName = "云栈商品";
            }
            Guid id = Guid.NewGuid();
            // Format "N" gives 32 hex digits with no hyphens. A new value is made on each call and
            // sent as object_id.
            string formatId = id.ToString("N");
            string consignorPhone = "";
            // The sender mobile field is sent only for an 11-character SendPhone with no hyphen. A
            // value such as "010-1234567" is also 11 characters but is skipped because it contains
            // '-'. SendPhone is always sent as phone.
            if (pddWaybillParasEntity.SendPhone.Length == 11 && pddWaybillParasEntity.SendPhone.IndexOf("-") < 0)
            {
                consignorPhone = pddWaybillParasEntity.SendPhone;
            }
            // The sender object is left open after its address so the optional mobile can be
            // appended before name and phone close it. The street address is passed through
            // ConvertJsons, and town is sent empty.
            request.Param_waybill_cloud_print_apply_new_request =
                "{\"wp_code\":\"" + pddWaybillParasEntity.CpCode + "\",\"sender\":{\"address\":{\"city\":\"" +
                pddDelivery.pdd_city + "\",\"detail\":\"" +
                PrintCommonService.ConvertJsons(pddDelivery.pdd_streetaddress) + "\",\"district\":\"" +
                pddDelivery.pdd_district + "\",\"province\":\"" + pddDelivery.pdd_province + "\",\"town\":\"\"}";
            // Only add the mobile key when the check above accepted the phone; otherwise the key
            // is left out entirely.
            if (!string.IsNullOrEmpty(consignorPhone))
            {
                request.Param_waybill_cloud_print_apply_new_request += ",\"mobile\":\"" + consignorPhone + "\"";
            }
            // This closes sender and adds one trade_order_info_dtos entry. GetPddService returns a
            // fragment placed right before ",\"object_id\"", so it must be bare key/value text.
            // Recipient mobile and phone both use ConsigneePhone, and the item count is the number
            // of split order codes.
            request.Param_waybill_cloud_print_apply_new_request +=
                ",\"name\":\"" + PrintCommonPresenter.GetConvertStr(pddWaybillParasEntity.DeliveryAddress.Contact) +
                "\",\"phone\":\"" + pddWaybillParasEntity.SendPhone + "\"}," +
                "\"trade_order_info_dtos\":[{" +
                PrintCommonPresenter.GetPddService(pddWaybillParasEntity.CpCode, order.Payment) +
                ",\"object_id\":\"" + formatId + "\",\"order_info\":{\"order_channels_type\":\"" +
                pddWaybillParasEntity.SourceFrom + "\",\"trade_order_list\":" + tradeOrderList +
                "},\"package_info\":{\"items\":[{\"name\":\"" + pddWaybillParasEntity.ItemName + "\",\"count\":\"" +
                strs.Length + "\"}]},\"recipient\":{\"address\":{\"city\":\"" + pddWaybillParasEntity.City +
                "\",\"detail\":\"" + receiverstreetaddress + "\",\"district\":\"" + pddWaybillParasEntity.Area +
                "\",\"province\":\"" + pddWaybillParasEntity.Province + "\",\"town\":\"\"},\"mobile\":\"" +
                pddWaybillParasEntity.ConsigneePhone + "\",\"name\":\"" + reciverName + "\",\"phone\":\"" +
                pddWaybillParasEntity.ConsigneePhone + "\"},\"template_url\":\"" + pddWaybillParasEntity.TemplateUrl +
                "\",\"user_id\":\"" + pddWaybillAccountOwnerId + "\"}]";
            // The config default is "true", so encryption is asked for unless the setting holds
            // some other string. Any value other than exactly "true", including "True", sends
            // false.
            if (ConfigData.GetUserConfig("AppConfig", "PDDEncypt", "PDDEncyptValue", "true") == "true")
            {
                request.Param_waybill_cloud_print_apply_new_request += ",\"need_encrypt\":true";
            }
            else
            {
                request.Param_waybill_cloud_print_apply_new_request += ",\"need_encrypt\":false";
            }

            // This closes the root object, so every optional key must be appended before this
            // line.
            request.Param_waybill_cloud_print_apply_new_request += "}";
            try
            {
                // Any exception from the call or from the handling below lands in the outer catch.
                // There only the message is logged, and the order is returned without ErrorMsg.
                PddWaybillGetResponse res = ToolServer.PDD.NewOrder.PddWaybillGet(request, pddWaybillAccountToken, pddWaybillAccountRefreshToken);
                if (res != null)
                {
                    // A null Response is treated as an API error and read from errorResponse in
                    // the else branch. A null modules list falls through with nothing logged and
                    // nothing set.
                    if (res.Response != null)
                    {
                        if (res.Response.modules != null)
                        {
                            List<pdd_waybill_get_response_module> modules = res.Response.modules;
                            pdd_waybill_get_response_module module = null;
                            // Only the first module is used, so one request yields at most one
                            // waybill number for the order.
                            if (modules != null && modules.Count > 0)
                            {
                                module = modules[0];
                            }
                            if (module != null)
                            {
                                String shippingBranchName = string.Empty;
                                String packageCenterCode = string.Empty;
                                String shippingBranchCode = string.Empty;
                                String signature = string.Empty;
                                String bigShotCode = string.Empty;
                                String routeCode = string.Empty;
                                String shippingCode = string.Empty;
                                String shippingService = string.Empty;
                                String shippingTitle = string.Empty;
                                String sourceTransferCode = string.Empty;
                                String twoDimensionCode = string.Empty;
                                String payType = string.Empty;
                                String proCode = string.Empty;
                                String codingMapping = string.Empty;
                                String codingMappingOut = string.Empty;
                                String limitTypeCode = string.Empty;
                                String proCodeUrl = string.Empty;
                                String printIcon = string.Empty;
                                String encryptedData = string.Empty;
                                String signatureOne = string.Empty;
                                String ver = string.Empty;
                                try
                                {
                                    // If print_data is not a JSON object, the cast throws and the
                                    // inner catch logs it. The order is still updated and saved
                                    // below with the waybill code and empty print fields.
                                    JObject print_data = (JObject)JsonConvert.DeserializeObject(module.print_data);
                                    // The branch is picked by a plain text search of the raw
                                    // print_data, not by key lookup. A payload holding
                                    // "encryptedData" takes the encrypted branch even if it also
                                    // mentions routingInfo.
                                    if (module.print_data.Contains("encryptedData"))
                                    {
                                        if (print_data != null)
                                        {
                                            // A missing key gives null from the indexer, so each
                                            // null check only skips that one field.
                                            JValue encryptedDataJValue = (JValue)print_data["encryptedData"];
                                            if (encryptedDataJValue != null)
                                            {
                                                encryptedData = DataConvert.ToString(encryptedDataJValue.Value);
                                            }
                                            JValue signatureJValue = (JValue)print_data["signature"];
                                            if (signatureJValue != null)
                                            {
                                                signatureOne = DataConvert.ToString(signatureJValue.Value);
                                            }
                                            JValue verJValue = (JValue)print_data["ver"];
                                            if (verJValue != null)
                                            {
                                                ver = DataConvert.ToString(verJValue.Value);
                                            }
                                        }
                                    }
                                    else if (module.print_data.Contains("routingInfo"))
                                    {
                                        if (print_data != null)
                                        {
                                            // If "routingInfo" occurs in the text but not as a
                                            // top-level key, indexing into null throws. The catch
                                            // then leaves all fields empty.
                                            JValue endBranchNameJValue =
                                                (JValue)print_data["routingInfo"]["endBranchName"];
                                            if (endBranchNameJValue != null)
                                            {
                                                shippingBranchName = DataConvert.ToString(endBranchNameJValue.Value);
                                            }
                                            JValue endBranchCodeJValue =
                                                (JValue)print_data["routingInfo"]["endBranchCode"];
                                            if (endBranchCodeJValue != null)
                                            {
                                                packageCenterCode = DataConvert.ToString(endBranchCodeJValue.Value);
                                            }
                                            JValue threeSegmentCodeJValue =
                                                (JValue)print_data["routingInfo"]["threeSegmentCode"];
                                            if (threeSegmentCodeJValue != null)
                                            {
                                                routeCode = DataConvert.ToString(threeSegmentCodeJValue.Value);
                                            }
                                            // In this branch the signature goes into the separate
                                            // variable signature, not signatureOne. It ends up in
                                            // order.ShippingBranchName rather than
                                            // order.Signature.
                                            JValue signatureJValue = (JValue)print_data["signature"];
                                            if (signatureJValue != null)
                                            {
                                                signature = DataConvert.ToString(signatureJValue.Value);
                                            }
                                            JValue bigShotCodeJValue = (JValue)print_data["routingInfo"]["bigShotCode"];
                                            if (bigShotCodeJValue != null)
                                            {
                                                bigShotCode = DataConvert.ToString(bigShotCodeJValue.Value);
                                            }

                                            // commonPrintDto is only read inside the routingInfo
                                            // branch. An encrypted payload never fills these
                                            // fields.
                                            if (module.print_data.Contains("commonPrintDto"))
                                            {
                                                JValue sourceTransferCodeOne =
                                                    (JValue)print_data["commonPrintDto"]["sourceTransferCode"];
                                                if (sourceTransferCodeOne != null)
                                                {
                                                    sourceTransferCode = DataConvert.ToString(sourceTransferCodeOne.Value);
                                                }
                                                JValue twoDimensionCodeOne =
                                                    (JValue)print_data["commonPrintDto"]["twoDimensionCode"];
                                                if (twoDimensionCodeOne != null)
                                                {
                                                    twoDimensionCode = DataConvert.ToString(twoDimensionCodeOne.Value);
                                                }
                                                JValue payTypeOne = (JValue)print_data["commonPrintDto"]["payType"];
                                                if (payTypeOne != null)
                                                {
                                                    payType = DataConvert.ToString(payTypeOne.Value);
                                                }
                                                JValue proCodeOne = (JValue)print_data["commonPrintDto"]["proCode"];
                                                if (proCodeOne != null)
                                                {
                                                    proCode = DataConvert.ToString(proCodeOne.Value);
                                                }
                                                JValue proCodeUrlOne = (JValue)print_data["commonPrintDto"]["proCodeUrl"];
                                                if (proCodeUrlOne != null)
                                                {
                                                    proCodeUrl = DataConvert.ToString(proCodeUrlOne.Value);
                                                }
                                                JValue codingMappingOne = (JValue)print_data["commonPrintDto"]["codingMapping"];
                                                if (codingMappingOne != null)
                                                {
                                                    codingMapping = DataConvert.ToString(codingMappingOne.Value);
                                                }
                                                JValue codingMappingOutOne = (JValue)print_data["commonPrintDto"]["codingMappingOut"];
                                                if (codingMappingOutOne != null)
                                                {
                                                    codingMappingOut = DataConvert.ToString(codingMappingOutOne.Value);
                                                }
                                                JValue limitTypeCodeOne = (JValue)print_data["commonPrintDto"]["limitTypeCode"];
                                                if (limitTypeCodeOne != null)
                                                {
                                                    limitTypeCode = DataConvert.ToString(limitTypeCodeOne.Value);
                                                }
                                                JValue printIconOne = (JValue)print_data["commonPrintDto"]["printIcon"];
                                                if (printIconOne != null)
                                                {
                                                    printIcon = DataConvert.ToString(printIconOne.Value);
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception excep)
                                {
                                    Log.WriteLog(excep);
                                }
                                // These assignments run whether or not parsing worked. Fields from
                                // the branch that was not taken overwrite any earlier values on
                                // the order with empty strings.
                                order.EncryptedData = encryptedData;
                                order.Signature = signatureOne;
                                order.Ver = ver;
                                order.CodingMapping = codingMapping;
                                order.CodingMappingOut = codingMappingOut;
                                order.LimitTypeCode = limitTypeCode;
                                order.PayType = payType;
                                order.PrintIcon = printIcon;
                                order.ProCode = proCode;
                                order.ProCodeUrl = proCodeUrl;
                                order.SourceTransferCode = sourceTransferCode;
                                order.TwoDimensionCode = twoDimensionCode;
                                // The waybill number comes straight from the module, not from
                                // print_data, so it is set even when print_data could not be
                                // parsed.
                                order.Logisticsno = module.waybill_code;
                                order.ShortAddress = bigShotCode;
                                order.PackageCenterCode = packageCenterCode;
                                order.PackageCenterName = shippingBranchName;
                                // The comma-joined pair keeps code first, so code "A12" and name
                                // "North" give "A12,North". With no routing info it becomes just
                                // ",".
                                order.KcSaleCheckCode = packageCenterCode + "," + shippingBranchName;
                                // The plain-branch signature is stored in ShippingBranchName here.
                                order.ShippingBranchName = signature;
                                order.RouteCode = routeCode;
                                // The three-segment route code is written to both RouteCode and
                                // KcSaleCheckInCode.
                                order.KcSaleCheckInCode = routeCode;
                                // IsPackage records the isGetNew flag as 1 or 0.
                                if (isGetNew)
                                {
                                    order.IsPackage = 1;
                                }
                                else
                                {
                                    order.IsPackage = 0;
                                }
                                order.ShippingBranchCode = shippingBranchCode;
                                order.ShippingCode = shippingCode;
                                order.ShippingService = shippingService;
                                order.ShippingTitle = shippingTitle;
                                // The shop id held by this presenter is recorded as the shop the
                                // waybill was printed under.
                                order.PrintedShopId = _pddShopId;
                                // UpdateOrderLogisticNo takes a list, so the single order is
                                // wrapped in a one-item list.
                                IList<Bill_orders> netms = new List<Bill_orders>();
                                netms.Add(order);
                                _service.UpdateOrderLogisticNo(sysId, netms);
                                // Each successful call is counted as one waybill for this carrier
                                // id.
                                PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "拼多多电子面单接口", 1);
                                // A separate record keyed by waybill number keeps the encrypted
                                // print data with the current local time. In the plain branch its
                                // EncryptedData, Signature and Ver are empty.
                                Bill_SplitEncryptedDatas bill_SplitEncryptedDatas = new Bill_SplitEncryptedDatas();
                                bill_SplitEncryptedDatas.LogisticsNo = order.Logisticsno;
                                bill_SplitEncryptedDatas.EncryptedData = encryptedData;
                                bill_SplitEncryptedDatas.Signature = signatureOne;
                                bill_SplitEncryptedDatas.Ver = ver;
                                bill_SplitEncryptedDatas.Modifytime = DateTime.Now;
                                _service.InsertSplitEncryptedData(bill_SplitEncryptedDatas);
                                #region 保存取号记录并上传到服务器
                                // sysId is cast to the carrier enum. Only EMS, EMS2 and EYBH5 save
                                // the number and both addresses through SaveLogisticsNos, and
                                // every other carrier skips this step.
                                switch ((KuaiDiFirmBackKeyEnum)sysId)
                                {
                                    case KuaiDiFirmBackKeyEnum.EMS:
                                    case KuaiDiFirmBackKeyEnum.EMS2:
                                    case KuaiDiFirmBackKeyEnum.EYBH5:
                                        PrintCommonPresenter.SaveLogisticsNos(sysId, order.Logisticsno,
                                            order.Logisticscompanyid, "true",
                                            pddWaybillParasEntity.SendPhone, pddDelivery.pdd_province,
                                            pddDelivery.pdd_city, pddDelivery.pdd_district,
                                            pddDelivery.pdd_streetaddress, reciverName, pddWaybillParasEntity.ConsigneePhone,
                                            pddWaybillParasEntity.Province, pddWaybillParasEntity.City, pddWaybillParasEntity.Area,
                                            receiverstreetaddress, order.Ordercode, order.Shopid,
                                            order.Postfee.ToString());
                                        break;
                                    default:
                                        break;
                                }
                                #endregion
                                // The order-to-waybill link is uploaded for every carrier once a
                                // module was returned.
                                PrintCommonPresenter.UploadRelationLogistics(sysId, order.Shopid,
                                    order.Ordercode, order.Logisticscompanyid, order.Logisticsno);

                            }
                            // These success logs are written even when modules was empty and no
                            // module was handled.
                            Log.WriteLog("获取无拼多多店铺电子面单号接口正确,请求参数为：" + request.Param_waybill_cloud_print_apply_new_request);
                            Log.WriteLog("获取无拼多多店铺电子面单号接口正确,返回结果为：" + res.Body);
                        }
                    }
                    else
                    {
                        Log.WriteLog("获取无拼多多店铺电子面单号接口错误,请求参数为：" + request.Param_waybill_cloud_print_apply_new_request);
                        // The error path reads errorResponse.error_msg and copies it into
                        // order.ErrorMsg so the caller can show which order failed.
                        Log.WriteLog("获取无拼多多店铺电子面单号接口错误,错误原因：" + res.errorResponse.error_msg);
                        order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单取号时出错：" + res.errorResponse.error_msg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
            // The same order instance that was passed in is returned, mutated in place. Callers
            // detect failure through ErrorMsg or an empty Logisticsno.
            return order;
        }

        /// <summary>
        /// 无拼多多店铺获取电子面单号(批量)
        /// </summary>
        /// <param name="orders"></param>
        /// <param name="pddWaybillDelivery"></param>
        /// <param name="sysId"></param>
        public void NotPddWaybillGetBySplit(IList<IList<Bill_orders>> orders, PddWaybillDelivery pddWaybillDelivery, int sysId, Dictionary<string, bool> isPrintedDic)
        {
            // The first pass seeds ordercodeAndNumDic with 0 for each group's first order code.
            // Existing keys are left alone, so a code that is already present or repeated keeps
            // its current count.
            foreach (IList<Bill_orders> item in orders)
            {
                // A null or empty group falls back to a newly built order, so the loops below
                // still get an object to work with.
                Bill_orders order = new Bill_orders();
                if (item != null && item.Count > 0)
                {
                    order = item[0];
                }
                if (order != null)
                {
                    if (!ordercodeAndNumDic.ContainsKey(order.Ordercode))
                    {
                        ordercodeAndNumDic.Add(order.Ordercode, 0);
                    }
                }
            }
            // The second pass starts only after every code has been seeded, so each per-group call
            // sees the full set of keys.
            foreach (IList<Bill_orders> item in orders)
            {
                Bill_orders order = new Bill_orders();
                if (item != null && item.Count > 0)
                {
                    order = item[0];
                }
                // The overload gets the group's first order, its OrderCodes, isPrintedDic and the
                // shared dictionary. Groups are handled in list order.
                NotPddWaybillGetBySplit(order, pddWaybillDelivery, order.OrderCodes, sysId, isPrintedDic, ordercodeAndNumDic);
            }
        }
        #endregion
    }
}
