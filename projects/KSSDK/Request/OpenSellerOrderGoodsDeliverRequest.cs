/*
 * Builds a POST call that records shipment of an order with a waybill number and a carrier code.
 * GetParameters copies all three strings, while GetParametersForObj parses the order id to long
 * and the carrier code to int and leaves the waybill number as text.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Response;
using KSSDK.Common;


namespace KSSDK.Request
{
    public class OpenSellerOrderGoodsDeliverRequest : IKSRequest<OpenSellerOrderGoodsDeliverResponse>
    {
        /// <summary>
        /// 订单id
        /// </summary>
        public string orderId;
        /// <summary>
        /// 物流单编号
        /// </summary>
        public string expressNo;
        /// <summary>
        /// 物流公司编号
        /// </summary>
        public string expressCode;

        public string GetApiName()
        {
            return "/open/seller/order/goods/deliver";
        }

        public string GetMethod()
        {
            return "open.seller.order.goods.deliver";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters()
        {
            var parameters = new KSDictionary();
            parameters.Add("orderId", this.orderId);
            parameters.Add("expressNo", this.expressNo);
            parameters.Add("expressCode", this.expressCode);
            return parameters;
        }

        public IDictionary<string, object> GetParametersForObj()
        {
            var parameters = new Dictionary<string, object>();
            parameters.Add("orderId", long.Parse(this.orderId));
            parameters.Add("expressNo", this.expressNo);
            // expressCode must fit an int, so "9" becomes 9, while a non-numeric code or one above
            // int.MaxValue throws here even though GetParameters does not parse it.
            parameters.Add("expressCode", int.Parse(this.expressCode));
            return parameters;
        }
    }
}
