/*
 * Sends an order-delivery request to the MLS platform for one order and turns the response into a
 * result string: empty on success, a Chinese error message otherwise. The system logistics company
 * id is mapped to the platform's company through ToolServer.BaseData, and the order's own company
 * fields are used when no mapping exists. GetProductIds separately builds a comma-joined list of
 * child order codes from the order list service.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using MLSSdk;
using MLSSdk.Domain.Data;
using MLSSdk.Request.Auth;
using MLSSdk.Request.Order;
using MLSSdk.Response.Auth;
using MLSSdk.Response.Order;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.Service
{
    /// <summary>
    /// 发货api服务层
    /// </summary>
    public class IxvonexApiService
    {
        /// <summary>
        /// 订单列表服务层
        /// </summary>
        private IOrderListService _orderListService;

        /// <summary>
        ///构造方法
        /// </summary>
        /// <param name="orderListService"></param>
        public IxvonexApiService(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        /// <summary>
        /// 开始发货
        /// </summary>
        /// <returns></returns>
        public string DealItem(Sys_shop shop, Bill_order order)
        {
            return Send(shop, order);
        }

        /// <summary>
        /// 获取子订单编号
        /// </summary>
        /// <returns>以逗号分隔的子订单编号</returns>
        public string GetProductIds(string ordercode)
        {
            // Each child code is appended with a trailing comma, and Trim removes the end commas.
            // For codes A1 and B2, this gives "A1,B2,", which becomes "A1,B2". An empty list gives
            // an empty string.
            string productIds = string.Empty;
            IList<Bill_orderProduct> orderProducts = _orderListService.GetOrderProductListByOrderCode(ordercode);
            for (int j = 0; j < orderProducts.Count; j++)
            {
                productIds += orderProducts[j].ChildOrderCode + ",";
            }
            return productIds.Trim(',');
        }

        /// <summary>
        /// 请求发货
        /// </summary>
        /// <returns>发货结果</returns>
        private string Send(Sys_shop shop, Bill_order order)
        {
            OrderDeliverRequest request = new OrderDeliverRequest();
            // Looks up the platform's logistics company for the order's system company id. The
            // result is null when no mapping is found.
            Sys_sysShipCompany shipmodel = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, 15);
            OrderDeliverResponse response = null;
            string logisticscompany = string.Empty;
           
            // Without a mapping, the order's own company name and id are sent unchanged.
            if (shipmodel == null)
            {
                logisticscompany = order.Logisticscompany;
            }
            else
            {
                logisticscompany = shipmodel.Value;
            }

            // The order code is converted to a long for the platform's order id.
            request.OrderId = DataConvert.ToLong(order.Ordercode);
            request.ExpressId = shipmodel == null ? DataConvert.ToString(order.Logisticscompanyid) : shipmodel.Id.ToString();
            request.ExpressCompany = logisticscompany; 
            // The request is sent under the order's Shopid, not under the shop argument.
            response = ToolServer.MLS.Order.OrderDeliver(request, order.Shopid);
            if (response != null)
            {
                // A response without Info counts as a failed request. Any Affect value other than
                // 1 counts as a failed delivery.
                if (null != response.Response.Info)
                {
                    if (response.Response.Info.Affect != 1)
                    {
                        return "发货失败";
                    }

                }
                else
                {
                    return "发货请求失败";
                }
            }
            else
            {
                return "发货请求失败";
            }
            // An empty string is the success result.
            return string.Empty;
        }
    }
}
