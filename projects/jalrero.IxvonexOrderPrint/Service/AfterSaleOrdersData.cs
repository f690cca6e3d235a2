// AfterSaleOrdersData: what OrderListService.GetAfterSaleOrders hands each of its refund-check threads (ThreadExecuteAfterSaleOrders); no part holds it,
// written from those two callers.
using System.Collections.Generic;
using jalrero.IxvonexOrderPrint.DbEntity;

namespace jalrero.IxvonexOrderPrint.Service
{
    public class AfterSaleOrdersData
    {
        /// <summary>本线程要检查的订单</summary>
        public IList<Bill_order> orderList { get; set; }

        /// <summary>是否检查退款</summary>
        public bool isCheckRefund { get; set; }

        /// <summary>调用场景（"Send" 为发货）</summary>
        public string Scenes { get; set; }

        /// <summary>可发货的订单</summary>
        public IList<Bill_order> sendList { get; set; }

        /// <summary>售后订单</summary>
        public IList<Bill_order> billOrderList { get; set; }
    }
}
