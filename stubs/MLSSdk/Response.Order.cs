// Stand-in for the Meilishuo open-platform client SDK (MLSSdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MLSSdk.Response.Order
{
    /// <summary>ItemGetResponse</summary>
    public class ItemGetResponse : MResponse
    {
    }

    /// <summary>OrderDeliverResponse：result.data 为 "true" 时发货成功</summary>
    public class OrderDeliverResponse : MResponse
    {
        [JsonProperty("result")]
        public OrderDeliverResult OrderDeliverResult { get; set; }

        /// <summary>较早调用方读的结果：response.info.affect，发货成功为 1（没有 result 时 info 为空）</summary>
        [JsonIgnore]
        public OrderDeliverAnswer Response
        {
            get { return new OrderDeliverAnswer { Info = OrderDeliverResult == null ? null : new OrderDeliverInfo { Affect = OrderDeliverResult.OrderDeliverResultData == "true" ? 1 : 0 } }; }
        }
    }

    public class OrderDeliverAnswer
    {
        public OrderDeliverInfo Info { get; set; }
    }

    public class OrderDeliverInfo
    {
        public int Affect { get; set; }
    }

    public class OrderDeliverResult
    {
        [JsonProperty("data")]
        public string OrderDeliverResultData { get; set; }
    }

    /// <summary>OrderDetailGetResponse：result.data 为订单</summary>
    public class OrderDetailGetResponse : MResponse
    {
        [JsonProperty("result")]
        public OrderDetailResult ResponseData { get; set; }
    }

    public class OrderDetailResult
    {
        [JsonProperty("data")]
        public OpenApiOrderDetailResDtos ResponseData { get; set; }
    }

    /// <summary>OrderListGetResponse：result.data 为本页订单与是否还有下一页</summary>
    public class OrderListGetResponse : MResponse
    {
        [JsonProperty("result")]
        public OrderListResult ResponseResult { get; set; }
    }

    public class OrderListResult
    {
        [JsonProperty("data")]
        public OrderListPage ResponseData { get; set; }
    }

    public class OrderListPage
    {
        [JsonProperty("openApiOrderDetailResDtos")]
        public IList<OpenApiOrderDetailResDtos> OpenApiOrderDetailResDtos { get; set; }

        [JsonProperty("hasNext")]
        public bool HasNext { get; set; }
    }

    /// <summary>ShopGetResponse</summary>
    public class ShopGetResponse : MResponse
    {
    }
}
