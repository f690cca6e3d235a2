// Stand-in for the Beike youpin open-platform client SDK (BeiKeSDK): the order and order line objects, with the members this program's files read.
using System.Collections.Generic;

namespace BeiKeSDK.Object.Order
{
    /// <summary>订单</summary>
    public class Order
    {
        public string OrderId { get; set; }
        /// <summary>1 等待付款 2 未发货 3 已发货 4 已收货 5 付款后取消</summary>
        public int Status { get; set; }
        public string Payment { get; set; }
        public string ShippingFee { get; set; }
        public string DiscountFee { get; set; }
        public string CreatedTime { get; set; }
        public string PayTime { get; set; }
        public string ShipTime { get; set; }
        public string UserId { get; set; }
        public string Remark { get; set; }
        public string ReceiverName { get; set; }
        public string ReceiverPhone { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
        public string Address { get; set; }
        public IList<OrderItem> OrderItems { get; set; }
    }

    /// <summary>订单商品</summary>
    public class OrderItem
    {
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string SkuCnt { get; set; }
        public string ItemCode { get; set; }
        public string SkuCode { get; set; }
        public string PropValue { get; set; }
        public string SupplyPrice { get; set; }
    }

    /// <summary>订单列表的一页：符合条件的订单总数和本页订单</summary>
    public class OrderPage
    {
        public string Count { get; set; }
        public IList<Order> OrderList { get; set; }
    }
}
