/*
 * Builds the batch desensitise POST call. Its only key, batchDesensitiseList, carries the caller's
 * DesensitiseBaseMetaInfo entries. GetParametersForObj stores the list reference itself, so
 * entries changed after the call also show up in the returned dictionary.
 */
using KSSDK.Common;
using KSSDK.Response;
using System;
using System.Collections.Generic;
namespace KSSDK.Request
{
    public class OpenOrderDesensitiseBatchRequest : IKSRequest<OpenOrderDesensitiseBatchResponse>
    {
        public String GetApiName()
        {
            return "/open/order/desensitise/batch";
        }
        public String GetMethod()
        {
            return "open.order.desensitise.batch";
        }
        public String GetOrPost()
        {
            return "POST";
        }
        public IDictionary<string, string> GetParameters()
        {
            KSDictionary parameters = new KSDictionary();
            // The list is handed over as an object, and KSDictionary decides what form it takes
            // there.
            parameters.Add("batchDesensitiseList", this.batchDesensitiseList);

            return parameters;
        }
        public IDictionary<string, object> GetParametersForObj()
        {
            IDictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("batchDesensitiseList", this.batchDesensitiseList);

            return parameters;
        }

        /// <summary>
        /// batchDesensitiseList
        /// </summary>
        public List<DesensitiseBaseMetaInfo> batchDesensitiseList { get; set; }

    }
}
