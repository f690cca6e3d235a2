/*
 * Writes an order's logistics data to the bill_order rows that match both its logistics number and
 * its order code. A null order does nothing, and null keys are matched as empty strings.
 */
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDOrderPrint.Dao
{
    public class BillOrderExpressCheckDao : CommonBaseDao, IBillOrderExpressCheckDao, IDaoBase
    {
        public void UpdateLogisticsMessage(Bill_order order)
        {
            if (order != null)
            {
                base.Session.UpdateByWhere<Bill_order>(order, "logisticsNo={0} and orderCode={1}", new object[] { order.Logisticsno ?? string.Empty, order.Ordercode ?? string.Empty });
            }
        }
    }
}
