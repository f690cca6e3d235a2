/*
 * Sends plain texts to be encrypted in one batch; each BatchEncrypt entry carries the text, an
 * auth_id, an int sensitive_type and an is_support_index flag.
 */
using System;
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using Newtonsoft.Json;

namespace JALDATRO.Request
{
    /// <summary>
    /// 批量加密
    /// </summary>
	public class OrderBatchEncryptRequest : IDYXDRequest<OrderBatchEncryptResponse>
	{

        public List<BatchEncrypt> batch_encrypt_list { get; set; }

        public string GetApiName()
        {
            return "/order/batchEncrypt";
        }

        public string GetMethod()
        {
            return "order.batchEncrypt";
        }

        public IDictionary<string, string> GetParameters()
		{
            MELLEDORDictionary parameters = new MELLEDORDictionary();
			// Json.NET writes the list as one JSON array, with is_support_index as true or false
			// and sensitive_type as a number; a null list gives "null".
			parameters.Add("batch_encrypt_list", JsonConvert.SerializeObject(batch_encrypt_list));
			return parameters;
		}		
	}
	
	

    public class BatchEncrypt
    {
        public string auth_id { get; set; }
        public Boolean is_support_index { get; set; }
        public string plain_text { get; set; }
        public int sensitive_type { get; set; }
    }
}
