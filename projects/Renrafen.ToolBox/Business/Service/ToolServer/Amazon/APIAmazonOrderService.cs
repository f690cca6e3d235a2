/*
 * Forwards Amazon order calls for one shop. Each method gets the shop's AmazonToken from
 * AmazonTokenGetter, builds a new AmazonOrderClient or submission Biz object, and returns its
 * result. The order-list and order-item reads come in pairs, a first call and a NextToken call, so
 * a caller pages by passing the next token from one result into the ByNextToken request. A thrown
 * exception yields null. An API error that the client reports through its own out parameter is
 * logged and copied into ex, but the client's result is still returned.
 */
using System;
using System.Collections.Generic;
using MarketplaceWebServiceOrders;
using MarketplaceWebServiceOrders.Model;
using AmazonSDK;
using Renrafen.ToolBox.Business.IService.ToolServer.Amazon;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using AmazonSDK.Biz;
using AmazonSDK.DTO;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Amazon
{
    class APIAmazonOrderService : IAPIAmazonOrderService, IServiceBase
    {
        /// <summary>
        /// The client reports service errors through exApi instead of throwing, and the result is
        /// returned as the client gave it even when exApi is set, so callers check ex before
        /// trusting the result.
        /// </summary>
        public ListOrdersResult GetListOrders(ListOrdersRequest request, int shopId, out Exception ex)
        {
            ex = null;
            try
            {
                MarketplaceWebServiceOrdersException exApi = null;

                AmazonOrderClient amazonOrder = new AmazonOrderClient();
                // Resolving the token throws when AmazonTokenGetter rejects the shop or its
                // re-authorization fails; that lands in the catch below with a null result.
                AmazonToken token = AmazonTokenGetter.GetAmazonToken(shopId);
                ListOrdersResult OrderResponxe = amazonOrder.GetListOrders(request, token, out exApi);
                if (exApi != null)
                {
                    Renrafen.CommonUtil.Log.WriteLog(exApi);
                    ex = exApi;
                }
                return OrderResponxe;
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e);
                ex = e;
                return null;
            }
        }

        /// <summary>
        /// Fetches the next page of orders; the request must carry the NextToken taken from a
        /// previous ListOrders or ListOrdersByNextToken result.
        /// </summary>
        public ListOrdersByNextTokenResult GetListOrdersByNextToken(ListOrdersByNextTokenRequest request, int shopId, out Exception ex)
        {
            ex = null;
            try
            {
                MarketplaceWebServiceOrdersException exApi = null;

                AmazonOrderClient amazonOrder = new AmazonOrderClient();

                AmazonToken token = AmazonTokenGetter.GetAmazonToken(shopId);
                ListOrdersByNextTokenResult OrderResponxe = amazonOrder.GetListOrdersByNextToken(request, token, out exApi);
                if (exApi != null)
                {
                    Renrafen.CommonUtil.Log.WriteLog(exApi);
                    ex = exApi;
                }
                return OrderResponxe;
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e);
                ex = e;
                return null;
            }
        }

        /// <summary>
        /// Lists the items of one order; any further pages come from GetListOrderItemsByNextToken
        /// using the NextToken in this result.
        /// </summary>
        public ListOrderItemsResult GetOrderItemsResult(ListOrderItemsRequest request, int shopId, out Exception ex)
        {
            ex = null;
            try
            {
                MarketplaceWebServiceOrdersException exApi = null;

                AmazonOrderClient amazonOrder = new AmazonOrderClient();
                AmazonToken token = AmazonTokenGetter.GetAmazonToken(shopId);
                ListOrderItemsResult orderItemsResult = amazonOrder.GetOrderItemsResult(request, token, out exApi);
                if (exApi != null)
                {
                    Renrafen.CommonUtil.Log.WriteLog(exApi);
                    ex = exApi;
                }
                return orderItemsResult;
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e);
                ex = e;
                return null;
            }
        }

        public ListOrderItemsByNextTokenResult GetListOrderItemsByNextToken(ListOrderItemsByNextTokenRequest request, int shopId, out Exception ex)
        {
            ex = null;
            try
            {
                MarketplaceWebServiceOrdersException exApi = null;
                AmazonOrderClient amazonOrder = new AmazonOrderClient();
                AmazonToken token = AmazonTokenGetter.GetAmazonToken(shopId);

                ListOrderItemsByNextTokenResult orderItemsResult = amazonOrder.GetListOrderItemsByNextToken(request, token, out exApi);
                if (exApi != null)
                {
                    Renrafen.CommonUtil.Log.WriteLog(exApi);
                    ex = exApi;
                }
                return orderItemsResult;
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e);
                ex = e;
                return null;
            }
        }

        /// <summary>
        /// Reads a single order with the same handling: exApi is logged and copied into ex, and
        /// orderResult is returned regardless.
        /// </summary>
        public GetOrderResult GetOrder(GetOrderRequest request, int shopId, out Exception ex)
        {
            ex = null;
            try
            {
                MarketplaceWebServiceOrdersException exApi = null;
                AmazonOrderClient amazonOrder = new AmazonOrderClient();
                AmazonToken token = AmazonTokenGetter.GetAmazonToken(shopId);
                GetOrderResult orderResult = amazonOrder.GetOrder(request, token, out exApi);
                if (exApi != null)
                {
                    Renrafen.CommonUtil.Log.WriteLog(exApi);
                    ex = exApi;
                }
                return orderResult;
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e);
                ex = e;
                return null;
            }
        }

        
        /// <summary>
        /// Hands the whole DTO list to SubmitForOrderFulfillmentBiz in one call with the shop's
        /// token. The string it returns is passed through unchanged, and null means a failure whose
        /// cause is in ex.
        /// </summary>
        public string SubmitOrderFulfillment(List<AmazonApiUploadOfOrderDTO> uploadOfOrderDTOList, int shopId, out Exception ex)
        {
            ex = null;
            try
            {
                SubmitForOrderFulfillmentBiz api = new SubmitForOrderFulfillmentBiz();
                AmazonToken token = AmazonTokenGetter.GetAmazonToken(shopId);
                return api.SubmitOrderFulfillment(token, uploadOfOrderDTOList);
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e);
                ex = e;
                return null;
            }
        }

        /// <summary>
        /// Same flow as SubmitOrderFulfillment but through SubmitForInvoiceConfirmationBiz; a null
        /// return again signals a failure reported in ex.
        /// </summary>
        public string SubmitInvoiceConfirmation(List<AmazonApiUploadOfOrderDTO> uploadOfOrderDTOList, int shopId, out Exception ex)
        {
            ex = null;
            try
            {
                SubmitForInvoiceConfirmationBiz api = new SubmitForInvoiceConfirmationBiz();
                AmazonToken token = AmazonTokenGetter.GetAmazonToken(shopId);
                return api.SubmitInvoiceConfirmation(token, uploadOfOrderDTOList);
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e);
                ex = e;
                return null;
            }
        }
    }
}
