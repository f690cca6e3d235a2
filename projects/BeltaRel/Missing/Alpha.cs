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
        [JsonProperty("resultInfo")]
        public VendorBigshotQueryResponseChild ResultInfo { get; set; }
    }

    /// <summary>
    /// VendorStockQueryResponse 接口的响应
    /// </summary>
    public class VendorStockQueryResponse : JdResponse
    {
        [JsonProperty("resultInfo")]
        public VendorStockQueryResponseChild ResultInfo { get; set; }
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
        /// <summary>
        /// The numbers handed out (resultInfo.data.waybillCodeList), none when the call was refused.
        /// </summary>
        [JsonIgnore]
        public List<string> WaybillCodeList
        {
            get
            {
                Newtonsoft.Json.Linq.JToken list = Json == null ? null : Json.SelectToken("resultInfo.data.waybillCodeList");
                return list == null ? null : list.ToObject<List<string>>();
            }
        }
    }
}

namespace BeltaRel.domain.alpha
{
    /// <summary>
    /// A courier of the JD alpha e-waybill service, as the JD order tool's template presenter (ShipTmpAndLogisticNoPresenter.ProviderQuery) lists them.
    /// </summary>
    public class ProviderDTO
    {
    }

    /// <summary>
    /// The merchant's account with a courier in the JD alpha (无界) e-waybill service, as the e-waybill presenter (WjWaybillCodeGetPresenter) fills it from the settings.
    /// </summary>
    public class AlphaAccountInfo
    {
        public int providerId { get; set; }

        public string providerCode { get; set; }

        public string branchCode { get; set; }

        public string vendorCode { get; set; }

        public string vendorName { get; set; }

        public string settlementCode { get; set; }

        public string expressPayMethod { get; set; }

        public string expressType { get; set; }

        public bool isSF { get; set; }

        public string orderCode { get; set; }
    }

    /// <summary>
    /// An address with its contact as the alpha waybill request sends it (fromAddress).
    /// </summary>
    public class AlphaDeliveryDetail
    {
        public string provinceId { get; set; }

        public string provinceName { get; set; }

        public string cityId { get; set; }

        public string cityName { get; set; }

        public string countryId { get; set; }

        public string countryName { get; set; }

        public string address { get; set; }

        public string contact { get; set; }

        public string phone { get; set; }

        public string mobile { get; set; }
    }

    /// <summary>
    /// The receiver's address and contact (toAddress).
    /// </summary>
    public class AlphaReceiverDetail : AlphaDeliveryDetail
    {
    }

    /// <summary>
    /// 大头笔: the routing marks of one waybill (jingdong.ldop.alpha.vendor.bigshot.query).
    /// </summary>
    public class BigShotDTO
    {
        public string WaybillCode { get; set; }

        public string BigShotName { get; set; }

        public string SecondSectionCode { get; set; }

        public string ThirdSectionCode { get; set; }

        public string GatherCenterName { get; set; }

        public string GatherCenterCode { get; set; }

        public string BranchName { get; set; }

        public string BranchCode { get; set; }

        public string FromBranchName { get; set; }

        public string FromCrossCode { get; set; }

        public string FromTabletrolleyCode { get; set; }

        public string ToBranchName { get; set; }

        public string ToCrossCode { get; set; }

        public string ToTabletrolleyCode { get; set; }

        public string Road { get; set; }

        public string OrderSign { get; set; }

        public string PackageNo { get; set; }
    }

    /// <summary>
    /// The numbers left to a merchant at a courier's branch (jingdong.ldop.alpha.vendor.stock.query).
    /// </summary>
    public class WaybillStockDTO
    {
        public string ProviderCode { get; set; }

        public string BranchCode { get; set; }

        public int Amount { get; set; }
    }
}

namespace BeltaRel.response.alpha
{
    using System.Collections.Generic;
    using BeltaRel.domain.alpha;

    /// <summary>
    /// The result of a routing-mark query: 0 answered (data), 1 or -1 refused (statusMessage).
    /// </summary>
    public class VendorBigshotQueryResponseChild
    {
        public int StatusCode { get; set; }

        public string StatusMessage { get; set; }

        [Newtonsoft.Json.JsonProperty("data")]
        public BigShotDTO BigShotDTOList { get; set; }
    }

    /// <summary>
    /// The result of a stock query: 0 answered (data, one entry a branch), 1 or -1 refused.
    /// </summary>
    public class VendorStockQueryResponseChild
    {
        public int StatusCode { get; set; }

        public string StatusMessage { get; set; }

        [Newtonsoft.Json.JsonProperty("data")]
        public List<WaybillStockDTO> WaybillStockDTOList { get; set; }
    }
}
