// IBatchEditSalerInfoDao: the interface of BatchEditSalerInfoDao (projects/jalrero.SnOrderPrint/Dao/BatchEditSalerInfoDao.cs), written from that implementer; no part holds it.
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.IDao
{
    public interface IBatchEditSalerInfoDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCodeId);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        Bill_deliveryAddress GetBillDeliveryAddress(int addressId);
    }
}
