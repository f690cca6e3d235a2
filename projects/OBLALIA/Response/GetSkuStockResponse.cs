/*
 * Maps the SKU stock reply: goods_sku_stock_get_response holds a list of entries, each with
 * quantity, SKU ID and outer ID, all read as strings.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    public class GetSkuStockResponse : PDDResponse
    {
        /// <summary>
        /// 响应体
        /// </summary>
        [JsonProperty("goods_sku_stock_get_response")]
        public GoodsSkuStockGetResponse Response { get; set; }

        /// <summary>
        /// Has no JsonProperty, so Json.NET binds it by name, ignoring case, and leaves it null
        /// when no such key is present.
        /// </summary>
        public string Body { get; set; }
    }

    public class GoodsSkuStockGetResponse
    {
        [JsonProperty("sku_stock_list")]
        public IList<SkuStockList> SkuStockList { get; set; }
    }

    public class SkuStockList
    {
        /// <summary>
        /// 响应库存
        /// </summary>
        [JsonProperty("quantity")]
        public string Quantity { get; set; }

        /// <summary>
        /// 拼多多商家后台SKUID
        /// </summary>
        [JsonProperty("sku_id")]
        public string Sku_Id { get; set; }

        /// <summary>
        /// 商家外部商品编码
        /// </summary>
        [JsonProperty("outer_id")]
        public string Outer_Id { get; set; }
    }
}
