// BatchSendItemDao: the Dao of the ship (发货) service: the orders to ship by id or waybill number, an order by its code, and the shipped
// orders written back; no part of this tool holds it, written from BatchSendItemService's calls.
using System.Collections.Generic;
using System.Linq;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;

namespace jalrero.CCJOrderPrint.Dao
{
    public class BatchSendItemDao : CommonBaseDao, IBatchSendItemDao
    {
        public IList<Bill_order> GetBillOrder(IList<int> listOrderId)
        {
            if (listOrderId == null || listOrderId.Count == 0)
            {
                return new List<Bill_order>();
            }
            return Session.GetEntityListByWhere<Bill_order>("id in (" + string.Join(",", listOrderId.Select(id => id.ToString()).ToArray()) + ")");
        }

        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            foreach (Bill_order order in billOrders)
            {
                UpdateOrder(order);
            }
        }

        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey(order);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return Session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", logisticNo);
        }
    }
}
