/*
 * Describes the sku editPrice call, which sets the price of one SKU of a product.
 */
using JALDATRO.Common;
using JALDATRO.Response;
using System.Collections.Generic;

namespace JALDATRO.Request
{
    /// <summary>
    ///sku.editPrice
    /// </summary>
    public class ProductSkuEditPriceRequest : IDYXDRequest<ProductSkuEditPriceResponse>
    {
        public string Product_Id { get; set; }

        public string Sku_Id { get; set; }

        public string Price { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/sku/editPrice";
        }

        public string GetMethod()
        {
            return "sku.editPrice";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            dic.Add("product_id", Product_Id);
            dic.Add("sku_id", Sku_Id);
            // Price is a string, so its text, and any unit it implies, is sent as given.
            dic.Add("price", Price);
            return dic;

        }

        #endregion
    }
}
