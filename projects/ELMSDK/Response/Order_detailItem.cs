/*
 * One order line as read from JSON: SKU and order identifiers, a name, price and fee texts, a
 * quantity, a gift flag, attribute ids and a weight, plus feature and subsidy objects.
 */
using System;
using System.Collections.Generic;
using ELMSDK.Common;
using Newtonsoft.Json;

namespace ELMSDK.Response
{
    public class Order_detailItem
    {
        /// <summary>
        /// JsonProperty sets each JSON name except for product_features and product_subsidy, which
        /// bind by property name.
        /// </summary>
        [JsonProperty("sku_id")]
        public string SkuId { get; set; }

        [JsonProperty("sub_biz_order_id")]
        public string SubBizOrderId { get; set; }

        [JsonProperty("upc")]
        public string Upc { get; set; }

        [JsonProperty("custom_sku_id")]
        public string CustomSkuId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Prices and fees are kept as strings, exactly as the JSON gives them, and no number
        /// parsing happens here.
        /// </summary>
        [JsonProperty("product_price")]
        public string ProductPrice { get; set; }

        /// <summary>
        /// Number is an int, so a missing value reads as 0; the same holds for the gift flag and
        /// the weight.
        /// </summary>
        [JsonProperty("number")]
        public int Number { get; set; }

        [JsonProperty("product_fee")]
        public string ProductFee { get; set; }
        
        /// <summary>
        /// 是否赠品，1-是，0-否
        /// </summary>
        [JsonProperty("is_free_gift")]
        public int IsFreeGift { get; set; }

        /// <summary>
        /// 多属性ID
        /// </summary>
        [JsonProperty("gm_ids")]
        public List<String> GmIds { get; set; }
        /// <summary>
        /// 总重量,单位克
        /// </summary>
        [JsonProperty("total_weight")]
        public int TotalWeight { get; set; }

        /// <summary>
        /// 商品属性
        /// </summary>
        public List<Product_featuresItem> product_features { get; set; }
        /// <summary>
        /// 商品补贴
        /// </summary>
        public Product_subsidy product_subsidy { get; set; }
    }
}
