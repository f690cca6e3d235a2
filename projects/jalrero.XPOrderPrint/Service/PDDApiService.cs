/*
 * Ships orders on Pinduoduo. It maps the order's logistics company to the platform's value and
 * sends the order code with its tracking number. It also reads child order codes for an order.
 * Send returns an empty string on success and an alert text on failure. A thrown request is
 * retried up to three times, while rate-limit errors are handled in SetWaitSend by sleeping and
 * calling again. SetWaitSend routes a request object to one of nine platform calls by a numeric
 * type.
 */
using System;
using System.Linq;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.IService;
using OBLALIA.Request;
using OBLALIA.Response;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.XPOrderPrint.Service
{
    public class PDDApiService
    {
        /// <summary>
        /// Used only by GetProductIds to read an order's product lines.
        /// </summary>
        private IOrderListService _orderListService;

        public PDDApiService(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        public string DealItem(Sys_shop shop, Bill_order order)
        {
            try
            {
                // A shop without an Appkey returns "" without sending, which is the same value
                // Send returns on success.
                if (!string.IsNullOrEmpty(shop.Appkey))
                {
                    return Send(shop, order);
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                Log.WriteLog("订单：" + order.Ordercode + "发货失败,原因：" + e);
                // Any exception, including one from a null shop, is logged with the order code and
                // returns this fixed message.
                return "发货失败,店铺为空";
            }
        }

        /// <summary>
        /// Joins the ChildOrderCode values of the order's product lines with commas. For lines with
        /// 1001 and 1002 the result is "1001,1002".
        /// </summary>
        public string GetProductIds(string ordercode)
        {
            string productIdsidstr = string.Empty;
            var billOrderProductsList = _orderListService.GetOrderProductListByOrderCode(ordercode);

            for (int i = 0; i < billOrderProductsList.Count; i++)
            {
                productIdsidstr = productIdsidstr + billOrderProductsList[i].ChildOrderCode + ",";
            }
            return productIdsidstr.Trim(',');
        }

        private string Send(Sys_shop shop, Bill_order order)
        {
            var request = new SendGoodRequest();
            // A null result means the logistics company has no mapping, and Send gives up before
            // building the request.
            var shipCompany = BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, 26);
            SendGoodResponse sendgoodresponse = null;
            string alertmes = string.Empty;
            if (null == shipCompany)
            {
                return "当前物流公司跟拼多多后台物流信息对应不上！";
            }

            var logisticscompanyid = shipCompany.Value;
           
                // value stays true until the shipment counts as done. count starts at 1 and grows
                // only when a request throws.
                var value = true;
                var count = 1;
                while (value)
                {
                    try
                    {
                        request.OrderSn = order.Ordercode;
                        request.LogisticsId = logisticscompanyid;
                        // The tracking number is cut at the first hyphen, so "SF123-1" is sent as
                        // "SF123". The order object itself is changed, so the caller also sees the
                        // shortened number.
                        if (order.Logisticsno.Contains("-"))
                        {
                            order.Logisticsno = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf("-"));
                        }
                        request.TrackingNumber = order.Logisticsno;
                        // Type 4 selects the send-goods call in SetWaitSend, which may already
                        // have waited and retried on rate limits.
                        sendgoodresponse = SetWaitSend(request, shop.Id,4) as SendGoodResponse;
                        if (null != sendgoodresponse)
                        {
                            if (null != sendgoodresponse.Response)
                            {
                                // Success is "1" or "true" in any letter case. Both end the loop
                                // with value set to false.
                                if (sendgoodresponse.Response.Is_Success == "1" || sendgoodresponse.Response.Is_Success.ToLower()=="true")
                                {
                                    value = false;
                                    break;
                                }
                            }
                            if (null != sendgoodresponse.errorResponse)
                            {
                                // Messages saying the order is already shipped or received are
                                // treated as success.
                                if (sendgoodresponse.errorResponse.error_msg.Contains("已发货") ||
                                    sendgoodresponse.errorResponse.error_msg.Contains("已收货") ||
                                    sendgoodresponse.errorResponse.error_msg.Contains("已经收货") ||
                                    sendgoodresponse.errorResponse.error_msg.Contains("已经发货"))
                                {
                                    // count is at least 1 here, so this test always passes and the
                                    // loop ends as a success.
                                    if (count > 0)
                                    {
                                        value = false;
                                        break;
                                    }
                                    else
                                    {
                                        Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno +
                                                     "，发货失败。" + "发货时间:" + DateTime.Now);
                                        alertmes = sendgoodresponse.errorResponse.error_msg;
                                        break;
                                    }
                                }
                                else
                                {
                                    // Any other platform error ends the loop and returns the
                                    // platform's message.
                                    Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno +
                                                 "，发货失败。" + "发货时间:" + DateTime.Now);
                                    alertmes = sendgoodresponse.errorResponse.error_msg;
                                    break;
                                }
                            }
                            else
                            {
                                // A response with neither a success flag nor an error object is
                                // reported as a generic failure.
                                Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货失败。" +
                                             "发货时间:" + DateTime.Now);
                                alertmes = "发货失败";
                                break;
                            }
                        }
                        else
                        {
                            Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货失败。" +
                                         "发货时间:" + DateTime.Now);
                            alertmes = "发货失败";
                            break;
                        }
                    }
                    catch (Exception e)
                    {
                        // Only exceptions lead to another attempt. Throws on attempts one, two and
                        // three push count to 2, 3 and 4, and the third throw stops the loop.
                        count++;
                        if (count > 3)
                        {
                            Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货失败。" +
                                         "发货时间:" + DateTime.Now);
                            alertmes = "发货请求失败";
                            break;
                        }
                    }
                
            }
            // value still true means the loop ended on a failure, and the collected alert text is
            // returned.
            if (value)
            {
                return alertmes;
            }
            Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货成功。" + "发货时间:" + DateTime.Now);
            return string.Empty;
        }

        /// <summary>
        /// Dispatches the request by type: 4 is send goods, and 1 to 9 map to the nine calls below.
        /// An unknown type leaves response null, and null is returned.
        /// </summary>
        private PDDResponse SetWaitSend(object request,int shopId, int type)
        {
            PDDResponse response = null;
            switch (type)
            {
                case 1:
                    response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.OrderGet(request as OrderGetRequest,shopId);
                    break;
                case 2:
                    response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.OrderListGet(request as OrderListGetRequest, shopId);
                    break;
                case 3:
                    response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.OrderNumberListIncrementGet(request as OrderNumberListIncrementGetRequest, shopId);
                    break;
                case 4:
                    response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.SendGood (request as SendGoodRequest, shopId);
                    break;
                case 5:
                    response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.CheckOrdersAfterSale(request as CheckOrdersAfterSaleRequest, shopId);
                    break;
                case 6:
                    response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.GetOrderStatus (request as GetOrderStatusRequest, shopId);
                    break;
                case 7:
                    response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.GetGoods (request as GetGoodsRequest, shopId);
                    break;
                case 8:
                    response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.GetSkuStock  (request as GetSkuStockRequest, shopId);
                    break;
                case 9:
                    response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.GoodsInformationGet (request as GoodsInformationGetRequest, shopId);
                    break;
                default:
                    break;
            }
            if (response == null)
            {
                return null;
            }
            if (response.errorResponse != null)
            {
                string msg = response.errorResponse.error_msg;
                // On a rate-limit message, the method pumps pending window messages once and
                // sleeps 60 seconds on the calling thread. It then calls itself with the same
                // arguments, with no cap on how often this repeats.
                if (msg.Contains("请调整调用频率") || msg.Contains("调用过于频繁"))
                {
                    Log.WriteLog("执行休眠");
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(60000);
                    Log.WriteLog("执行休眠结束");
                    response = SetWaitSend(request, shopId, type);
                }
            }

            return response;
        }
    }
}
