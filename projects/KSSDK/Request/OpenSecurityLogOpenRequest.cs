/*
 * Describes the POST call that writes an open event to the security log, built from ten public
 * fields the caller fills first. Both parameter methods add all ten keys in the same order
 * whatever their values, so unset strings go in as null and unset numbers as 0.
 * GetParametersForObj keeps each field's own type: the orderIds list, the int orderTotal and the
 * long time.
 */
using KSSDK.Common;
using KSSDK.Response;
using System;
using System.Collections.Generic;

namespace KSSDK.Request
{
    public class OpenSecurityLogOpenRequest : IKSRequest<OpenSecurityLogOpenResponse>
    {
        public String GetApiName()
        {
            return "/open/security/log/open";
        }
        public String GetMethod()
        {
            return "open.security.log.open";
        }
        public String GetOrPost()
        {
            return "POST";
        }
        public IDictionary<string, string> GetParameters()
        {
            KSDictionary parameters = new KSDictionary();
            // The list, int and long fields are passed to KSDictionary.Add as objects, and their
            // text form is decided there.
            parameters.Add("openId", this.openId);
            parameters.Add("sellerId", this.sellerId);
            parameters.Add("userId", this.userId);
            parameters.Add("orderIds", this.orderIds);
            parameters.Add("clientIp", this.clientIp);
            parameters.Add("data", this.data);
            parameters.Add("orderTotal", this.orderTotal);
            parameters.Add("url", this.url);
            parameters.Add("sendToUrl", this.sendToUrl);
            parameters.Add("time", this.time);

            return parameters;
        }
        public IDictionary<string, object> GetParametersForObj()
        {
            IDictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("openId", this.openId);
            parameters.Add("sellerId", this.sellerId);
            parameters.Add("userId", this.userId);
            // The same List instance is placed in the dictionary, so changes made to it afterwards
            // show through.
            parameters.Add("orderIds", this.orderIds);
            parameters.Add("clientIp", this.clientIp);
            parameters.Add("data", this.data);
            parameters.Add("orderTotal", this.orderTotal);
            parameters.Add("url", this.url);
            parameters.Add("sendToUrl", this.sendToUrl);
            parameters.Add("time", this.time);

            return parameters;
        }
        public string openId;
        public string sellerId;
        public string userId;
        public List<long> orderIds;
        public string clientIp;
        public string data;
        /// <summary>
        /// orderTotal is a separate field from orderIds and is never computed from the list's
        /// Count.
        /// </summary>
        public int orderTotal;
        public string url;
        public string sendToUrl;
        public long time;
    }
}
