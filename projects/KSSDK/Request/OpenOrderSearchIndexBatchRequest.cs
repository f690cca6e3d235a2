/*
 * Builds the batch search-index POST call. Its only key, indexParamList, carries IndexParamData
 * entries, each with text and a type. GetParametersForObj stores the list reference itself, so
 * entries added after the call also show up in the returned dictionary.
 */
using KSSDK.Common;
using KSSDK.Response;
using System;
using System.Collections.Generic;

namespace KSSDK.Request
{
    public class OpenOrderSearchIndexBatchRequest : IKSRequest<OpenOrderSearchIndexBatchResponse>
    {
        public String GetApiName()
        {
            return "/open/order/search/index/batch";
        }
        public String GetMethod()
        {
            return "open.order.search.index.batch";
        }
        public String GetOrPost()
        {
            return "POST";
        }
        public IDictionary<string, string> GetParameters()
        {
            KSDictionary parameters = new KSDictionary();
            // The list is passed as an object, and KSDictionary decides how it is represented
            // there.
            parameters.Add("indexParamList", this.indexParamList);

            return parameters;
        }
        public IDictionary<string, object> GetParametersForObj()
        {
            IDictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("indexParamList", this.indexParamList);

            return parameters;
        }

        /// <summary>
        /// indexParamList
        /// </summary>
        public List<IndexParamData> indexParamList { get; set; }

    }
}
