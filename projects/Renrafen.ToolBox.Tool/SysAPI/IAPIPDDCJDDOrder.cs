/*
 * Declares the fds contract over OBLALIA fds types: order and order-list reads, a role read, and
 * waybill get, cancel and return. Every member takes its request plus an int shop id.
 */
namespace Renrafen.ToolBox.Tool.SysAPI
{
    using OBLALIA.Request.fds;
    using OBLALIA.Response.fds;

    public interface IAPIPDDCJDDOrder
    {
        FdsOrderGetResponse FdsOrderGet(FdsOrderGetRequest request, int shopId);
        FdsOrderListGetResponse FdsOrderListGet(FdsOrderListGetRequest request, int shopId);
        FdsRoleGetResponse FdsRoleGet(FdsRoleGetRequest request, int shopId);
        FdsWaybillCancelResponse FdsWaybillCancel(FdsWaybillCancelRequest request, int shopId);
        FdsWaybillGetResponse FdsWaybillGet(FdsWaybillGetRequest request, int shopId);
        FdsWaybillReturnResponse FdsWaybillReturn(FdsWaybillReturnRequest request, int shopId);
    }
}
