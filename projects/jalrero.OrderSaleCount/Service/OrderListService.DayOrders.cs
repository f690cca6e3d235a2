// OrderListService: the orders that one row of the sales statistics counts (the dao query SearchScalesData sums), for the list view's print menus.
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;

namespace jalrero.OrderSaleCount.Service
{
    public partial class OrderListService
    {
        public IList<Bill_order> GetOrderByTimeAndState(string startTime, string endTime, int shopid)
        {
            return _dao.GetOrderByTimeAndState(startTime, endTime, shopid);
        }
    }
}
