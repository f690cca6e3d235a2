// IBatchEditSalerInfoDao: the interface of BatchEditSalerInfoDao (projects/jalrero.YHDOrderPrint/Dao/BatchEditSalerInfoDao.cs), written from that implementer; no part holds it.
using System;
using System.Collections.Generic;
using System.Data;
using jalrero.YHDOrderPrint.DbEntity;
using Renrafen.CommonUtil;


namespace jalrero.YHDOrderPrint.IDao
{
    public interface IBatchEditSalerInfoDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCodeId);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        Bill_deliveryAddress GetBillDeliveryAddress(int addressId);
    }
}
