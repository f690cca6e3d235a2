// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BeltaRel.Request;
using BeltaRel.Response.Delivery;
using BeltaRel.response.delivery;

namespace BeltaRel.Request.Delivery
{
    /// <summary>
    /// 360buy.delivery.logistics.get 接口的请求
    /// </summary>
    public class DeliveryLogisticsGetRequest : JdRequestBase<DeliveryLogisticsGetResponse>
    {
        public override string ApiName
        {
            get { return "360buy.delivery.logistics.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.etms.trace.get 接口的请求
    /// </summary>
    public class EtmsTraceGetRequest : JdRequestBase<EtmsTraceGetResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.etms.trace.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.etms.waybill.send 接口的请求
    /// </summary>
    public class EtmsWaybillSendRequest : JdRequestBase<EtmsWaybillSendResponse>
    {
        public string DeliveryId { get; set; }

        public string SalePlat { get; set; }

        public string CustomerCode { get; set; }

        public string OrderId { get; set; }

        public string ThrOrderId { get; set; }

        public string SenderName { get; set; }

        public string SenderAddress { get; set; }

        public string SenderTel { get; set; }

        public string SenderMobile { get; set; }

        public string ReceiveName { get; set; }

        public string ReceiveAddress { get; set; }

        public string ReceiveTel { get; set; }

        public string ReceiveMobile { get; set; }

        public int PackageCount { get; set; }

        public double Weight { get; set; }

        public double Vloumn { get; set; }

        public int CollectionValue { get; set; }

        public double CollectionMoney { get; set; }

        public string Goods { get; set; }

        public int GoodsCount { get; set; }

        public int PromiseTimeType { get; set; }

        public override string ApiName
        {
            get { return "jingdong.etms.waybill.send"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("deliveryId", this.DeliveryId);
            paramters.Add("salePlat", this.SalePlat);
            paramters.Add("customerCode", this.CustomerCode);
            paramters.Add("orderId", this.OrderId);
            paramters.Add("thrOrderId", this.ThrOrderId);
            paramters.Add("senderName", this.SenderName);
            paramters.Add("senderAddress", this.SenderAddress);
            paramters.Add("senderTel", this.SenderTel);
            paramters.Add("senderMobile", this.SenderMobile);
            paramters.Add("receiveName", this.ReceiveName);
            paramters.Add("receiveAddress", this.ReceiveAddress);
            paramters.Add("receiveTel", this.ReceiveTel);
            paramters.Add("receiveMobile", this.ReceiveMobile);
            paramters.Add("packageCount", this.PackageCount);
            paramters.Add("weight", this.Weight);
            paramters.Add("vloumn", this.Vloumn);
            paramters.Add("collectionValue", this.CollectionValue);
            paramters.Add("collectionMoney", this.CollectionMoney);
            paramters.Add("goods", this.Goods);
            paramters.Add("goodsCount", this.GoodsCount);
            paramters.Add("promiseTimeType", this.PromiseTimeType);
        }
    }

    /// <summary>
    /// jingdong.etms.waybillcode.get 接口的请求
    /// </summary>
    public class EtmsWaybillcodeGetRequest : JdRequestBase<EtmsWaybillcodeGetResponse>
    {
        public string PreNum { get; set; }

        public string CustomerCode { get; set; }

        public override string ApiName
        {
            get { return "jingdong.etms.waybillcode.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("preNum", this.PreNum);
            paramters.Add("customerCode", this.CustomerCode);
        }
    }
}

namespace BeltaRel.Response.Delivery
{
    /// <summary>
    /// DeliveryLogisticsGetResponse 接口的响应
    /// </summary>
    public class DeliveryLogisticsGetResponse : JdResponse
    {
    }

    /// <summary>
    /// EtmsTraceGetResponse 接口的响应
    /// </summary>
    public class EtmsTraceGetResponse : JdResponse
    {
    }

    /// <summary>
    /// EtmsWaybillSendResponse 接口的响应
    /// </summary>
    public class EtmsWaybillSendResponse : JdResponse
    {
        [JsonProperty("resultInfo")]
        public BeltaRel.Domain.Delivery.OrderInfoJosService.SendResultInfoDTO ResultInfo { get; set; }
    }

    /// <summary>
    /// EtmsWaybillcodeGetResponse 接口的响应
    /// </summary>
    public class EtmsWaybillcodeGetResponse : JdResponse
    {
        [JsonProperty("resultInfo")]
        public WaybillcodeResultInfo ResultInfo { get; set; }
    }
}

namespace BeltaRel.request.delivery
{
    /// <summary>
    /// jingdong.ldop.delivery.provider.cancelWayBill 接口的请求
    /// </summary>
    public class DeliveryProviderCancelWayBillRequest : JdRequestBase<DeliveryProviderCancelWayBillResponse>
    {
        public string WaybillCode { get; set; }

        public string CustomerCode { get; set; }

        public string Source { get; set; }

        public string CancelReason { get; set; }

        public string OperatorName { get; set; }

        public override string ApiName
        {
            get { return "jingdong.ldop.delivery.provider.cancelWayBill"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("waybillCode", this.WaybillCode);
            paramters.Add("customerCode", this.CustomerCode);
            paramters.Add("source", this.Source);
            paramters.Add("cancelReason", this.CancelReason);
            paramters.Add("operatorName", this.OperatorName);
        }
    }

    /// <summary>
    /// jingdong.etms.range.check 接口的请求
    /// </summary>
    public class EtmsRangeCheckRequest : JdRequestBase<EtmsRangeCheckResponse>
    {
        public string SalePlat { get; set; }

        public string CustomerCode { get; set; }

        public string OrderId { get; set; }

        public string GoodsType { get; set; }

        public string ReceiveAddress { get; set; }

        public string SenderProvinceId { get; set; }

        public string SenderCityId { get; set; }

        public DateTime SendTime { get; set; }

        public string PromiseTimeType { get; set; }

        public override string ApiName
        {
            get { return "jingdong.etms.range.check"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("salePlat", this.SalePlat);
            paramters.Add("customerCode", this.CustomerCode);
            paramters.Add("orderId", this.OrderId);
            paramters.Add("goodsType", this.GoodsType);
            paramters.Add("receiveAddress", this.ReceiveAddress);
            paramters.Add("senderProvinceId", this.SenderProvinceId);
            paramters.Add("senderCityId", this.SenderCityId);
            paramters.Add("sendTime", this.SendTime.ToString("yyyy-MM-dd HH:mm:ss"));
            paramters.Add("promiseTimeType", this.PromiseTimeType);
        }
    }
}

namespace BeltaRel.response.delivery
{
    /// <summary>
    /// DeliveryProviderCancelWayBillResponse 接口的响应
    /// </summary>
    public class DeliveryProviderCancelWayBillResponse : JdResponse
    {
        [JsonProperty("responseDTO")]
        public BeltaRel.domain.delivery.DeliveryProviderCancelWayBillDTO responseDTO { get; set; }
    }

    /// <summary>
    /// EtmsRangeCheckResponse 接口的响应
    /// </summary>
    public class EtmsRangeCheckResponse : JdResponse
    {
        [JsonProperty("resultInfo")]
        public RangeCheckResultInfo ResultInfo { get; set; }
    }
}

namespace BeltaRel.Response.Delivery
{
    /// <summary>
    /// 取运单号的结果：状态、说明与运单号列表
    /// </summary>
    public class WaybillcodeResultInfo : JdObject
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("deliveryIdList")]
        public List<string> DeliveryIdList { get; set; }
    }
}

namespace BeltaRel.response.delivery
{
    /// <summary>
    /// 配送范围校验的结果：状态、站点、路区、分拣中心与时效
    /// </summary>
    public class RangeCheckResultInfo : JdObject
    {
        [JsonProperty("rcode")]
        public string Rcode { get; set; }

        [JsonProperty("rmessage")]
        public string Rmessage { get; set; }

        [JsonProperty("siteName")]
        public string SiteName { get; set; }

        [JsonProperty("road")]
        public string Road { get; set; }

        [JsonProperty("originalCrossCode")]
        public string OriginalCrossCode { get; set; }

        [JsonProperty("originalTabletrolleyCode")]
        public string OriginalTabletrolleyCode { get; set; }

        [JsonProperty("destinationCrossCode")]
        public string DestinationCrossCode { get; set; }

        [JsonProperty("destinationTabletrolleyCode")]
        public string DestinationTabletrolleyCode { get; set; }

        [JsonProperty("sourcetSortCenterName")]
        public string SourcetSortCenterName { get; set; }

        [JsonProperty("targetSortCenterName")]
        public string TargetSortCenterName { get; set; }

        [JsonProperty("promiseTimeType")]
        public int PromiseTimeType { get; set; }

        [JsonProperty("transType")]
        public int TransType { get; set; }

        [JsonProperty("expressOperationMode")]
        public string ExpressOperationMode { get; set; }
    }
}

namespace BeltaRel.Domain.Delivery.OrderInfoJosService
{
    /// <summary>
    /// 运单下发的结果：状态与说明
    /// </summary>
    public class SendResultInfoDTO : JdObject
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
