// IBatchSendItemDao: the dao interface that BatchSendItemService (part 138) takes, with the members it calls (no part holds it, nor its implementer).
using System.Collections.Generic;
using jalrero.SelveFenOrderPrint.DbEntity;

namespace jalrero.SelveFenOrderPrint.IDao
{
    public interface IBatchSendItemDao
    {
        IList<Bill_order> GetBillOrder(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void UpdateOrder(Bill_order order);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
    }
}
