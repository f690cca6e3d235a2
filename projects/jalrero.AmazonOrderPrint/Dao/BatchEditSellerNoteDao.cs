/*
 * Supports batch editing of seller notes. It loads orders by id, loads each order's product lines,
 * and saves one edited order at a time by key.
 */
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;

using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.Dao
{
    /// <summary>
    /// 批量操作-修改备注
    /// </summary>
    public class BatchEditSellerNoteDao : CommonBaseDao, IBatchEditSellerNoteDao
    {
        #region IBatchEditSellerNoteDao 成员
        /// <summary>
        /// 订单List
        /// </summary>
        /// <param name="orderCodeId"></param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCodeId)
        {
            // Null or empty input returns null. Otherwise ids 3 and 7 become ' id in (3,7)', with
            // no state filter, so orders in any state are included.
            if (orderCodeId==null||orderCodeId.Count<1)
            {
                return null;
            }
            string whereStr = " id in (";
            foreach (int str in orderCodeId)
            {
                whereStr += str + ",";
            }
            whereStr = whereStr.TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(whereStr, null);
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId },new string[]{"productName"});
        }

        /// <summary>
        /// Writes billOrder back using its key, one call per order.
        /// </summary>
        public void Update(Bill_order billOrder)
        {
            Session.UpdateByKey<Bill_order>(billOrder);
        }
        #endregion
    }
}
