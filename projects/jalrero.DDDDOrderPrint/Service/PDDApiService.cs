/*
 * Sends waybill numbers for orders back to the PDD platform and wraps related platform calls.
 * DealItem is the entry point: it skips shops that have no app key, and otherwise calls Send. Send
 * builds a JSON waybill request from the order and posts it through ToolServer.CJDD, trying up to
 * three times when an exception occurs. Results are strings: an empty string means success or a
 * skipped shop, and any other text is an error message. GetProductIds joins an order's child order
 * codes, and SetWaitSend waits and retries ToolServer.PDD calls when they hit rate-limit errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.DDDDOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;
using OBLALIA;
using OBLALIA.Request;
using OBLALIA.Response;
using Newtonsoft.Json;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using System.Threading;
using KDSDK.Response;
using OBLALIA.Request.fds;
using OBLALIA.Response.fds;
using jalrero.DDDDOrderPrint.IService;

namespace jalrero.DDDDOrderPrint.Service
{
    public class PDDApiService
    {

        IOrderListService _orderListService;

        public PDDApiService(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        /// <summary>
        /// Any exception from Send is logged with the order code and turned into a fixed failure
        /// text instead of propagating. This includes a null shop, which fails on shop.Appkey
        /// inside the try.
        /// </summary>
        public string DealItem(Sys_shop shop, Bill_order order)
        {
            try
            {
                if (!String.IsNullOrEmpty(shop.Appkey))
                {
                    return Send(shop, order);
                }
                else
                {
                    // This is the same empty string that Send returns on success, so the result
                    // alone cannot tell a skipped shop from a delivered one.
                    return "";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("订单：" + order.Ordercode + "发货失败,原因：" + ex.ToString());
                return "发货失败,店铺为空";
            }
        }

        /// <summary>
        /// For child codes A and B the loop builds "A,B,", and Trim(',') drops the trailing comma
        /// to give "A,B". An order with no products gives an empty string.
        /// </summary>
        public string GetProductIds(string ordercode)
        {
            string str = string.Empty;
            IList<Bill_orderProduct> products = _orderListService.GetOrderProductListByOrderCode(ordercode);
            for (int i = 0; i < products.Count; i++)
            {
                str += products[i].ChildOrderCode + ",";
            }
            return str.Trim(',');
        }

        private string Send(Sys_shop shop, Bill_order order)
        {
            string wpCodeStr = string.Empty;
            // The carrier code is mapped once, before the retry loop. A mapping exception is
            // therefore thrown outside the loop and handled by DealItem's catch.
            wpCodeStr = jalrero.DDDDOrderPrint.DbEntity.Enum.LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            bool flag = true;
            int num = 1;
            while (flag)
            {
                try
                {
                    // A waybill number such as "YT100-2" is cut to "YT100" before sending. This
                    // changes order.Logisticsno on the caller's object, so later log lines show
                    // the cut value.
                    if (order.Logisticsno.Contains("-"))
                    {
                        order.Logisticsno = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf("-"));
                    }

                    FdsWaybillReturnResponse LAST_RESPONSE = null;
                    FdsWaybillReturnRequest LAST_REQUEST = new FdsWaybillReturnRequest();

                    #region new(SDK)

                    SendRequestDomain obj = new SendRequestDomain();

                    obj.mall_mask_id = order.Buyercustom1;
                    obj.order_mask_sn = order.Ordercode;
                    obj.waybill_code = order.Logisticsno;
                    obj.wp_code = wpCodeStr;



                    // The SDK request carries the whole domain object as one JSON string rather
                    // than as separate parameters.
                    LAST_REQUEST.param_fds_waybill_return_request = JsonConvert.SerializeObject(obj);

                    LAST_RESPONSE = ToolServer.CJDD.Order.FdsWaybillReturn(LAST_REQUEST,shop.Id);

                    if (LAST_RESPONSE != null && LAST_RESPONSE.Response != null)
                    {
                        // Only an explicit true result counts as success. A false result with an
                        // error response returns the platform's error text; a false result without
                        // one returns a generic failure text.
                        if (LAST_RESPONSE.Response.returnResult == true)
                        {
                            break;
                        }
                        else if (LAST_RESPONSE.errorResponse != null)
                        {
                            Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，回传失败。发货时间:" + System.DateTime.Now);

                            return LAST_RESPONSE.errorResponse.error_msg;
                        }
                        else
                        {
                            Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，回传失败。发货时间:" + System.DateTime.Now);
                            return "回传失败";
                        }
                    }
                    else
                    {
                        Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，回传失败。发货时间:" + System.DateTime.Now);
                        return "回传失败";
                    }
                    #endregion
                }
                catch (Exception)
                {
                    // Only exceptions cause a retry, and the retry happens at once with no delay.
                    // num starts at 1: the first and second exceptions raise it to 2 and 3 and
                    // loop again, and the third raises it to 4 and returns, so there are three
                    // attempts in all.
                    num++;
                    if (num > 3)
                    {
                        Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，回传失败。发货时间:" + System.DateTime.Now);
                        return "回传请求失败";
                    }
                }
            }
            Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，回传成功。发货时间:" + System.DateTime.Now);
            return string.Empty;
        }

        /// <summary>
        /// Types 1 to 9 each select one ToolServer.PDD.NewOrder call. The request is cast with as,
        /// so a request of the wrong type reaches that call as null. Any other type leaves the
        /// response null, and the method returns null.
        /// </summary>
        private PDDResponse SetWaitSend(object request, int shopId, int type)
        {
            PDDResponse response = null;
            if (type == 1)
                response = ToolServer.PDD.NewOrder.OrderGet(request as OrderGetRequest, shopId);
            else if (type == 2)
            {
                response = ToolServer.PDD.NewOrder.OrderListGet(request as OrderListGetRequest, shopId);
            }
            else if (type == 3)
            {
                response = ToolServer.PDD.NewOrder.OrderNumberListIncrementGet(request as OrderNumberListIncrementGetRequest, shopId);
            }
            else if (type == 4)
            {
                response = ToolServer.PDD.NewOrder.SendGood(request as SendGoodRequest, shopId);
            }
            else if (type == 5)
            {
                response = ToolServer.PDD.NewOrder.CheckOrdersAfterSale(request as CheckOrdersAfterSaleRequest, shopId);
            }
            else if (type == 6)
            {
                response = ToolServer.PDD.NewOrder.GetOrderStatus(request as GetOrderStatusRequest, shopId);
            }
            else if (type == 7)
            {
                response = ToolServer.PDD.NewOrder.GetGoods(request as GetGoodsRequest, shopId);
            }
            else if (type == 8)
            {
                response = ToolServer.PDD.NewOrder.GetSkuStock(request as GetSkuStockRequest, shopId);
            }
            else if (type == 9)
            {
                response = ToolServer.PDD.NewOrder.GoodsInformationGet(request as GoodsInformationGetRequest, shopId);
            }
            if (response == null)
            {
                return null;
            }
            if (response.errorResponse != null)
            {
                string str = response.errorResponse.error_msg;
                // If the error text contains either listed phrase, the method pumps pending UI
                // messages, sleeps 60 seconds and calls itself again with the same arguments.
                // There is no retry limit, so a lasting rate limit keeps waiting in one-minute
                // steps. Other errors are returned as they are.
                if ((!str.Contains("请调整调用频率")) && (!str.Contains("调用过于频繁")))
                {                   
                }
                else
                {
                    Log.WriteLog("执行休眠");
                    Application.DoEvents();
                    Thread.Sleep(60000);
                    Log.WriteLog("执行休眠结束");
                    response = SetWaitSend(request, shopId, type);
                }
            }
            return response;
        }
    }

    /// <summary>
    /// JsonConvert writes these public field names as the JSON keys, so renaming a field changes
    /// the payload that Send posts.
    /// </summary>
    public class SendRequestDomain
    {
        public string mall_mask_id;
        public string order_mask_sn;
        public string waybill_code;
        public string wp_code;
    }
}
