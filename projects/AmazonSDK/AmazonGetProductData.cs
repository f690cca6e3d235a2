/*
 * Fetches product data from the Products section of Amazon MWS. Each public method first calls
 * Thread.Sleep or Waiting() and gets a client through GetService. It then writes the token's
 * marketplace and merchant IDs onto the caller's request, sends it, and returns the result, or
 * null when there is no client. The client, its config and the key pair it was built with are kept
 * in instance fields, so all calls on one instance reuse them until a token with different keys
 * arrives. GetMatchingProduct retries once and then logs and returns null; the others rethrow
 * service errors as a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AmazonSDK.DTO;

namespace AmazonSDK
{
    public class AmazonGetProductData : AmazonDefaultClient
    {
        #region 成员
        /// <summary>
        /// Fixed endpoint that GetConfig writes into the shared config, so every client this class
        /// builds points here.
        /// </summary>
        private const string SERVICE_URL = "https://mws.amazonservices.com.cn/Products/2011-10-01";
        private MarketplaceWebServiceProducts.MarketplaceWebServiceProductsClient service;
        private MarketplaceWebServiceProducts.MarketplaceWebServiceProductsConfig config;
        private string serviceAccessKeyId;
        private string serviceSecretAccessKey;

        /// <summary>
        /// Builds the config lazily, once per instance. Later calls keep the existing object, so
        /// the URL set here applies to every client built afterwards.
        /// </summary>
        protected void GetConfig()
        {
            if (config == null)
            {
                config = new MarketplaceWebServiceProducts.MarketplaceWebServiceProductsConfig();
                config.ServiceURL = SERVICE_URL;
            }
        }

        /// <summary>
        /// The client is built with the token's keys and reused while later calls pass the same
        /// keys; a token with other keys builds a new client.
        /// </summary>
        private MarketplaceWebServiceProducts.MarketplaceWebServiceProductsClient GetService(AmazonSDK.AmazonToken token)
        {
            GetConfig();
            // Only the two keys are compared. A token that differs from the cached one only in its
            // merchant or marketplace ID still reuses the same client, because those IDs are
            // written onto each request instead.
            if (service == null || serviceAccessKeyId != token.AccessKeyId || serviceSecretAccessKey != token.SecretAccessKey)
            {

                service = new MarketplaceWebServiceProducts.MarketplaceWebServiceProductsClient(APP_NAME, "2",
                        token.AccessKeyId, token.SecretAccessKey, config);
                serviceAccessKeyId = token.AccessKeyId;
                serviceSecretAccessKey = token.SecretAccessKey;
            }

            return service;
        }

        /// <summary>
        /// With reTry true, a throttling error or a duplicate-ASIN error leads to at most one more
        /// call with reTry false, so the recursion is never more than two calls deep. Any other MWS
        /// error, or a second failure, is logged and yields null.
        /// </summary>
        public List<MarketplaceWebServiceProducts.Model.GetMatchingProductResult> GetMatchingProduct(MarketplaceWebServiceProducts.Model.GetMatchingProductRequest request, AmazonSDK.AmazonToken token, bool reTry)
        {
            List<MarketplaceWebServiceProducts.Model.GetMatchingProductResult> resultSet = null;

            try
            {
                // The two-second pause runs before every attempt, including the retried one.
                Thread.Sleep(2000);//输入信息不变下，2分钟200次，需控制请求不能频繁，不然被亚马逊禁请求
                service = GetService(token);
                if (service != null)
                {
                    // The caller's request is changed in place: any marketplace or seller ID it
                    // already carried is replaced by the token's values.
                    request.MarketplaceId = token.MarketplaceId;
                    request.SellerId = token.MerchantId;
                    MarketplaceWebServiceProducts.Model.GetMatchingProductResponse response = service.GetMatchingProduct(request);

                    resultSet = response.GetMatchingProductResult;

                }

                return resultSet;
            }
            catch (MarketplaceWebServiceProducts.MarketplaceWebServiceProductsException e)
            {
                if (reTry)
                {
                    // This is an exact, case-sensitive match on the whole message, and the retry
                    // follows a 60-second pause.
                    if (e.Message == "Request is throttled")
                    {
                        Thread.Sleep(60000);
                        return GetMatchingProduct(request, token, false);
                    }
                    else if (e.Message.IndexOf("Found duplicate value for ASINList") >= 0)
                    {
                        string id = string.Empty;
                        // The duplicate ASIN is taken from the text after the first colon. For
                        // example, "Found duplicate value for ASINList: B01ABC" splits into two
                        // parts, and mas[1].Trim() gives "B01ABC". A message with no colon leaves
                        // id empty, and no retry happens.
                        string[] mas = e.Message.Split(':');
                        if (mas.Length > 1)
                        {
                            id = mas[1].ToString().Trim();
                        }

                        // The same request is sent again only when the reported ASIN is one of
                        // those in the request's ASIN list.
                        if (!string.IsNullOrEmpty(id) && request.ASINList.ASIN.Contains(id))
                        {
                            return GetMatchingProduct(request, token, false);
                        }
                    }
                }

                Renrafen.CommonUtil.Log.WriteLog(e.Message);

                // Reaching here means the service call threw, so resultSet is still null.
                return resultSet;
            }
        }
        /// <summary>
        /// Returns null when no client exists or the response has no result set. An MWS exception
        /// is rethrown as a plain Exception holding only its message, so callers cannot catch it by
        /// the service exception type.
        /// </summary>
        public MarketplaceWebServiceProducts.Model.ListMatchingProductsResult GetListMatchingProducts(MarketplaceWebServiceProducts.Model.ListMatchingProductsRequest request, AmazonSDK.AmazonToken token)
        {
            try
            {
                Waiting();

                service = GetService(token);

                MarketplaceWebServiceProducts.Model.ListMatchingProductsResult resultSet = null;
                if (service != null)
                {
                    request.MarketplaceId = token.MarketplaceId;
                    request.SellerId = token.MerchantId;
                    MarketplaceWebServiceProducts.Model.ListMatchingProductsResponse response = service.ListMatchingProducts(request);

                    if (response.IsSetListMatchingProductsResult())
                    {
                        resultSet = response.ListMatchingProductsResult;
                    }
                }

                return resultSet;
            }
            catch (MarketplaceWebServiceProducts.MarketplaceWebServiceProductsException e)
            {
                throw new Exception(e.Message);
            }
        }

        public List<MarketplaceWebServiceProducts.Model.GetCompetitivePricingForSKUResult> GetCompetitivePricingForSKU(MarketplaceWebServiceProducts.Model.GetCompetitivePricingForSKURequest request, AmazonSDK.AmazonToken token)
        {
            try
            {
                Waiting();//访问信息不变下，5分钟200次，需控制请求不能频繁，不然被亚马逊禁请求  信息变了，则10次以内的，不需要等

                service = GetService(token);

                List<MarketplaceWebServiceProducts.Model.GetCompetitivePricingForSKUResult> resultSet = null;

                if (service != null)
                {
                    request.MarketplaceId = token.MarketplaceId;
                    request.SellerId = token.MerchantId;
                    MarketplaceWebServiceProducts.Model.GetCompetitivePricingForSKUResponse response = service.GetCompetitivePricingForSKU(request);

                    resultSet = response.GetCompetitivePricingForSKUResult;
                }
                return resultSet;
            }
            catch (MarketplaceWebServiceProducts.MarketplaceWebServiceProductsException e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e.Message);
                // The message is logged before the rethrow. The service's internal-error text is
                // swapped for a Chinese message asking for a correct SKU; any other message passes
                // through unchanged.
                throw new Exception(e.Message.Replace("We encountered an internal error.  Please contact the MWS team if this problem persists.", "输入的SKU不准确，请输入正确的SKU"));
            }
        }

        public List<MarketplaceWebServiceProducts.Model.GetCompetitivePricingForASINResult> GetCompetitivePricingForASIN(MarketplaceWebServiceProducts.Model.GetCompetitivePricingForASINRequest request, AmazonSDK.AmazonToken token)
        {
            try
            {
                Waiting();

                service = GetService(token);

                List<MarketplaceWebServiceProducts.Model.GetCompetitivePricingForASINResult> resultSet = null;

                if (service != null)
                {
                    request.MarketplaceId = token.MarketplaceId;
                    request.SellerId = token.MerchantId;
                    MarketplaceWebServiceProducts.Model.GetCompetitivePricingForASINResponse response = service.GetCompetitivePricingForASIN(request);
                    resultSet = response.GetCompetitivePricingForASINResult;
                }
                return resultSet;
            }
            catch (MarketplaceWebServiceProducts.MarketplaceWebServiceProductsException e)
            {
                // Same swap as the SKU variant but without logging, and the substituted text ends
                // by asking for a correct ASIN.
                throw new Exception(e.Message.Replace("We encountered an internal error.  Please contact the MWS team if this problem persists.", "输入的SKU不准确，请输入正确的ASIN"));
            }
        }
        public MarketplaceWebServiceProducts.Model.GetProductCategoriesForASINResult GetProductCategoriesForASIN(MarketplaceWebServiceProducts.Model.GetProductCategoriesForASINRequest request, AmazonSDK.AmazonToken token)
        {
            try
            {
                // Uses a fixed two-second pause, as GetMatchingProduct does, instead of Waiting().
                Thread.Sleep(2000);
                service = GetService(token);

                MarketplaceWebServiceProducts.Model.GetProductCategoriesForASINResult resultSet = null;

                if (service != null)
                {
                    request.MarketplaceId = token.MarketplaceId;
                    request.SellerId = token.MerchantId;
                    MarketplaceWebServiceProducts.Model.GetProductCategoriesForASINResponse response = service.GetProductCategoriesForASIN(request);

                    if (response.IsSetGetProductCategoriesForASINResult())
                    {
                        resultSet = response.GetProductCategoriesForASINResult;
                    }
                }
                return resultSet;
            }
            catch (MarketplaceWebServiceProducts.MarketplaceWebServiceProductsException e)
            {
                throw new Exception(e.Message);
            }
        }
        #endregion
    }
}
