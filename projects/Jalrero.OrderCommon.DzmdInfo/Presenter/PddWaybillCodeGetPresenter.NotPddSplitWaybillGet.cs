/*
 * Requests, cancels and checks electronic waybill numbers through ToolServer.PDD.NewOrder, using a
 * token and refresh token read from user config. NotPddWaybillGetBySplit builds the apply request
 * as a hand-concatenated JSON string from the order, a PddWaybillDelivery sender address and the
 * paras from PddWaybillParasGet. It then copies the returned waybill code and print fields onto
 * the order and persists them through _service and PrintCommonPresenter. NotPddNewWaybillGet
 * derives a suffixed order code from split records or the stored logistics-number history, checks
 * the account, and calls the five-argument NotPddWaybillGet before recording the split.
 * PddCJDDWaybillPrint runs PddCJDDWaybillPrintCheck, which chooses the sender address and
 * available count, and only then starts the batch under a progress bar.
 */
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OBLALIA.Request.dzmd;
using OBLALIA.Response.dzmd;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public partial class PddWaybillCodeGetPresenter : IPddWaybillCodeGetPresenter, IPresenterBase
    {
        /// <summary>
        /// Requests one waybill number for a split order and returns the same order object with the
        /// result, or an error message, written onto it. Most failures are logged rather than
        /// thrown, so callers must inspect order.ErrorMsg and Logisticsno to learn the outcome.
        /// </summary>
        public Bill_orders NotPddWaybillGetBySplit(Bill_orders order, PddWaybillDelivery pddDelivery, string ordercodes, int sysId, Dictionary<string, bool> isPrintedDic, Dictionary<string, int> ordercodeAndNumDic)
        {
            // The previous logistics number is captured before it is overwritten by the new
            // waybill code. It is used to seed the logistics-number history when no count record
            // exists yet.
            string oldlogisticNo = order.Logisticsno;

            string streetAddress = string.Empty;

            string receiverName = string.Empty;

            // Only the number of entries is used: it becomes the item count in the package info,
            // e.g. "A,B,C" sends count "3".
            string[] ordercodeList = ordercodes.Split(',');

            PddWaybillParasEntity data = new PddWaybillParasEntity();
            // If the paras lookup throws, data stays a fresh empty entity, so the request is still
            // sent with its default field values and only a log line marks the failure.
            try
            {
                data = this.PddWaybillParasGet(order, ordercodes, sysId);
            }
            catch
            {
                Log.WriteLog("获取无拼多多店铺电子面单Paras错误：" + ordercodes);
            }

            // Without a sender address there is nothing to put in the sender block, so the order
            // is returned unchanged and no request is made. The paras lookup above has already run
            // by then.
            if (pddDelivery == null)
            {
                return order;
            }

            if (order != null)
            {
                // A PDD-specific street address takes precedence over the general receiver street
                // address. Both pass through GetConvertStr before going into the JSON, and both
                // stay empty when the order is null.
                if (!string.IsNullOrEmpty(order.PddReceiverStreetAddress))
                {
                    streetAddress = this.PrintCommonPresenter.GetConvertStr(order.PddReceiverStreetAddress);
                }
                else
                {
                    streetAddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : this.PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress);
                }
                receiverName = string.IsNullOrEmpty(order.Receivername) ? string.Empty : this.PrintCommonPresenter.GetConvertStr(order.Receivername);
            }

            // A fixed fallback item name is sent when the paras supply none, so the package item
            // never goes out with an empty name.
            if (string.IsNullOrEmpty(data.ItemName))
            {
                data.ItemName = "星辰商品";
            }

            // The "N" format gives 32 hex digits without hyphens. A new value is made per call, so
            // each request carries a distinct object_id.
            string objectId = Guid.NewGuid().ToString("N");

            // All three values come from the same user-config section and default to empty strings
            // when unset. ownerid is sent as user_id in the request body.
            string token = ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "token", "");
            string refreshToken = ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "refreshToken", "");
            string ownerid = ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "ownerId", "");


            PddWaybillGetRequest request = new PddWaybillGetRequest();

            // The JSON is built by concatenation and left open after the trade_order_info_dtos
            // array. The outer closing brace is appended only after need_encrypt is added below.
            // Only the sender street address goes through ConvertJsons; the other fields are
            // inserted as they are or via GetConvertStr. trade_order_list carries
            // order.SplitOrderCode rather than the incoming ordercodes.
            request.Param_waybill_cloud_print_apply_new_request = "{\"wp_code\":\"" + data.CpCode + "\",\"sender\":{\"address\":{\"city\":\"" + pddDelivery.pdd_city +
                "\",\"detail\":\"" + PrintCommonService.ConvertJsons(pddDelivery.pdd_streetaddress) + "\",\"district\":\"" + pddDelivery.pdd_district +
                "\",\"province\":\"" + pddDelivery.pdd_province + "\",\"town\":\"\"},\"mobile\":\"" + data.SendPhone + "\",\"name\":\"" +
                this.PrintCommonPresenter.GetConvertStr(data.DeliveryAddress.Contact) + "\",\"phone\":\"" + data.SendPhone +
                "\"},\"trade_order_info_dtos\":[{" + this.PrintCommonPresenter.GetPddService(data.CpCode, order.Payment) + ",\"object_id\":\"" +
                objectId + "\",\"order_info\":{\"order_channels_type\":\"" + data.SourceFrom + "\",\"trade_order_list\":[\"" + order.SplitOrderCode +
                "\"]},\"package_info\":{\"items\":[{\"name\":\"" + data.ItemName + "\",\"count\":\"" + ordercodeList.Length.ToString() +
                "\"}]},\"recipient\":{\"address\":{\"city\":\"" + data.City + "\",\"detail\":\"" + streetAddress + "\",\"district\":\"" + data.Area +
                "\",\"province\":\"" + data.Province + "\",\"town\":\"\"},\"mobile\":\"" + data.ConsigneePhone + "\",\"name\":\"" + receiverName +
                "\",\"phone\":\"" + data.ConsigneePhone + "\"},\"template_url\":\"" + data.TemplateUrl + "\",\"user_id\":\"" + ownerid +
                "\"}]";

            // The config default is "true", and the comparison is exact. Any other stored value,
            // such as "True" or "1", sends need_encrypt false.
            if (ConfigData.GetUserConfig("AppConfig", "PDDEncypt", "PDDEncyptValue", "true") == "true")
            {
                request.Param_waybill_cloud_print_apply_new_request += ",\"need_encrypt\":true";
            }
            else
            {
                request.Param_waybill_cloud_print_apply_new_request += ",\"need_encrypt\":false";
            }

            // Closes the top-level object opened at the start of the string; without it the
            // parameter would not be valid JSON.
            request.Param_waybill_cloud_print_apply_new_request += "}";

            try
            {
                // Exceptions from this call or from any processing below reach the outer catch,
                // which logs only the message. The order is still returned in that case.
                PddWaybillGetResponse response = ToolServer.PDD.NewOrder.PddWaybillGet(request, token, refreshToken);

                if (response != null)
                {
                    // A response without a Response body is treated as an error. Its errorResponse
                    // message is copied into order.ErrorMsg, prefixed with the order code, for the
                    // caller to show.
                    if (response.Response != null)
                    {
                        if (response.Response.modules != null)
                        {
                            pdd_waybill_get_response_module module = null;

                            List<pdd_waybill_get_response_module> modules = response.Response.modules;

                            // Only the first module is used; any further modules in the response
                            // are ignored.
                            if (modules != null && modules.Count > 0)
                            {
                                module = modules[0];
                            }

                            if (module != null)
                            {
                                // Every field starts as an empty string, so anything the print
                                // data lacks is written to the order as empty rather than keeping
                                // the order's previous value.
                                string consolidationCenterName = string.Empty;
                                string consolidationCenterCode = string.Empty;
                                string originCode = string.Empty;
                                string shippingBranchCode = string.Empty;
                                string shortAddress = string.Empty;
                                string distributionCenterCode = string.Empty;
                                string shippingCode = string.Empty;
                                string shippingService = string.Empty;
                                string shippingTitle = string.Empty;
                                string codingMapping2 = string.Empty;
                                string codingMappingOut = string.Empty;
                                string limitTypeCode = string.Empty;
                                string sourceTransferCode = string.Empty;
                                string twoDimensionCode = string.Empty;
                                string payType = string.Empty;
                                string printIcon = string.Empty;
                                string proCode = string.Empty;
                                string proCodeUrl = string.Empty;

                                // These three come from the encrypted form of the print data.
                                // Besides going onto the order, they are saved in a separate
                                // split-encrypted-data record further down.
                                string encryptedData = string.Empty;
                                string signature = string.Empty;
                                string ver = string.Empty;

                                try
                                {
                                    // print_data is parsed once, and which fields are read is
                                    // decided by a substring check on the raw text, so the
                                    // encrypted form wins if both words appear. A parse failure or
                                    // a non-object payload throws here and is logged by the inner
                                    // catch. The order is then still updated with the empty
                                    // defaults.
                                    JObject resultObject = (JObject)JsonConvert.DeserializeObject(module.print_data);

                                    if (module.print_data.Contains("encryptedData"))
                                    {
                                        if (resultObject != null)
                                        {
                                            // Each field is read with a JValue cast and a null
                                            // check, so a missing key leaves the empty default in
                                            // place.
                                            JValue jvencryptedData = (JValue)resultObject["encryptedData"];

                                            if (jvencryptedData != null)
                                            {
                                                encryptedData = DataConvert.ToString(jvencryptedData.Value);
                                            }

                                            JValue jvsignature = (JValue)resultObject["signature"];

                                            if (jvsignature != null)
                                            {
                                                signature = DataConvert.ToString(jvsignature.Value);
                                            }

                                            JValue jvver = (JValue)resultObject["ver"];

                                            if (jvver != null)
                                            {
                                                ver = DataConvert.ToString(jvver.Value);
                                            }
                                        }

                                    }
                                    else if (module.print_data.Contains("routingInfo"))
                                    {
                                        if (resultObject != null)
                                        {
                                            // The routing fields map onto differently named
                                            // values: endBranchName and endBranchCode become the
                                            // consolidation-center pair, threeSegmentCode the
                                            // distribution-center code, and bigShotCode the short
                                            // address. Indexing into routingInfo throws if that
                                            // key is absent despite the substring match, which
                                            // ends parsing in the catch.
                                            JValue jvconsolidationCenterName = (JValue)resultObject["routingInfo"]["endBranchName"];

                                            if (jvconsolidationCenterName != null)
                                            {
                                                consolidationCenterName = DataConvert.ToString(jvconsolidationCenterName.Value);
                                            }


                                            JValue jvconsolidationCenterCode = (JValue)resultObject["routingInfo"]["endBranchCode"];

                                            if (jvconsolidationCenterCode != null)
                                            {
                                                consolidationCenterCode = DataConvert.ToString(jvconsolidationCenterCode.Value);
                                            }

                                            JValue jvdistributionCenterCode = (JValue)resultObject["routingInfo"]["threeSegmentCode"];

                                            if (jvdistributionCenterCode != null)
                                            {
                                                distributionCenterCode = DataConvert.ToString(jvdistributionCenterCode.Value);
                                            }

                                            JValue jvoriginCode = (JValue)resultObject["signature"];

                                            if (jvoriginCode != null)
                                            {
                                                originCode = DataConvert.ToString(jvoriginCode.Value);
                                            }

                                            JValue jvshortAddress = (JValue)resultObject["routingInfo"]["bigShotCode"];

                                            if (jvshortAddress != null)
                                            {
                                                shortAddress = DataConvert.ToString(jvshortAddress.Value);
                                            }

                                            // The commonPrintDto block is optional and is looked
                                            // for only in the routing branch. Its fields stay
                                            // empty when it is absent.
                                            if (module.print_data.Contains("commonPrintDto"))
                                            {
                                                JValue jvsourceTransferCode = (JValue)resultObject["commonPrintDto"]["sourceTransferCode"];

                                                if (jvsourceTransferCode != null)
                                                {
                                                    sourceTransferCode = DataConvert.ToString(jvsourceTransferCode.Value);
                                                }

                                                JValue jvtwoDimensionCode = (JValue)resultObject["commonPrintDto"]["twoDimensionCode"];

                                                if (jvtwoDimensionCode != null)
                                                {
                                                    twoDimensionCode = DataConvert.ToString(jvtwoDimensionCode.Value);
                                                }


                                                JValue jvpayType = (JValue)resultObject["commonPrintDto"]["payType"];

                                                if (jvpayType != null)
                                                {
                                                    payType = DataConvert.ToString(jvpayType.Value);
                                                }

                                                JValue jvproCode = (JValue)resultObject["commonPrintDto"]["proCode"];

                                                if (jvproCode != null)
                                                {
                                                    proCode = DataConvert.ToString(jvproCode.Value);
                                                }

                                                JValue jvproCodeUrl = (JValue)resultObject["commonPrintDto"]["proCodeUrl"];

                                                if (jvproCodeUrl != null)
                                                {
                                                    proCodeUrl = DataConvert.ToString(jvproCodeUrl.Value);
                                                }

                                                JValue jvcodingMapping = (JValue)resultObject["commonPrintDto"]["codingMapping"];

                                                if (jvcodingMapping != null)
                                                {
                                                    codingMapping2 = DataConvert.ToString(jvcodingMapping.Value);
                                                }

                                                JValue jvcodingMappingOut = (JValue)resultObject["commonPrintDto"]["codingMappingOut"];

                                                if (jvcodingMappingOut != null)
                                                {
                                                    codingMappingOut = DataConvert.ToString(jvcodingMappingOut.Value);
                                                }
                                                JValue jvlimitTypeCode = (JValue)resultObject["commonPrintDto"]["limitTypeCode"];

                                                if (jvlimitTypeCode != null)
                                                {
                                                    limitTypeCode = DataConvert.ToString(jvlimitTypeCode.Value);
                                                }

                                                JValue jvprintIcon = (JValue)resultObject["commonPrintDto"]["printIcon"];

                                                if (jvprintIcon != null)
                                                {
                                                    printIcon = DataConvert.ToString(jvprintIcon.Value);
                                                }
                                            }
                                        }

                                    }
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(ex);
                                }

                                // All extracted fields are written even after a parse failure, so
                                // any field not found is set to empty on the order. Logisticsno
                                // always takes the module's waybill code.
                                order.EncryptedData = encryptedData;
                                order.Signature = signature;
                                order.Ver = ver;

                                order.CodingMapping = codingMapping2;
                                order.CodingMappingOut = codingMappingOut;
                                order.LimitTypeCode = limitTypeCode;
                                order.PayType = payType;
                                order.PrintIcon = printIcon;
                                order.ProCode = proCode;
                                order.ProCodeUrl = proCodeUrl;
                                order.SourceTransferCode = sourceTransferCode;
                                order.TwoDimensionCode = twoDimensionCode;

                                order.Logisticsno = module.waybill_code;
                                order.ShortAddress = shortAddress;
                                order.RouteCode = distributionCenterCode;
                                order.KcSaleCheckInCode = distributionCenterCode;
                                order.PackageCenterCode = consolidationCenterCode;
                                order.PackageCenterName = consolidationCenterName;
                                // Code and name are joined with a comma, e.g. code "C1" and name
                                // "Hub" give "C1,Hub". When both are empty the value is just ",".
                                order.KcSaleCheckCode = consolidationCenterCode + "," + consolidationCenterName;
                                order.ShippingBranchName = originCode;
                                order.RouteCode = distributionCenterCode;
                                order.KcSaleCheckInCode = distributionCenterCode;
                                order.IsPackage = 1;
                                order.ShippingBranchCode = shippingBranchCode;
                                order.ShippingCode = shippingCode;
                                order.ShippingService = shippingService;
                                order.ShippingTitle = shippingTitle;

                                // The order records the shop account it was printed under, taken
                                // from the presenter's _pddShopId field.
                                order.PrintedShopId = this._pddShopId;

                                // UpdateOrderLogisticNo takes a list, so the single order is
                                // wrapped in a one-item list.
                                IList<Bill_orders> orderlist = new List<Bill_orders>();

                                orderlist.Add(order);

                                this._service.UpdateOrderLogisticNo(sysId, orderlist);

                                // Each successful request records one waybill use under this
                                // interface label.
                                this.PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "拼多多电子面单接口", 1);

                                // The per-order logistics-number history is a comma-joined string.
                                // An existing record gets the new code appended unless it already
                                // appears in the string as a substring, e.g. "W1" plus new "W2"
                                // becomes "W1,W2".
                                Bill_LogisticsNoCounts count = _service.GetLogisticsNoCount(order.Ordercode, sysId);

                                if (count != null)
                                {
                                    if (count.LogisticsNo.IndexOf(order.Logisticsno) < 0)
                                    {
                                        count.LogisticsNo += "," + order.Logisticsno;
                                    }
                                }
                                else
                                {
                                    // A new record starts from the previous logistics number if
                                    // the order had one: old "W1" and new "W2" give "W1,W2".
                                    // Otherwise it holds just the new code. LogisticsNo is still
                                    // null on a fresh record, so the inner null check passes.
                                    count = new Bill_LogisticsNoCounts();
                                    count.ShopId = order.Shopid;
                                    count.ShopName = order.SellShopName;
                                    count.OrderCode = order.Ordercode;
                                    count.ShopName = "拼多多";
                                    if (!string.IsNullOrEmpty(oldlogisticNo))
                                    {
                                        if (count.LogisticsNo == null || count.LogisticsNo.IndexOf(oldlogisticNo) < 0)
                                        {
                                            count.LogisticsNo = oldlogisticNo + "," + order.Logisticsno;
                                        }
                                    }
                                    else
                                    {
                                        count.LogisticsNo = order.Logisticsno;
                                    }
                                    count.Modifytime = DateTime.Now;
                                }

                                this._service.InsertOrUpdateLogisticNoCount(count, sysId);

                                // A separate record keyed by the new logistics number stores the
                                // encrypted data, signature and version. For routing-style
                                // responses these three values are empty.
                                Bill_SplitEncryptedDatas encrypData = new Bill_SplitEncryptedDatas();
                                encrypData.LogisticsNo = order.Logisticsno;
                                encrypData.EncryptedData = encryptedData;
                                encrypData.Signature = signature;
                                encrypData.Ver = ver;
                                encrypData.Modifytime = DateTime.Now;
                                this._service.InsertSplitEncryptedData(encrypData);

                                // Only sysId 50, 63 and 26 also save the full sender and receiver
                                // details through SaveLogisticsNos; every other sysId skips this
                                // step.
                                switch (sysId)
                                {
                                    case 50:
                                    case 63:
                                    case 26:
                                        this.PrintCommonPresenter.SaveLogisticsNos(sysId, order.Logisticsno, order.Logisticscompanyid, "true", data.SendPhone, pddDelivery.pdd_province, pddDelivery.pdd_city, pddDelivery.pdd_district, pddDelivery.pdd_streetaddress, receiverName, data.ConsigneePhone, data.Province, data.City, data.Area, streetAddress, order.Ordercode, order.Shopid, order.Postfee.ToString());
                                        break;
                                    default:
                                        break;
                                }

                                // The waybill-to-order relation is uploaded for every sysId once a
                                // module has been returned.
                                this.PrintCommonPresenter.UploadRelationLogistics(sysId, order.Shopid, order.Ordercode, order.Logisticscompanyid, order.Logisticsno);
                            }
                            // These success log lines run whenever modules is non-null, even if
                            // the list was empty and no waybill was assigned.
                            Log.WriteLog("获取无拼多多店铺电子面单号接口正确,请求参数为：" + request.Param_waybill_cloud_print_apply_new_request);
                            Log.WriteLog("获取无拼多多店铺电子面单号接口正确,返回结果为：" + response.Body);
                        }
                    }
                    else
                    {
                        Log.WriteLog("获取无拼多多店铺电子面单号接口错误,请求参数为：" + request.Param_waybill_cloud_print_apply_new_request);
                        Log.WriteLog("获取无拼多多店铺电子面单号接口错误,错误原因：" + response.errorResponse.error_msg);
                        order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单取号时出错：" + response.errorResponse.error_msg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }


            return order;
        }

        /// <summary>
        /// Cancels a waybill code. It returns an empty string when the call succeeds or no response
        /// comes back, and a message containing the error text otherwise. The wp code comes from
        /// mapping the logistics company id through PddLogisticsCompanyGetter, and exceptions from
        /// the call are not caught here.
        /// </summary>
        public string NotPddWaybillDiscard(string waybillCode, int logisticscompanyid)
        {
            string result = string.Empty;

            string token = ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "token", "");
            string refreshToken = ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "refreshToken", "");

            string wpcode = PddLogisticsCompanyGetter.GetLogisticsCompany(logisticscompanyid);

            PddWaybillCancelRequest request = new PddWaybillCancelRequest();

            request.WpCode = wpcode;
            request.WaybillCode = waybillCode;

            PddWaybillCancelResponse response = ToolServer.PDD.NewOrder.PddWaybillCancel(request, token, refreshToken);

            if (response != null)
            {
                if (response.errorResponse != null)
                {
                    result = "取消电子面单：" + waybillCode + "失败，原因：" + response.errorResponse.error_msg;
                }
            }

            return result;
        }

        /// <summary>
        /// Requests a further waybill number for an order that already has one, then records it as
        /// a split print. The incoming order object is returned, with ErrorMsg set on the early
        /// exit. The result of the five-argument NotPddWaybillGet is passed, together with the
        /// order, to GetBill.
        /// </summary>
        public Bill_orders NotPddNewWaybillGet(Bill_orders order, int sysId)
        {
            string oldlogisticNo = order.Logisticsno;

            string salesDispatch2 = string.Empty;

            // A zero company id leaves no carrier to map to a wp code. The method appends a
            // message asking the user to preview again and returns without making any request.
            if (order.Logisticscompanyid == 0)
            {
                order.ErrorMsg += "当前订单快递公司信息不全，请重新预览后再进行换货操作";
                return order;
            }

            string wpcode = PddLogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);

            int addnum = 0;

            // addnum chooses the suffix index for the new order code. With split records it is the
            // sum of their PrintIndex values, e.g. indices 1 and 2 give 3. Without split records
            // it falls back to the logistics-number history: "W1,W2" gives 2 + 5 = 7, while a
            // single entry or no record leaves 0.
            IList<Bill_SplitRecord> records = this._splitRecordService.GetSplitRecordList(order.Ordercode, "PDD");

            if (records != null && records.Count > 0)
            {
                foreach (Bill_SplitRecord record in records)
                {
                    addnum += record.PrintIndex;
                }
            }
            else
            {
                Bill_LogisticsNoCounts count = _service.GetLogisticsNoCount(order.Ordercode, sysId);

                if (count != null)
                {
                    if (count.LogisticsNo.Contains(","))
                    {
                        string[] ordercodeList = count.LogisticsNo.Split(',');
                        addnum = ordercodeList.Length + 5;
                    }
                }
            }

            string ordercodes = string.Empty;

            // For example, order code "A100" with addnum 3 gives "A100T0004", and with addnum 0
            // gives "A100T0001".
            ordercodes = order.Ordercode + "T000" + (addnum + 1).ToString();

            PddWaybillDelivery pdddelivery = null;
            try
            {
                // salesDispatch2 returns the account-check message by ref, and any non-empty value
                // ends the method after it is shown. A message containing the "not opened" text
                // offers to open the logistics page in the browser when the user clicks OK. If the
                // check throws, only a log line is written and the request continues with a null
                // delivery.
                pdddelivery = this.NotPddWaybillPrintCheck(order.Logisticscompanyid, ref salesDispatch2);

                if (!string.IsNullOrEmpty(salesDispatch2))
                {
                    if (salesDispatch2.Contains("未开通"))
                    {
                        if (XtraMessageBox.Show("当前选中店铺未开通此快递，请重新选择店铺", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            UrlUtil.OpenUrlUseDefaultBrowser("https://mms.pinduoduo.com/logistics/open");
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show(salesDispatch2, "提示");
                    }

                    return order;
                }
            }
            catch
            {
                Log.WriteLog("菜鸟账号检测错误");
            }

            Bill_orders newOrder = null;

            try
            {
                // The five-argument overload is used here. If it throws, newOrder stays null and
                // the records below are not written.
                newOrder = this.NotPddWaybillGet(order, pdddelivery, ordercodes, sysId, true);

                // On this path the check message is always empty, since any non-empty value
                // returned earlier, so appending it leaves the new order's error text unchanged.
                newOrder.ErrorMsg += salesDispatch2;

                this.PrintCommonPresenter.GetBill(order, newOrder, 0);
            }
            catch
            {
                Log.WriteLog("菜鸟账号获取错误");
            }

            // This upload uses the incoming order's fields and runs even when the request above
            // failed or threw.
            this.PrintCommonPresenter.UploadRelationLogistics(sysId, order.Shopid, order.Ordercode, order.Logisticscompanyid, order.Logisticsno);

            // The split record and the history are written only when a new order came back with
            // empty error text.
            if (newOrder != null && string.IsNullOrEmpty(newOrder.ErrorMsg))
            {
                int index = addnum + 1;
                // An existing split record for this order and waybill is left unchanged. A missing
                // one is created with PrintIndex addnum + 1, which adds to the suffix sum on the
                // next call.
                Bill_SplitRecord model = this._splitRecordService.GetSplitRecord(order.Ordercode, order.Logisticsno, "PDD");

                if (model == null)
                {
                    model = new Bill_SplitRecord();
                    model.OrderCode = order.Ordercode;
                    model.WaybillCode = order.Logisticsno;
                    model.PrintType = "PDD";
                    model.IsSplitPrinted = 1;
                    model.PrintIndex = index;
                    model.CreateTime = DateTime.Now;
                    this._splitRecordService.InsertOrUpdate(model);
                }

                this.PrintCommonPresenter.SaveWaybillCountRecord(newOrder, sysId, "拼多多电子面单接口", 1);

                // Unlike in the split method, the code is appended here without checking whether
                // it is already present. An empty or missing history is seeded with the logistics
                // number captured at the start, e.g. old "W1" and new "W2" give "W1,W2".
                Bill_LogisticsNoCounts count = _service.GetLogisticsNoCount(order.Ordercode, sysId);

                if (count != null)
                {
                    if (string.IsNullOrEmpty(count.LogisticsNo))
                    {
                        count.LogisticsNo = oldlogisticNo + "," + order.Logisticsno;
                        count.Modifytime = DateTime.Now;
                    }
                    else
                    {
                        count.LogisticsNo += "," + order.Logisticsno;
                        count.Modifytime = DateTime.Now;
                    }
                }
                else
                {
                    count = new Bill_LogisticsNoCounts();
                    count.ShopId = order.Shopid;
                    count.OrderCode = order.Ordercode;
                    count.LogisticsNo = oldlogisticNo + "," + order.Logisticsno;
                    count.Modifytime = DateTime.Now;
                    count.ShopName = "拼多多";
                }

                this._service.InsertOrUpdateLogisticNoCount(count, sysId);
            }

            return order;
        }

        /// <summary>
        /// Batch entry point: it checks the carrier subscription once for the whole batch, then
        /// runs the delegate overload under a progress bar, or shows the check message instead.
        /// </summary>
        public void PddCJDDWaybillPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isCaiNiaoTool, int sysId, bool isSplit, Dictionary<string, bool> isPrintDic)
        {
            int logisticscompanyid = 0;

            int DeliverAddressId = 0;

            int shopid = 0;

            string salesDispatch = string.Empty;

            IList<int> shopList = new List<int>();

            // The company id, address id and shop id are taken from the first order of each group,
            // and later groups overwrite earlier ones. The check therefore uses the values from
            // the last non-empty group in key order. shopList collects the distinct non-zero shop
            // ids.
            foreach (string str in dicPrintNoAndOrderList.Keys)
            {
                IList<Bill_orders> orders = dicPrintNoAndOrderList[str];

                if (orders != null && orders.Count > 0)
                {
                    Bill_orders order = orders[0];
                    if (order != null)
                    {
                        logisticscompanyid = order.Logisticscompanyid;
                        DeliverAddressId = order.Deliveryaddressid;
                        shopid = order.Shopid;
                    }
                    if (!shopList.Contains(dicPrintNoAndOrderList[str][0].Shopid) && dicPrintNoAndOrderList[str][0].Shopid != 0)
                    {
                        shopList.Add(dicPrintNoAndOrderList[str][0].Shopid);
                    }
                }
            }

            // The new instance is replaced by the check's result, which may be null.
            PddWaybillDelivery pdddelivery = new PddWaybillDelivery();

            pdddelivery = this.PddCJDDWaybillPrintCheck(shopid, logisticscompanyid, ref salesDispatch);

            // An empty message means the check passed. The overload then runs under the progress
            // bar with the delivery appended as its last argument. For sysId 50, 63 and 26,
            // UpLogisticsNos is called with null afterwards.
            if (string.IsNullOrEmpty(salesDispatch))
            {
                ExcuteUseProgessBar.Excute("获取单号", new ExcuteDelegate(PddCJDDWaybillPrint), dicPrintNoAndOrderList, isCaiNiaoTool, sysId, isSplit, isPrintDic, pdddelivery);

                switch (sysId)
                {
                    case 50:
                    case 63:
                    case 26:
                        this.PrintCommonPresenter.UpLogisticsNos(null);
                        break;
                    default:
                        break;
                }


            }
            else
            {
                // A message containing the "not opened" text offers to open the logistics page
                // when the user clicks OK; any other message is shown as a plain prompt.
                if (salesDispatch.Contains("未开通"))
                {
                    if (XtraMessageBox.Show("您当前未开通此快递，请先开通！", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        UrlUtil.OpenUrlUseDefaultBrowser("https://mms.pinduoduo.com/logistics/open");
                    }
                }
                else
                {
                    XtraMessageBox.Show(salesDispatch, "提示");
                }

            }

        }

        /// <summary>
        /// Searches the shop's subscriptions for the carrier and returns the chosen sender address
        /// with an available count. It returns null with errorMessage set when nothing is
        /// subscribed, or when a non-"1" wp_type finds no address. For wp_type "1", count comes
        /// from the branch quantity; for other types it is a fixed large number.
        /// </summary>
        public PddWaybillDelivery PddCJDDWaybillPrintCheck(int shopid, int logisticscompanyid, ref string errorMessage)
        {
            bool openok = false;

            PddWaybillDelivery data = null;

            string wpcode = PddLogisticsCompanyGetter.GetLogisticsCompany(logisticscompanyid);

            PddWaybillSearchRequest request = new PddWaybillSearchRequest();
            request.WpCode = wpcode;

            PddWaybillSearchResponse response = ToolServer.PDD.NewOrder.PddWaybillSearch(request, shopid);
            // A null response is logged with an empty body and then reported by the check below.
            Log.WriteLog("检测电子面单是否开通,接口返回结果:" + (response != null ? response.Body : string.Empty));
            if (response != null)
            {
                if (response.Response != null)
                {
                    // The carrier counts as subscribed only when at least one subscription column
                    // comes back.
                    if (response.Response.waybill_apply_subscription_cols != null && response.Response.waybill_apply_subscription_cols.Count > 0)
                    {
                        openok = true;
                    }
                }
            }

            if (!openok)
            {
                errorMessage = "未开通此电子面单，请找网点开通！";
                return data;
            }

            string quantity = string.Empty;

            bool AddressIsFind = false;

            IList<waybill_apply_subscription_col> waybillapplysubscriptionlist = response.Response.waybill_apply_subscription_cols;
            IList<branch_account_col> branchAccountCols = null;
            // The config key combines shop and company ids, e.g. shop 12 and company 5 read
            // "12_5_PddSaveSendGoodsAddress". The stored value is compared with province, city,
            // district and detail joined without separators.
            string SaveSendGoodsAddress = ConfigData.GetUserConfig("AppConfig", "PddSendGoodsAddress", shopid.ToString() + "_" + logisticscompanyid.ToString() + "_PddSaveSendGoodsAddress", "");

            if (waybillapplysubscriptionlist != null && waybillapplysubscriptionlist.Count > 0)
            {
                // Only the first subscription's branch accounts are searched.
                branchAccountCols = waybillapplysubscriptionlist[0].branch_account_cols;
            }

            if (branchAccountCols != null && branchAccountCols.Count > 0)
            {
                foreach (branch_account_col branchaccountcol in branchAccountCols)
                {
                    // For wp_type "1", a branch qualifies only when its quantity is non-empty and
                    // not "0"; for other types every branch qualifies. The search stops at the
                    // first qualifying branch that yields an address.
                    if (waybillapplysubscriptionlist[0].wp_type != "1" || (!string.IsNullOrEmpty(branchaccountcol.quantity) && branchaccountcol.quantity != "0"))
                    {
                        // With a saved address, a qualifying branch without a matching address is
                        // skipped and the search moves on. If no branch matches, data stays null.
                        if (!string.IsNullOrEmpty(SaveSendGoodsAddress))
                        {
                            foreach (shipp_address_col shippaddresscol in branchaccountcol.branch_account_cols)
                            {
                                if ((shippaddresscol.province + shippaddresscol.city + shippaddresscol.district + shippaddresscol.detail) == SaveSendGoodsAddress)
                                {
                                    data = new PddWaybillDelivery();
                                    data.pdd_city = shippaddresscol.city;
                                    data.pdd_province = shippaddresscol.province;
                                    data.pdd_district = shippaddresscol.district;
                                    data.pdd_streetaddress = shippaddresscol.detail;
                                    AddressIsFind = true;
                                    break;
                                }
                            }
                            if (!AddressIsFind)
                            {
                                continue;
                            }
                            quantity = branchaccountcol.quantity;
                            break;
                        }
                        else
                        {
                            // Without a saved address, the first address of the first qualifying
                            // branch is taken along with that branch's quantity.
                            quantity = branchaccountcol.quantity;
                            data = new PddWaybillDelivery();
                            data.pdd_city = branchaccountcol.branch_account_cols[0].city;
                            data.pdd_province = branchaccountcol.branch_account_cols[0].province;
                            data.pdd_district = branchaccountcol.branch_account_cols[0].district;
                            data.pdd_streetaddress = branchaccountcol.branch_account_cols[0].detail;
                            break;
                        }
                    }

                }
            }

            // This runs even when no branch matched, so data can be null here. When it is, an
            // error message is returned.
            if (waybillapplysubscriptionlist[0].wp_type == "1")
            {
                // Quantity is converted with DataConvert.ToInt. An empty quantity or "0" also sets
                // an error message while data is still returned, e.g. quantity "0" gives count 0
                // plus the message.
                if (!string.IsNullOrEmpty(quantity))
                {
                    data.count = DataConvert.ToInt(quantity);
                }

                if (string.IsNullOrEmpty(quantity) || quantity == "0")
                {
                    errorMessage = "可用电子面单数为0，若后台确认没有单号，请找网点充值！\n若后台确认有充值单号，确认后点击“切换网点”按钮，切换到已有单号的地址后打印。";
                }
            }
            else
            {
                if (data == null)
                {
                    errorMessage = "未找到可用的发货地址，请点击“切换网点”按钮重新选择发货地址后打印。";
                    return data;
                }
                // Types other than "1" get a fixed count of 100000 instead of a branch quantity.
                data.count = 100000;
            }

            return data;
        }
    }
}
