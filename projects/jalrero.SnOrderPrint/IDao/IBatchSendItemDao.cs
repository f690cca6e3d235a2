// IBatchSendItemDao: the interface of BatchSendItemDao (projects/jalrero.SnOrderPrint/Dao/BatchSendItemDao.cs), written from that implementer; no part holds it.
using Open.Paipai.Util;
using System.Collections.Generic;
using System.Text;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.IDao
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
