// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BeltaRel.Request;
using BeltaRel.Domain.Sellercat;
using BeltaRel.Response.Sellercat;

namespace BeltaRel.Request.Sellercat
{
    /// <summary>
    /// 360buy.sellercats.get 接口的请求
    /// </summary>
    public class SellerCatsGetRequest : JdRequestBase<SellerCatsGetResponse>
    {
        public override string ApiName
        {
            get { return "360buy.sellercats.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }
}

namespace BeltaRel.Response.Sellercat
{
    /// <summary>
    /// SellerCatsGetResponse 接口的响应
    /// </summary>
    public class SellerCatsGetResponse : JdResponse
    {
        [JsonProperty("shop_cats")]
        public List<ShopCategory> ShopCatList { get; set; }
    }
}

namespace BeltaRel.Domain.Sellercat
{
    /// <summary>
    /// 店内分类
    /// </summary>
    public class ShopCategory : JdObject
    {
        [JsonProperty("cid")]
        public long? Cid { get; set; }

        [JsonProperty("parent_id")]
        public long? ParentId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
