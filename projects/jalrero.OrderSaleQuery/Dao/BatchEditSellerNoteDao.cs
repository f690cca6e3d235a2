/*
 * Reads and writes orders for batch seller-note editing. The reads work like the seller-info DAO:
 * id lists become an "id in (...)" clause, null or empty lists return null, and product lines are
 * fetched by bill_order_id. Update writes an order by key through the inherited Session. UpdateNew
 * writes by key through the session of the order's shop, so the same order can be saved to a
 * different session depending on which method the caller picks.
 */
using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleQuery.Common;
using jalrero.Tool;

namespace jalrero.OrderSaleQuery.Dao
{
    public class BatchEditSellerNoteDao : CommonBaseDao, IBatchEditSellerNoteDao
    {
        public IList<Bill_order> GetBillOrders(IList<int> orderCodeId)
        {
            if (orderCodeId == null || orderCodeId.Count < 1)
            {
                return null;
            }
            string wherehql = " id in (";
            foreach (var item in orderCodeId)
            {
                wherehql += item + ",";
            }
            wherehql = wherehql.TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(wherehql);
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }

        public void Update(Bill_order billOrder)
        {
            // Writes by key, so billOrder must carry the key of an existing row.
            Session.UpdateByKey<Bill_order>(billOrder);
        }

        public void UpdateNew(Bill_order billOrder)
        {
            // The shop is looked up from billOrder.Shopid, and its Sysid picks the session, so
            // Shopid must be set before this call.
            var shop =Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(billOrder.Shopid);
            var solve = SessionHelper.GetSessionBySysId(shop.Sysid);
            solve.UpdateByKey<Bill_order>(billOrder);
        }

        public IList<Bill_order> GetBillOrders(int sysId, IList<int> orderCode)
        {
            Session solve = SessionHelper.GetSessionBySysId(sysId);

            if (orderCode == null || orderCode.Count < 1)
            {
                return null;
            }
            string wherehql = " id in (";
            foreach (var item in orderCode)
            {
                wherehql += item + ",";
            }
            // This builder adds a trailing space after the closing bracket, unlike the
            // inherited-Session overload; ids [3] give " id in (3) ".
            wherehql = wherehql.TrimEnd(',') + ") ";
            return solve.GetEntityListByWhere<Bill_order>(wherehql);
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int sysId, int orderId)
        {
            Session solve = SessionHelper.GetSessionBySysId(sysId);
            return solve.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }
    }
}
