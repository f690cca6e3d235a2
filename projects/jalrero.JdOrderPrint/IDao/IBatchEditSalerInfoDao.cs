// IBatchEditSalerInfoDao: the interface of BatchEditSalerInfoDao, as the Kuaishou tool's (projects/jalrero.KSOrderPrint/IDao) in this namespace; no part of this tool holds it.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;

namespace jalrero.JdOrderPrint.IDao
{
    public interface IBatchEditSalerInfoDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCodeId);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        Bill_deliveryAddress GetBillDeliveryAddress(int addressId);
    }
}
