// BatchSendItemDao: the ship service's order store over the tool database (bill_order), written from IBatchSendItemDao's caller
// BatchSendItemService (no part of this tool holds it).
using System.Collections.Generic;
using System.Linq;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.IDao;

namespace jalrero.ZZPTOrderPrint.Dao
{
    public class BatchSendItemDao : CommonBaseDao, IBatchSendItemDao
    {
        /// <summary>
        /// 根据物流单号获取未删除的订单
        /// </summary>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return Session.GetEntityListByWhere<Bill_order>("logisticsno={0} and isdelete=0", logisticNo);
        }

        /// <summary>
        /// 按订单ID取订单（未找到的ID略过）
        /// </summary>
        public IList<Bill_order> GetBillOrder(IList<int> listOrderId)
        {
            return listOrderId.Select(id => Session.GetEntityByKey<Bill_order>(id)).Where(order => order != null).ToList();
        }

        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            foreach (Bill_order order in billOrders)
            {
                Session.UpdateByKey(order);
            }
        }

        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey(order);
        }
    }
}
