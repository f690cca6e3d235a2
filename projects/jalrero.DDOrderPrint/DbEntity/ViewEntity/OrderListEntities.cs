// The order list's view entities (no part of this tool holds them), after the other order tools' copies with the members this tool's list,
// its presenter and dao use: the list's conditions (the boxes above it, 高级查询's fields and 排序's order), the list's columns and orders, one
// order with its products, and a step of a parcel's tracking.
using System;
using System.Collections.Generic;

namespace jalrero.DDOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 订单列表查询条件
    /// </summary>
    public class OrderListSearchConditionEntity
    {
        /// <summary>网店（0为全部）</summary>
        public int shopId { get; set; }

        /// <summary>订单状态框的值（OrderListStateEnum）</summary>
        public int orderState { get; set; }

        /// <summary>打印状态：-1全部，0都未打印，1仅快递单已打印，2仅发货单已打印，3都已打印</summary>
        public int printState { get; set; }

        /// <summary>关键字（订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号，多个订单号或运单号以,分隔）</summary>
        public string keyWord { get; set; }

        /// <summary>下单时间（正数：近n天下单；-1全部）或付款时间（OrderTimeValueGetter）</summary>
        public int orderTimeValue { get; set; }

        /// <summary>快递公司（-1为全部）</summary>
        public int shipCompanyId { get; set; }

        /// <summary>合并：-1全部，1可合并的订单，0不可合并的订单</summary>
        public int unite { get; set; }

        /// <summary>多条件排序（字段 asc/desc，以,分隔；空为按下单时间）</summary>
        public string combinationSort { get; set; }

        /// <summary>高级查询：下单时间的起止（有值时生效）</summary>
        public DateTime? startTime { get; set; }

        public DateTime? endTime { get; set; }

        /// <summary>高级查询：收货人、买家昵称、收货地区（包含）</summary>
        public string receiverName { get; set; }

        public string buyerNick { get; set; }

        public string receiverDistrict { get; set; }
    }

    public class OrderGridColumnAndDataEntity
    {
        public IList<Bill_gridColumn> billGridColumnList { get; set; }

        public IList<Bill_column> billColumnList { get; set; }

        public IList<Bill_order> billOrderList { get; set; }
    }

    public class OrderAndProductDetailEntity
    {
        public Bill_order billOrder;

        public IList<Bill_orderProduct> billOrderProductList;
    }

    /// <summary>
    /// 快递跟踪的一步：时间与说明
    /// </summary>
    public class DeliveryDetails
    {
        public string time { get; set; }

        public string context { get; set; }
    }
}
