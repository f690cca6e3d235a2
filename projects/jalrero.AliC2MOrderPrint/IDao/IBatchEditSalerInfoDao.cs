// IBatchEditSalerInfoDao: no part of this tool holds it; written after the Taobao order tool's IBatchEditSalerInfoDao (projects/jalrero.OrderPrint/IDao/IBatchEditSalerInfoDao.cs), in this tool's namespace.
// IBatchEditSalerInfoDao: the dao interface of BatchEditSalerInfoDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IBatchEditSalerInfoDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCodeId);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        Bill_deliveryAddress GetBillDeliveryAddress(int addressId);
    }
}
