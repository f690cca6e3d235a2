/*
 * Request for one order's details, sent by GET to order/trade/getone. GetParameters always yields
 * a single "params" entry. That entry holds the raw Params text when set, otherwise a JSON object
 * built from the order code and creation time range.
 */
using System;
using System.Collections.Generic;
using Pelrenix.Api.Response;

namespace Pelrenix.Api.Request
{

    public class OrderDetailGetRequest : IPelrenixRequest<OrdersDetailGetResponse>
    {
        

        public String OrderCode { get; set; }

        
        public String StartTime { get; set; }

        
        public String EndTime { get; set; }
       
        
        /// <summary>
        /// When non-empty, this is sent as the params value unchanged and the other properties are
        /// ignored.
        /// </summary>
        public String Params { get; set; }

        public String GetApiName()
        {
            return "order/trade/getone";
        }


        public String GetMethod()
        {
            return "GET";
        }
        

        public IDictionary<String, String> GetParameters()
        {
            PelrenixDictionary dictionary = new PelrenixDictionary();
            String value = string.Empty;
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
            String json="{";
            foreach (KeyValuePair<string, string> item in dictionary)
            {
                if (!string.IsNullOrEmpty(item.Value))
                {
                    json = json + "\"" + item.Key + "\":\"" + item.Value + "\","; 
                }
            }
           
            // Trim drops the trailing comma after the last pair; with all three properties empty
            // the result is "{}", which is still added as params.
            json= json.Trim(',')+"}";
            return json;
        }
    }
}
