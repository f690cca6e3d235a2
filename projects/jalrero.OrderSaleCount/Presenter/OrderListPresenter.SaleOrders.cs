// OrderListPresenter: the orders that one day of the sales statistics counts, for the list view's print menus (PrintLogistics, PrintDelivery, ...).
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;

namespace jalrero.OrderSaleCount.Presenter
{
    public partial class OrderListPresenter
    {
        public IList<Bill_order> GetSaleOrders(string startTime, string endTime, int shopid)
        {
            return _orderListService.GetSaleOrders(startTime, endTime, shopid);
        }
    }
}
