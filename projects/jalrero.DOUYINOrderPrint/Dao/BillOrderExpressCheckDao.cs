/*
 * Writes a checked order back to bill_order, matching rows by tracking number and order code
 * rather than by id.
 */
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.DbEntity;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.DOUYINOrderPrint.Dao
{
    public class BillOrderExpressCheckDao : CommonBaseDao,IBillOrderExpressCheckDao, IDaoBase
    {
        /// <summary>
        /// 更新
        /// </summary>
        public void UpdateLogisticsMessage(Bill_order order)
        {
            if (order != null)
            {
                // A null order is ignored. Every row that shares this tracking number and order
                // code receives the entity's values.
                Session.UpdateByWhere<Bill_order>(order, "logisticsNo={0} and orderCode={1}", new object[] { order.Logisticsno, order.Ordercode });
            }
        }
    }
}
