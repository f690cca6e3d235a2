/*
 * Marks an order as shipped on the marketplace through ToolServer.MT.Order.OrderShip, and collects
 * the order's child order codes. DealItem wraps Send, so any exception becomes a logged failure
 * string. Send maps the order's logistics company to the platform company for system id 49, then
 * builds the request from the order code, company name and tracking number. It retries only when
 * the call throws. An empty string means success; any other return is error text for the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IService;
using RALVENIX;
using RALVENIX.response;
using RALVENIX.request;
using Renrafen.CommonUtil;
using RALVENIX.Api.Domain;

namespace jalrero.MTOrderPrint.Service
{
    public class MTApiService
    {
        private IOrderListService _orderListService;
        public MTApiService(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        public string DealItem(Sys_shop shop, Bill_order order)
        {
            try
            {
                return Send(shop,order);
            }
            catch (Exception ex)
            {
                Log.WriteLog("订单："+order.Ordercode+"发货失败,原因：" + ex);
                // The same fixed text is returned for any exception thrown by Send, for example a
                // null shop failing at shop.Id.
                return "发货失败,店铺为空";
            }

        }

        public string GetProductIds(string ordercode)
        {
            string productIds = string.Empty;
            IList<Bill_orderProduct> billOrderProductIds = _orderListService.GetOrderProductListByOrderCode(ordercode);
            for (int i = 0; i < billOrderProductIds.Count; i++)
            {
                productIds += billOrderProductIds[i].ChildOrderCode + ",";
            }
            // Example: child codes "A" and "B" give "A,B," and then "A,B"; an order with no
            // products gives an empty string.
            return productIds.Trim(',');
        }

        private string Send(Sys_shop shop, Bill_order order)
        {
            OrderShipRequest request = new OrderShipRequest();
            Sys_sysShipCompany mtShipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, 49);
            string Address = string.Empty;
            OrderShipResponse response = null;
            string message = string.Empty;

            // Without a mapping no request is sent, and an error text is returned at once.
            if (mtShipCompany == null)
            {
                return "当前物流公司跟拼多多后台物流信息对应不上！";
            }
            // The mapped company's Name, not its id, is sent as ExpressId.
            Address = mtShipCompany.Name;
            bool retry = true;
            int t = 1;
            while (retry)
            {
                try
                {
                    request.OrderId = order.Ordercode;
                    request.ExpressId = Address;
                    if (order.Logisticsno.Contains("-"))
                    {
                        // Only the part before the first hyphen is kept, so "123-2" becomes "123".
                        // This changes the caller's order object; a repeat pass leaves it
                        // unchanged.
                        order.Logisticsno = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf("-"));

                    }
                    request.TrackingNum = order.Logisticsno;
                    response = ToolServer.MT.Order.OrderShip(request, shop.Id);

                    if (response != null)
                    {
                        if (response.Message == "SUCCESS")
                        {
                            break;
                        }
                        else if (response.Message.Contains("该物流和快递单号已经存在"))
                        {
                            // t is at least 1 here. So a reply saying this tracking number already
                            // exists leaves the loop and is logged and returned as a success.
                            if (t > 0)
                            {
                                break;
                            }
                            Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:"
                          + order.Logisticsno + "，发货失败" + "。发货时间:" + DateTime.Now);
                            return response.Message;
                        }
                        else
                        {
                            Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:"
                            + order.Logisticsno + "，发货失败" + "。发货时间:" + DateTime.Now);

                            return response.Message;
                        }
                    }
                    else
                    {

                        Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:"
                                + order.Logisticsno + "，发货失败" + "。发货时间:" + DateTime.Now);
                        return "发货失败";
                    }

                }
                catch (Exception ex)
                {
                    // t starts at 1 and grows only on exceptions, so the call is tried three
                    // times. Failures that leave t at 2 or 3 retry; the third makes t 4 and gives
                    // up.
                    t = t + 1;
                    if (t > 3)
                    {
                        Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:"
                                + order.Logisticsno + "，发货失败" + "。发货时间:" + DateTime.Now);

                        return "发货请求失败";
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            // Reached only through the break statements above.
            Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货成功" + "。发货时间:" + DateTime.Now);
            return string.Empty;
        }

    }
}
