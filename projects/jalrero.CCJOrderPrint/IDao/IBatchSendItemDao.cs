// IBatchSendItemDao: the dao interface its callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no part of this tool holds it or its implementation.
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.Tool;

namespace jalrero.CCJOrderPrint.IDao
{
    public interface IBatchSendItemDao
    {
        IList<Bill_order> GetBillOrder(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void UpdateOrder(Bill_order order);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
    }
}
