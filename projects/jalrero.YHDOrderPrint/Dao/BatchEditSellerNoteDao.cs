/*
 * Reads orders for a list of ids and the products of one order, and writes an order back by its
 * key, all through the inherited Session.
 */
using System.Collections.Generic;
using System.Linq;
using jalrero.YHDOrderPrint.DbEntity;


namespace jalrero.YHDOrderPrint.Dao
{
    public class BatchEditSellerNoteDao : CommonBaseDao, IDao.IBatchEditSellerNoteDao
    {
        public IList<Bill_order> GetBillOrders(IList<int> orderCodeId)
        {
            // A null or empty id list returns null rather than an empty list, so callers must
            // check for null.
            if (orderCodeId == null||orderCodeId.Count<1)
            {
                return null;
            }
            // Builds an IN clause from the ids, for example [3, 7] gives " id in (3,7)"; TrimEnd
            // removes the comma left after the last id.
            string where = " id in (";

            foreach (var r in orderCodeId) {            where+=r+",";                           }
           
            where=where.TrimEnd(',')+")";
           return Session.GetEntityListByWhere<Bill_order>(where);
        }
        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}",new object[] {orderId},new string[]{"productName"});
        }


        public void Update(Bill_order billOrder)
        {
            Session.UpdateByKey(billOrder);
        }
    }
}
