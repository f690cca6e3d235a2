// BillOrderExpressCheckDao: this tool's copy of the Pinduoduo tool's dao of the same name (part 124); no part of this tool holds it.
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.DDDDOrderPrint.Dao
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
