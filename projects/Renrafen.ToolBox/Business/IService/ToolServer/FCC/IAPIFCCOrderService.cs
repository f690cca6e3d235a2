/*
 * Declares two per-shop calls on FCCSDK types, shipping goods and fetching orders, each taking the
 * request first and the shop id second.
 */
using FCCSDK;
using Renrafen.ToolBox.Common;
namespace Renrafen.ToolBox.Business.IService.ToolServer.FCC
{
    internal interface IAPIFCCOrderService : IServiceBase
    {
        SendGoodResponse SendGood(SendGoodRequest request, int shopId);

        OrderGetResponse OrderGet(OrderGetRequest request, int shopId);
    }
}
