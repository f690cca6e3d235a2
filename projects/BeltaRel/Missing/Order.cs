// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BeltaRel.Request;
using BeltaRel.Response.Order;
using BeltaRel.response.order;

namespace BeltaRel.Request.Order
{
    /// <summary>
    /// 360buy.order.fbp.get 接口的请求
    /// </summary>
    public class OrderFbpGetRequest : JdRequestBase<OrderFbpGetResponse>
    {
        public string OrderId { get; set; }

        public string OptionalFields { get; set; }

        public override string ApiName
        {
            get { return "360buy.order.fbp.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("order_id", this.OrderId);
            paramters.Add("optional_fields", this.OptionalFields);
        }
    }

    /// <summary>
    /// 360buy.order.fbp.search 接口的请求
    /// </summary>
    public class OrderFbpSearchRequest : JdRequestBase<OrderFbpSearchResponse>
    {
        public string StartDate { get; set; }

        public string EndDate { get; set; }

        public string Page { get; set; }

        public string PageSize { get; set; }

        public string OptionalFields { get; set; }

        public override string ApiName
        {
            get { return "360buy.order.fbp.search"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("start_date", this.StartDate);
            paramters.Add("end_date", this.EndDate);
            paramters.Add("page", this.Page);
            paramters.Add("page_size", this.PageSize);
            paramters.Add("optional_fields", this.OptionalFields);
        }
    }

    /// <summary>
    /// 360buy.order.get 接口的请求
    /// </summary>
    public class OrderGetRequest : JdRequestBase<OrderGetResponse>
    {
        public string OrderId { get; set; }

        public string OptionalFields { get; set; }

        public override string ApiName
        {
            get { return "360buy.order.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("order_id", this.OrderId);
            paramters.Add("optional_fields", this.OptionalFields);
        }
    }

    /// <summary>
    /// 360buy.order.lbp.outstorage 接口的请求
    /// </summary>
    public class OrderLbpOutstorageRequest : JdRequestBase<OrderLbpOutstorageResponse>
    {
        public string OrderId { get; set; }

        public string LogisticsId { get; set; }

        public string Waybill { get; set; }

        public string PackageNum { get; set; }

        public override string ApiName
        {
            get { return "360buy.order.lbp.outstorage"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("order_id", this.OrderId);
            paramters.Add("logistics_id", this.LogisticsId);
            paramters.Add("waybill", this.Waybill);
            paramters.Add("package_num", this.PackageNum);
        }
    }

    /// <summary>
    /// 360buy.order.lbp.print.data.get 接口的请求
    /// </summary>
    public class OrderLbpPrintDataGetRequest : JdRequestBase<OrderLbpPrintDataGetResponse>
    {
        public override string ApiName
        {
            get { return "360buy.order.lbp.print.data.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// 360buy.order.lbp.waybill.update 接口的请求
    /// </summary>
    public class OrderLbpWaybillUpdateRequest : JdRequestBase<OrderLbpWaybillUpdateResponse>
    {
        public override string ApiName
        {
            get { return "360buy.order.lbp.waybill.update"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.order.orderSplit.commitXml 接口的请求
    /// </summary>
    public class OrderOrderSplitCommitXmlRequest : JdRequestBase<OrderOrderSplitCommitXmlResponse>
    {
        public string param { get; set; }

        public override string ApiName
        {
            get { return "jingdong.order.orderSplit.commitXml"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("param", this.param);
        }
    }

    /// <summary>
    /// 360buy.order.print.data.get 接口的请求
    /// </summary>
    public class OrderPrintDataGetRequest : JdRequestBase<OrderPrintDataGetResponse>
    {
        public string OrderId { get; set; }

        public override string ApiName
        {
            get { return "360buy.order.print.data.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("order_id", this.OrderId);
        }
    }

    /// <summary>
    /// 360buy.order.print 接口的请求
    /// </summary>
    public class OrderPrintRequest : JdRequestBase<OrderPrintResponse>
    {
        public override string ApiName
        {
            get { return "360buy.order.print"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// 360buy.order.search 接口的请求
    /// </summary>
    public class OrderSearchRequest : JdRequestBase<OrderSearchResponse>
    {
        public string StartDate { get; set; }

        public string EndDate { get; set; }

        public string OrderState { get; set; }

        public string Page { get; set; }

        public string PageSize { get; set; }

        public string OptionalFields { get; set; }

        public string DateType { get; set; }

        public override string ApiName
        {
            get { return "360buy.order.search"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("start_date", this.StartDate);
            paramters.Add("end_date", this.EndDate);
            paramters.Add("order_state", this.OrderState);
            paramters.Add("page", this.Page);
            paramters.Add("page_size", this.PageSize);
            paramters.Add("optional_fields", this.OptionalFields);
            paramters.Add("dateType", this.DateType);
        }
    }

    /// <summary>
    /// 360buy.order.shipment 接口的请求
    /// </summary>
    public class OrderShipmentRequest : JdRequestBase<OrderShipmentResponse>
    {
        public string OrderId { get; set; }

        public string LogisticsId { get; set; }

        public string Waybill { get; set; }

        /// <summary>
        /// 包裹数（发货服务记入订单的运单历史）
        /// </summary>
        public string PackageNum { get; set; }

        public override string ApiName
        {
            get { return "360buy.order.shipment"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("order_id", this.OrderId);
            paramters.Add("logistics_id", this.LogisticsId);
            paramters.Add("waybill", this.Waybill);
        }
    }

    /// <summary>
    /// 360buy.order.sop.outstorage 接口的请求
    /// </summary>
    public class OrderSopOutstorageRequest : JdRequestBase<OrderSopOutstorageResponse>
    {
        public string OrderId { get; set; }

        public string LogisticsId { get; set; }

        public string Waybill { get; set; }

        public override string ApiName
        {
            get { return "360buy.order.sop.outstorage"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("order_id", this.OrderId);
            paramters.Add("logistics_id", this.LogisticsId);
            paramters.Add("waybill", this.Waybill);
        }
    }

    /// <summary>
    /// 360buy.order.sop.print.data.get 接口的请求
    /// </summary>
    public class OrderSopPrintDataGetRequest : JdRequestBase<OrderSopPrintDataGetResponse>
    {
        public override string ApiName
        {
            get { return "360buy.order.sop.print.data.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// 360buy.order.sop.waybill.update 接口的请求
    /// </summary>
    public class OrderSopWaybillUpdateRequest : JdRequestBase<OrderSopWaybillUpdateResponse>
    {
        public override string ApiName
        {
            get { return "360buy.order.sop.waybill.update"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// 360buy.order.sopl.outstorage 接口的请求
    /// </summary>
    public class OrderSoplOutstorageRequest : JdRequestBase<OrderSoplOutstorageResponse>
    {
        public string OrderId { get; set; }

        public string LogisticsId { get; set; }

        public string Waybill { get; set; }

        public string PackageNum { get; set; }

        public override string ApiName
        {
            get { return "360buy.order.sopl.outstorage"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("order_id", this.OrderId);
            paramters.Add("logistics_id", this.LogisticsId);
            paramters.Add("waybill", this.Waybill);
            paramters.Add("package_num", this.PackageNum);
        }
    }

    /// <summary>
    /// 360buy.order.sopl.print.data.get 接口的请求
    /// </summary>
    public class OrderSoplPrintDataGetRequest : JdRequestBase<OrderSoplPrintDataGetResponse>
    {
        public override string ApiName
        {
            get { return "360buy.order.sopl.print.data.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// 360buy.order.sopl.waybill.update 接口的请求
    /// </summary>
    public class OrderSoplWaybillUpdateRequest : JdRequestBase<OrderSoplWaybillUpdateResponse>
    {
        public override string ApiName
        {
            get { return "360buy.order.sopl.waybill.update"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// 360buy.order.vender.remark.update 接口的请求
    /// </summary>
    public class OrderVenderRemarkUpdateRequest : JdRequestBase<OrderVenderRemarkUpdateResponse>
    {
        public string OrderId { get; set; }

        public string Remark { get; set; }

        public override string ApiName
        {
            get { return "360buy.order.vender.remark.update"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("order_id", this.OrderId);
            paramters.Add("remark", this.Remark);
        }
    }

    /// <summary>
    /// 360buy.overseas.order.sop.delivery 接口的请求
    /// </summary>
    public class OverseasOrderSopDeliveryRequest : JdRequestBase<OverseasOrderSopDeliveryResponse>
    {
        public string OrderId { get; set; }

        public string LogisticsId { get; set; }

        public string Waybill { get; set; }

        public override string ApiName
        {
            get { return "360buy.overseas.order.sop.delivery"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("order_id", this.OrderId);
            paramters.Add("logistics_id", this.LogisticsId);
            paramters.Add("waybill", this.Waybill);
        }
    }

    /// <summary>
    /// 360buy.overseas.order.sop.outstorage 接口的请求
    /// </summary>
    public class OverseasOrderSopOutstorageRequest : JdRequestBase<OverseasOrderSopOutstorageResponse>
    {
        public override string ApiName
        {
            get { return "360buy.overseas.order.sop.outstorage"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }
}

namespace BeltaRel.Response.Order
{
    /// <summary>
    /// OrderFbpGetResponse 接口的响应
    /// </summary>
    public class OrderFbpGetResponse : JdResponse
    {
        [JsonProperty("order")]
        public BeltaRel.Domain.Order.OrderDetailInfo OrderDetailInfo { get; set; }
    }

    /// <summary>
    /// OrderFbpSearchResponse 接口的响应
    /// </summary>
    public class OrderFbpSearchResponse : JdResponse
    {
        [JsonProperty("order_search")]
        public BeltaRel.Domain.Order.OrderResult OrderResult { get; set; }
    }

    /// <summary>
    /// OrderGetResponse 接口的响应
    /// </summary>
    public class OrderGetResponse : JdResponse
    {
        [JsonProperty("order")]
        public BeltaRel.Domain.Order.OrderDetailInfo OrderDetailInfo { get; set; }
    }

    /// <summary>
    /// OrderLbpOutstorageResponse 接口的响应
    /// </summary>
    public class OrderLbpOutstorageResponse : JdResponse
    {
    }

    /// <summary>
    /// OrderLbpPrintDataGetResponse 接口的响应
    /// </summary>
    public class OrderLbpPrintDataGetResponse : JdResponse
    {
    }

    /// <summary>
    /// OrderLbpWaybillUpdateResponse 接口的响应
    /// </summary>
    public class OrderLbpWaybillUpdateResponse : JdResponse
    {
    }

    /// <summary>
    /// OrderPrintDataGetResponse 接口的响应
    /// </summary>
    public class OrderPrintDataGetResponse : JdResponse
    {
        [JsonProperty("order_print_data_get_result")]
        public BeltaRel.Domain.Order.OrderPrintDataGetResult OrderPrintDataGetResult { get; set; }
        [JsonProperty("apiOrderPrintData")] public BeltaRel.Domain.Order.OrderPrintData ApiOrderPrintData { get; set; }
    }

    /// <summary>
    /// OrderPrintResponse 接口的响应
    /// </summary>
    public class OrderPrintResponse : JdResponse
    {
    }

    /// <summary>
    /// OrderSearchResponse 接口的响应
    /// </summary>
    public class OrderSearchResponse : JdResponse
    {
        [JsonProperty("order_search")]
        public BeltaRel.Domain.Order.OrderResult OrderResult { get; set; }
    }

    /// <summary>
    /// OrderShipmentResponse 接口的响应
    /// </summary>
    public class OrderShipmentResponse : JdResponse
    {
        [JsonProperty("orderShipmentResult")]
        public OrderShipmentResult OrderShipmentResult { get; set; }
    }

    /// <summary>
    /// OrderSopOutstorageResponse 接口的响应
    /// </summary>
    public class OrderSopOutstorageResponse : JdResponse
    {
    }

    /// <summary>
    /// OrderSopPrintDataGetResponse 接口的响应
    /// </summary>
    public class OrderSopPrintDataGetResponse : JdResponse
    {
    }

    /// <summary>
    /// OrderSopWaybillUpdateResponse 接口的响应
    /// </summary>
    public class OrderSopWaybillUpdateResponse : JdResponse
    {
    }

    /// <summary>
    /// OrderSoplOutstorageResponse 接口的响应
    /// </summary>
    public class OrderSoplOutstorageResponse : JdResponse
    {
    }

    /// <summary>
    /// OrderSoplPrintDataGetResponse 接口的响应
    /// </summary>
    public class OrderSoplPrintDataGetResponse : JdResponse
    {
    }

    /// <summary>
    /// OrderSoplWaybillUpdateResponse 接口的响应
    /// </summary>
    public class OrderSoplWaybillUpdateResponse : JdResponse
    {
    }

    /// <summary>
    /// OrderVenderRemarkUpdateResponse 接口的响应
    /// </summary>
    public class OrderVenderRemarkUpdateResponse : JdResponse
    {
    }

    /// <summary>
    /// OverseasOrderSopDeliveryResponse 接口的响应
    /// </summary>
    public class OverseasOrderSopDeliveryResponse : JdResponse
    {
        [JsonProperty("orderShipmentResult")]
        public OrderShipmentResult OrderShipmentResult { get; set; }
    }

    /// <summary>
    /// OverseasOrderSopOutstorageResponse 接口的响应
    /// </summary>
    public class OverseasOrderSopOutstorageResponse : JdResponse
    {
    }
}

namespace BeltaRel.request.order
{
    /// <summary>
    /// jingdong.order.encryptMobileNum 接口的请求
    /// </summary>
    public class OrderEncryptMobileNumRequest : JdRequestBase<OrderEncryptMobileNumResponse>
    {
        public string mobile { get; set; }

        public override string ApiName
        {
            get { return "jingdong.order.encryptMobileNum"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("mobile", this.mobile);
        }
    }

    /// <summary>
    /// jingdong.order.getMobileList 接口的请求
    /// </summary>
    public class OrderGetMobileListRequest : JdRequestBase<OrderGetMobileListResponse>
    {
        public string appName { get; set; }

        public long[] orderId { get; set; }

        public override string ApiName
        {
            get { return "jingdong.order.getMobileList"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("appName", this.appName);
            paramters.Add("orderId", this.orderId);
        }
    }
}

namespace BeltaRel.Response.Order
{
    /// <summary>
    /// 发货的结果：是否成功与中文说明
    /// </summary>
    public class OrderShipmentResult : JdObject
    {
        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("chineseErrCode")]
        public string ChineseErrCode { get; set; }
    }
}
