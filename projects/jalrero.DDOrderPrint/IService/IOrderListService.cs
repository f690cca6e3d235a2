// IOrderListService: the order list service as the ship call (DDApiService, part 252) uses it: the products of an order; no part of this tool
// holds it or an implementation besides OrderListService beside it.
using System.Collections.Generic;
using jalrero.DDOrderPrint.DbEntity;

namespace jalrero.DDOrderPrint.IService
{
    public interface IOrderListService
    {
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
    }
}
