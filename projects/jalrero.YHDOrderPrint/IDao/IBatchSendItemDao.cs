// IBatchSendItemDao: the interface of BatchSendItemDao (projects/jalrero.YHDOrderPrint/Dao/BatchSendItemDao.cs), written from that implementer; no part holds it.
using System.Data;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System;
using YhdSdk;
using jalrero.YHDOrderPrint.Common;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.IDao;

namespace jalrero.YHDOrderPrint.IDao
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
