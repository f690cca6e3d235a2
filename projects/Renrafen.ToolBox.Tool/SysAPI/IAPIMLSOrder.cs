/*
 * Declares MLSSdk order calls for delivery, order detail and list reads, and item and shop
 * lookups, each taking its request plus an int shop id.
 */
namespace Renrafen.ToolBox.Tool.SysAPI
{
    using MLSSdk.Request.Order;
    using MLSSdk.Response.Order;

    public interface IAPIMLSOrder
    {
        OrderDeliverResponse OrderDeliver(OrderDeliverRequest request, int shopId);
        OrderDetailGetResponse GetOrderDetail(OrderDetailGetRequest request, int shopId);
        OrderListGetResponse GetOrderList(OrderListGetRequest request, int shopId);
        ItemGetResponse GetItem(ItemGetRequest request, int shopId);
        ShopGetResponse GetShop(ShopGetRequest request, int shopId);
    }
}
