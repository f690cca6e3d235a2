/*
 * Describes the GET call for a single order's detail, keyed only by the order id in oid.
 */
using KSSDK.Common;
using KSSDK.Response;
using System;
using System.Collections.Generic;

namespace KSSDK.Request
{
    public class OpenOrderDetailRequest : IKSRequest<OpenOrderDetailResponse>
    {
        public String GetApiName()
        {
            return "/open/order/detail";
        }
        public String GetMethod()
        {
            return "open.order.detail";
        }
        public String GetOrPost()
        {
            return "GET";
        }
        public IDictionary<string, string> GetParameters()
        {
            KSDictionary parameters = new KSDictionary();
            // The string form passes oid through unchanged, with no check for null or non-numeric
            // text.
            parameters.Add("oid", this.oid);

            return parameters;
        }
        public IDictionary<string, object> GetParametersForObj()
        {
            IDictionary<string, object> parameters = new Dictionary<string, object>();
            // The typed form parses oid to long: null throws ArgumentNullException, non-digits
            // throw FormatException, and anything past long.MaxValue throws OverflowException.
            parameters.Add("oid", long.Parse(this.oid));

            return parameters;
        }

        /// <summary>
        /// 订单ID
        /// </summary>
        public string oid { get; set; }

    }
}
