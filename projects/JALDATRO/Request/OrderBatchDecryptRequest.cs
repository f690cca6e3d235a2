/*
 * Sends a batch of cipher texts, each paired with an auth_id in a CipherInfoByDecrypt, to be
 * decrypted in one call.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using Newtonsoft.Json;

namespace JALDATRO.Request
{
    /// <summary>
    /// 批量解密
    /// </summary>
	public class OrderBatchDecryptRequest : IDYXDRequest<OrderBatchDecryptResponse>
	{

        public List<CipherInfoByDecrypt> cipher_infos { get; set; }

        public string GetApiName()
        {
            return "/order/batchDecrypt";
        }

        public string GetMethod()
        {
            return "order.batchDecrypt";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            // Json.NET turns the whole list into one JSON array text, for example
            // [{"auth_id":"a","cipher_text":"c"}]. An empty list gives "[]" and a null list gives
            // "null".
            parameters.Add("cipher_infos", JsonConvert.SerializeObject(cipher_infos));
            return parameters;
        }
	}

    public class CipherInfoByDecrypt
    {
        public string auth_id { get; set; }

        public string cipher_text { get; set; }
    }
}
