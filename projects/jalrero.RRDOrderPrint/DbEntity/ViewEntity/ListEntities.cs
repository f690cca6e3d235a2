// The order list's view entities that the list dao (part 107, OrderListDao) fills and reads: OrderGridColumnAndDataEntity, OrderAndProductDetailEntity
// and OrderListHighSearchConditionEntity; no part of this tool holds them, written after the Kuaishou tool's copies with the members the dao uses.
using System;
using System.Collections.Generic;

namespace jalrero.RRDOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 订单列表：列信息和订单数据
    /// </summary>
    public class OrderGridColumnAndDataEntity
    {
        public IList<Bill_gridColumn> billGridColumnList { get; set; }

        public IList<Bill_column> billColumnList { get; set; }

        public IList<Bill_order> billOrderList { get; set; }
    }

    /// <summary>
    /// 订单及其商品
    /// </summary>
    public class OrderAndProductDetailEntity
    {
        public Bill_order billOrder;

        public IList<Bill_orderProduct> billOrderProductList;
    }

    /// <summary>
    /// 高级查询条件：int 条件 -1 为不限，string 条件 null 为不限
    /// </summary>
    public class OrderListHighSearchConditionEntity
    {
        public string addressProvince;
        public string addressCity;
        public string addressDistrict;

        public int shopId { get; set; }
        public int orderState { get; set; }
        public int expressPrintState { get; set; }
        public int sendPrintState { get; set; }
        public int billOfLoading { get; set; }
        public int orderTimeState { get; set; }
        public DateTime orderStartTime { get; set; }
        public DateTime orderEndTime { get; set; }
        public int payTimeState { get; set; }
        public DateTime payStartTime { get; set; }
        public DateTime payEndTime { get; set; }
        public int printTimeState { get; set; }
        public DateTime printStartTime { get; set; }
        public DateTime printEndTime { get; set; }
        public int sendtTimeState { get; set; }
        public DateTime sendStartTime { get; set; }
        public DateTime sendEndTime { get; set; }
        public string orderCode { get; set; }
        public string logisticsNo { get; set; }
        public string productName { get; set; }
        public string productCode { get; set; }
        public string receiverName { get; set; }
        public string receiverPhone { get; set; }
        public string receiverAddress { get; set; }
        public string buyerMessage { get; set; }
        public string sellerRemark { get; set; }
        public string Province { get; set; }
    }
}
