/*
 * Describes a POST call to the security order-log endpoint. It offers its fields either as text
 * through KSDictionary or as raw objects, which KSClient.Execute serializes into the JSON param
 * field.
 */
using System;
using System.Collections.Generic;
using KSSDK;
using KSSDK.Common;
using KSSDK.Response;

namespace KSSDK.Request
{
    public class OpenSecurityLogOrderRequest : KSSDK.Common.IKSRequest<KSSDK.Response.OpenSecurityLogOrderResponse>
    {
		public string openId;
		/// <summary>
		/// Overwritten with the client's uid when the request goes through the one-argument
		/// Execute.
		/// </summary>
		public string sellerId;
		public string url;
		public string userIp;
		public List<Int64> orderIds;
		public string operation;
		public string data;
		public int orderTotal;
		public Int64 time;

		public string GetApiName()
        {
            return "/open/security/log/order";
        }
        
        public string GetMethod()
        {
            return "open.security.log.order";
        }

        public string GetOrPost()
        {
            return "POST";
        }
        /// <summary>
        /// Goes through KSDictionary, so null or empty strings are dropped and orderIds is stored
        /// as the text its list ToString returns.
        /// </summary>
        public IDictionary<String, String> GetParameters()
        {
            KSDictionary paras = new KSDictionary();
            paras.Add("openId", openId);
			paras.Add("sellerId", sellerId);
			paras.Add("url", url);
			paras.Add("userIp", userIp);
			paras.Add("orderIds", orderIds);
			paras.Add("operation", operation);
			paras.Add("data", data);
			paras.Add("orderTotal", orderTotal);
			paras.Add("time", time);
			return paras;
        }
        
        /// <summary>
        /// Keeps every key, including null values, so the JSON param carries orderIds as an array
        /// and any unset string as null.
        /// </summary>
        public IDictionary<String, Object> GetParametersForObj()
        {
			Dictionary<string, object> paras = new Dictionary<string, object>();
			paras.Add("openId", openId);
			paras.Add("sellerId", sellerId);
			paras.Add("url", url);
			paras.Add("userIp", userIp);
			paras.Add("orderIds", orderIds);
			paras.Add("operation", operation);
			paras.Add("data", data);
			paras.Add("orderTotal", orderTotal);
			paras.Add("time", time);
			return paras;

		}



    }
}
