// Stand-in for the Renrendian (RRD) open-platform client SDK (Rrd.Api): the order objects and the order requests' and answers' members that the Renrendian order tool (parts 107, 183) uses; written from its callers.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Rrd.Api.Object.Order
{
    /// <summary>订单（weiba.wxrrd.trade.detail / trade.lists 的 order）</summary>
    public class Order
    {
        public string Order_Sn { get; set; }
        /// <summary>订单状态：10-13 已取消，20 待审核，30/32 待发货，40 已发货，50 交易成功</summary>
        public string Status { get; set; }
        public string Amount { get; set; }
        public string Created_At { get; set; }
        public string Pay_At { get; set; }
        public string Shipments_At { get; set; }
        public string Shipment_Fee { get; set; }
        [JsonProperty("nickname")]
        public string NickName { get; set; }
        public string Remarks { get; set; }
        public string Memo { get; set; }
        [JsonProperty("parent_order_ump")]
        public string ParentOrderUmp { get; set; }
        [JsonProperty("order_goods")]
        public IList<OrderGoods> OrderGoods { get; set; }
        [JsonProperty("order_package")]
        public IList<OrderPackage> OrderPackage { get; set; }
        /// <summary>售后：按售后单分组的商品</summary>
        [JsonProperty("order_refund")]
        public IList<IList<OrderRefund>> OrderRefund { get; set; }
        [JsonProperty("order_consigner_addr")]
        public OrderConsignerAddr OrderConsignerAddr { get; set; }
    }

    /// <summary>订单商品</summary>
    public class OrderGoods
    {
        public string Goods_Id { get; set; }
        public string Goods_Name { get; set; }
        public string Goods_Img { get; set; }
        public string Product_Sn { get; set; }
        public string Props { get; set; }
        public string Price { get; set; }
        public string Quantity { get; set; }
        /// <summary>售后状态：10/11/20/30 申请中，21 拒绝，31 待处理，40 已退款，41 关闭</summary>
        public string Refund_Status { get; set; }
        public string Shorttitle { get; set; }
    }

    /// <summary>包裹里的商品</summary>
    public class OrderChild : OrderGoods
    {
    }

    /// <summary>售后单里的商品</summary>
    public class OrderRefund : OrderGoods
    {
    }

    /// <summary>包裹：物流公司、单号和其中的商品</summary>
    public class OrderPackage
    {
        public string Logis_Name { get; set; }
        public string Logis_No { get; set; }
        [JsonProperty("collect_fields")]
        public IList<OrderChild> CollectFields { get; set; }
    }

    /// <summary>收货地址（自提订单为自提门店）</summary>
    public class OrderConsignerAddr
    {
        public string Consignee { get; set; }
        public string Mobile { get; set; }
        [JsonProperty("zipcode")]
        public string ZipCode { get; set; }
        public string Province_Name { get; set; }
        public string City_Name { get; set; }
        public string District_Name { get; set; }
        public string Address { get; set; }
        public SelffetchStore Selffetch_Store { get; set; }
    }

    /// <summary>自提门店</summary>
    public class SelffetchStore
    {
        public string Contacts { get; set; }
        public string Mobile { get; set; }
        public string Province_Name { get; set; }
        public string City_Name { get; set; }
        public string District_Name { get; set; }
        public string Address { get; set; }
    }
}

namespace Rrd.Api.Request
{
    public partial class WeibaWxrrdTradeDetailRequest
    {
        public string Order_Sn { get; set; }
    }

    public partial class WeibaWxrrdTradeListsRequest
    {
        /// <summary>状态：all 或一个状态名</summary>
        public string Type { get; set; }
        public string Created_At_Start { get; set; }
        public string Created_At_End { get; set; }
        public string Updated_At_Start { get; set; }
        public string Updated_At_End { get; set; }
        public int Offset { get; set; }
        public int Limit { get; set; }
    }
}

namespace Rrd.Api.Response
{
    public partial class WeibaWxrrdTradeDetailResponse
    {
        [JsonProperty("data")]
        public Rrd.Api.Object.Order.Order Order { get; set; }
    }

    public partial class WeibaWxrrdTradeListsResponse
    {
        [JsonProperty("data")]
        public IList<Rrd.Api.Object.Order.Order> OrderList { get; set; }
        /// <summary>符合条件的订单总数</summary>
        public string Count { get; set; }
    }
}
