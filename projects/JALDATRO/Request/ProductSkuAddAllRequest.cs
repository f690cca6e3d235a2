/*
 * Describes the sku addAll call, which creates an SKU under a product. Every property goes into
 * the parameter map under its own name, whether it was set or not.
 */
using JALDATRO.Common;
using JALDATRO.Response;
using System.Collections.Generic;

namespace JALDATRO.Request
{
    /// <summary>
    ///sku.addAll
    /// </summary>
    public class ProductSkuAddAllRequest : IDYXDRequest<ProductSkuAddAllRresponse>
    {
        public string product_id { get; set; }


        /// <summary>
        /// 库存外部编码，推送代发单时会回显。
        /// </summary>
        public string out_sku_id { get; set; }

        /// <summary>
        /// spec_id and spec_detail_ids are plain strings, so the caller decides any list format
        /// inside them.
        /// </summary>
        public string spec_id { get; set; }

        public string spec_detail_ids { get; set; }
        /// <summary>
        /// stock_num, price and settlement_price are strings too, so nothing checks them as numbers
        /// or ranges before sending.
        /// </summary>
        public string stock_num { get; set; }

        public string price { get; set; }
        public string settlement_price { get; set; }

        /// <summary>
        /// outer_sku_id is a separate property from out_sku_id. Both are sent, each under its own
        /// key.
        /// </summary>
        public string outer_sku_id { get; set; }
        public string code { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/sku/addAll";
        }

        public string GetMethod()
        {
            return "sku.addAll";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            dic.Add("product_id", product_id);
            dic.Add("out_sku_id", out_sku_id);
            dic.Add("outer_sku_id", outer_sku_id);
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
