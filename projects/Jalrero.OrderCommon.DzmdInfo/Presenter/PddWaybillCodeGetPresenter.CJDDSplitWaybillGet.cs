/*
 * Requests, records and cancels waybill numbers for Bill_orders through ToolServer.CJDD.Order.
 * PddCJDDWaybillGetBySplit hand-builds the JSON request for one package of a split order. It then
 * copies the first returned module's number and print data into the order and saves the order, a
 * comma-joined per-order history of numbers and the encrypted print data. PddCJDDNewWaybillGet
 * works out the next package index from stored split records or that history, checks the shop
 * account, delegates to PddCJDDWaybillGet and records the new number. PddCJDDWaybillCancel
 * serializes WaybillCancelDomain for a cancel call, and GetWaybillDelivery picks a shared-account
 * or per-shop delivery check from user configuration. Failures are mostly logged and reported
 * through order.ErrorMsg or message boxes rather than thrown.
 */
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Service;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OBLALIA.Request.dzmd;
using OBLALIA.Request.fds;
using OBLALIA.Response.dzmd;
using OBLALIA.Response.fds;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public partial class PddWaybillCodeGetPresenter : IPddWaybillCodeGetPresenter, IPresenterBase
    {
        /// <summary>
        /// These three static lock objects are shared by every instance of the class; none of them
        /// is taken in the methods here.
        /// </summary>
        private static object waylock = new object();
        private static object saveLogisticNolock = new object();
        private static object Paraslock = new object();

        /// <summary>
        /// Requests a waybill for one package of a split order and writes the result into the same
        /// order instance, which is also returned. ordercodes is a comma-joined list whose element
        /// count becomes the item count, and the package id sent is order.SplitPackageId. When
        /// dicDelivery is null nothing is requested and the order comes back untouched. Failures
        /// end up in order.ErrorMsg and the log, not in exceptions.
        /// </summary>
        public Bill_orders PddCJDDWaybillGetBySplit(Bill_orders order, PddWaybillDelivery dicDelivery, string ordercodes, int sysId, Dictionary<string, bool> isPrintedDic, Dictionary<string, int> ordercodeAndNumDic)
        {
            // Captured before the call overwrites order.Logisticsno, so the earlier number can be
            // put at the front of a newly created history record further down.
            string logisticsno = order.Logisticsno;
            // Splitting an empty string still yields one element, so the item count sent is never
            // below 1; "A,B,C" gives 3.
            string[] ordercodeArray = ordercodes.Split(new char[] { ',' });
            PddWaybillParasEntity entity = new PddWaybillParasEntity();
            try
            {
                // If this throws, the error is only logged and entity stays the freshly
                // constructed instance, so the request is built from that type's default values.
                entity = this.PddWaybillParasGet(order, ordercodes, sysId);
            }
            catch
            {
                Renrafen.CommonUtil.Log.WriteLog("获取厂家代打电子面单Paras错误：" + ordercodes);
            }
            if (dicDelivery != null)
            {
                // An empty item name is replaced with a fixed placeholder before it goes into
                // package_info.
                if (string.IsNullOrEmpty(entity.ItemName))
                {
                    entity.ItemName = "示例商品";
                }
                // A fresh GUID in 32-digit "N" form serves as object_id, so each call sends a
                // distinct value.
                Guid guid = Guid.NewGuid();
                string objectId = guid.ToString("N");
                decimal weight = 0M;
                // The weight is scaled by 1000 and sent only when it is non-zero; for example 1.5
                // becomes 1500. A conversion failure is logged and leaves weight at 0, which drops
                // the field from the request.
                if (order.Weight != 0M)
                {
                    try
                    {
                        weight = Renrafen.CommonUtil.DataConvert.ToDecimal(order.Weight) * 1000M;
                    }
                    catch (Exception)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("体重只能为数字");
                    }
                }
                FdsWaybillGetRequest request = new FdsWaybillGetRequest();
                string packageOrderCode = string.Empty;
                if (this.PrintCommonPresenter.CheckPddKY(order.Logisticscompany))
                {
                    if (order.IsSplitNew)
                    {
                        packageOrderCode = order.SplitOrderCode;
                    }
                    else
                    {
                        packageOrderCode = order.Ordercode;
                    }
                }
                else
                {
                    packageOrderCode = order.SplitOrderCode;
                }
                // The request body is hand-concatenated JSON built in stages: first the sender
                // address (town always empty, street address passed through ConvertJsons), then
                // the sender contact and the single trade_order_info_dtos entry, then optional
                // package fields, then the closing template, user and wp_code parts. Each stage
                // leaves braces open for the next, so the appends must stay in this order.
                request.param_fds_waybill_get_request = "{\"sender\":{\"address\":{\"city\":\"" + dicDelivery.pdd_city + "\",\"detail\":\"" + PrintCommonService.ConvertJsons(dicDelivery.pdd_streetaddress) + "\",\"district\":\"" + dicDelivery.pdd_district + "\",\"province\":\"" + dicDelivery.pdd_province + "\",\"town\":\"\"}";
                FdsWaybillGetRequest currentRequest = request;
                // Sender mobile and phone both take entity.SendPhone. The fragment from
                // GetPddService comes first inside the DTO object. order_info pairs Buyercustom1
                // as mall_mask_id with Ordercode as order_mask_sn, and package_info opens with one
                // item whose count is the number of order codes.
                currentRequest.param_fds_waybill_get_request = currentRequest.param_fds_waybill_get_request + ",\"mobile\":\"" + entity.SendPhone + "\",\"name\":\"" + this.PrintCommonPresenter.GetConvertStr(entity.DeliveryAddress.Contact) + "\",\"phone\":\"" + entity.SendPhone + "\"},\"trade_order_info_dtos\":[{" + this.PrintCommonPresenter.GetPddService(entity.CpCode, order.Payment) + ",\"object_id\":\"" + objectId + "\",\"order_info\":{\"order_channels_type\":\"" + entity.SourceFrom + "\",\"trade_order_list\":[{\"mall_mask_id\":\"" + order.Buyercustom1 + "\",\"order_mask_sn\":\"" + order.Ordercode + "\"}]},\"package_info\":{\"items\":[{\"count\":\"" + ordercodeArray.Length.ToString() + "\",\"name\":\"" + entity.ItemName + "\"}]";
                if (weight != 0M)
                {
                    // The weight is written as a bare JSON number, unlike the quoted string fields
                    // around it.
                    request.param_fds_waybill_get_request = request.param_fds_waybill_get_request + ",\"weight\":" + weight.ToString();
                }
                // id identifies this package within the split order and comes from SplitPackageId;
                // for example package 3 sends "id":"3".
                request.param_fds_waybill_get_request = request.param_fds_waybill_get_request + ",\"id\":\"" + order.SplitPackageId.ToString() + "\"";
                // Carriers accepted by CheckPddKY also get the split's total package count, taken
                // from SplitNums.
                if (this.PrintCommonPresenter.CheckPddKY(order.Logisticscompany))
                {
                    request.param_fds_waybill_get_request = request.param_fds_waybill_get_request + ",\"total_packages_count\":\"" + order.SplitNums.ToString() + "\"";
                }
                currentRequest = request;
                // Closes package_info, adds template_url and user_id, closes the DTO and its
                // array, and ends with wp_code set to entity.CpCode, giving a tail of the form
                // },"template_url":"…","user_id":"…"}],"wp_code":"…"}.
                currentRequest.param_fds_waybill_get_request = currentRequest.param_fds_waybill_get_request + "},\"template_url\":\"" + entity.TemplateUrl + "\",\"user_id\":\"" + entity.UserId + "\"}],\"wp_code\":\"" + entity.CpCode + "\"}";
                try
                {
                    FdsWaybillGetResponse response = null;
                    // The call is made under the order's shop id. A null response skips all
                    // handling below, so the order returns with neither a new number nor an
                    // ErrorMsg.
                    response = ToolServer.CJDD.Order.FdsWaybillGet(request, order.Shopid);
                    if (response != null)
                    {
                        if (response.Response != null)
                        {
                            // Success handling, including the two success log lines, runs whenever
                            // modules is non-null. Only the first module is used, and an empty
                            // list leaves the order unchanged apart from the logs.
                            if (response.Response.modules != null)
                            {
                                pdd_waybill_get_response_module module = null;
                                List<pdd_waybill_get_response_module> modules = response.Response.modules;
                                if (modules != null && modules.Count > 0)
                                {
                                    module = modules[0];
                                }
                                if (module != null)
                                {
                                    // Every print field starts empty, so anything missing from
                                    // print_data, or lost to a parse error, is written to the
                                    // order as an empty string. shippingBranchCode, shippingCode,
                                    // shippingService and shippingTitle are never filled in this
                                    // method, so they always reach the order empty.
                                    string shortAddress = string.Empty;
                                    string packageCenterName = string.Empty;
                                    string packageCenterCode = string.Empty;
                                    string shippingBranchCode = string.Empty;
                                    string routeCode = string.Empty;
                                    string shippingBranchName = string.Empty;
                                    string shippingCode = string.Empty;
                                    string shippingService = string.Empty;
                                    string shippingTitle = string.Empty;
                                    string codingMapping = string.Empty;
                                    string codingMappingOut = string.Empty;
                                    string limitTypeCode = string.Empty;
                                    string payType = string.Empty;
                                    string printIcon = string.Empty;
                                    string proCode = string.Empty;
                                    string proCodeUrl = string.Empty;
                                    string sourceTransferCode = string.Empty;
                                    string twoDimensionCode = string.Empty;
                                    string encryptedData = string.Empty;
                                    string signature = string.Empty;
                                    string ver = string.Empty;
                                    try
                                    {
                                        // print_data is parsed once, and the branch is then chosen
                                        // by a plain substring test on the raw text. A body
                                        // containing "encryptedData" anywhere takes the first
                                        // branch and never reads routingInfo.
                                        JObject printData = (JObject)JsonConvert.DeserializeObject(module.print_data);
                                        // In the encrypted form only encryptedData, signature and
                                        // ver are read, and each stays empty when absent.
                                        if (module.print_data.Contains("encryptedData"))
                                        {
                                            if (printData != null)
                                            {
                                                JValue encryptedDataValue = (JValue)printData["encryptedData"];
                                                if (encryptedDataValue != null)
                                                {
                                                    encryptedData = Renrafen.CommonUtil.DataConvert.ToString(encryptedDataValue.Value);
                                                }
                                                JValue signatureValue = (JValue)printData["signature"];
                                                if (signatureValue != null)
                                                {
                                                    signature = Renrafen.CommonUtil.DataConvert.ToString(signatureValue.Value);
                                                }
                                                JValue verValue = (JValue)printData["ver"];
                                                if (verValue != null)
                                                {
                                                    ver = Renrafen.CommonUtil.DataConvert.ToString(verValue.Value);
                                                }
                                            }
                                        }
                                        else if (module.print_data.Contains("routingInfo") && (printData != null))
                                        {
                                            // In the plain form, routingInfo supplies the
                                            // destination branch name and code, the three-segment
                                            // route code, and bigShotCode, which becomes the short
                                            // address; the top-level signature is stored as the
                                            // shipping branch name.
                                            JValue endBranchNameValue = (JValue)printData["routingInfo"]["endBranchName"];
                                            if (endBranchNameValue != null)
                                            {
                                                packageCenterName = Renrafen.CommonUtil.DataConvert.ToString(endBranchNameValue.Value);
                                            }
                                            JValue endBranchCodeValue = (JValue)printData["routingInfo"]["endBranchCode"];
                                            if (endBranchCodeValue != null)
                                            {
                                                packageCenterCode = Renrafen.CommonUtil.DataConvert.ToString(endBranchCodeValue.Value);
                                            }
                                            JValue threeSegmentCodeValue = (JValue)printData["routingInfo"]["threeSegmentCode"];
                                            if (threeSegmentCodeValue != null)
                                            {
                                                routeCode = Renrafen.CommonUtil.DataConvert.ToString(threeSegmentCodeValue.Value);
                                            }
                                            JValue branchSignatureValue = (JValue)printData["signature"];
                                            if (branchSignatureValue != null)
                                            {
                                                shippingBranchName = Renrafen.CommonUtil.DataConvert.ToString(branchSignatureValue.Value);
                                            }
                                            JValue bigShotCodeValue = (JValue)printData["routingInfo"]["bigShotCode"];
                                            if (bigShotCodeValue != null)
                                            {
                                                shortAddress = Renrafen.CommonUtil.DataConvert.ToString(bigShotCodeValue.Value);
                                            }
                                            // commonPrintDto is read only when its name occurs in
                                            // the raw text, and each of its nine fields goes to
                                            // the order field of the same name.
                                            if (module.print_data.Contains("commonPrintDto"))
                                            {
                                                JValue sourceTransferCodeValue = (JValue)printData["commonPrintDto"]["sourceTransferCode"];
                                                if (sourceTransferCodeValue != null)
                                                {
                                                    sourceTransferCode = Renrafen.CommonUtil.DataConvert.ToString(sourceTransferCodeValue.Value);
                                                }
                                                JValue twoDimensionCodeValue = (JValue)printData["commonPrintDto"]["twoDimensionCode"];
                                                if (twoDimensionCodeValue != null)
                                                {
                                                    twoDimensionCode = Renrafen.CommonUtil.DataConvert.ToString(twoDimensionCodeValue.Value);
                                                }
                                                JValue payTypeValue = (JValue)printData["commonPrintDto"]["payType"];
                                                if (payTypeValue != null)
                                                {
                                                    payType = Renrafen.CommonUtil.DataConvert.ToString(payTypeValue.Value);
                                                }
                                                JValue proCodeValue = (JValue)printData["commonPrintDto"]["proCode"];
                                                if (proCodeValue != null)
                                                {
                                                    proCode = Renrafen.CommonUtil.DataConvert.ToString(proCodeValue.Value);
                                                }
                                                JValue proCodeUrlValue = (JValue)printData["commonPrintDto"]["proCodeUrl"];
                                                if (proCodeUrlValue != null)
                                                {
                                                    proCodeUrl = Renrafen.CommonUtil.DataConvert.ToString(proCodeUrlValue.Value);
                                                }
                                                JValue codingMappingValue = (JValue)printData["commonPrintDto"]["codingMapping"];
                                                if (codingMappingValue != null)
                                                {
                                                    codingMapping = Renrafen.CommonUtil.DataConvert.ToString(codingMappingValue.Value);
                                                }
                                                JValue codingMappingOutValue = (JValue)printData["commonPrintDto"]["codingMappingOut"];
                                                if (codingMappingOutValue != null)
                                                {
                                                    codingMappingOut = Renrafen.CommonUtil.DataConvert.ToString(codingMappingOutValue.Value);
                                                }
                                                JValue limitTypeCodeValue = (JValue)printData["commonPrintDto"]["limitTypeCode"];
                                                if (limitTypeCodeValue != null)
                                                {
                                                    limitTypeCode = Renrafen.CommonUtil.DataConvert.ToString(limitTypeCodeValue.Value);
                                                }
                                                JValue printIconValue = (JValue)printData["commonPrintDto"]["printIcon"];
                                                if (printIconValue != null)
                                                {
                                                    printIcon = Renrafen.CommonUtil.DataConvert.ToString(printIconValue.Value);
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception exception)
                                    {
                                        // A parse failure is only logged. The module's waybill
                                        // number is still applied and saved below, together with
                                        // whatever fields were read before the failure.
                                        Renrafen.CommonUtil.Log.WriteLog(exception);
                                    }
                                    // The CheckPddKY carriers keep the parent waybill as the
                                    // order's number, and CodingMapping receives the child code
                                    // here. Other carriers take it from the print data below.
                                    if (this.PrintCommonPresenter.CheckPddKY(order.Logisticscompany))
                                    {
                                        order.Logisticsno = module.parent_waybill_code;
                                        order.CodingMapping = module.waybill_code;
                                    }
                                    else
                                    {
                                        order.Logisticsno = module.waybill_code;
                                    }
                                    // These three values are also stored in the split
                                    // encrypted-data record below, under the waybill number.
                                    order.EncryptedData = encryptedData;
                                    order.Signature = signature;
                                    order.Ver = ver;
                                    if (!this.PrintCommonPresenter.CheckPddKY(order.Logisticscompany))
                                        order.CodingMapping = codingMapping;
                                    order.CodingMappingOut = codingMappingOut;
                                    order.LimitTypeCode = limitTypeCode;
                                    order.PayType = payType;
                                    order.PrintIcon = printIcon;
                                    order.ProCode = proCode;
                                    order.ProCodeUrl = proCodeUrl;
                                    order.SourceTransferCode = sourceTransferCode;
                                    order.TwoDimensionCode = twoDimensionCode;
                                    order.ShortAddress = shortAddress;
                                    order.RouteCode = routeCode;
                                    // KcSaleCheckInCode mirrors the route code.
                                    order.KcSaleCheckInCode = routeCode;
                                    order.PackageCenterCode = packageCenterCode;
                                    order.PackageCenterName = packageCenterName;
                                    // The code and name are joined with a comma, so "C01" and
                                    // "Hub" give "C01,Hub"; when both are empty the value is a
                                    // lone comma.
                                    order.KcSaleCheckCode = packageCenterCode + "," + packageCenterName;
                                    order.ShippingBranchName = shippingBranchName;
                                    order.RouteCode = routeCode;
                                    order.KcSaleCheckInCode = routeCode;
                                    order.IsPackage = 1;
                                    order.ShippingBranchCode = shippingBranchCode;
                                    order.ShippingCode = shippingCode;
                                    order.ShippingService = shippingService;
                                    order.ShippingTitle = shippingTitle;
                                    // PrintedShopId comes from the presenter's _pddShopId field,
                                    // not from the order.
                                    order.PrintedShopId = this._pddShopId;
                                    IList<Bill_orders> list = new List<Bill_orders>();
                                    list.Add(order);
                                    // The changed order is saved as a one-item list, and then one
                                    // waybill is counted under the given label.
                                    this._service.UpdateOrderLogisticNo(sysId, list);
                                    this.PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "厂家代打电子面单接口", 1);
                                    // The per-order history keeps every number issued for an order
                                    // code as one comma-joined string.
                                    Bill_LogisticsNoCounts logisticsNoCount = this._service.GetLogisticsNoCount(order.Ordercode, sysId);
                                    if (logisticsNoCount != null)
                                    {
                                        // An existing history gets the new number appended unless
                                        // its text already contains it as a substring; for example
                                        // "YT1" plus "YT2" becomes "YT1,YT2". Modifytime is not
                                        // touched on this path.
                                        if (logisticsNoCount.LogisticsNo.IndexOf(order.Logisticsno) < 0)
                                        {
                                            logisticsNoCount.LogisticsNo = logisticsNoCount.LogisticsNo + "," + order.Logisticsno;
                                        }
                                    }
                                    else
                                    {
                                        // With no history yet, a new record is created with the
                                        // shop id and order code; ShopName is assigned twice and
                                        // keeps the fixed text of the second assignment.
                                        logisticsNoCount = new Bill_LogisticsNoCounts();
                                        logisticsNoCount.ShopId = order.Shopid;
                                        logisticsNoCount.ShopName = order.SellShopName;
                                        logisticsNoCount.OrderCode = order.Ordercode;
                                        logisticsNoCount.ShopName = "拼多多";
                                        // The new record starts from the number the order held
                                        // before this call when there was one, so old "YT1" and
                                        // new "YT2" store "YT1,YT2"; otherwise only the new number
                                        // is stored.
                                        if (!string.IsNullOrEmpty(logisticsno))
                                        {
                                            if (string.IsNullOrEmpty(logisticsNoCount.LogisticsNo) || logisticsNoCount.LogisticsNo.IndexOf(logisticsno) < 0)
                                            {
                                                logisticsNoCount.LogisticsNo = logisticsno + "," + order.Logisticsno;
                                            }
                                        }
                                        else
                                        {
                                            logisticsNoCount.LogisticsNo = order.Logisticsno;
                                        }
                                        logisticsNoCount.Modifytime = DateTime.Now;
                                    }
                                    this._service.InsertOrUpdateLogisticNoCount(logisticsNoCount, sysId);
                                    // The encrypted print data is stored separately under each
                                    // waybill number, so every package of a split order keeps its
                                    // own encryptedData, signature and ver.
                                    Bill_SplitEncryptedDatas splitEncryptedData = new Bill_SplitEncryptedDatas();
                                    splitEncryptedData.LogisticsNo = order.Logisticsno;
                                    splitEncryptedData.EncryptedData = encryptedData;
                                    splitEncryptedData.Signature = signature;
                                    splitEncryptedData.Ver = ver;
                                    splitEncryptedData.Modifytime = DateTime.Now;
                                    this._service.InsertSplitEncryptedData(splitEncryptedData);
                                    // Only for these three sysId values is the number also
                                    // recorded through SaveLogisticsNos, together with the sender
                                    // address from dicDelivery, the consignee phone and region
                                    // from entity, and the postage as text.
                                    if (sysId == 50 || sysId == 63 || sysId == 26)
                                    {
                                        this.PrintCommonPresenter.SaveLogisticsNos(sysId, order.Logisticsno, order.Logisticscompanyid, "true", entity.SendPhone, dicDelivery.pdd_province, dicDelivery.pdd_city, dicDelivery.pdd_district, dicDelivery.pdd_streetaddress, "", entity.ConsigneePhone, entity.Province, entity.City, entity.Area, "", order.Ordercode, order.Shopid, order.Postfee.ToString());
                                    }
                                }
                                Renrafen.CommonUtil.Log.WriteLog("获取厂家代打电子面单号接口正确,请求参数为：" + request.param_fds_waybill_get_request);
                                Renrafen.CommonUtil.Log.WriteLog("获取厂家代打电子面单号接口正确,返回结果为：" + response.Body);
                            }
                        }
                        else
                        {
                            // When the response has no Response body, the request text and the
                            // service's error message are logged, and the error is copied into
                            // order.ErrorMsg along with the order code.
                            Renrafen.CommonUtil.Log.WriteLog("获取厂家代打电子面单号接口错误,请求参数为：" + request.param_fds_waybill_get_request);
                            Renrafen.CommonUtil.Log.WriteLog("获取厂家代打电子面单号接口错误,错误原因：" + response.errorResponse.error_msg);
                            order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单取号时出错：" + response.errorResponse.error_msg;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the call or from saving is caught here. Only its message
                    // is logged and reported in order.ErrorMsg, and anything already saved before
                    // the failure stays saved.
                    Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                    order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单取号时出错：" + ex.Message;
                }
            }
            return order;
        }

        /// <summary>
        /// Requests an additional waybill for an order that already has one, using the next free
        /// package index. It returns the same order instance. Errors are appended to order.ErrorMsg
        /// or shown in message boxes; on success a split record is written and the number history
        /// is extended.
        /// </summary>
        public Bill_orders PddCJDDNewWaybillGet(Bill_orders order, int sysId)
        {
            // This is the number held before the new request, used as the first entry when the
            // history is created or is empty.
            string logisticsno = order.Logisticsno;
            string errorMsg = string.Empty;
            // A company id of 0 stops here with an error appended, before any service call.
            if (order.Logisticscompanyid == 0)
            {
                order.ErrorMsg = order.ErrorMsg + "当前订单快递公司信息不全，请重新预览后再进行换货操作";
                return order;
            }
            PddLogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            int printIndexSum = 0;
            // The next index comes from this order's "PDD" split records by summing their
            // PrintIndex values; indexes 1 and 2 give a sum of 3, so the next package is 4.
            IList<Bill_SplitRecord> splitRecordList = this._splitRecordService.GetSplitRecordList(order.Ordercode, "PDD");
            if ((splitRecordList != null) && (splitRecordList.Count > 0))
            {
                foreach (Bill_SplitRecord record in splitRecordList)
                {
                    printIndexSum += record.PrintIndex;
                }
            }
            else
            {
                // Without split records, a history holding at least two numbers gives its count
                // plus 5, so "A,B,C" yields 8 and the next index is 9. A history with one number
                // or none leaves the sum at 0, so the next index is 1.
                Bill_LogisticsNoCounts noCounts = this._service.GetLogisticsNoCount(order.Ordercode, sysId);
                if ((noCounts != null) && noCounts.LogisticsNo.Contains(","))
                {
                    printIndexSum = noCounts.LogisticsNo.Split(new char[] { ',' }).Length + 5;
                }
            }
            string packageId = string.Empty;
            // packageId joins the order code, the literal "T000" and the next index, so order
            // "123" with index 4 gives "123T0004"; SplitPackageId gets the same index.
            packageId = order.Ordercode + "T000" + (printIndexSum + 1).ToString();
            order.SplitPackageId = printIndexSum + 1;
            PddWaybillDelivery dicDelivery = null;
            try
            {
                // PddCJDDWaybillPrintCheck reports problems through errorMsg. Any non-empty
                // message shows a box and returns the order without requesting a number, and a
                // message containing "未开通" offers to open a page in the default browser when OK is
                // pressed.
                dicDelivery = this.PddCJDDWaybillPrintCheck(order.Shopid, order.Logisticscompanyid, ref errorMsg);
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    if (errorMsg.Contains("未开通"))
                    {
                        if (XtraMessageBox.Show("当前选中店铺未开通此快递，请重新选择店铺", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser("https://mms.pinduoduo.com/logistics/open");
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show(errorMsg, "提示");
                    }
                    return order;
                }
            }
            catch
            {
                // An exception from the check is only logged; dicDelivery then stays null and the
                // request below still runs with it.
                Renrafen.CommonUtil.Log.WriteLog("账号检测错误");
            }
            Bill_orders waybillOrder = null;
            try
            {
                // Delegates to PddCJDDWaybillGet with the package id and true, then passes both
                // the original and the returned order to GetBill. An exception in any of these
                // steps is only logged.
                waybillOrder = this.PddCJDDWaybillGet(order, dicDelivery, packageId, sysId, true);
                waybillOrder.ErrorMsg = waybillOrder.ErrorMsg + errorMsg;
                this.PrintCommonPresenter.GetBill(order, waybillOrder, 0);
            }
            catch
            {
                Renrafen.CommonUtil.Log.WriteLog("账号获取错误");
            }
            // Recording happens only when a result came back with an empty ErrorMsg.
            if (waybillOrder != null && string.IsNullOrEmpty(waybillOrder.ErrorMsg))
            {
                int printIndex = printIndexSum + 1;
                // The split record is looked up by order code and the order's current Logisticsno.
                // It is inserted only when absent, with PrintIndex set to the index used for this
                // package.
                Bill_SplitRecord splitRecord = this._splitRecordService.GetSplitRecord(order.Ordercode, order.Logisticsno, "PDD");
                if (splitRecord == null)
                {
                    splitRecord = new Bill_SplitRecord();
                    splitRecord.OrderCode = order.Ordercode;
                    splitRecord.WaybillCode = order.Logisticsno;
                    splitRecord.PrintType = "PDD";
                    splitRecord.IsSplitPrinted = 1;
                    splitRecord.PrintIndex = printIndex;
                    splitRecord.CreateTime = DateTime.Now;
                    this._splitRecordService.InsertOrUpdate(splitRecord);
                }
                this.PrintCommonPresenter.SaveWaybillCountRecord(waybillOrder, sysId, "厂家代打电子面单接口", 1);
                // Unlike the split path, an existing non-empty history is appended to here without
                // checking whether the number is already present.
                Bill_LogisticsNoCounts logisticsNoCount = this._service.GetLogisticsNoCount(order.Ordercode, sysId);
                if (logisticsNoCount != null)
                {
                    if (string.IsNullOrEmpty(logisticsNoCount.LogisticsNo))
                    {
                        // An empty history is rebuilt as the previous number, a comma and the
                        // current number; for example "YT1" and "YT2" give "YT1,YT2".
                        logisticsNoCount.LogisticsNo = logisticsno + "," + order.Logisticsno;
                        logisticsNoCount.Modifytime = DateTime.Now;
                    }
                    else
                    {
                        logisticsNoCount.LogisticsNo = logisticsNoCount.LogisticsNo + "," + order.Logisticsno;
                        logisticsNoCount.Modifytime = DateTime.Now;
                    }
                }
                else
                {
                    // A new history record gets a fixed shop name and starts as
                    // "previous,current"; when the order had no previous number, the stored text
                    // begins with a comma.
                    logisticsNoCount = new Bill_LogisticsNoCounts();
                    logisticsNoCount.ShopId = order.Shopid;
                    logisticsNoCount.OrderCode = order.Ordercode;
                    logisticsNoCount.LogisticsNo = logisticsno + "," + order.Logisticsno;
                    logisticsNoCount.Modifytime = DateTime.Now;
                    logisticsNoCount.ShopName = "厂家代打";
                }
                this._service.InsertOrUpdateLogisticNoCount(logisticsNoCount, sysId);
            }
            return order;
        }

        /// <summary>
        /// Cancels one waybill through ToolServer.CJDD.Order under the given shop id, with the
        /// carrier id mapped to a code by PddLogisticsCompanyGetter and sent as wp_code. An empty
        /// return means the cancel succeeded or no response body came back. Any other return is a
        /// message naming the waybill, including the service's reason when errorResponse is
        /// present.
        /// </summary>
        public string PddCJDDWaybillCancel(string maskmallid, string ordercode, string waybillcode, int logisticscompanyid, int shopid)
        {
            string str = string.Empty;
            string pddCode = PddLogisticsCompanyGetter.GetLogisticsCompany(logisticscompanyid);
            FdsWaybillCancelRequest request = new FdsWaybillCancelRequest();
            WaybillCancelDomain domain = new WaybillCancelDomain();
            domain.mall_mask_id = maskmallid;
            domain.order_mask_sn = ordercode;
            domain.waybill_code = waybillcode;
            domain.wp_code = pddCode;
            // The public field names of WaybillCancelDomain become the JSON keys of the cancel
            // request, because Json.NET serializes public fields by name.
            request.pdd_fds_waybill_cancel_request = JsonConvert.SerializeObject(domain);
            FdsWaybillCancelResponse response = ToolServer.CJDD.Order.FdsWaybillCancel(request, shopid);
            if ((response != null) && (response.Response != null))
            {
                if (response.Response.returnResult)
                {
                    return str;
                }
                if (response.errorResponse != null)
                {
                    return ("取消回传电子面单：" + waybillcode + "失败，原因：" + response.errorResponse.error_msg);
                }
                return ("取消回传电子面单：" + waybillcode + "失败");
            }
            return str;
        }

        /// <summary>
        /// Returns delivery settings keyed by int from one of two PddWaybillPrintCheck overloads,
        /// passing errorMessage through by reference. The shared path runs only when the user
        /// config flag 26_ShareOpenValue reads "true" in any letter case and a non-empty share id
        /// exists under the key formed from shipCompanyId plus "ShareIdValue", such as
        /// "12ShareIdValue"; that path uses printCount. Otherwise the per-shop overload uses
        /// orderShopId and shopIds.
        /// </summary>
        public Dictionary<int, PddWaybillDelivery> GetWaybillDelivery(int shipCompanyId, int orderShopId, ref string errorMessage, bool isShop, int printCount, IList<int> shopIds)
        {
            Dictionary<int, PddWaybillDelivery> dictionary = new Dictionary<int, PddWaybillDelivery>();
            if ((ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "26_ShareOpenValue", "false").ToLower() == "true") && !string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", shipCompanyId.ToString() + "ShareIdValue", "")))
            {
                return this.PddWaybillPrintCheck(shipCompanyId, ref errorMessage, true, printCount);
            }
            return this.PddWaybillPrintCheck(shipCompanyId, orderShopId, ref errorMessage, shopIds);
        }

        /// <summary>
        /// A plain property bag pairing a PddWaybillParasEntity with a receiver's name, phone and
        /// street address.
        /// </summary>
        public class Savewaybillorder
        {
            public PddWaybillParasEntity viewEntity { get; set; }

            public string order_Receivername { get; set; }

            public string order_Receiverphone { get; set; }

            public string order_Receiverstreetaddress { get; set; }
        }

        /// <summary>
        /// Holds an order list, a single order, a delivery map keyed by int, comma-joined order
        /// codes, a sysid and an IsGetNew flag in public fields.
        /// </summary>
        private class Waybill
        {
            public IList<Bill_orders> listorder;
            public Bill_orders orders;
            public Dictionary<int, PddWaybillDelivery> dicDelivery;
            public string orderCodes;
            public int sysid;
            public bool IsGetNew;
        }
    }

    /// <summary>
    /// The fields use the snake_case names of the cancel request, because the serialized names come
    /// straight from them.
    /// </summary>
    public class WaybillCancelDomain
    {
        public string mall_mask_id;
        public string order_mask_sn;
        public string waybill_code;
        public string wp_code;
    }
}
