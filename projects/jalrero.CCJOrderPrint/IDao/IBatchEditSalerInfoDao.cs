// IBatchEditSalerInfoDao.cs: this tool's copy of the Kuaishou tool's file of the same name (projects/jalrero.KSOrderPrint/IDao), for the Chuchujie tool (no part of this tool holds it).
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;

namespace jalrero.CCJOrderPrint.IDao
{
    public interface IBatchEditSalerInfoDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCodeId);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        Bill_deliveryAddress GetBillDeliveryAddress(int addressId);
    }
}
