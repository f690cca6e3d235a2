// BillOrderExpressCheckDao: keeps the express trace state and last step that BillOrderExpressCheckService found on the order; no part of this
// tool holds it, this tool's copy of the Pinduoduo tool's (part 124).
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IDao;

namespace jalrero.ELMDDOrderPrint.Dao
{
    public class BillOrderExpressCheckDao : CommonBaseDao, IBillOrderExpressCheckDao
    {
        public void UpdateLogisticsMessage(Bill_order order)
        {
            if (order != null)
            {
                Session.UpdateByWhere<Bill_order>(order, "logisticsNo={0} and orderCode={1}", order.Logisticsno ?? string.Empty, order.Ordercode ?? string.Empty);
            }
        }
    }
}
