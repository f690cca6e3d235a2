/*
 * Builds a POST call that changes the waybill number and carrier code on an order. The string map
 * keeps all three fields as text, and the object map turns orderId into a long and expressCode
 * into an int while leaving expressNo untouched.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Response;
using KSSDK.Common;


namespace KSSDK.Request
{
    public class OpenSellerOrderLogisticsUpdateRequest : IKSRequest<OpenSellerOrderLogisticsUpdateResponse>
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
            return "/open/seller/order/logistics/update";
        }

        public string GetMethod()
        {
            return "open.seller.order.logistics.update";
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
            // int.Parse throws on a null, empty, non-numeric or overflowing code, so "12" becomes
            // 12 while "AB" fails. expressNo is never parsed and may hold letters.
            parameters.Add("expressCode", int.Parse(this.expressCode));
            return parameters;
        }
    }
}
