// OrderListDao: the orders that one day of the sales statistics counts (GetOrderByTimeAndState's conditions, which read the payment
// only), with all their fields, for the list view's print menus.
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;

namespace jalrero.OrderSaleCount.Dao
{
    public partial class OrderListDao
    {
        public IList<Bill_order> GetSaleOrders(string startTime, string endTime, int shopid)
        {
            if (shopid != 0)
            {
                return this.Session.GetEntityListByWhere<Bill_order>("shopid={2} and (state=2 or state=3) and TradeTime >{0} and TradeTime<{1} and isDelete = 0", new object[] { startTime, endTime, shopid });
            }
            return this.Session.GetEntityListByWhere<Bill_order>("(state=2 or state=3) and TradeTime >{0} and TradeTime<{1} and isDelete = 0", new object[] { startTime, endTime });
        }
    }
}
