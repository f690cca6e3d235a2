/*
 * Declares two PQD SDK calls, send-goods and order-get, each taking an SDK request plus an int
 * shopId.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.PQD
{
    interface IAPIPQDOrderService: IServiceBase
    {
        PQDSDK.SendGoodResponse SendGood(PQDSDK.SendGoodRequest request, int shopId);
        PQDSDK.OrderGetResponse OrderGet(PQDSDK.OrderGetRequest request, int shopId);
    }
}
