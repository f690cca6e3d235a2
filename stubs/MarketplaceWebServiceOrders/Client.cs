// Stand-in for the Amazon MWS Orders client library (MarketplaceWebServiceOrders): the service interface, client, config and exception; each call is a signed POST to the configured service (see MwsConnection), the XML answer read into the model.
using System;
using System.Collections.Generic;
using MarketplaceWebService.Internal;
using MarketplaceWebServiceOrders.Model;

namespace MarketplaceWebServiceOrders
{
    /// <summary>
    /// 订单服务接口
    /// </summary>
    public interface MarketplaceWebServiceOrders
    {
        /// <summary>按条件列出订单</summary>
        ListOrdersResponse ListOrders(ListOrdersRequest request);

        /// <summary>按 NextToken 取下一页订单</summary>
        ListOrdersByNextTokenResponse ListOrdersByNextToken(ListOrdersByNextTokenRequest request);

        /// <summary>列出一个订单的商品</summary>
        ListOrderItemsResponse ListOrderItems(ListOrderItemsRequest request);

        /// <summary>按 NextToken 取下一页订单商品</summary>
        ListOrderItemsByNextTokenResponse ListOrderItemsByNextToken(ListOrderItemsByNextTokenRequest request);

        /// <summary>按订单号取订单</summary>
        GetOrderResponse GetOrder(GetOrderRequest request);
    }

    /// <summary>
    /// 订单服务配置
    /// </summary>
    public class MarketplaceWebServiceOrdersConfig
    {
        /// <summary>服务地址（其路径末段为接口版本）</summary>
        public string ServiceURL { get; set; }
    }

    /// <summary>
    /// 订单服务返回的错误
    /// </summary>
    public class MarketplaceWebServiceOrdersException : Exception
    {
        /// <summary>构造</summary>
        public MarketplaceWebServiceOrdersException(string message, int statusCode, string errorCode, string errorType, string requestId, string xml)
            : base(message)
        {
            this.StatusCode = statusCode;
            this.ErrorCode = errorCode;
            this.ErrorType = errorType;
            this.RequestId = requestId;
            this.XML = xml;
        }

        /// <summary>HTTP 状态</summary>
        public int StatusCode { get; private set; }

        /// <summary>错误码，如 RequestThrottled</summary>
        public string ErrorCode { get; private set; }

        /// <summary>错误类型（Sender/Receiver）</summary>
        public string ErrorType { get; private set; }

        /// <summary>请求编号</summary>
        public string RequestId { get; private set; }

        /// <summary>错误应答原文</summary>
        public string XML { get; private set; }
    }

    /// <summary>
    /// 订单服务客户端
    /// </summary>
    public class MarketplaceWebServiceOrdersClient : MarketplaceWebServiceOrders
    {
        private readonly MwsConnection _connection;
        private readonly MarketplaceWebServiceOrdersConfig _config;

        /// <summary>构造</summary>
        public MarketplaceWebServiceOrdersClient(string applicationName, string applicationVersion, string awsAccessKeyId, string awsSecretAccessKey, MarketplaceWebServiceOrdersConfig config)
        {
            _connection = new MwsConnection(awsAccessKeyId, awsSecretAccessKey, applicationName, applicationVersion);
            _config = config;
        }

        /// <summary>按条件列出订单</summary>
        public ListOrdersResponse ListOrders(ListOrdersRequest request)
        {
            return Call<ListOrdersResponse>("ListOrders", request);
        }

        /// <summary>按 NextToken 取下一页订单</summary>
        public ListOrdersByNextTokenResponse ListOrdersByNextToken(ListOrdersByNextTokenRequest request)
        {
            return Call<ListOrdersByNextTokenResponse>("ListOrdersByNextToken", request);
        }

        /// <summary>列出一个订单的商品</summary>
        public ListOrderItemsResponse ListOrderItems(ListOrderItemsRequest request)
        {
            return Call<ListOrderItemsResponse>("ListOrderItems", request);
        }

        /// <summary>按 NextToken 取下一页订单商品</summary>
        public ListOrderItemsByNextTokenResponse ListOrderItemsByNextToken(ListOrderItemsByNextTokenRequest request)
        {
            return Call<ListOrderItemsByNextTokenResponse>("ListOrderItemsByNextToken", request);
        }

        /// <summary>按订单号取订单</summary>
        public GetOrderResponse GetOrder(GetOrderRequest request)
        {
            return Call<GetOrderResponse>("GetOrder", request);
        }

        private T Call<T>(string action, object request)
        {
            var parameters = new Dictionary<string, string>();
            MwsConnection.AddParameters(parameters, string.Empty, request);
            MwsReply reply;
            try
            {
                reply = _connection.Invoke(_config.ServiceURL, action, MwsConnection.VersionOf(_config.ServiceURL, "2013-09-01"), parameters, null, null);
            }
            catch (System.Net.WebException ex)
            {
                throw new MarketplaceWebServiceOrdersException(ex.Message, 0, "ConnectionFailure", "Receiver", string.Empty, string.Empty);
            }
            if (reply.StatusCode != 200)
            {
                string[] error = MwsConnection.ParseError(reply);
                throw new MarketplaceWebServiceOrdersException(error[2], reply.StatusCode, error[1], error[0], error[3], reply.Text);
            }
            return MwsConnection.Parse<T>(reply.Text);
        }
    }
}
