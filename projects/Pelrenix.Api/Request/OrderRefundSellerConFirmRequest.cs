/*
 * Seller refund request sent by POST to order/refund/seller/confirm. GetParameters yields one
 * "params" entry: Params as given when non-empty, otherwise a JSON object. That object holds the
 * non-empty order code, external order code, agreement flag, reason and creation time range, each
 * value passed through OrderDeliveryAddRequest.EscapeJson.
 */
using System;
using System.Collections.Generic;
using Pelrenix.Api.Response;

namespace Pelrenix.Api.Request
{

    public class OrderRefundSellerConFirmRequest : IPelrenixRequest<OrderRefundSellerConFirmResponse>
    {


        public String OrderCode { get; set; }


        public String StartTime { get; set; }


        public String EndTime { get; set; }



        public String ExOrderCode { get; set; }


        public String IsAgreeRefund { get; set; }

        public String Reason { get; set; }

        public String Params { get; set; }

        public String GetApiName()
        {
            return "order/refund/seller/confirm";
        }


        public String GetMethod()
        {
            return "POST";
        }

        public IDictionary<String, String> GetParameters()
        {
            PelrenixDictionary dictionary = new PelrenixDictionary();
            String value = string.Empty;
            // A non-empty Params wins over every other property.
            if (!String.IsNullOrEmpty(this.Params))
            {
                value = this.Params;
            }
            else
            {
                value = this.GetJson();
            }
            dictionary.Add("params", value);
            return dictionary;
        }
        
        /// <summary>
        /// 序列化为Json格式
        /// </summary>
        /// <returns></returns>
        private String GetJson()
        {
            PelrenixDictionary dictionary = new PelrenixDictionary();
            dictionary.Add("startCreated", this.StartTime);
            dictionary.Add("endCreated", this.EndTime);
            dictionary.Add("orderCode", this.OrderCode);
            dictionary.Add("isAgreeRefund", this.IsAgreeRefund);
            dictionary.Add("exOrderCode", this.ExOrderCode);
            // Reason is added only when non-empty, the same filter Add already applies, so an
            // empty reason leaves the key out of the JSON.
            if (!string.IsNullOrEmpty(this.Reason))
            {
                dictionary.Add("reason", this.Reason);
            }
            String json="{";
            foreach (KeyValuePair<string, string> item in dictionary)
            {
                if (!string.IsNullOrEmpty(item.Value))
                {
                    json = json + "\"" + item.Key + "\":\"" + OrderDeliveryAddRequest.EscapeJson(item.Value) + "\","; 
                }
            }
           
            // Only the trailing comma is trimmed, since the text begins with '{'; with every
            // property empty the result is "{}".
            json= json.Trim(',')+"}";
            return json;
        }
    }
}
