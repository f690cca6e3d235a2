// IBatchSendItemDao: written from its implementer BatchSendItemDao (beside it), the members it holds.
using System.Collections.Generic;
using System.Text;
using System;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;

namespace jalrero.YZOrderPrint.IDao
{
    public interface IBatchSendItemDao
    {
        IList<Bill_order> GetBillOrder(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void UpdateOrder(Bill_order order);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        Dictionary<int, Bill_deliveryAddress> GetDeliveryInfoById();
        Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId);
    }
}

