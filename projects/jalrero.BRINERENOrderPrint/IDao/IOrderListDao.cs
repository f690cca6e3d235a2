// IOrderListDao: the order list's dao (OrderListDao), written from the order list service that calls it (no part of this tool holds either).
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.DbEntity.ViewEntity;

namespace jalrero.BRINERENOrderPrint.IDao
{
    public interface IOrderListDao
    {
        IList<Bill_order> GetOrderList(OrderListSearchConditionEntity condition);
        int GetOrderCount(OrderListSearchConditionEntity condition);
        Bill_order GetBillOrderById(int orderId);
        IList<Bill_order> GetOrderListByIds(IList<int> orderIds);
        IList<Bill_orderProduct> GetOrderProducts(int orderId);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        void SaveOrder(Bill_order order);
        void DeleteOrder(IList<int> orderIds);
    }
}
