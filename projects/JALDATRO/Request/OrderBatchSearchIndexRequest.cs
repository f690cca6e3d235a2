/*
 * Asks for cipher-text search indexes for a batch of plain texts, each a PlainText with its int
 * encrypt_type.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using Newtonsoft.Json;

namespace JALDATRO.Request
{
    /// <summary>
    /// 批量查询密文索引
    /// </summary>
    public class OrderBatchSearchIndexRequest 
        : IDYXDRequest<OrderBatchSearchIndexResponse>
	{
        public List<PlainText> plain_text_list { get; set; }

        public string GetApiName()
        {
            return "/order/BatchSearchIndex";
        }

        public string GetMethod()
        {
            return "order.BatchSearchIndex";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            // The list goes out as a single JSON array text, for example
            // [{"encrypt_type":1,"plain_text":"x"}]; an empty list gives "[]" and a null list
            // gives "null".
            parameters.Add("plain_text_list", JsonConvert.SerializeObject(plain_text_list));
            return parameters;
        }	
	}

    public class PlainText
    {
        public int encrypt_type { get; set; }
        public string plain_text { get; set; }
    }

}
