// BatchSendSubItemDao: the orders, waybill numbers and products of the split ship (拆单发货) in this tool's database; no part holds it,
// written from the calls of BatchSendSubItemServer and of the C2M send (IxvonexApiService).
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;

namespace jalrero.AliC2MOrderPrint.Dao
{
    public class BatchSendSubItemDao : CommonBaseDao, IBatchSendSubItemDao
    {
        /// <summary>
        /// 订单的运单号（拆单时为逗号分隔的多个运单号）；订单不存在时为空串
        /// </summary>
        public string GetLogisticNo(string orderCode)
        {
            Bill_order order = Session.GetFristEntityByWhere<Bill_order>("ordercode={0}", orderCode);
            return order == null ? string.Empty : order.Logisticsno ?? string.Empty;
        }

        /// <summary>
        /// 运单号（或其拆分运单号之一）所属的订单
        /// </summary>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return Session.GetEntityListByWhere<Bill_order>("logisticsno={0} or ',' || logisticsno || ',' like {1}", logisticNo, "%," + logisticNo + ",%");
        }

        public IList<Bill_orderProduct> GetOrderProduct(string orderCode)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", orderCode);
        }

        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey(order);
        }
    }
}
