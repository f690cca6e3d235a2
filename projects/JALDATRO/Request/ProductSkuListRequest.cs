/*
 * Describes the sku list call, which lists the SKUs of one product.
 */
using JALDATRO.Common;
using JALDATRO.Response;
using System.Collections.Generic;

namespace JALDATRO.Request
{
    /// <summary>
    ///sku.list
    /// </summary>
    public class ProductSkuListRequest : IDYXDRequest<ProductSkuListResponse>
    {
        public string product_id { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/sku/list";
        }

        public string GetMethod()
        {
            return "sku.list";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            // The only parameter. It is added even when null, and its text is passed as given.
            dic.Add("product_id", product_id);

            return dic;

        }

        #endregion
    }
}
