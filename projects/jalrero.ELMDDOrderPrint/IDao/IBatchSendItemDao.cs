// IBatchSendItemDao: the interface of BatchSendItemDao, written from it and its callers (BatchSendItemService, BatchProductSendItemService; no part holds it).
using System.Collections.Generic;
using jalrero.ELMDDOrderPrint.DbEntity;

namespace jalrero.ELMDDOrderPrint.IDao
{
    public interface IBatchSendItemDao
    {
        IList<Bill_order> GetBillOrder(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void UpdateOrder(Bill_order order);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        IList<Bill_order> GetOrderList(string orderCode);
        IList<Bill_orderProduct> GetOrderProduct(string orderCode);
        string GetLogisticNo(string orderCode);
    }
}
