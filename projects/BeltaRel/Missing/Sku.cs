// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BeltaRel.Request;
using BeltaRel.Response.Sku;
using BeltaRel.response.sku;

namespace BeltaRel.Request.Sku
{
    /// <summary>
    /// jingdong.order.orderDelete.apply 接口的请求
    /// </summary>
    public class OrderOrderDeleteApplyRequest : JdRequestBase<OrderOrderDeleteApplyResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.order.orderDelete.apply"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.order.orderDelete.cancelApply 接口的请求
    /// </summary>
    public class OrderOrderDeleteCancelApplyRequest : JdRequestBase<OrderOrderDeleteCancelApplyResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.order.orderDelete.cancelApply"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.order.venderRemark.queryByOrderId 接口的请求
    /// </summary>
    public class OrderVenderRemarkQueryByOrderIdRequest : JdRequestBase<OrderVenderRemarkQueryByOrderIdResponse>
    {
        public long OrderId { get; set; }

        public override string ApiName
        {
            get { return "jingdong.order.venderRemark.queryByOrderId"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("order_id", this.OrderId);
        }
    }

    /// <summary>
    /// jingdong.sku.read.searchSkuList 接口的请求
    /// </summary>
    public class SkuReadSearchSkuListRequest : JdRequestBase<SkuReadSearchSkuListResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.sku.read.searchSkuList"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }
}

namespace BeltaRel.request.sku
{
    /// <summary>
    /// jingdong.sku.read.findSkuById 接口的请求
    /// </summary>
    public class SkuReadFindSkuByIdRequest : JdRequestBase<SkuReadFindSkuByIdResponse>
    {
        public string SkuId { get; set; }

        public string Fields { get; set; }

        public override string ApiName
        {
            get { return "jingdong.sku.read.findSkuById"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("skuId", this.SkuId);
            paramters.Add("field", this.Fields);
        }
    }
}

namespace BeltaRel.response.sku
{
    /// <summary>
    /// SkuReadFindSkuByIdResponse 接口的响应
    /// </summary>
    public class SkuReadFindSkuByIdResponse : JdResponse
    {
        [JsonProperty("sku")]
        public SkuData sku { get; set; }
    }

    /// <summary>
    /// 一个 SKU 的销售属性
    /// </summary>
    public class SkuData : JdObject
    {
        [JsonProperty("saleAttrs")]
        public List<SaleAttrsData> SaleAttrs { get; set; }

        [JsonProperty("logo")]
        public string logo { get; set; }
    }

    /// <summary>
    /// 一个销售属性：第几个属性与它的别名
    /// </summary>
    public class SaleAttrsData : JdObject
    {
        [JsonProperty("index")]
        public int Index { get; set; }

        [JsonProperty("attrValueAlias")]
        public List<string> AttrValueAlias { get; set; }
    }
}

namespace BeltaRel.Response.Sku
{
    /// <summary>
    /// OrderOrderDeleteApplyResponse 接口的响应
    /// </summary>
    public class OrderOrderDeleteApplyResponse : JdResponse
    {
    }

    /// <summary>
    /// OrderOrderDeleteCancelApplyResponse 接口的响应
    /// </summary>
    public class OrderOrderDeleteCancelApplyResponse : JdResponse
    {
    }

    /// <summary>
    /// OrderVenderRemarkQueryByOrderIdResponse 接口的响应
    /// </summary>
    public class OrderVenderRemarkQueryByOrderIdResponse : JdResponse
    {
        [JsonProperty("venderRemarkQueryResult")]
        public VenderRemarkQueryResult VenderRemarkQueryResult { get; set; }
    }

    /// <summary>
    /// 商家备注查询结果
    /// </summary>
    public class VenderRemarkQueryResult : JdObject
    {
        [JsonProperty("venderRemark")]
        public VenderRemark VenderRemark { get; set; }
    }

    /// <summary>
    /// 商家备注与旗帜
    /// </summary>
    public class VenderRemark : JdObject
    {
        [JsonProperty("remark")]
        public string Remark { get; set; }

        [JsonProperty("flag")]
        public string Flag { get; set; }
    }
}
