/*
 * Describes the sku detail call, which looks up one SKU by its id.
 */
using JALDATRO.Common;
using JALDATRO.Response;
using System.Collections.Generic;

namespace JALDATRO.Request
{
    /// <summary>
    ///sku.detail
    /// </summary>
    public class ProductSkuDetailRequest : IDYXDRequest<ProductSkuDetailResponse>
    {
        public string Sku_Id { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/sku/detail";
        }

        public string GetMethod()
        {
            return "sku.detail";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            // The key is the lower-case sku_id, even though the property is named Sku_Id.
            dic.Add("sku_id", Sku_Id);
            return dic;

        }

        #endregion
    }
}
