/*
 * Reports order shipments to the store platform through ToolServer.YouZ and turns each reply into
 * one result string. DealItem picks a handler from the logistic type. The two sending handlers
 * build an OrderDeliverRequest, call OrderDeliver with the shop id, parse the JSON body, log the
 * outcome, and return an empty string on success or a failure text otherwise. GetProductIds joins
 * child order codes using the IOrderListService given to the constructor, which is the only state
 * the class keeps.
 */
using System;
using System.Linq;
using Renrafen.ToolBox.DbEntity;
using jalrero.YZOrderPrint.DbEntity;
using Renrafen.ToolBox.Entity;
using System.Windows.Forms;
using jalrero.YZOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using ObdeBex;
using ObdeBex.Response;

namespace jalrero.YZOrderPrint.Service
{
    /// <summary>
    /// 订单发货处理接口
    /// </summary>
    public class IxvonexApiService
    {
        /// <summary>
        /// Only GetProductIds uses this service; the delivery methods work from the shop and order
        /// passed in.
        /// </summary>
        private IOrderListService _orderListService;
        /// <summary>
        /// 构造函数
        /// </summary>
        public IxvonexApiService(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }
        /// <summary>
        /// Example: logisticType 2 calls SendDummy and 1 calls MarkSign, while 0 or any unlisted
        /// value such as 7 falls back to SendExpress. The result keeps the handlers' convention:
        /// empty text for success, otherwise a failure reason.
        /// </summary>
        public string DealItem(Sys_shop shop, Bill_order order, int logisticType)
        {
            switch (logisticType)
            {
                case 0:
                    return this.SendExpress(shop, order);
                case 1:
                    return this.MarkSign(shop, order);
                case 2:
                    return this.SendDummy(shop, order);
                default:
                    return this.SendExpress(shop, order);
            }
        }
        /// <summary>
        /// 拆分订单后请求的产品集合Id
        /// </summary>
        /// <param name="ordercode"></param>
        /// <returns></returns>
        public string GetProductIds(string ordercode)
        {
            string igoProductIds = string.Empty;
            var igoFeature = _orderListService.GetOrderProductListByOrderCode(ordercode);
            for (int i = 0; i < igoFeature.Count; i++)
            {
                igoProductIds += igoFeature[i].ChildOrderCode + ",";
            }
            // Example: child codes "A1" and "B2" build "A1,B2,", and Trim(',') removes the
            // trailing comma to give "A1,B2". An empty product list gives an empty string.
            return igoProductIds.Trim(',');
        }
        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="shop">网店</param>
        /// <param name="order">订单</param>
        private string SendExpress(Sys_shop shop, Bill_order order)
        {
            // Any exception is caught and its message returned as the result, with no log entry.
            // This includes a failed cast when the body is not a JSON object.
            try
            {
                var deliReq = new ObdeBex.Request.Order.OrderDeliverRequest();
                deliReq.Tid = order.Ordercode;
                // IsNoExpress is "0" here, and the carrier code and tracking number are filled in
                // below; SendDummy sends "1" and sets neither.
                deliReq.IsNoExpress = "0";
                // Maps the local ship company id to the platform's company code, passing 22 as the
                // system id; when no mapping exists, the fixed code "41" is sent instead.
                var basicShipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, 22);
                if (basicShipCompany != null)
                {
                    deliReq.OutStype = basicShipCompany.Value;
                }
                else
                {
                    deliReq.OutStype = "41";
                }
                deliReq.OutSid = order.Logisticsno;
                var response = ToolServer.YouZ.Order.OrderDeliver(deliReq,shop.Id);
                // A null response counts as a failed request: it is logged and a fixed failure
                // text is returned.
                if (response != null)
                {
                    var success = string.Empty;
                    var message = string.Empty;
                    var deserializJObj = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(response.Body);
                    if (deserializJObj != null)
                    {
                        // A body that contains the text "gw_err_resp" anywhere is treated as a
                        // gateway error: success is forced to "False" and the message is read from
                        // gw_err_resp.err_msg.
                        if (response.Body.Contains("gw_err_resp"))
                        {
                            success = "False";
                            var infolist = (Newtonsoft.Json.Linq.JValue)deserializJObj["gw_err_resp"]["err_msg"];
                            if (infolist != null)
                            {
                                message = DataConvert.ToString(infolist.Value);
                            }
                        }
                        else
                        {
                            // Otherwise the outcome comes from the top-level "success" and
                            // "message" fields; a missing field leaves the empty default.
                            var infolist = (Newtonsoft.Json.Linq.JValue)deserializJObj["success"];
                            if (infolist != null)
                            {
                                success = DataConvert.ToString(infolist.Value);
                            }
                            var infolist1 = (Newtonsoft.Json.Linq.JValue)deserializJObj["message"];
                            if (infolist1 != null)
                            {
                                message = DataConvert.ToString(infolist1.Value);
                            }
                        }
                    }

                    // Only the exact text "False" counts as failure. An empty success value, such
                    // as when the body parsed to null or had no success field, is logged and
                    // returned as success.
                    if (success == "False")
                    {
                        Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货失败;原因:" + message + ",发货时间:" + DateTime.Now);
                        return message;
                    }
                    else
                    {
                        Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货成功。发货时间:" + DateTime.Now);
                    }
                }
                else
                {
                    Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货失败。发货时间:" + DateTime.Now);
                    return "发货请求失败";
                }
            }
            catch (Exception err)
            {
                return err.Message;
            }
            // Reached after any response that did not fail; the empty string is the success
            // result.
            return string.Empty;
        }
        /// <summary>
        /// Reports delivery without a carrier: IsNoExpress is "1" and no company code or tracking
        /// number is set. Reply parsing, logging and return values match SendExpress.
        /// </summary>
        private string SendDummy(Sys_shop shop, Bill_order order)
        {
            try
            {
                var deliReq = new ObdeBex.Request.Order.OrderDeliverRequest();
                deliReq.Tid = order.Ordercode;
                deliReq.IsNoExpress = "1";
                var response = ToolServer.YouZ.Order.OrderDeliver(deliReq,shop.Id);
                if (response != null)
                {
                    var success = string.Empty;
                    var message = string.Empty;
                    var deserializJObj = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(response.Body);
                    if (deserializJObj != null)
                    {
                        if (response.Body.Contains("gw_err_resp"))
                        {
                            success = "False";
                            var infolist = (Newtonsoft.Json.Linq.JValue)deserializJObj["gw_err_resp"]["err_msg"];
                            if (infolist != null)
                            {
                                message = DataConvert.ToString(infolist.Value);
                            }
                        }
                        else
                        {
                            var infolist = (Newtonsoft.Json.Linq.JValue)deserializJObj["success"];
                            if (infolist != null)
                            {
                                success = DataConvert.ToString(infolist.Value);
                            }
                            var infolist1 = (Newtonsoft.Json.Linq.JValue)deserializJObj["message"];
                            if (infolist1 != null)
                            {
                                message = DataConvert.ToString(infolist1.Value);
                            }
                        }
                    }
                    
                    if (success == "False")
                    {
                        Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货失败;原因:" + message + ",发货时间:" + DateTime.Now);
                        return message;
                    }
                    else
                    {
                        Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货成功。发货时间:" + DateTime.Now);
                    }
                }
                else
                {
                    // The log line still prints order.Logisticsno, even though it was not part of
                    // this request.
                    Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货失败。发货时间:" + DateTime.Now);
                    return "发货请求失败";
                }
            }
            catch (Exception err)
            {
                return err.Message;
            }
            return string.Empty;
        }
        /// <summary>
        /// 标记打勾
        /// </summary>
        /// <param name="shop">网店</param>
        /// <param name="order">订单</param>
        private string MarkSign(Sys_shop shop, Bill_order order)
        {
            // Makes no platform call and always returns an empty string, which DealItem passes on
            // as a success result.
            return "";
        }
    }
}
