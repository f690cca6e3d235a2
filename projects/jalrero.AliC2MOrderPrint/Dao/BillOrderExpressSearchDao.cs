// BillOrderExpressSearchDao: no part of this tool holds it; written after the Pinduoduo order tool's BillOrderExpressSearchDao (projects/jalrero.PDDOrderPrint/Dao/BillOrderExpressSearchDao.cs), in this tool's namespace.
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.AliC2MOrderPrint.Dao
{
    public class BillOrderExpressSearchDao:CommonBaseDao,IBillOrderExpressSearchDao,IDaoBase
    {
        /// <summary>
        /// Unlike the check dao, a null order throws here.
        /// </summary>
        public void UpdateLogisticsMessage(Bill_order order)
        {
            // Null keys are compared as empty strings.
            base.Session.UpdateByWhere<Bill_order>(order, "logisticsNo={0} and orderCode={1}", new object[] { order.Logisticsno ?? string.Empty, order.Ordercode ?? string.Empty });
        }
    }
}
