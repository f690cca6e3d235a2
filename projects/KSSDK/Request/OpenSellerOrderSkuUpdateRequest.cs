/*
 * Builds a call, sent by GET, that moves an order line from one SKU id to another for a given
 * item. Four ids are always sent, and orderProductId is sent only when it is non-empty; the string
 * map keeps the ids as text and the object map parses each one to long.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Response;
using KSSDK.Common;


namespace KSSDK.Request
{
    public class OpenSellerOrderSkuUpdateRequest : IKSRequest<OpenSellerOrderSkuUpdateResponse>
    {
        /// <summary>
        /// 订单id
        /// </summary>
        public string orderId;
        /// <summary>
        /// 商品id
        /// </summary>
        public string itemId;
        /// <summary>
        /// 原规格id
        /// </summary>
        public string oldSkuId;
        /// <summary>
        /// 新规格id
        /// </summary>
        public string newSkuId;
        /// <summary>
        /// 子订单id
        /// </summary>
        public string orderProductId;

        public string GetApiName()
        {
            return "/open/seller/order/sku/update";
        }

        public string GetMethod()
        {
            return "open.seller.order.sku.update";
        }

        public string GetOrPost()
        {
            return "GET";
        }

        /// <summary>
        /// orderProductId is sent in both forms when it is set.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            var parameters = new KSDictionary();
            // The four required ids are added in alphabetical order, and none of them is checked
            // before being handed to KSDictionary's Add.
            parameters.Add("itemId", this.itemId);
            parameters.Add("newSkuId", this.newSkuId);
            parameters.Add("oldSkuId", this.oldSkuId);
            parameters.Add("orderId", this.orderId);
            // IsNullOrEmpty treats null and "" alike, so leaving the field unset drops the key
            // from the string map.
            if (!string.IsNullOrEmpty(this.orderProductId))
            {
                parameters.Add("orderProductId", this.orderProductId);
            }
            return parameters;
        }

        public IDictionary<string, object> GetParametersForObj()
        {
            var parameters = new Dictionary<string, object>();
            // The ids are parsed in the order orderId, itemId, oldSkuId, newSkuId, and the first
            // bad one throws and stops the build.
            parameters.Add("orderId", long.Parse(this.orderId));
            parameters.Add("itemId", long.Parse(this.itemId));
            parameters.Add("oldSkuId", long.Parse(this.oldSkuId));
            parameters.Add("newSkuId", long.Parse(this.newSkuId));
            // When orderProductId is "", the key is skipped rather than parsed, so an empty value
            // never reaches long.Parse; "55" becomes 55L.
            if (!string.IsNullOrEmpty(this.orderProductId))
            {
                parameters.Add("orderProductId", long.Parse(this.orderProductId));
            }
            return parameters;
        }
    }
}
