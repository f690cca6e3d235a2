// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BeltaRel.Request;
using BeltaRel.response.alpha;

namespace BeltaRel.request.alpha
{
    /// <summary>
    /// jingdong.ldop.alpha.provider.query 接口的请求
    /// </summary>
    public class ProviderQueryRequest : JdRequestBase<ProviderQueryResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.ldop.alpha.provider.query"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.ldop.alpha.vendor.bigshot.query 接口的请求
    /// </summary>
    public class VendorBigshotQueryRequest : JdRequestBase<VendorBigshotQueryResponse>
    {
        public int ProviderId { get; set; }

        public string WaybillCode { get; set; }

        public override string ApiName
        {
            get { return "jingdong.ldop.alpha.vendor.bigshot.query"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("providerId", this.ProviderId);
            paramters.Add("waybillCode", this.WaybillCode);
        }
    }

    /// <summary>
    /// jingdong.ldop.alpha.vendor.stock.query 接口的请求
    /// </summary>
    public class VendorStockQueryRequest : JdRequestBase<VendorStockQueryResponse>
    {
        public string VendorCode { get; set; }

        public string ProviderCode { get; set; }

        public string BranchCode { get; set; }

        public override string ApiName
        {
            get { return "jingdong.ldop.alpha.vendor.stock.query"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("vendorCode", this.VendorCode);
            paramters.Add("providerCode", this.ProviderCode);
            paramters.Add("branchCode", this.BranchCode);
        }
    }

    /// <summary>
    /// jingdong.ldop.alpha.waybill.api.unbind 接口的请求
    /// </summary>
    public class WaybillApiUnbindRequest : JdRequestBase<WaybillApiUnbindResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.ldop.alpha.waybill.api.unbind"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.ldop.alpha.waybill.receive 接口的请求
    /// </summary>
    public class WaybillReceiveRequest : JdRequestBase<WaybillReceiveResponse>
    {
        public string Content { get; set; }

        public override string ApiName
        {
            get { return "jingdong.ldop.alpha.waybill.receive"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("content", this.Content);
        }
    }
}

namespace BeltaRel.response.alpha
{
    /// <summary>
    /// ProviderQueryResponse 接口的响应
    /// </summary>
    public class ProviderQueryResponse : JdResponse
    {
    }

    /// <summary>
    /// VendorBigshotQueryResponse 接口的响应
    /// </summary>
    public class VendorBigshotQueryResponse : JdResponse
    {
    }

    /// <summary>
    /// VendorStockQueryResponse 接口的响应
    /// </summary>
    public class VendorStockQueryResponse : JdResponse
    {
    }

    /// <summary>
    /// WaybillApiUnbindResponse 接口的响应
    /// </summary>
    public class WaybillApiUnbindResponse : JdResponse
    {
    }

    /// <summary>
    /// WaybillReceiveResponse 接口的响应
    /// </summary>
    public class WaybillReceiveResponse : JdResponse
    {
    }
}
