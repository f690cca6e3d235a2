using System;
using System.Collections.Generic;
using AmazonSDK.DTO;
using MarketplaceWebServiceOrders.Model;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Amazon order calls. Errors come back through the out ex parameter. The NextToken methods
    /// continue a listing that an earlier call began.
    /// </summary>
    public interface IAPIAmazonOrder
    {
        /// <summary>
        /// 获取订单(Orders ListOrders)
        /// </summary>
        ListOrdersResult GetListOrders(ListOrdersRequest request, int shopId, out Exception ex);
        /// <summary>
        /// 获取订单列表(PageNumber:NextToken Orders ListOrdersByNextToken)
        /// </summary>
        ListOrdersByNextTokenResult GetListOrdersByNextToken(ListOrdersByNextTokenRequest request, int shopId, out Exception ex);
        /// <summary>
        /// 获取订单商品(Orders ListOrderItems)
        /// </summary>
        ListOrderItemsResult GetOrderItemsResult(ListOrderItemsRequest request, int shopId, out Exception ex);

        /// <summary>
        /// 获取订单商品列表(PageNumber:NextToken Orders ListOrderItemsByNextToken)
        /// </summary>
        ListOrderItemsByNextTokenResult GetListOrderItemsByNextToken(ListOrderItemsByNextTokenRequest request, int shopId, out Exception ex);

        /// <summary>
        /// 获取单个订单信息(ListOrders Orders GetOrder)
        /// </summary>
        GetOrderResult GetOrder(GetOrderRequest request, int shopId, out Exception ex);

        /// <summary>
        /// 提交配送信息,配送任务：发货(Feeds SubmitFeed)
        /// </summary>
        string SubmitOrderFulfillment(List<AmazonApiUploadOfOrderDTO> uploadOfOrderDTOList, int shopId, out Exception ex);

        /// <summary>
        /// 提交发票信息(Feeds SubmitFeed)
        /// </summary>
        string SubmitInvoiceConfirmation(List<AmazonApiUploadOfOrderDTO> uploadOfOrderDTOList, int shopId, out Exception ex);
    }
}
