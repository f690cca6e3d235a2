/*
 * Builds the parameters for changing one order's shipping details as a POST on
 * order/delivery/update. A non-empty Params is sent as it stands under the params key. Otherwise
 * GetJson writes the same {"deliveryItem":{...}} shape as the single-order add request, but reads
 * the fields from a DeliveryItem object rather than from flat properties. Values are escaped with
 * OrderDeliveryAddRequest.EscapeJson.
 */
using System;
using System.Collections.Generic;
using Pelrenix.Api.Response;

namespace Pelrenix.Api.Request
{
    /// <summary>
    /// 订单物流信息更新
    /// </summary>
    public class OrderDeliveryUpdateRequest : IPelrenixRequest<OrderDeliveryUpdateResponse>
    {
        /// <summary>
        /// 物流信息
        /// </summary>
        public DeliveryItem DeliveryItem { get; set; }
        /// <summary>
        /// 请求参数
        /// </summary>
        public string Params { get; set; }

        public string GetApiName()
        {
            return "order/delivery/update";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters()
        {
            PelrenixDictionary parameters = new PelrenixDictionary();
            string json = string.Empty;
            // When Params is empty, DeliveryItem must be set, because GetJson reads its properties
            // without a null check.
            if (!string.IsNullOrEmpty(Params))
            {
                json = Params;
            }
            else
            {
                json = GetJson();
            }
            parameters.Add("params", json);
            return parameters;
        }

        private string GetJson()
        {
            PelrenixDictionary deliveryItemParams = new PelrenixDictionary();
            // The four required keys are always added, while the optional ones below are added
            // only when non-empty.
            deliveryItemParams.Add("expressNo", this.DeliveryItem.ExpressNo);
            deliveryItemParams.Add("expressCode", this.DeliveryItem.ExpressCode);
            deliveryItemParams.Add("expressCompany", this.DeliveryItem.ExpressCompany);
            deliveryItemParams.Add("orderCode", this.DeliveryItem.OrderCode);
            if (!string.IsNullOrEmpty(this.DeliveryItem.ProductNum))
            {
                deliveryItemParams.Add("productNum", this.DeliveryItem.ProductNum);
            }
            if (!string.IsNullOrEmpty(this.DeliveryItem.LinkMan))
            {
                deliveryItemParams.Add("linkMan", this.DeliveryItem.LinkMan);
            }
            if (!string.IsNullOrEmpty(this.DeliveryItem.MobileNo))
            {
                deliveryItemParams.Add("mobileNo", this.DeliveryItem.MobileNo);
            }
            if (!string.IsNullOrEmpty(this.DeliveryItem.DeliveryProv))
            {
                deliveryItemParams.Add("deliveryProv", this.DeliveryItem.DeliveryProv);
            }
            if (!string.IsNullOrEmpty(this.DeliveryItem.DeliveryCity))
            {
                deliveryItemParams.Add("deliveryCity", this.DeliveryItem.DeliveryCity);
            }
            if (!string.IsNullOrEmpty(this.DeliveryItem.DeliveryCounty))
            {
                deliveryItemParams.Add("deliveryCounty", this.DeliveryItem.DeliveryCounty);
            }

            string json = "{\"deliveryItem\":{";
            foreach (KeyValuePair<string, string> entry in deliveryItemParams)
            {
                // Empty values are dropped here, unlike in the batch request, so an unset
                // expressNo is left out rather than sent empty.
                if (!string.IsNullOrEmpty(entry.Value))
                {
                    json += string.Format("\"{0}\":\"{1}\",", entry.Key, OrderDeliveryAddRequest.EscapeJson(entry.Value));
                }
            }
            // Removes the final comma and closes both objects. A DeliveryItem with every field
            // empty gives {"deliveryItem":{}}.
            json = json.Trim(',') + "}}";
            return json;
        }
    }
}
