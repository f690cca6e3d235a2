/*
 * Sends a batch of cipher texts, each with an auth_id in a CipherInfoBySensitive, to the
 * "/order/batchSensitive" path in one call.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using Newtonsoft.Json;

namespace JALDATRO.Request
{
    /// <summary>
    /// 隐私数据敏感
    /// </summary>
	public class OrderBatchSensitiveRequest : IDYXDRequest<OrderBatchSensitiveResponse>
	{
        public List<CipherInfoBySensitive> cipher_infos { get; set; }

        public string GetApiName()
        {
            return "/order/batchSensitive";
        }

        public string GetMethod()
        {
            return "order.batchSensitive";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            // This has the same payload shape as the batch decrypt request: one JSON array of
            // auth_id and cipher_text pairs, "[]" when empty and "null" when the list is null.
            parameters.Add("cipher_infos", JsonConvert.SerializeObject(cipher_infos));
            return parameters;
        }	
	}
    public class CipherInfoBySensitive
    {
        public string auth_id { get; set; }

        public string cipher_text { get; set; }
    }
}
