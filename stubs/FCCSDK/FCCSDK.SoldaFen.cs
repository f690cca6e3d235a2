// The FCCSDK members that the FCC order tool (jalrero.SoldaFen) calls: the order query's conditions and its orders and goods, the ship's order,
// courier and waybill number, written from its callers.
using System;
using System.Collections.Generic;

namespace FCCSDK
{
    /// <summary>OrderGetRequest：按订单号、时间段、发货状态分页取订单</summary>
    public partial class OrderGetRequest
    {
        /// <summary>订单号</summary>
        public string Order_sn { get; set; }

        /// <summary>开始时间</summary>
        public DateTime? Starttime { get; set; }

        /// <summary>结束时间</summary>
        public DateTime? Endtime { get; set; }

        /// <summary>发货状态</summary>
        public string Deliver { get; set; }

        /// <summary>页码</summary>
        public int Page { get; set; }

        /// <summary>每页条数</summary>
        public int PageNum { get; set; }
    }

    /// <summary>SendGoodRequest：一张订单的发货信息（订单号、快递公司、运单号）</summary>
    public partial class SendGoodRequest
    {
        /// <summary>订单号</summary>
        public string Order_sn { get; set; }

        /// <summary>快递公司名称</summary>
        public string Express_name { get; set; }

        /// <summary>运单号</summary>
        public string Express_no { get; set; }
    }

    /// <summary>OrderGetResponse：订单列表和总数</summary>
    public partial class OrderGetResponse
    {
        /// <summary>订单列表</summary>
        public IList<Order> OrderList { get; set; }

        /// <summary>总数</summary>
        public string TotalNum { get; set; }
    }

    /// <summary>订单</summary>
    public class Order
    {
        public string SN { get; set; }
        public string OrderState { get; set; }
        public string CreateTime { get; set; }
        public string Consignee { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string District { get; set; }
        public string Street { get; set; }
        public string Tel { get; set; }
        public string UserPhone { get; set; }
        public string UserNickName { get; set; }
        public string UserRemark { get; set; }
        public string CourierNumber { get; set; }
        public string ShippingType { get; set; }
        public string ShippingFee { get; set; }
        public string GoodsAmount { get; set; }
        public IList<Good> GoodsList { get; set; }
    }

    /// <summary>订单商品</summary>
    public class Good
    {
        public string SN { get; set; }
        public string Name { get; set; }
        public string Price { get; set; }
        public string Count { get; set; }
        public string SalesPropertys { get; set; }
        public string ImageUrl { get; set; }
        public string Url { get; set; }
    }
}
