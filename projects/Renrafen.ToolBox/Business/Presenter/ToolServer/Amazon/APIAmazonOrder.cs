/*
 * Gives callers Amazon order operations for a given shop: listing orders, paging on with a next
 * token, reading order items and single orders, and submitting fulfilment and invoice
 * confirmations. Each method hands its arguments to the injected order service and returns the
 * service's result and exception unchanged.
 */
using System;
using System.Collections.Generic;
using MarketplaceWebServiceOrders.Model;
using AmazonSDK.DTO;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Amazon
{
    /// <summary>
    /// 亚马逊订单接口实现
    /// </summary>
    internal class APIAmazonOrder : Tool.IAPIAmazonOrder
    {
        /// <summary>
        /// Set once by the constructor and used by every method below.
        /// </summary>
        private Renrafen.ToolBox.Business.IService.ToolServer.Amazon.IAPIAmazonOrderService _aPIAmazonOrderService = null;

        public APIAmazonOrder(Renrafen.ToolBox.Business.IService.ToolServer.Amazon.IAPIAmazonOrderService aPIAmazonOrderService)
        {
            _aPIAmazonOrderService = aPIAmazonOrderService;

        }
        /// <summary>
        /// 根据时间段获取Amazon订单
        /// </summary>
        /// <param name="request">订单请求</param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public ListOrdersResult GetListOrders(ListOrdersRequest request, int shopId, out Exception ex)
        {
            // ex is set first only to meet the out rule; the service overwrites it, and its result
            // is returned without checks.
            ex = null;
            return _aPIAmazonOrderService.GetListOrders(request, shopId, out ex);
        }
        /// <summary>
        /// 根据nextToken向服务器请求数据
        /// </summary>
        /// <param name="request">请求数据</param>
        /// <returns>返回的结果</returns>
        public ListOrdersByNextTokenResult GetListOrdersByNextToken(ListOrdersByNextTokenRequest request, int shopId, out Exception ex)
        {
            ex = null;
            // Follows GetListOrders: the request carries the next token from an earlier result, so
            // listing continues from that point.
            return _aPIAmazonOrderService.GetListOrdersByNextToken(request, shopId, out ex);
        }
        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="request"></param>
        public ListOrderItemsResult GetOrderItemsResult(ListOrderItemsRequest request, int shopId, out Exception ex)
        {
            ex = null;
            return _aPIAmazonOrderService.GetOrderItemsResult(request, shopId, out ex);
        }


        /// <summary>
        /// Same paging pattern as GetListOrdersByNextToken, applied to the items of one order.
        /// </summary>
        public ListOrderItemsByNextTokenResult GetListOrderItemsByNextToken(ListOrderItemsByNextTokenRequest request, int shopId, out Exception ex)
        {
            ex = null;
            return _aPIAmazonOrderService.GetListOrderItemsByNextToken(request, shopId, out ex);
        }

        public GetOrderResult GetOrder(GetOrderRequest request, int shopId, out Exception ex)
        {
            ex = null;
            return _aPIAmazonOrderService.GetOrder(request, shopId, out ex);
        }

        /// <summary>
        /// Sends the whole DTO list for the shop in one service call; the returned string comes
        /// straight from the service.
        /// </summary>
        public string SubmitOrderFulfillment(List<AmazonApiUploadOfOrderDTO> uploadOfOrderDTOList, int shopId, out Exception ex)
        {
            ex = null;
            return _aPIAmazonOrderService.SubmitOrderFulfillment(uploadOfOrderDTOList, shopId, out ex);

        }

        /// <summary>
        /// Same flow and DTO type as SubmitOrderFulfillment, but the service submits an invoice
        /// confirmation instead.
        /// </summary>
        public string SubmitInvoiceConfirmation(List<AmazonApiUploadOfOrderDTO> uploadOfOrderDTOList, int shopId, out Exception ex)
        {
            ex = null;
            return _aPIAmazonOrderService.SubmitInvoiceConfirmation(uploadOfOrderDTOList, shopId, out ex);
        }
    }
}
