/*
 * Serves YouZ order, item and secret calls for a shop, with the same one-time token-refresh retry
 * as the logistics service. Every method asks DefaultYouZClientExtendFactory for a client without
 * a forced refresh and executes the request. If the response body carries one of three token-error
 * messages, it gets a new client with isRefresh true, which reloads and saves the shop's tokens,
 * and executes the same request object once more. In that case only the second response is
 * returned and no further retry follows. A null response skips the check.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.YouZ;
using Renrafen.ToolBox.Common;
using System;
using System.Linq;
using ObdeBex;
using ObdeBex.Request.Order;
using ObdeBex.Response.Order;

namespace Renrafen.ToolBox.Business.Service.ToolServer.YouZ
{
    /// <summary>
    /// 有赞订单API服务
    /// </summary>
    internal class KDTOrderService : IKDTOrderService, IServiceBase
    {
        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderDeliverResponse OrderDeliver(OrderDeliverRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYouZClientExtend client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, false);

            // Delivery is a write, and it is resent after a refresh only when the first body
            // matched a token error. A body with any other error is returned without a second
            // attempt.
            OrderDeliverResponse response = client.ExecuteWithRetryTime(request);
            if (response != null)
            {
                // The matched texts mean credential expired, credential not found and token not
                // found. This is a substring test on the raw body, so the wording must match the
                // server's exactly.
                if (response.Body.Contains("请求凭证过期") || response.Body.Contains("请求凭证不存在") ||
                    response.Body.Contains("Token 不存在"))
                {
                    //重新获取Access Token，更新店铺订单Token的信息
                    client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, true);
                    response = client.ExecuteWithRetryTime(request);
                }
            }

            return response;
        }

        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderDetailGetResponse OrderDetailGet(OrderDetailGetRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYouZClientExtend client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, false);

            // The refreshed client is local to this call, but the new tokens are saved to the shop
            // record whenever the factory's token fetch returns data.
            OrderDetailGetResponse response = client.ExecuteWithRetryTime(request);
            if (response != null)
            {
                if (response.Body.Contains("请求凭证过期") || response.Body.Contains("请求凭证不存在") ||
                    response.Body.Contains("Token 不存在"))
                {
                    //重新获取Access Token，更新店铺订单Token的信息
                    client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, true);
                    response = client.ExecuteWithRetryTime(request);
                }
            }

            return response;
        }

        /// <summary>
        /// 批量获取订单信息
        /// 链接地址：http://doc.youzanyun.com/full/detail?alias=garrerix.trades.sold.get&group=fullstack&version=3.0.0
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderListGetResponse OrderListGet(OrderListGetRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYouZClientExtend client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, false);

            // Each call can trigger its own refresh. Once new tokens are saved to the shop record,
            // later calls for the same shop pick them up through the non-forced client.
            OrderListGetResponse response = client.ExecuteWithRetryTime(request);
            if (response != null)
            {
                if (response.Body.Contains("请求凭证过期") || response.Body.Contains("请求凭证不存在") ||
                    response.Body.Contains("Token 不存在"))
                {
                    //重新获取Access Token，更新店铺订单Token的信息
                    client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, true);
                    response = client.ExecuteWithRetryTime(request);
                }
            }

            return response;
        }

        /// <summary>
        /// 订单取消商家同意
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderConfirmResponse OrderConfirm(OrderConfirmRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYouZClientExtend client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, false);

            // Confirming a cancellation is also resent once after a token error, and the request
            // object is reused unchanged for the second attempt.
            OrderConfirmResponse response = client.ExecuteWithRetryTime(request);
            if (response != null)
            {
                if (response.Body.Contains("请求凭证过期") || response.Body.Contains("请求凭证不存在") ||
                    response.Body.Contains("Token 不存在"))
                {
                    //重新获取Access Token，更新店铺订单Token的信息
                    client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, true);
                    response = client.ExecuteWithRetryTime(request);
                }
            }

            return response;
        }

        /// <summary>
        /// 更新订单备注
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderMemoUpdateResponse OrderMemoUpdate(OrderMemoUpdateRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYouZClientExtend client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, false);

            // The returned response is either the first reply or, after a token error, the retried
            // one; the two are never combined.
            OrderMemoUpdateResponse response = client.ExecuteWithRetryTime(request);
            if (response != null)
            {
                if (response.Body.Contains("请求凭证过期") || response.Body.Contains("请求凭证不存在") ||
                    response.Body.Contains("Token 不存在"))
                {
                    //重新获取Access Token，更新店铺订单Token的信息
                    client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, true);
                    response = client.ExecuteWithRetryTime(request);
                }
            }

            return response;
        }

        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ObdeBex.Response.Item.ItemGetResponse ItemGet(ObdeBex.Request.Item.ItemGetRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYouZClientExtend client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, false);

            // Item lookup uses the fully qualified Item request and response types, but it follows
            // the same client path as the order calls.
            ObdeBex.Response.Item.ItemGetResponse response = client.ExecuteWithRetryTime(request);
            if (response != null)
            {
                if (response.Body.Contains("请求凭证过期") || response.Body.Contains("请求凭证不存在") ||
                    response.Body.Contains("Token 不存在"))
                {
                    //重新获取Access Token，更新店铺订单Token的信息
                    client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, true);
                    response = client.ExecuteWithRetryTime(request);
                }
            }

            return response;
        }

        /// <summary>
        /// 批量解密
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ObdeBex.Response.Secret.SecretDecryptBatchResponse SecretDecryptBatch(ObdeBex.Request.Secret.SecretDecryptBatchRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYouZClientExtend client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, false);

            // Batch decrypt uses the same shop session as the order calls, so the same three texts
            // trigger its refresh.
            ObdeBex.Response.Secret.SecretDecryptBatchResponse response = client.ExecuteWithRetryTime(request);
            if (response != null)
            {
                if (response.Body.Contains("请求凭证过期") || response.Body.Contains("请求凭证不存在") ||
                    response.Body.Contains("Token 不存在"))
                {
                    //重新获取Access Token，更新店铺订单Token的信息
                    client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, true);
                    response = client.ExecuteWithRetryTime(request);
                }
            }

            return response;
        }

        /// <summary>
        /// 批量加密
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ObdeBex.Response.Secret.SecretEncryptBatchResponse SecretEncryptBatch(ObdeBex.Request.Secret.SecretEncryptBatchRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYouZClientExtend client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, false);

            // If the refreshed call also fails with a token error, that reply is returned as is.
            ObdeBex.Response.Secret.SecretEncryptBatchResponse response = client.ExecuteWithRetryTime(request);
            if (response != null)
            {
                if (response.Body.Contains("请求凭证过期") || response.Body.Contains("请求凭证不存在") ||
                    response.Body.Contains("Token 不存在"))
                {
                    //重新获取Access Token，更新店铺订单Token的信息
                    client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, true);
                    response = client.ExecuteWithRetryTime(request);
                }
            }

            return response;
        }

        /// <summary>
        /// 验证数据是否已经加密
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ObdeBex.Response.Secret.SecretVerifyIsEncryptListResponse SecretVerifyIsEncryptList(ObdeBex.Request.Secret.SecretVerifyIsEncryptListRequest request, int shopId)
        {
            //聚合连接远程API工厂
            DefaultYouZClientExtend client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, false);

            // Like the others, this method makes at most two remote calls per invocation, plus the
            // token fetch inside the factory when a refresh happens.
            ObdeBex.Response.Secret.SecretVerifyIsEncryptListResponse response = client.ExecuteWithRetryTime(request);
            if (response != null)
            {
                if (response.Body.Contains("请求凭证过期") || response.Body.Contains("请求凭证不存在") ||
                    response.Body.Contains("Token 不存在"))
                {
                    //重新获取Access Token，更新店铺订单Token的信息
                    client = DefaultYouZClientExtendFactory.GetYouZClient(shopId, true);
                    response = client.ExecuteWithRetryTime(request);
                }
            }

            return response;
        }
    }
}
