/*
 * Serves order, item and secret operations of the Youzan shop API through one class. These include
 * delivering, confirming, listing and reading orders, updating order memos, reading items, and
 * batch encrypting, decrypting or checking encryption. Each method passes its request and shop id
 * to the injected IKDTOrderService and returns the response unchanged, so all behaviour lives in
 * that service.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.YouZ;
using ObdeBex.Response.Order;
using ObdeBex.Request.Order;
using Renrafen.ToolBox.Tool.SysAPI;
using ObdeBex.Response.Item;
using ObdeBex.Request.Item;
using ObdeBex.Response.Secret;
using ObdeBex.Request.Secret;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.YouZ
{
    /// <summary>
    /// 有赞网订单接口实现类
    /// </summary>
    class KDTOrder : Renrafen.ToolBox.Tool.SysAPI.IKDTOrder
    {
        /// <summary>
        /// Single dependency for every method, set by the constructor and not reassigned in this
        /// class.
        /// </summary>
        IKDTOrderService _service = null;
        public KDTOrder(IKDTOrderService service)
        {
            _service = service;
        }

        #region "订单接口"

        /// <summary>
        /// Delivery goes out through the service for the given shop; no response check is made
        /// here, so callers must inspect the returned response themselves.
        /// </summary>
        public OrderDeliverResponse OrderDeliver(OrderDeliverRequest request, int shopId)
        {
            return _service.OrderDeliver(request, shopId);
        }

        public OrderDetailGetResponse OrderDetailGet(OrderDetailGetRequest request, int shopId)
        {
            return _service.OrderDetailGet(request, shopId);
        }
        /// <summary>
        /// 获取有赞网订单
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderListGetResponse OrderListGet(OrderListGetRequest request, int shopId)
        {
            return _service.OrderListGet(request, shopId);
        }

        #endregion


        /// <summary>
        /// Like the other order calls, the confirmation result comes back unchanged from the
        /// service.
        /// </summary>
        public OrderConfirmResponse OrderConfirm(OrderConfirmRequest request, int shopId)
        {
            return _service.OrderConfirm(request, shopId);
        }


        public OrderMemoUpdateResponse OrderMemoUpdate(OrderMemoUpdateRequest request, int shopId)
        {
            return _service.OrderMemoUpdate(request, shopId);
        }

        /// <summary>
        /// 商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ItemGetResponse ItemGet(ItemGetRequest request, int shopId)
        {
            // Item lookup sits on this order class and goes through the same order service as the
            // order calls.
            return _service.ItemGet(request, shopId);
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public SecretDecryptBatchResponse SecretDecryptBatch(SecretDecryptBatchRequest request, int shopId)
        {
            // Decrypt, encrypt and verify share one shape: a batch request goes in and the
            // service's batch response comes out.
            return _service.SecretDecryptBatch(request, shopId);
        }
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public SecretEncryptBatchResponse SecretEncryptBatch(SecretEncryptBatchRequest request, int shopId)
        {
            return _service.SecretEncryptBatch(request, shopId);
        }
        /// <summary>
        /// 判断是否加密
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public SecretVerifyIsEncryptListResponse SecretVerifyIsEncryptList(SecretVerifyIsEncryptListRequest request, int shopId)
        {
            return _service.SecretVerifyIsEncryptList(request, shopId);
        }
    }
}
