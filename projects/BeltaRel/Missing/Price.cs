// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BeltaRel.Request;
using BeltaRel.Response.Price;

namespace BeltaRel.Request.Price
{
    /// <summary>
    /// jingdong.ware.price.get 接口的请求
    /// </summary>
    public class WarePriceGetRequest : JdRequestBase<WarePriceGetResponse>
    {
        public string SkuId { get; set; }

        public override string ApiName
        {
            get { return "jingdong.ware.price.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("sku_id", this.SkuId);
        }
    }
}

namespace BeltaRel.Response.Price
{
    /// <summary>
    /// WarePriceGetResponse 接口的响应
    /// </summary>
    public class WarePriceGetResponse : JdResponse
    {
        [JsonProperty("price_changes")]
        public List<PriceChange> PriceChanges { get; set; }
    }

    /// <summary>
    /// SKU的价格
    /// </summary>
    public class PriceChange
    {
        [JsonProperty("sku_id")]
        public string SkuId { get; set; }

        [JsonProperty("price")]
        public string Price { get; set; }
    }
}
