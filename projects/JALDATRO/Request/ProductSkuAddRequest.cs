/*
 * Describes the sku add call, which creates an SKU under a product with its spec, stock, prices
 * and code. All eight properties are sent on every call.
 */
using JALDATRO.Common;
using JALDATRO.Response;
using System.Collections.Generic;

namespace JALDATRO.Request
{
    /// <summary>
    ///sku.add
    /// </summary>
    public class ProductSkuAddRequest : IDYXDRequest<ProductSkuAddResponse>
    {
        public string product_id { get; set; }

        /// <summary>
        /// 库存外部编码，推送代发单时会回显。
        /// </summary>
        public string out_sku_id { get; set; }
        /// <summary>
        /// spec_detail_ids is a single string, so the caller must already have joined the ids into
        /// one text value.
        /// </summary>
        public string spec_id { get; set; }
        public string spec_detail_ids { get; set; }
        /// <summary>
        /// Stock and both prices are strings, so nothing here checks that they are numbers.
        /// </summary>
        public string stock_num { get; set; }
        public string price { get; set; }
        public string settlement_price { get; set; }
        public string code { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/sku/add";
        }

        public string GetMethod()
        {
            return "sku.add";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            dic.Add("product_id", product_id);
            dic.Add("out_sku_id", out_sku_id);
            dic.Add("spec_id", spec_id);
            dic.Add("spec_detail_ids", spec_detail_ids);
            dic.Add("stock_num", stock_num);
            dic.Add("price", price);
            dic.Add("settlement_price", settlement_price);
            dic.Add("code", code);

            return dic;

        }

        #endregion
    }
}
