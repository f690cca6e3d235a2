// BillOrderExpressCheckDao: no KS part holds it; this tool's copy of the AliC2M order tool's class of the same name (projects/jalrero.AliC2MOrderPrint), in this tool's namespace.
// BillOrderExpressCheckDao: no part of this tool holds it; written after the Pinduoduo order tool's BillOrderExpressCheckDao (projects/jalrero.PDDOrderPrint/Dao/BillOrderExpressCheckDao.cs), in this tool's namespace.
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.KSOrderPrint.Dao
{
    public class BillOrderExpressCheckDao : CommonBaseDao, IBillOrderExpressCheckDao, IDaoBase
    {
        /// <summary>
        /// Updates every row matching both the shipping number and order code; a null order does
        /// nothing.
        /// </summary>
        public void UpdateLogisticsMessage(Bill_order order)
        {
            if (order != null)
            {
                // Null keys match empty strings, not NULL columns.
                base.Session.UpdateByWhere<Bill_order>(order, "logisticsNo={0} and orderCode={1}", new object[] { order.Logisticsno ?? string.Empty, order.Ordercode ?? string.Empty });
            }
        }
    }
}
