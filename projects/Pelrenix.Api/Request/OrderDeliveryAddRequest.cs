/*
 * Builds the parameters for shipping a single order as a POST on order/delivery/add. GetParameters
 * puts one entry, params, into a PelrenixDictionary. That entry holds either the caller's Params
 * text or the JSON that GetJson writes from the flat properties. GetJson gathers the fields into a
 * second dictionary and then writes {"deliveryItem":{...}} by hand. Every value goes through
 * EscapeJson, which the batch and update requests also call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Pelrenix.Api.Response;

namespace Pelrenix.Api.Request
{
    /// <summary>
    /// 单笔订单发货
    /// </summary>
    public class OrderDeliveryAddRequest : IPelrenixRequest<OrderDeliveryAddResponse>
    {
        public string OrderCode { get; set; }
        public string ExpressNo { get; set; }
        public string ExpressCode { get; set; }
        public string ExpressCompany { get; set; }
        public string ProductNum { get; set; }
        public string LinkMan { get; set; }
        public string MobileNo { get; set; }
        public string DeliveryProv { get; set; }
        public string DeliveryCity { get; set; }
        public string DeliveryCounty { get; set; }
        public string Params { get; set; }

        public string GetApiName()
        {
            return "order/delivery/add";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters()
        {
            PelrenixDictionary parameters = new PelrenixDictionary();
            string json = string.Empty;
            // A non-empty Params replaces every other property and is sent as it stands, with no
            // escaping or checks.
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
            // These four keys are added whatever their values, but the loop below drops empty
            // ones, so an unset ExpressNo is simply left out of the JSON.
            deliveryItemParams.Add("expressNo", ExpressNo);
            deliveryItemParams.Add("expressCode", ExpressCode);
            deliveryItemParams.Add("expressCompany", ExpressCompany);
            deliveryItemParams.Add("orderCode", OrderCode);
            // The optional fields are only added when non-empty.
            if (!string.IsNullOrEmpty(ProductNum))
            {
                deliveryItemParams.Add("productNum", ProductNum);
            }
            if (!string.IsNullOrEmpty(LinkMan))
            {
                deliveryItemParams.Add("linkMan", LinkMan);
            }
            if (!string.IsNullOrEmpty(MobileNo))
            {
                deliveryItemParams.Add("mobileNo", MobileNo);
            }
            if (!string.IsNullOrEmpty(DeliveryProv))
            {
                deliveryItemParams.Add("deliveryProv", DeliveryProv);
            }
            if (!string.IsNullOrEmpty(DeliveryCity))
            {
                deliveryItemParams.Add("deliveryCity", DeliveryCity);
            }
            if (!string.IsNullOrEmpty(DeliveryCounty))
            {
                deliveryItemParams.Add("deliveryCounty", DeliveryCounty);
            }

            string json = "{\"deliveryItem\":{";
            foreach (KeyValuePair<string, string> entry in deliveryItemParams)
            {
                if (!string.IsNullOrEmpty(entry.Value))
                {
                    // Each pair is written with a trailing comma, and the comma after the last
                    // pair is removed below.
                    json += string.Format("\"{0}\":\"{1}\",", entry.Key, EscapeJson(entry.Value));
                }
            }
            // Trim(',') strips only the final comma, because the text begins with a brace. When no
            // value was written the result is {"deliveryItem":{}}.
            json = json.Trim(',') + "}}";
            return json;
        }

        internal static string EscapeJson(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in value ?? string.Empty)
            {
                if (c == '"' || c == '\\')
                {
                    sb.Append('\\').Append(c);
                }
                else if (c < ' ')
                {
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
