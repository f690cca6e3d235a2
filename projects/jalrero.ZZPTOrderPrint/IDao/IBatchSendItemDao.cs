// IBatchSendItemDao: the ship service's order store, written from its caller BatchSendItemService (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.DbEntity;

namespace jalrero.ZZPTOrderPrint.IDao
{
    public interface IBatchSendItemDao
    {
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        IList<Bill_order> GetBillOrder(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void UpdateOrder(Bill_order order);
    }
}
