/*
 * Holds order helpers for the Ixvonex platform around an injected IOrderListService. DealItem
 * returns whatever the private Send returns. GetProductIds builds a comma-joined list of the child
 * order codes for an order.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;
using Renrafen.ToolBox.DbEntity;
using jalrero.OrderSaleQuery.IService;

namespace jalrero.OrderSaleQuery.Service
{
    /// <summary>
    /// 阿里巴巴订单处理类
    /// </summary>
    public class IxvonexApiService
    {
        private IOrderListService _orderListService;

        /// <summary>
        /// 构造方法
        /// </summary>
        public IxvonexApiService(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }
        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        public string DealItem(Sys_shop shop, Bill_order order)
        {
            return Send(shop, order);
        }

        /// <summary>
        /// 得到要发送的宝贝的Id
        /// </summary>
        /// <param name="ordercode"></param>
        /// <returns></returns>
        public string GetProductIds(string ordercode)
        {
            string productIds = string.Empty;
            IList<Bill_orderProduct> listOrderProduct = _orderListService.GetOrderProductListByOrderCode(ordercode);
            // A null list from the order service throws here, while an empty list returns an empty
            // string.
            for (int i = 0; i < listOrderProduct.Count; i++)
            {
                productIds += listOrderProduct[i].ChildOrderCode + ",";
            }
            // Each code gets a trailing comma that Trim removes afterwards. For example, codes "a"
            // and "b" build "a,b," and return "a,b".
            return productIds.Trim(',');
        }

        /// <summary>
        /// 发起发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private string Send(Sys_shop shop, Bill_order order)
        {
           
            return string.Empty;
        }
    }
}
