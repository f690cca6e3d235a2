// OrderListService: the orders that one day of the sales statistics counts, with all their fields, for the list view's print menus.
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;

namespace jalrero.OrderSaleCount.Service
{
    public partial class OrderListService
    {
        public IList<Bill_order> GetSaleOrders(string startTime, string endTime, int shopid)
        {
            return _dao.GetSaleOrders(startTime, endTime, shopid);
        }
    }
}
