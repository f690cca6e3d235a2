// OrderListDao: the dao of OrderListService (the tool's order list), written after the Pinduoduo tool's dao of the same name (part 124) with
// the members its service uses: the orders of a shop and state in the order of the sort setting, the chosen orders, an order's goods, an
// order's save; no part of this tool holds it.
using System.Collections.Generic;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.XPOrderPrint.Dao
{
    public class OrderListDao : CommonBaseDao, IOrderListDao, IDaoBase
    {
        /// <summary>
        /// 网店（0为全部）、状态（-1为全部）的未删除订单，按排序（列名已核对）排列
        /// </summary>
        public IList<Bill_order> GetOrderList(int shopId, int state, string orderBy)
        {
            string where = "(isdelete is null or isdelete=0)";
            if (shopId > 0)
            {
                where += " and shopid={0}";
            }
            if (state >= 0)
            {
                where += " and state={1}";
            }
            return Session.GetEntityListByWhere<Bill_order>(where + " order by " + orderBy, new object[] { shopId, state });
        }

        public IList<Bill_order> GetOrders(IList<int> ids)
        {
            List<Bill_order> orders = new List<Bill_order>();
            foreach (int id in ids)
            {
                Bill_order order = Session.GetFristEntityByWhere<Bill_order>("id={0}", new object[] { id });
                if (order != null)
                {
                    orders.Add(order);
                }
            }
            return orders;
        }

        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", new object[] { orderCode }, true);
        }

        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey(order);
        }
    }
}
