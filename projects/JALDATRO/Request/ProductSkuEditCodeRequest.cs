/*
 * Describes the sku editCode call, which sets the code of one SKU of a product.
 */
using JALDATRO.Common;
using JALDATRO.Response;
using System.Collections.Generic;

namespace JALDATRO.Request
{
    /// <summary>
    ///sku.editCode
    /// </summary>
    public class ProductSkuEditCodeRequest : IDYXDRequest<ProductSkuEditCodeResponse>
    {
        public string Product_Id { get; set; }

        public string Sku_Id { get; set; }

        public string Code { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/sku/editCode";
        }

        public string GetMethod()
        {
            return "sku.editCode";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            // The keys are lower-case although the properties are Pascal-style. All three values
            // are added even when null.
            dic.Add("product_id", Product_Id);
            dic.Add("sku_id", Sku_Id);
            dic.Add("code", Code);
            return dic;

        }

        #endregion
    }
}
