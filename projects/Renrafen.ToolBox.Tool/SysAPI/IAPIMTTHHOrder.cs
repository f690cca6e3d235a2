/*
 * Declares the ELVIVEL order contract: single and batch status and refund reads, order detail and
 * list queries, order perform, and batch encrypt and decrypt calls. Every member takes its request
 * plus an int shopid and returns the response named after that request.
 */
namespace Renrafen.ToolBox.Tool.SysAPI
{
    using ELVIVEL.Request;
    using ELVIVEL.Response;

    public interface IAPIMTTHHOrder
    {
        OrderBatchGetRefundInfoResponse OrderBatchGetRefundInfo(OrderBatchGetRefundInfoRequest request, int shopid);
        OrderBatchGetStatusResponse OrderBatchGetStatus(OrderBatchGetStatusRequest request, int shopid);
        OrderDetailResponse OrderDetail(OrderDetailRequest request, int shopid);
        OrderGetRefundInfoResponse OrderGetRefundInfo(OrderGetRefundInfoRequest request, int shopid);
        OrderListResponse OrderList(OrderListRequest request, int shopid);
        OrderPerformResponse OrderPerform(OrderPerformRequest request, int shopid);
         OrderBatchDecryptResponse OrderBatchDecrypt(OrderBatchDecryptRequest request, int shopid);
         OrderBatchEncryptResponse OrderBatchEncrypt(OrderBatchEncryptRequest request, int shopid);
    }
}
