/*
 * Declares order, item and secret calls on ObdeBex SDK types. Every method takes one request plus
 * an int shopId and returns its response, and the contract shares nothing between calls.
 */
using Renrafen.ToolBox.Common;
using ObdeBex.Response.Order;
using ObdeBex.Request.Order;
using ObdeBex.Response.Item;
using ObdeBex.Request.Item;
using ObdeBex.Request.Secret;
using ObdeBex.Response.Secret;

namespace Renrafen.ToolBox.Business.IService.ToolServer.YouZ
{
    /// <summary>
    /// 有赞API服务接口
    /// </summary>
    internal interface IKDTOrderService : Common.IServiceBase
    {
        #region 订单发货 ok

        /// <summary>
        /// (有赞)订单发货
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderDeliverResponse OrderDeliver(OrderDeliverRequest request, int shopId);

        #endregion

        #region 获取单笔交易信息 ok

        /// <summary>
        /// (有赞)获取单笔交易信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderDetailGetResponse OrderDetailGet(OrderDetailGetRequest request, int shopId);

        #endregion

        #region 获取交易订单列表

        /// <summary>
        /// (有赞)获取交易订单列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderListGetResponse OrderListGet(OrderListGetRequest request, int shopId);

        #endregion

        #region 关闭交易订单

        /// <summary>
        /// OrderConfirm takes an OrderConfirmRequest and stands alone in its region.
        /// </summary>
        OrderConfirmResponse OrderConfirm(OrderConfirmRequest request, int shopId);

        #endregion

        #region 修改备注 OK

        OrderMemoUpdateResponse OrderMemoUpdate(OrderMemoUpdateRequest request, int shopId);

        #endregion

        #region 获取单个商品信息

        /// <summary>
        /// ItemGet reads one item through the ObdeBex.Request.Item types.
        /// </summary>
        ItemGetResponse ItemGet(ItemGetRequest request, int shopId);

        #endregion

        #region 敏感信息解密

        /// <summary>
        /// The three secret calls use ObdeBex.Request.Secret types: batch decrypt here, batch
        /// encrypt next, then a check of whether encryption is done.
        /// </summary>
        SecretDecryptBatchResponse SecretDecryptBatch(SecretDecryptBatchRequest request, int shopId);

        #endregion

        #region 敏感信息批量加密

        SecretEncryptBatchResponse SecretEncryptBatch(SecretEncryptBatchRequest request, int shopId);

        #endregion

        #region 敏感信息校验:可用来查询订单是否已经完成敏感信息加密

        /// <summary>
        /// Verification has its own request and response types and does not reuse the encrypt
        /// types.
        /// </summary>
        SecretVerifyIsEncryptListResponse SecretVerifyIsEncryptList(SecretVerifyIsEncryptListRequest request, int shopId);
        #endregion

    }
}
