/*
 * Describes the sku syncStock call, which sets the stock count of one SKU of a product.
 */
using JALDATRO.Common;
using JALDATRO.Response;
using System.Collections.Generic;

namespace JALDATRO.Request
{
    /// <summary>
    ///sku.syncStock
    /// </summary>
    public class ProductSkuSyncStockRequest : IDYXDRequest<ProductSkuSyncStockResponse>
    {
        public string Product_Id { get; set; }

        public string Sku_Id { get; set; }

        public string Stock_Num { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/sku/syncStock";
        }

        public string GetMethod()
        {
            return "sku.syncStock";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            dic.Add("product_id", Product_Id);
            dic.Add("sku_id", Sku_Id);
            // Stock_Num is a string, so nothing checks that the count is a whole number.
            dic.Add("stock_num", Stock_Num);
            return dic;

        }

        #endregion
    }
}
