/*
 * Sends a shipment notice for an order to the order platform and returns a message, where an empty
 * string means success. DealItem forwards to Send, which picks a carrier code, fills an
 * OrderDeliverRequest with the numeric order code and tracking number, and posts it for the
 * order's shop. GetProductIds separately reads an order's products through the injected order list
 * service and joins their child order codes.
 */
using System;
using System.Collections.Generic;
using jalrero.MLSOrderPrint.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common;
using jalrero.MLSOrderPrint.DbEntity;
using MLSSdk.Response.Order;
using MLSSdk.Request.Order;
using Renrafen.ToolBox.Tool;

namespace jalrero.MLSOrderPrint.Service
{
    public class IxvonexApiService
    {
        private IOrderListService _orderListService;
        public IxvonexApiService(IOrderListService orderListService)
        {
            this._orderListService = orderListService;
        }
        public string DealItem(Sys_shop shop, Bill_order order)
        {
            return Send(shop, order);
        }

        public string GetProductIds(string ordercode)
        {
            string productIds = string.Empty;
            IList<Bill_orderProduct> list = _orderListService.GetOrderProductListByOrderCode(ordercode);
            for (int i = 0; i < list.Count; i++)
            {
                productIds += list[i].ChildOrderCode + ",";
            }
            // A comma is appended after each child code and then trimmed from the ends, so codes A
            // and B build "A,B," and return "A,B", while an empty list returns an empty string.
            return productIds.Trim(',');
        }
        /// <summary>
        /// 发货
        /// </summary>
        private string Send(Sys_shop shop, Bill_order order)
        {
            OrderDeliverRequest request = new OrderDeliverRequest();

            Sys_sysShipCompany st = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, 15);
            OrderDeliverResponse response = null;
            string shipCode = string.Empty;
            // With no mapped carrier entry, the logistics company's own name is sent as the code,
            // and if that lookup also fails the code stays empty.
            if (st == null)
            {
                Sys_shipCompany s = ToolServer.BaseData.GetShipCompanyById(order.Logisticscompanyid);
                if (s != null)
                {
                    shipCode = s.Name;
                }
            }
            else
            {
                shipCode = st.Value;
            }
            request.OrderId = order.Ordercode.ToLong();
            request.ExpressId = order.Logisticsno;
            request.ExpressCode = shipCode;
            response = ToolServer.MLS.Order.OrderDeliver(request, order.Shopid);
            if (response == null)
            {
                return "发货请求失败";
            }
            else
            {

                if (response.OrderDeliverResult != null)
                {
                    // Any result data other than "true", ignoring case, counts as a rejection, and
                    // the platform's error message is returned instead.
                    if (response.OrderDeliverResult.OrderDeliverResultData.ToLower() != "true")
                    {
                        return response.status.ErrMsg;
                    }
                }
                else
                {
                    return "发货请求失败";
                }


            }
            return string.Empty;
        }
    }
}
