// IOrderListService: the order list service that BRINERENApiService is given (it calls none of its members); no part of this tool holds it or an implementer.

namespace jalrero.BRINERENOrderPrint.IService
{
    public interface IOrderListService
    {
    }
}
