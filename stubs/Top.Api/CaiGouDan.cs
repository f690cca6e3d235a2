// Stand-in for the Taobao open-platform client SDK (Top.Api): the distribution (fenxiao) purchase-order calls of the Tmall purchase order
// tool (jalrero.CaiGouDan), its dealer requisition orders and the distribution products; written from the tool's callers (the members its
// Dao and service read and set; amounts and times are the answer's text, read by the tool with DataConvert). Read from the answers by the
// client's snake_case reading (PurchaseOrders from purchase_orders).
using System;
using System.Collections.Generic;

namespace Top.Api.Request
{
    /// <summary>taobao.fenxiao.orders.get：采购单（分销订单）查询</summary>
    public partial class FenxiaoOrdersGetRequest
    {
        public string Fields { get; set; }
        public long? PageNo { get; set; }
        public long? PageSize { get; set; }
        public long? PurchaseOrderId { get; set; }
        public long? TcOrderId { get; set; }
        public string Status { get; set; }
        public DateTime? StartCreated { get; set; }
        public DateTime? EndCreated { get; set; }
        public string TimeType { get; set; }
    }

    /// <summary>taobao.fenxiao.dealer.requisitionorder.get：经销采购单查询</summary>
    public partial class FenxiaoDealerRequisitionorderGetRequest
    {
        public long? Identity { get; set; }
        public long? PageNo { get; set; }
        public long? PageSize { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public long? OrderStatus { get; set; }
    }

    /// <summary>taobao.fenxiao.dealer.requisitionorder.query：按编号查询经销采购单</summary>
    public partial class FenxiaoDealerRequisitionorderQueryRequest
    {
        public string DealerOrderIds { get; set; }
    }

    /// <summary>taobao.fenxiao.products.get：分销产品</summary>
    public partial class FenxiaoProductsGetRequest
    {
        public string Fields { get; set; }
        public string Pids { get; set; }
    }
}

namespace Top.Api.Response
{
    public partial class FenxiaoOrdersGetResponse
    {
        public List<TopDpOrderDoDomain> PurchaseOrders { get; set; }
        public long TotalResults { get; set; }

        /// <summary>采购单</summary>
        public class TopDpOrderDoDomain
        {
            public long FenxiaoId { get; set; }
            public long Id { get; set; }
            public long TcOrderId { get; set; }
            public string Status { get; set; }
            public string TradeType { get; set; }
            public string PayType { get; set; }
            public string DistributorFrom { get; set; }
            public string DistributorUsername { get; set; }
            public string BuyerNick { get; set; }
            public string AlipayNo { get; set; }
            public string BuyerPayment { get; set; }
            public string DistributorPayment { get; set; }
            public string TotalFee { get; set; }
            public string PostFee { get; set; }
            public string Shipping { get; set; }
            public string LogisticsCompanyName { get; set; }
            public string LogisticsId { get; set; }
            public string SupplierMemo { get; set; }
            public long SupplierFlag { get; set; }
            public string SnapshotUrl { get; set; }
            public List<FeaturesDomain> Features { get; set; }
            public string Created { get; set; }
            public string Modified { get; set; }
            public string PayTime { get; set; }
            public string ConsignTime { get; set; }
            public string EndTime { get; set; }
            public ReceiverDomain Receiver { get; set; }
            public List<OrderMessagesDomain> OrderMessages { get; set; }
            public List<SubOrderDetailDomain> SubPurchaseOrders { get; set; }
        }

        /// <summary>收货人</summary>
        public class ReceiverDomain
        {
            public string Name { get; set; }
            public string Phone { get; set; }
            public string MobilePhone { get; set; }
            public string State { get; set; }
            public string City { get; set; }
            public string District { get; set; }
            public string Address { get; set; }
            public string Zip { get; set; }
        }

        /// <summary>采购单留言</summary>
        public class OrderMessagesDomain
        {
            public string MessageTitle { get; set; }
            public string MessageContent { get; set; }
            public string MessageTime { get; set; }
            public string PicUrl { get; set; }
        }

        /// <summary>采购单属性</summary>
        public class FeaturesDomain
        {
            public string AttrKey { get; set; }
            public string AttrValue { get; set; }
        }

        /// <summary>采购单子单</summary>
        public class SubOrderDetailDomain
        {
            public long Id { get; set; }
            public long FenxiaoId { get; set; }
            public long TcOrderId { get; set; }
            public long ItemId { get; set; }
            public long SkuId { get; set; }
            public long ScItemId { get; set; }
            public string Status { get; set; }
            public string Order200Status { get; set; }
            public string Title { get; set; }
            public long Num { get; set; }
            public string Price { get; set; }
            public string AuctionPrice { get; set; }
            public string TotalFee { get; set; }
            public string BuyerPayment { get; set; }
            public string BillFee { get; set; }
            public string RefundFee { get; set; }
            public string DiscountFee { get; set; }
            public string TcDiscountFee { get; set; }
            public long TcAdjustFee { get; set; }
            public string TcPreferentialType { get; set; }
            public string PromotionType { get; set; }
            public string ItemOuterId { get; set; }
            public string SkuOuterId { get; set; }
            public string SkuProperties { get; set; }
            public string OldSkuProperties { get; set; }
            public string SnapshotUrl { get; set; }
        }
    }

    public partial class FenxiaoDealerRequisitionorderGetResponse
    {
        public List<Top.Api.Domain.DealerOrder> DealerOrders { get; set; }
        public long TotalResults { get; set; }
    }

    public partial class FenxiaoDealerRequisitionorderQueryResponse
    {
        public List<Top.Api.Domain.DealerOrder> DealerOrders { get; set; }
    }

    public partial class FenxiaoProductsGetResponse
    {
        public List<FenxiaoProductDomain> Products { get; set; }

        /// <summary>分销产品</summary>
        public class FenxiaoProductDomain
        {
            public long Pid { get; set; }
            public string Pictures { get; set; }
        }
    }
}

namespace Top.Api.Domain
{
    /// <summary>经销采购单</summary>
    public class DealerOrder
    {
        public long DealerOrderId { get; set; }
        public string ApplierNick { get; set; }
        public string OrderStatus { get; set; }
        public string PayType { get; set; }
        public string AlipayNo { get; set; }
        public string TotalPrice { get; set; }
        public string LogisticsFee { get; set; }
        public string LogisticsType { get; set; }
        public string SupplierMemo { get; set; }
        public long SupplierMemoFlag { get; set; }
        public string PayTime { get; set; }
        public string ModifiedTime { get; set; }
        public Top.Api.Response.FenxiaoOrdersGetResponse.ReceiverDomain Receiver { get; set; }
        public List<DealerOrderDetail> DealerOrderDetails { get; set; }
    }

    /// <summary>经销采购单明细</summary>
    public class DealerOrderDetail
    {
        public long DealerDetailId { get; set; }
        public long DealerOrderId { get; set; }
        public long ProductId { get; set; }
        public string ProductTitle { get; set; }
        public long SkuId { get; set; }
        public string SkuNumber { get; set; }
        public string SkuSpec { get; set; }
        public long Quantity { get; set; }
        public string OriginalPrice { get; set; }
        public string FinalPrice { get; set; }
        public string PriceCount { get; set; }
        public string SnapshotUrl { get; set; }
    }
}
