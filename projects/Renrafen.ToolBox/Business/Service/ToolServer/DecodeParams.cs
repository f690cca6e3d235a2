/*
 * Turns a TOP parameter string into a dictionary. The text is URL-unescaped, Base64-decoded,
 * turned into characters with the given encoding (GBK by default), and then split as a query of
 * key=value pairs joined by '&'.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    /// <summary>
    /// 解析TOP参数的工具类
    /// </summary>
    public class DecodeParams
    {
        /// <summary>
        /// 解析TOP参数
        /// </summary>
        public IDictionary<string, string> DecodeTopParams(string topParams)
        {
            return DecodeTopParams(topParams, Encoding.GetEncoding("GBK"));
        }

        /// <summary>
        /// 解析TOP参数
        /// </summary>
        public IDictionary<string, string> DecodeTopParams(string topParams, Encoding encoding)
        {
            // Null or empty input gives null, not an empty dictionary. Malformed Base64 makes
            // FromBase64String throw.
            if (string.IsNullOrEmpty(topParams)) { return null; }
            byte[] bytes = Convert.FromBase64String(Uri.UnescapeDataString(topParams));
            string input = encoding.GetString(bytes);
            return SplitUrlQuery(input);
        }

        //URL参数转换成Key-Value结构
        private IDictionary<string, string> SplitUrlQuery(string query)
        {
            IDictionary<string, string> dic = new Dictionary<string, string>();
            string[] parameters = query.Split('&');
            if (parameters != null && parameters.Length != 0)
            {
                foreach (string parameter in parameters)
                {
                    // Splitting at the first '=' keeps any later '=' in the value, so "a=b=c"
                    // gives key "a" with value "b=c". Pieces without '=' are dropped, and a
                    // repeated key makes Add throw.
                    string[] kv = parameter.Split(new char[] { '=' }, 2);
                    if (kv != null && kv.Length == 2)
                        dic.Add(kv[0], kv[1]);
                }
            }
            return dic;
        }
    }
}
