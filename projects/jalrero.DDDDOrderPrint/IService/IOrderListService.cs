// IOrderListService: the order list service that this tool's built files take (its implementer OrderListService stays out of the build, see the
// project file); written from OrderListService with only the members that the built files call.
using System.Collections.Generic;
using jalrero.DDDDOrderPrint.DbEntity;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IOrderListService
    {
        IList<Bill_MallMaskShop> GetMallMaskShop();
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
    }
}
