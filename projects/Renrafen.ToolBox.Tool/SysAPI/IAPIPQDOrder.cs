/*
 * Declares PQDSDK shipping and order-read calls, each taking an int shop id.
 */
namespace Renrafen.ToolBox.Tool.SysAPI
{
    using PQDSDK;

    public interface IAPIPQDOrder
    {
        SendGoodResponse SendGood(SendGoodRequest request, int shopId);
        OrderGetResponse OrderGet(OrderGetRequest request, int shopId);
    }
}
