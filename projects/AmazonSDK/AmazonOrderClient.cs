/*
 * Wraps the Amazon MWS Orders client so callers can list orders, page through them by next token,
 * fetch single orders and read order items, each call authenticated by an AmazonToken. Every
 * operation first calls GetOrderService. That method creates the config once and builds the
 * service client again whenever the token's key pair differs from the cached one. The operation
 * then writes the token's merchant id into the request, calls the inherited Waiting(), sends the
 * request and unwraps the result from the response. Retries on RequestThrottled happen only in
 * GetListOrders, the counter forms of GetListOrdersByNextToken and GetOrderItemsResult, with an
 * attempt counter carried through recursive calls.
 */
using System.Collections.Generic;
using MarketplaceWebServiceOrders;
using MarketplaceWebServiceOrders.Model;
using System.Threading;
using System;

namespace AmazonSDK
{
    /// <summary>
    /// 订单获取类
    /// </summary>
    public class AmazonOrderClient : AmazonDefaultClient
    {
        private const string SERVICE_URL = "https://mws.amazonservices.com.cn/Orders/2011-01-01"; //订单服务地址
        /// <summary>
        /// Static, so it is shared by every instance in the process; it is used only around the
        /// three second pause before order item requests.
        /// </summary>
        private static object orderLockObj = new object();
        /// <summary>
        /// Cached per instance and built lazily by GetOrderService; it stays null until the first
        /// call and is reused while the keys stay the same.
        /// </summary>
        private MarketplaceWebServiceOrders.MarketplaceWebServiceOrders service = null;  //订单服务
        private MarketplaceWebServiceOrdersConfig config = null;
        /// <summary>
        /// The key pair the cached service was built with, compared on every call so that a token
        /// with different keys triggers a new client.
        /// </summary>
        private string serviceAccessKeyId = null;
        private string serviceSecretAccessKey = null;

        /// <summary>
        /// 获取配置文件
        /// </summary>
        protected void GetConfig()
        {
            // The config is created once per instance, and later calls keep the same object and
            // endpoint.
            if (null == config)
            {
                config = new MarketplaceWebServiceOrders.MarketplaceWebServiceOrdersConfig();
                config.ServiceURL = SERVICE_URL;
            }
        }

        /// <summary>
        /// The service client is built from the token's keys and rebuilt when a call brings
        /// different keys.
        /// </summary>
        private void GetOrderService(AmazonToken token)
        {
            // The config has to exist first because it is passed into the client constructor
            // below.
            GetConfig();
            // The keys are compared as strings. Two calls with the same keys reuse the client. A
            // second token with the same access key but a different secret builds a new one.
            if (null == service || serviceAccessKeyId != token.AccessKeyId || serviceSecretAccessKey != token.SecretAccessKey)
            {
                // APP_NAME and "2" are passed as the application name and version that the MWS
                // client sends with its requests.
                service = new MarketplaceWebServiceOrdersClient(APP_NAME, "2", token.AccessKeyId, token.SecretAccessKey, config);
                // The keys are recorded only after a successful build, so the next call compares
                // against the client that actually exists.
                serviceAccessKeyId = token.AccessKeyId;
                serviceSecretAccessKey = token.SecretAccessKey;
            }
        }


        /// <summary>
        ///  订单集合
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ListOrdersResult GetListOrders(ListOrdersRequest request, AmazonToken token)
        {
            MarketplaceWebServiceOrdersException e = null;
            // The attempt counter starts at 0. The final failure surfaces as a thrown Exception,
            // and the local e is discarded.
            return GetListOrders(request, token, 0, out e);
        }

        /// <summary>
        /// temp is the number of attempts already made. A caller that passes 3 gets one attempt and
        /// no retry.
        /// </summary>
        public ListOrdersResult GetListOrders(ListOrdersRequest request, AmazonToken token, int temp, out MarketplaceWebServiceOrdersException e)
        {
            e = null;
            try
            {
                // Trace: the first call raises temp to 1, and throttled failures at 1, 2 and 3
                // retry. The call that reaches 4 throws, so there are at most four requests and
                // three one-minute waits.
                temp++;
                ListOrdersResult result = null;
                GetOrderService(token);
                if (null != service)
                {
                    // Any marketplace list or seller id the caller put on the request is replaced,
                    // leaving exactly one marketplace, the token's.
                    request.MarketplaceId = new MarketplaceIdList();
                    request.SellerId = token.MerchantId;
                    request.MarketplaceId.Id = new List<string>(new string[] { token.MarketplaceId });
                    // Every service call in this class is preceded by the inherited Waiting().
                    Waiting();
                    ListOrdersResponse response = service.ListOrders(request);
                    // result stays null when the response carries no ListOrdersResult, and also
                    // when no service exists.
                    if (response.IsSetListOrdersResult())
                    {
                        result = response.ListOrdersResult;
                    }
                    if (response.IsSetResponseMetadata())
                    {
                        ResponseMetadata responseMetadata = response.ResponseMetadata;
                    }
                }
                return result;
            }
            catch (MarketplaceWebServiceOrdersException ex)
            {
                //请求太多
                if (temp < 4 && ex.ErrorCode == "RequestThrottled")
                {
                    //等待分钟
                    Thread.Sleep(60000);
                    // The same request object, already filled with seller and marketplace, is sent
                    // again after the one-minute sleep, and e is passed down so the innermost
                    // attempt sets it.
                    return GetListOrders(request, token, temp, out e);
                }
                else
                {
                    // e holds the original service exception, which the new Exception below does
                    // not carry as an inner exception.
                    e = ex;
                    // Only the error code is logged, not the message or stack.
                    Renrafen.CommonUtil.Log.WriteLog(ex.ErrorCode);
                    // A throttled call that has used all its retries gets a fixed Chinese message;
                    // any other error code passes on the service message.
                    if (ex.ErrorCode == "RequestThrottled")
                    {
                        throw new System.Exception("请求超时，请重试！");
                    }
                    throw new System.Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// 尝试 3 次    获取 数据
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public ListOrdersResult GetListOrders(ListOrdersRequest request, AmazonToken token, out MarketplaceWebServiceOrdersException e)
        {
            e = null;
            // Same path as the two-argument overload, except that the caller's e is set before the
            // exception is thrown.
            return GetListOrders(request, token, 0, out e);
        }



        /// <summary>
        /// 尝试 3  次
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public ListOrderItemsResult GetOrderItemsResult(ListOrderItemsRequest request, AmazonToken token)
        {
            // This form throws on final failure instead of returning null.
            return GetOrderItemsResult(request, token, 0);
        }

        public ListOrderItemsResult GetOrderItemsResult(ListOrderItemsRequest request, AmazonToken token, out MarketplaceWebServiceOrdersException e)
        {
            e = null;
            // Failures arrive as null plus e; nothing is thrown for service exceptions.
            return GetOrderItemsResult(request, token, 0, out e);
        }

        /// <summary>
        /// Allows at most three attempts (temp 1 and 2 retry, 3 gives up). There is no minute-long
        /// sleep here; the three second pause inside each attempt spaces them. Failure sets e and
        /// returns null without logging.
        /// </summary>
        private ListOrderItemsResult GetOrderItemsResult(ListOrderItemsRequest request, AmazonToken token, int temp, out MarketplaceWebServiceOrdersException e)
        {
            e = null;
            temp++;
            try
            {
                GetOrderService(token);
                return GetListOrderItemsResult(token, request);
            }
            catch (MarketplaceWebServiceOrdersException ex)
            {
                //请求太多
                if (temp < 3 && ex.ErrorCode == "RequestThrottled")
                {
                    // The retry is immediate, so the spacing comes only from Waiting() and the
                    // locked pause in GetListOrderItemsResult.
                    return GetOrderItemsResult(request, token, temp, out e);
                }
                else
                {
                    e = ex;
                    // Callers of the out forms must check e, because null is also returned when
                    // the response simply has no result.
                    return null;
                }

            }
        }

        /// <summary>
        /// Public form with the same three-attempt limit; after the last throttled attempt it logs
        /// the code and throws, as GetListOrders does.
        /// </summary>
        public ListOrderItemsResult GetOrderItemsResult(ListOrderItemsRequest request, AmazonToken token, int temp)
        {
            try
            {
                temp++;
                GetOrderService(token);
                return GetListOrderItemsResult(token, request);
            }
            catch (MarketplaceWebServiceOrdersException ex)
            {
                //请求太多
                if (temp < 3 && ex.ErrorCode == "RequestThrottled")
                {
                    // The incremented counter is passed on, so the recursion stops once temp
                    // reaches 3.
                    return GetOrderItemsResult(request, token, temp);
                }
                else
                {
                    Renrafen.CommonUtil.Log.WriteLog(ex.ErrorCode);
                    if (ex.ErrorCode == "RequestThrottled")
                    {
                        throw new System.Exception("请求超时，请重试！");
                    }
                    throw new System.Exception(ex.Message);
                }

            }
        }

        /// <summary>
        /// This shared body serves both item-retry paths and expects GetOrderService to have run
        /// first. It sets only SellerId; the order id and any marketplace fields come from the
        /// caller.
        /// </summary>
        private ListOrderItemsResult GetListOrderItemsResult(AmazonToken token, ListOrderItemsRequest request)
        {
            ListOrderItemsResult result = null;
            if (null != service)
            {
                request.SellerId = token.MerchantId;
                // Waiting() runs before the locked pause, not inside the lock.
                Waiting();
                // Because the lock is static and held during the sleep, threads leave the pause at
                // least three seconds apart. For example, three threads arriving together start
                // their requests at about 3, 6 and 9 seconds.
                lock (orderLockObj)
                {
                    System.Threading.Thread.Sleep(3000);
                }
                ListOrderItemsResponse response = service.ListOrderItems(request);
                if (response.IsSetListOrderItemsResult())
                {
                    result = response.ListOrderItemsResult;
                }
                if (response.IsSetResponseMetadata())
                {
                    ResponseMetadata responseMetadata = response.ResponseMetadata;
                }
            }
            return result;
        }

        /// <summary>
        /// 根据订单Id属性获取订单序列
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public GetOrderResult GetOrder(GetOrderRequest request, AmazonToken token, out MarketplaceWebServiceOrdersException e)
        {
            // There is no retry in this form. A service exception is stored in e, and result,
            // still null at that point, is returned.
            e = null;
            GetOrderResult result = null;
            try
            {
                GetOrderService(token);
                if (null != service)
                {
                    // Only the seller id is taken from the token; the order ids must already be on
                    // the request.
                    request.SellerId = token.MerchantId;
                    Waiting();
                    GetOrderResponse response = service.GetOrder(request);
                    if (response.IsSetGetOrderResult())
                    {
                        result = response.GetOrderResult;
                    }

                    if (response.IsSetResponseMetadata())
                    {
                        ResponseMetadata responseMetadata = response.ResponseMetadata;
                    }
                }
                return result;
            }
            catch (MarketplaceWebServiceOrdersException ex)
            {
                // Exceptions other than MarketplaceWebServiceOrdersException are not caught here
                // and reach the caller.
                e = ex;
                return result;

            }
        }

        /// <summary>
        /// 根据订单Id属性获取订单序列
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public GetOrderResult GetOrder(GetOrderRequest request, AmazonToken token)
        {
            // Throwing form: there is no retry, the whole exception is logged, and only its
            // message is passed on.
            try
            {
                GetOrderResult result = null;
                GetOrderService(token);
                if (null != service)
                {
                    request.SellerId = token.MerchantId;
                    Waiting();
                    GetOrderResponse response = service.GetOrder(request);
                    if (response.IsSetGetOrderResult())
                    {
                        result = response.GetOrderResult;
                    }

                    if (response.IsSetResponseMetadata())
                    {
                        ResponseMetadata responseMetadata = response.ResponseMetadata;
                    }
                }
                return result;
            }
            catch (MarketplaceWebServiceOrdersException ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
                throw new System.Exception(ex.Message);

            }
        }


        /// <summary>
        /// 订单集合
        /// </summary>
        /// <param name="listOrdersByNextTokenRequest"></param>
        /// <returns></returns>
        public ListOrdersByNextTokenResult GetListOrdersByNextToken(ListOrdersByNextTokenRequest listOrdersByNextTokenRequest, AmazonToken token, out MarketplaceWebServiceOrdersException e)
        {
            // The counter starts at 0, giving the same four-attempt limit as GetListOrders.
            e = null;
            return GetListOrdersByNextToken(listOrdersByNextTokenRequest, token, 0, out e);
        }

        /// <summary>
        /// 订单集合
        /// </summary>
        /// <param name="listOrdersByNextTokenRequest"></param>
        /// <returns></returns>
        public ListOrdersByNextTokenResult GetListOrdersByNextToken(ListOrdersByNextTokenRequest listOrdersByNextTokenRequest, AmazonToken token, int temp, out MarketplaceWebServiceOrdersException e)
        {
            // e is cleared on every attempt, so only the final failure leaves it set.
            e = null;
            try
            {
                // The counter trace matches GetListOrders: at most four requests with a one-minute
                // sleep before each retry.
                temp++;
                ListOrdersByNextTokenResult result = null;
                GetOrderService(token);
                if (null != service)
                {
                    // Only the seller id is overwritten; the next token from the previous page
                    // must already be on the request.
                    listOrdersByNextTokenRequest.SellerId = token.MerchantId;
                    Waiting();
                    ListOrdersByNextTokenResponse response = service.ListOrdersByNextToken(listOrdersByNextTokenRequest);
                    if (response.IsSetListOrdersByNextTokenResult())
                    {
                        result = response.ListOrdersByNextTokenResult;
                    }
                    if (response.IsSetResponseMetadata())
                    {
                        ResponseMetadata responseMetadata = response.ResponseMetadata;
                    }
                }
                return result;
            }
            catch (MarketplaceWebServiceOrdersException ex)
            {
                //请求太多
                if (temp < 4 && ex.ErrorCode == "RequestThrottled")
                {
                    //等待分钟
                    Thread.Sleep(60000);
                    // The same request with the same next token is resent after waiting a minute.
                    return GetListOrdersByNextToken(listOrdersByNextTokenRequest, token, temp, out e);
                }
                else
                {
                    // As in GetListOrders, e is set and an Exception is still thrown.
                    e = ex;
                    Renrafen.CommonUtil.Log.WriteLog(ex.ErrorCode);
                    if (ex.ErrorCode == "RequestThrottled")
                    {
                        throw new System.Exception("请求超时，请重试！");
                    }
                    throw new System.Exception(ex.Message);
                }
            }
        }


        /// <summary>
        /// This form has no retry and no logging; any service error becomes an Exception carrying
        /// only its message.
        /// </summary>
        public ListOrdersByNextTokenResult GetListOrdersByNextToken(ListOrdersByNextTokenRequest listOrdersByNextTokenRequest, AmazonToken token)
        {
            try
            {
                ListOrdersByNextTokenResult result = null;
                GetOrderService(token);
                if (null != service)
                {
                    listOrdersByNextTokenRequest.SellerId = token.MerchantId;
                    Waiting();
                    ListOrdersByNextTokenResponse response = service.ListOrdersByNextToken(listOrdersByNextTokenRequest);
                    if (response.IsSetListOrdersByNextTokenResult())
                    {
                        result = response.ListOrdersByNextTokenResult;
                    }
                    if (response.IsSetResponseMetadata())
                    {
                        ResponseMetadata responseMetadata = response.ResponseMetadata;
                    }
                }
                return result;
            }
            catch (MarketplaceWebServiceOrdersException ex)
            {
                throw new System.Exception(ex.Message);
            }
        }

        /// <summary>
        /// 订单项集合 by nextToken
        /// </summary>
        /// <param name="listOrderItemsByNextTokenRequest">请求的 request</param>
        /// <returns></returns>
        public ListOrderItemsByNextTokenResult GetListOrderItemsByNextToken(ListOrderItemsByNextTokenRequest listOrderItemsByNextTokenRequest, AmazonToken token, out MarketplaceWebServiceOrdersException e)
        {
            // This form has no retry. A service exception goes into e and null is returned.
            e = null;
            ListOrderItemsByNextTokenResult result = null;
            try
            {
                GetOrderService(token);
                if (null != service)
                {
                    // Only the seller id is set here; the next token from the previous item page
                    // is left to the caller.
                    listOrderItemsByNextTokenRequest.SellerId = token.MerchantId;
                    Waiting();
                    ListOrderItemsByNextTokenResponse response = service.ListOrderItemsByNextToken(listOrderItemsByNextTokenRequest);
                    if (response.IsSetListOrderItemsByNextTokenResult())
                    {
                        result = response.ListOrderItemsByNextTokenResult;
                    }
                    if (response.IsSetResponseMetadata())
                    {
                        ResponseMetadata responseMetadata = response.ResponseMetadata;
                    }
                }
                return result;
            }
            catch (MarketplaceWebServiceOrdersException ex)
            {
                // result is returned as it stood when the call failed, normally null.
                e = ex;
                return result;
            }
        }

        /// <summary>
        /// 订单项集合 by nextToken
        /// </summary>
        /// <param name="listOrderItemsByNextTokenRequest">请求的 request</param>
        /// <returns></returns>
        public ListOrderItemsByNextTokenResult GetListOrderItemsByNextToken(ListOrderItemsByNextTokenRequest listOrderItemsByNextTokenRequest, AmazonToken token)
        {
            // This form has no retry and no logging; service errors are turned into an Exception
            // carrying only the message.
            try
            {
                ListOrderItemsByNextTokenResult result = null;
                GetOrderService(token);
                if (null != service)
                {
                    listOrderItemsByNextTokenRequest.SellerId = token.MerchantId;
                    Waiting();
                    ListOrderItemsByNextTokenResponse response = service.ListOrderItemsByNextToken(listOrderItemsByNextTokenRequest);
                    if (response.IsSetListOrderItemsByNextTokenResult())
                    {
                        result = response.ListOrderItemsByNextTokenResult;
                    }
                    if (response.IsSetResponseMetadata())
                    {
                        ResponseMetadata responseMetadata = response.ResponseMetadata;
                    }
                }
                return result;
            }
            catch (MarketplaceWebServiceOrdersException ex)
            {
                throw new System.Exception(ex.Message);
            }
        }



    }


}
