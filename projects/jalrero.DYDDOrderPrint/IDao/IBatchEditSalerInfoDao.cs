// IBatchEditSalerInfoDao: the dao interface of BatchEditSalerInfoDao, written from it (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System;
using jalrero.DYDDOrderPrint.Dao;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IDao;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IBatchEditSalerInfoDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCodeId);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        Bill_deliveryAddress GetBillDeliveryAddress(int addressId);
    }
}
