// Stand-in for the Amazon MWS Products client library (MarketplaceWebServiceProducts): client, config and exception; each call is a signed POST to the configured service (see MwsConnection), the XML answer read into the model.
using System;
using System.Collections.Generic;
using MarketplaceWebService.Internal;
using MarketplaceWebServiceProducts.Model;

namespace MarketplaceWebServiceProducts
{
    /// <summary>
    /// 商品服务配置
    /// </summary>
    public class MarketplaceWebServiceProductsConfig
    {
        /// <summary>服务地址（其路径末段为接口版本）</summary>
        public string ServiceURL { get; set; }
    }

    /// <summary>
    /// 商品服务返回的错误
    /// </summary>
    public class MarketplaceWebServiceProductsException : Exception
    {
        /// <summary>构造</summary>
        public MarketplaceWebServiceProductsException(string message, int statusCode, string errorCode, string errorType, string requestId, string xml)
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

        /// <summary>错误码</summary>
        public string ErrorCode { get; private set; }

        /// <summary>错误类型（Sender/Receiver）</summary>
        public string ErrorType { get; private set; }

        /// <summary>请求编号</summary>
        public string RequestId { get; private set; }

        /// <summary>错误应答原文</summary>
        public string XML { get; private set; }
    }

    /// <summary>
    /// 商品服务客户端
    /// </summary>
    public class MarketplaceWebServiceProductsClient
    {
        private readonly MwsConnection _connection;
        private readonly MarketplaceWebServiceProductsConfig _config;

        /// <summary>构造</summary>
        public MarketplaceWebServiceProductsClient(string applicationName, string applicationVersion, string awsAccessKeyId, string awsSecretAccessKey, MarketplaceWebServiceProductsConfig config)
        {
            _connection = new MwsConnection(awsAccessKeyId, awsSecretAccessKey, applicationName, applicationVersion);
            _config = config;
        }

        /// <summary>按 ASIN 取商品</summary>
        public GetMatchingProductResponse GetMatchingProduct(GetMatchingProductRequest request)
        {
            return Call<GetMatchingProductResponse>("GetMatchingProduct", request);
        }

        /// <summary>按关键字查商品</summary>
        public ListMatchingProductsResponse ListMatchingProducts(ListMatchingProductsRequest request)
        {
            return Call<ListMatchingProductsResponse>("ListMatchingProducts", request);
        }

        /// <summary>按卖家 SKU 取竞争价格</summary>
        public GetCompetitivePricingForSKUResponse GetCompetitivePricingForSKU(GetCompetitivePricingForSKURequest request)
        {
            return Call<GetCompetitivePricingForSKUResponse>("GetCompetitivePricingForSKU", request);
        }

        /// <summary>按 ASIN 取竞争价格</summary>
        public GetCompetitivePricingForASINResponse GetCompetitivePricingForASIN(GetCompetitivePricingForASINRequest request)
        {
            return Call<GetCompetitivePricingForASINResponse>("GetCompetitivePricingForASIN", request);
        }

        /// <summary>取 ASIN 所在的分类</summary>
        public GetProductCategoriesForASINResponse GetProductCategoriesForASIN(GetProductCategoriesForASINRequest request)
        {
            return Call<GetProductCategoriesForASINResponse>("GetProductCategoriesForASIN", request);
        }

        private T Call<T>(string action, object request)
        {
            var parameters = new Dictionary<string, string>();
            MwsConnection.AddParameters(parameters, string.Empty, request);
            MwsReply reply;
            try
            {
                reply = _connection.Invoke(_config.ServiceURL, action, MwsConnection.VersionOf(_config.ServiceURL, "2011-10-01"), parameters, null, null);
            }
            catch (System.Net.WebException ex)
            {
                throw new MarketplaceWebServiceProductsException(ex.Message, 0, "ConnectionFailure", "Receiver", string.Empty, string.Empty);
            }
            if (reply.StatusCode != 200)
            {
                string[] error = MwsConnection.ParseError(reply);
                throw new MarketplaceWebServiceProductsException(error[2], reply.StatusCode, error[1], error[0], error[3], reply.Text);
            }
            return MwsConnection.Parse<T>(reply.Text);
        }
    }
}
