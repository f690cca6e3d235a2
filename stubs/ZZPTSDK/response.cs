// Stand-in for the self-hosted shop platform client SDK (ZZPTSDK): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace ZZPTSDK.response
{
    /// <summary>卖家登录结果</summary>
    public class LoginResponse : ZZPTSDK.BaseResponse
    {
        /// <summary>登录成功时的卖家信息</summary>
        public Seller Seller { get; set; }
    }

    /// <summary>卖家信息</summary>
    public class Seller
    {
        /// <summary>卖家编号</summary>
        public string sellerId { get; set; }
    }

    /// <summary>OrderGetResponse</summary>
    public class OrderGetResponse : ZZPTSDK.BaseResponse
    {
        public ZZPTSDK.Object.Order.Order Order { get; set; }
    }

    /// <summary>OrderLogisticsShipResponse</summary>
    public class OrderLogisticsShipResponse : ZZPTSDK.BaseResponse
    {
    }

    /// <summary>OrdersGetResponse</summary>
    public class OrdersGetResponse : ZZPTSDK.BaseResponse
    {
        public List<ZZPTSDK.Object.Order.Order> OrderList { get; set; }

        public int TotalNum { get; set; }
    }

    /// <summary>UserInfoResponse</summary>
    public class UserInfoResponse : ZZPTSDK.BaseResponse
    {
        /// <summary>入驻状态（大于 1 的才列出，2 为只允许 MbrName 保存）</summary>
        public int Status { get; set; }

        /// <summary>收费方式（1 免费，2 收费）</summary>
        public int PayType { get; set; }

        /// <summary>平台名称</summary>
        public string PlatName { get; set; }

        /// <summary>平台图标地址</summary>
        public string PlatLogo { get; set; }

        /// <summary>平台网址</summary>
        public string PlatSite { get; set; }

        /// <summary>平台 AppKey（加密保存）</summary>
        public string AppKey { get; set; }

        /// <summary>平台接口地址</summary>
        public string ApiDomain { get; set; }

        /// <summary>订购服务编号</summary>
        public long ServiceId { get; set; }

        /// <summary>订购服务代码</summary>
        public string ServiceCode { get; set; }

        /// <summary>会员名</summary>
        public string MbrName { get; set; }
    }

    /// <summary>UserInfosGetResponse</summary>
    public class UserInfosGetResponse : ZZPTSDK.BaseResponse
    {
        /// <summary>入驻平台列表</summary>
        public List<UserInfoResponse> responseList { get; set; }
    }
}

namespace ZZPTSDK.Object.Order
{
    /// <summary>订单：其字段为本程序的订单保存所读（Dao DownLoadOrderDetailDao）</summary>
    public class Order
    {
        public string Sn { get; set; }

        /// <summary>发货状态：0 未发货，1 已发货</summary>
        public int Deliver { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime? PayTime { get; set; }

        /// <summary>实付金额（元）</summary>
        public decimal Amount { get; set; }

        public decimal ShipFee { get; set; }

        public string BuyerName { get; set; }

        public string ReceiverName { get; set; }

        public string ReceiverMobile { get; set; }

        public string Province { get; set; }

        public string City { get; set; }

        public string District { get; set; }

        public string Address { get; set; }

        public string Memo { get; set; }

        public string SellerMemo { get; set; }

        public List<OrderItem> Items { get; set; }
    }

    public class OrderItem
    {
        public string GoodsId { get; set; }

        public string GoodsName { get; set; }

        public string SkuName { get; set; }

        public int Num { get; set; }

        public decimal Price { get; set; }

        public string OuterId { get; set; }
    }
}
