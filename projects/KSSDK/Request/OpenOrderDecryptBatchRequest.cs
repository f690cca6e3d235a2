/*
 * Builds the batch decrypt POST call. Its only key, batchDecryptList, holds the caller's list of
 * DecryptBaseMetaInfo entries. GetParametersForObj stores the list reference itself, so entries
 * changed after the call also show up in the returned dictionary.
 */
using KSSDK.Common;
using KSSDK.Response;
using System;
using System.Collections.Generic;

namespace KSSDK.Request
{
    public class OpenOrderDecryptBatchRequest : IKSRequest<OpenOrderDecryptBatchResponse>
    {
        public String GetApiName()
        {
            return "/open/order/decrypt/batch";
        }
        public String GetMethod()
        {
            return "open.order.decrypt.batch";
        }
        public String GetOrPost()
        {
            return "POST";
        }
        public IDictionary<string, string> GetParameters()
        {
            KSDictionary parameters = new KSDictionary();
            // The list is passed as an object, and KSDictionary decides what form it takes there.
            parameters.Add("batchDecryptList", this.batchDecryptList);

            return parameters;
        }
        public IDictionary<string, object> GetParametersForObj()
        {
            IDictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("batchDecryptList", this.batchDecryptList);

            return parameters;
        }

        /// <summary>
        /// batchDecryptList
        /// </summary>
        public List<DecryptBaseMetaInfo> batchDecryptList { get; set; }

    }
}
