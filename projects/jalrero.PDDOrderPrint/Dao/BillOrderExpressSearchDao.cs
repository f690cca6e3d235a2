/*
 * Writes an order to the bill_order rows whose logisticsNo and orderCode equal its own, matching
 * null keys as empty strings. The order itself must not be null.
 */
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDOrderPrint.Dao
{
    public class BillOrderExpressSearchDao:CommonBaseDao,IBillOrderExpressSearchDao,IDaoBase
    {
        public void UpdateLogisticsMessage(Bill_order order)
        {
            base.Session.UpdateByWhere<Bill_order>(order, "logisticsNo={0} and orderCode={1}", new object[] { order.Logisticsno ?? string.Empty, order.Ordercode ?? string.Empty });
        }
    }
}
