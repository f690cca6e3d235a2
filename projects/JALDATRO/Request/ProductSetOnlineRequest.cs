/*
 * Describes the product setOnline call, which takes one product id and sends it in a one-entry
 * parameter map.
 */
using JALDATRO.Common;
using JALDATRO.Response;
using System.Collections.Generic;

namespace JALDATRO.Request
{
    /// <summary>
    ///product.setOnline
    /// </summary>
    public class ProductSetOnlineRequest : IDYXDRequest<ProductSetOnlineResponse>
    {
        /// <summary>
        /// A string, so the id text is sent exactly as set, and it is added even when null.
        /// </summary>
        public string product_id { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/product/setOnline";
        }

        public string GetMethod()
        {
            return "product.setOnline";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            dic.Add("product_id", product_id);
            return dic;

        }

        #endregion
    }
}
