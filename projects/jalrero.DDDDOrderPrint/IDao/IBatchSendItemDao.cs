// IBatchSendItemDao: the interface of BatchSendItemDao, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Text;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.DbEntity;
using System.Data;
using Renrafen.CommonUtil;
using jalrero.DDDDOrderPrint.Common;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.DDDDOrderPrint.IDao
{
    public interface IBatchSendItemDao
    {
        IList<Bill_order> GetBillOrder(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void UpdateOrder(Bill_order order);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        Bill_orderProduct GetOrderProduct(int id);
    }
}
