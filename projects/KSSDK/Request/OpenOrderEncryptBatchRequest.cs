/*
 * Builds the batch encrypt POST call. Its only key, batchEncryptList, carries EncryptBaseMetaInfo
 * entries, each with plain data, a bizId and a type. GetParametersForObj stores the list reference
 * itself, so later edits to the list show up in the returned dictionary.
 */
using KSSDK.Common;
using KSSDK.Response;
using System.Collections.Generic;

namespace KSSDK.Request
{
    public class OpenOrderEncryptBatchRequest : IKSRequest<OpenOrderEncryptBatchResponse>
    {
        public string GetApiName()
        {
            return "/open/order/encrypt/batch";
        }
        public string GetMethod()
        {
            return "open.order.encrypt.batch";
        }
        public string GetOrPost()
        {
            return "POST";
        }
        public IDictionary<string, string> GetParameters()
        {
            KSDictionary parameters = new KSDictionary();
            // The list goes in as an object, and KSDictionary decides its string form.
            parameters.Add("batchEncryptList", batchEncryptList);
            return parameters;
        }

        public IDictionary<string, object> GetParametersForObj()
        {
            IDictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("batchEncryptList", batchEncryptList);
            return parameters;
        }

        /// <summary>
        /// batchEncryptList
        /// </summary>
        public List<EncryptBaseMetaInfo> batchEncryptList { get; set; }
    }
}
