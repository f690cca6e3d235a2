// IBatchSendSubItemDao: the Dao of the split ship (拆单发货) service and of the C2M send, written from their calls (no part holds it or its implementation).
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.DbEntity;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IBatchSendSubItemDao
    {
        string GetLogisticNo(string orderCode);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        IList<Bill_orderProduct> GetOrderProduct(string orderCode);
        void UpdateOrder(Bill_order order);
    }
}
