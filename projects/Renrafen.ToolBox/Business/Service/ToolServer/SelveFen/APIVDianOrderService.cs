/*
 * Sends order, express, refund, price and product requests to the SelveFen API for one sub-shop
 * per call. Each public method gets a client for the shop id from
 * DefaultSelveFenClientExtendFactory, runs the request through ExecuteWithRetryTime, and then
 * searches the raw response body for the "access_token无效" text. When that text is found, it asks
 * the factory for a client again, passing true, and sends the same request object a second time.
 * It returns that second response whatever it holds. No state is kept between calls, because every
 * method builds its own client, so calls for different shops share nothing in this class.
 */
using System;
using Renrafen.ToolBox.Service.ToolServer.SelveFen;
using PelleVio.Response.Order;
using PelleVio.Request.Order;
using PelleVio.Request.Product;
using PelleVio.Response.Product;
namespace Renrafen.ToolBox.Business.Service.ToolServer.SelveFen
{
    /// <summary>
    /// Implements both the SelveFen order service interface and IServiceBase, and has no fields, so
    /// the shop id passed to each method is the only thing that picks the account.
    /// </summary>
    class APIVDianOrderService:Renrafen.ToolBox.Business.IService.ToolServer.SelveFen.IAPIVDianOrderService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// 导入物流信息.
        /// </summary>
        /// <param name="request">导入物流信息请求</param>
        /// <param name="shopId">子店ID</param>
        /// <returns>导入物流结果</returns>
        public VOrderDeliverResponse DeliverOrder(VOrderDeliverRequest request, int shopId)
        {
            // The null start value is always replaced by the first call's result before anything
            // reads it.
            VOrderDeliverResponse resp = null;
            // The first lookup passes only the shop id; the two-argument form with true is used
            // only on the token-error path below.
            DefaultSelveFenClientExtend selvefenClient = DefaultSelveFenClientExtendFactory.GetSelveFenClient(shopId);
            resp = selvefenClient.ExecuteWithRetryTime(request);
            // This is a plain substring search on the body, so a null or empty body skips the
            // second attempt, and the text counts wherever it appears in the body, not only in a
            // specific error field.
            if (!string.IsNullOrEmpty(resp.Body) && resp.Body.IndexOf("access_token无效") >= 0)
            {
                // The repeat happens at most once; there is no loop, so a second token error is
                // not checked again.
                selvefenClient = DefaultSelveFenClientExtendFactory.GetSelveFenClient(shopId, true);
                // The same request instance is passed again; this method does not rebuild or alter
                // it between the two sends.
                resp = selvefenClient.ExecuteWithRetryTime(request);
            }
            // After a token error, only the second response comes back and the first one is
            // dropped.
            return resp;
        }

        /// <summary>
        /// 修改物流信息
        /// </summary>
        /// <param name="request">修改物流信息请求</param>
        /// <param name="shopId">子店ID</param>
        /// <returns>修改物流信息结果</returns>
        public VOrderExpressModifyResponse ModifyOrderExpress(VOrderExpressModifyRequest request, int shopId)
        {
            VOrderExpressModifyResponse resp = null;
            DefaultSelveFenClientExtend selvefenClient = DefaultSelveFenClientExtendFactory.GetSelveFenClient(shopId);
            // This method uses the same fetch, check and single repeat as DeliverOrder; only the
            // request and response types differ.
            resp = selvefenClient.ExecuteWithRetryTime(request);
            if (!string.IsNullOrEmpty(resp.Body) && resp.Body.IndexOf("access_token无效") >= 0)
            {
                selvefenClient = DefaultSelveFenClientExtendFactory.GetSelveFenClient(shopId, true);
                resp = selvefenClient.ExecuteWithRetryTime(request);
            }
            return resp;
        }

        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="request">订单详情参数</param>
        /// <param name="shopId">子店ID</param>
        /// <returns>订单详情</returns>
        public VOrderGetResponse GetOrderDetail(VOrderGetRequest request, int shopId)
        {
            VOrderGetResponse resp = null;
            DefaultSelveFenClientExtend selvefenClient = DefaultSelveFenClientExtendFactory.GetSelveFenClient(shopId);
            // Read calls like this one use exactly the same token check and single repeat as the
            // write calls.
            resp = selvefenClient.ExecuteWithRetryTime(request);
            if (!string.IsNullOrEmpty(resp.Body) && resp.Body.IndexOf("access_token无效") >= 0)
            {
                selvefenClient = DefaultSelveFenClientExtendFactory.GetSelveFenClient(shopId, true);
                resp = selvefenClient.ExecuteWithRetryTime(request);
            }
            return resp;
        }

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="request">订单列表参数</param>
        /// <param name="shopId">子店ID</param>
        /// <returns>订单列表</returns>
        public VorderList1Response GetOrderList(VOrderList1Request request, int shopId)
        {
            VorderList1Response resp = null;
            DefaultSelveFenClientExtend selvefenClient = DefaultSelveFenClientExtendFactory.GetSelveFenClient(shopId);
            resp = selvefenClient.ExecuteWithRetryTime(request);
            if (!string.IsNullOrEmpty(resp.Body) && resp.Body.IndexOf("access_token无效") >= 0)
            {
                selvefenClient = DefaultSelveFenClientExtendFactory.GetSelveFenClient(shopId, true);
                resp = selvefenClient.ExecuteWithRetryTime(request);
            }
            return resp;
        }

        /// <summary>
        /// 商家修改订单价格
        /// </summary>
        /// <param name="request">修改订单价格参数</param>
        /// <param name="shopId">子店ID</param>
        /// <returns>修改订单价格结果</returns>
        public VOrderPriceModifyResponse ModifyOrderPrice(VOrderPriceModifyRequest request, int shopId)
        {
            VOrderPriceModifyResponse resp = null;
            DefaultSelveFenClientExtend selvefenClient = DefaultSelveFenClientExtendFactory.GetSelveFenClient(shopId);
            resp = selvefenClient.ExecuteWithRetryTime(request);
            // For a price change, the request is sent twice when the first body carries the token
            // text, because the repeat sends it unchanged.
            if (!string.IsNullOrEmpty(resp.Body) && resp.Body.IndexOf("access_token无效") >= 0)
            {
                selvefenClient = DefaultSelveFenClientExtendFactory.GetSelveFenClient(shopId, true);
                resp = selvefenClient.ExecuteWithRetryTime(request);
            }
            return resp;
        }

        /// <summary>
        /// 退款并退货
        /// </summary>
        /// <param name="request">退款并退货参数</param>
        /// <param name="shopId">子店ID</param>
        /// <returns>退款并退货结果</returns>
        public VOrderRefundResponse RefundOrder(VOrderRefundRequest request, int shopId)
        {
            VOrderRefundResponse resp = null;
            DefaultSelveFenClientExtend selvefenClient = DefaultSelveFenClientExtendFactory.GetSelveFenClient(shopId);
            resp = selvefenClient.ExecuteWithRetryTime(request);
            // For refunds too, the second response replaces the first, so the caller sees only the
            // outcome of the repeat.
            if (!string.IsNullOrEmpty(resp.Body) && resp.Body.IndexOf("access_token无效") >= 0)
            {
                selvefenClient = DefaultSelveFenClientExtendFactory.GetSelveFenClient(shopId, true);
                resp = selvefenClient.ExecuteWithRetryTime(request);
            }
            return resp;
        }

        /// <summary>
        /// 获取商品详情
        /// </summary>
        /// <param name="request">获取商品详情参数</param>
        /// <param name="shopId">子店ID</param>
        /// <returns>获取商品详情结果</returns>
        public VGetProductItemResponse VGetProductItem(VGetProductItemRequest request, int shopId)
        {
            VGetProductItemResponse resp = null;
            DefaultSelveFenClientExtend selvefenClient = DefaultSelveFenClientExtendFactory.GetSelveFenClient(shopId);
            // Product lookups go through the same DefaultSelveFenClientExtend type as the order
            // calls, so one client type serves every request type in this class.
            resp = selvefenClient.ExecuteWithRetryTime(request);
            if (!string.IsNullOrEmpty(resp.Body) && resp.Body.IndexOf("access_token无效") >= 0)
            {
                selvefenClient = DefaultSelveFenClientExtendFactory.GetSelveFenClient(shopId, true);
                resp = selvefenClient.ExecuteWithRetryTime(request);
            }
            return resp;
        }

        /// <summary>
        /// The types are named with the full PelleVio.Request.Order and PelleVio.Response.Order
        /// paths; apart from that, the method follows the same flow as the others.
        /// </summary>
        public PelleVio.Response.Order.VInfoResponse VGetInfo(PelleVio.Request.Order.VInfoRequest request, int shopId)
        {
            PelleVio.Response.Order.VInfoResponse resp = null;
            DefaultSelveFenClientExtend selvefenClient = DefaultSelveFenClientExtendFactory.GetSelveFenClient(shopId);
            resp = selvefenClient.ExecuteWithRetryTime(request);
            // Like the others, this check reads only Body, so a response whose body lacks the text
            // is returned without a second attempt, even if it reports some other error.
            if (!string.IsNullOrEmpty(resp.Body) && resp.Body.IndexOf("access_token无效") >= 0)
            {
                selvefenClient = DefaultSelveFenClientExtendFactory.GetSelveFenClient(shopId, true);
                resp = selvefenClient.ExecuteWithRetryTime(request);
            }
            return resp;
        }

    }
}
