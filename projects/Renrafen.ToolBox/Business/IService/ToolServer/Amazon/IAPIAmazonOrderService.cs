/*
 * Service contract for Amazon order calls. Each method takes an SDK request or upload DTO list
 * plus the shop id, and reports failure through an out Exception rather than throwing. Callers
 * should check ex alongside the returned value.
 */
using AmazonSDK.DTO;
using MarketplaceWebServiceOrders.Model;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Business.IService.ToolServer.Amazon
{
    /// <summary>
    /// 亚马逊订单服务接口
    /// </summary>
    interface IAPIAmazonOrderService : IServiceBase
    {
        ListOrdersResult GetListOrders(ListOrdersRequest request, int shopId,
            out Exception ex);
        /// <summary>
        /// Continues a listing started by GetListOrders, using the next token taken from an earlier
        /// result.
        /// </summary>
        ListOrdersByNextTokenResult GetListOrdersByNextToken(ListOrdersByNextTokenRequest request,
            int shopId, out Exception ex);
        ListOrderItemsResult GetOrderItemsResult(ListOrderItemsRequest request, int shopId,
            out Exception ex);
        /// <summary>
        /// Continues an item listing started by GetOrderItemsResult in the same way.
        /// </summary>
        ListOrderItemsByNextTokenResult GetListOrderItemsByNextToken(
            ListOrderItemsByNextTokenRequest request, int shopId, out Exception ex);
        GetOrderResult GetOrder(GetOrderRequest request, int shopId, out Exception ex);
        /// <summary>
        /// Both upload methods take a list of upload DTOs and return a string instead of an SDK
        /// result.
        /// </summary>
        string SubmitOrderFulfillment(List<AmazonApiUploadOfOrderDTO> uploadOfOrderDTOList,
            int shopId, out Exception ex);
        string SubmitInvoiceConfirmation(List<AmazonApiUploadOfOrderDTO> uploadOfOrderDTOList,
            int shopId, out Exception ex);
    }
}
