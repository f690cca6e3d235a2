/*
 * Product search request sent by GET to product/search/list. GetParameters yields one "params"
 * entry: Params as given when non-empty, otherwise a JSON object. That object holds the non-empty
 * name, code, creation and modification ranges and paging values.
 */
using System;
using System.Collections.Generic;
using Pelrenix.Api.Response;

namespace Pelrenix.Api.Request
{

    public class ProductSearchListRequest : IPelrenixRequest<ProductSearchListResponse>
    {
        public String StartTime { get; set; }


        public String EndTime { get; set; }

        public Nullable<int> CurPage { get; set; }

 
        public Nullable<int> PageSize { get; set; }


        public String ProductName { get; set; }


        public String ProductCode { get; set; }


        public String StartModify { get; set; }
 
        public String EndModify { get; set; }
       
        public String Params {get; set; }

        public String GetApiName()
        {
            return "product/search/list";
        }

        public String GetMethod()
        {
            return "GET";
        }

        public IDictionary<String, String> GetParameters()
        {
            PelrenixDictionary dictionary = new PelrenixDictionary();
            String value = string.Empty;
            // A non-empty Params overrides all other properties.
            if (!String.IsNullOrEmpty(this.Params))
            {
                value = this.Params;
            }
            else
            {
                value = this.GetJson(); 
            }
            dictionary.Add("params", value);
            return dictionary;
        }
        /// <summary>
        /// 序列化为Json格式
        /// </summary>
        /// <returns></returns>
        private String GetJson()
        {
            PelrenixDictionary dictionary = new PelrenixDictionary();
            dictionary.Add("productName", this.ProductName);
            dictionary.Add("productCode", this.ProductCode);
            dictionary.Add("startCreated", this.StartTime);
            dictionary.Add("endCreated", this.EndTime);
            dictionary.Add("startModify", this.StartModify);
            dictionary.Add("endModify", this.EndModify);
            // Nullable paging values go through the object overload of Add: null is dropped and 2
            // becomes "2", written as a quoted JSON string.
            dictionary.Add("page", this.CurPage);
            dictionary.Add("count", this.PageSize);
            String json="{";
            foreach (KeyValuePair<string, string> item in dictionary)
            {
                if (!string.IsNullOrEmpty(item.Value))
                {
                    // Backslashes are doubled before quotes are escaped; the reverse order would
                    // double the backslash added for each quote. For example, a"b\c becomes
                    // a\"b\\c.
                    json = json + "\"" + item.Key + "\":\"" + item.Value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\","; 
                }
            }
           
            // Only the trailing comma is trimmed; with every property empty the result is "{}".
            json= json.Trim(',')+"}";
            return json;
        }
    }
}
