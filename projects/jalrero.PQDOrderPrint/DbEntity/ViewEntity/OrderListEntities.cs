// The order list's view entities (its query conditions, the grid's columns with the page of orders, an order with its goods, the high
// search's conditions) and a ship result: the Pinquduo tool's own copies of the Kuaishou tool's (no part of this tool holds them), with
// the members this tool's list, presenter and daos use.
using System;
using System.Collections.Generic;

namespace jalrero.PQDOrderPrint.DbEntity.ViewEntity
{
    //订单列表查询条件
    public class OrderListSearchConditionEntity
    {
        public int shopId { get; set; }
        public int orderState { get; set; }
        public int printState { get; set; }
        public string keyWord { get; set; }
        public int orderTimeValue { get; set; }
        public int sortingStyle { get; set; }
        public int pageNum { get; set; }
        public int unite { get; set; }
        public string combinationSort { get; set; }
        public string printTime { get; set; }
        public string printIndex { get; set; }
    }

    //订单列表的列与数据
    public class OrderGridColumnAndDataEntity
    {
        public IList<Bill_gridColumn> billGridColumnList { get; set; }
        public IList<Bill_column> billColumnList { get; set; }
        public IList<Bill_order> billOrderList { get; set; }
    }

    //订单与其商品
    public class OrderAndProductDetailEntity
    {
        public Bill_order billOrder;
        public IList<Bill_orderProduct> billOrderProductList;
    }

    //高级查询条件（-1、null 为不限）
    public class OrderListHighSearchConditionEntity
    {
        public int shopId { get; set; }
        public int orderState { get; set; }
        public int expressPrintState { get; set; }
        public int sendPrintState { get; set; }
        public int billOfLoading { get; set; }
        public int orderTimeState { get; set; }
        public DateTime orderStartTime { get; set; }
        public int payTimeState { get; set; }
        public DateTime payStartTime { get; set; }
        public int sendtTimeState { get; set; }
        public DateTime sendStartTime { get; set; }
        public string orderCode { get; set; }
        public string receiverName { get; set; }
        public string receiverPhone { get; set; }
        public string productName { get; set; }
        public string logisticsNo { get; set; }
        public string sellerRemark { get; set; }
    }
}

namespace jalrero.PQDOrderPrint.DbEntity
{
    //发货结果
    public class SendItemStateEntity
    {
        public int orderId { get; set; }
        public bool Success { get; set; }
        public string Errors { get; set; }
    }
}
