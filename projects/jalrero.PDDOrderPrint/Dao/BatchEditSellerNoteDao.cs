/*
 * Loads orders by id with their products, and writes a single edited order back, for batch edits
 * of the seller note.
 */
namespace jalrero.PDDOrderPrint.Dao
{
    using jalrero.PDDOrderPrint.DbEntity;
    using jalrero.PDDOrderPrint.IDao;
    using Renrafen.DataUtil;
    using Renrafen.ToolBox.Common;
    using System;
    using System.Collections.Generic;

    public class BatchEditSellerNoteDao : CommonBaseDao, IBatchEditSellerNoteDao, IDaoBase
    {
        /// <summary>
        /// Same id list as the other batch-edit daos; 4 and 9 give " id in (4,9)". There is no
        /// state filter, and null or empty input returns null.
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCodeId)
        {
            if ((orderCodeId == null) || (orderCodeId.Count < 1))
            {
                return null;
            }
            string whereStr = " id in (";
            foreach (int num in orderCodeId)
            {
                whereStr = whereStr + num.ToString() + ",";
            }
            whereStr = whereStr.TrimEnd(new char[] { ',' }) + ")";
            return base.Session.GetEntityListByWhere<Bill_order>(whereStr, null);
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            return base.Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }

        /// <summary>
        /// Writes the whole order back by key through base.Session.
        /// </summary>
        public void Update(Bill_order billOrder)
        {
            base.Session.UpdateByKey<Bill_order>(billOrder);
        }
    }
}
