/*
 * Sends order requests (deliver, detail and list) for a shop and retries once after renewing its
 * authorization. Cache.Zhe800AppInfo.isTurn selects the endpoint: true sends every call to a fixed
 * handler URL, and false builds an open API URL for the operation. Each method gets a client from
 * DefaultZhe800ClientExtendFactory and runs the request with that client's default session. If the
 * body says the request needs an authenticated user, the method reloads the shop, calls
 * IShopZhe800Presenter.EditShop and, on success, builds a fresh client and sends the request
 * again. The second response is returned whatever it contains.
 */
using System;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IService.ToolServer.Zhe800;
using Renrafen.ToolBox.IDao;
using CommonUtil = Renrafen.CommonUtil.Common;
using Renrafen.ToolBox.Business.Service.ToolServer.Zhe800;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Zhe800
{
    /// <summary>
    /// 折800订单Service
    /// </summary>
    public class Zhe800OrderService : IZhe800OrderService, Common.IServiceBase
    {
        #region Private Field

        /// <summary>
        /// Gets or sets the shop set dao.
        /// 店铺Dao
        /// </summary>
        private static IShopSetDao _shopSetDao;

        #endregion

        /// <summary>
        /// Gets its client from the id-based factory overload, so the session is the shop's
        /// decrypted auth code, renewed first if it is near expiry.
        /// </summary>
        public Zhe800Sdk.Response.Order.OrderDeliverResponse OrderDeliver(Zhe800Sdk.Request.Order.OrderDeliverRequest request, int shopId)
        {
            // isTurn is read on every call, so a change to it takes effect on the next request.
            if (Cache.Zhe800AppInfo.isTurn)
            {
                var client = DefaultZhe800ClientExtendFactory.GetZhe800Client(shopId, "http://handler.example/Handlers/DefaultZhe800ClientHandler.ashx");
                // With no session argument, the call uses the defaultAuthcode the factory took
                // from GetSession.
                var response = client.ExecuteWithRetryTime(request);
                // Authentication failure is detected by a substring search in the raw body, not by
                // a status code. A null response skips the retry and is returned as it is.
                if (response != null && response.Body.IndexOf("Request need user authenticated") >= 0)//返回异常
                {
                    var shop = GetShopById(shopId);
                    var presenter = Common.ObjectGetter.GetPresenter<IShopZhe800Presenter>();
                    // The shop is reloaded before renewal. The retry builds a new client from the
                    // stored shop, and runs once after EditShop succeeds.
                    var editValue = presenter.EditShop(shop);  //重新获取后，继续调用此方法
                    if (editValue)
                    {
                        response = DefaultZhe800ClientExtendFactory.GetZhe800Client(shopId, "http://handler.example/Handlers/DefaultZhe800ClientHandler.ashx").ExecuteWithRetryTime(request);   //重新获取后，继续调用此方法
                    }
                    else
                    {
                        // When renewal fails, the original failed response goes back to the
                        // caller.
                        return response;    //返回异常
                    }

                }
                // Holds the first response when no authentication failure was found, or the
                // retry's response otherwise.
                return response;
            }
            else
            {
                // The direct path embeds the order id. For example, OrderId 123 gives a path
                // ending in orders/123/deliver.json.
                var client = DefaultZhe800ClientExtendFactory.GetZhe800Client(shopId, "https://openapi.zhe800.com/api/erp/v2/orders/" + request.OrderId + "/deliver.json?");
                var response = client.ExecuteWithRetryTime(request);
                // Uses the same failure test and single retry as the relay branch, with the client
                // rebuilt against the same direct URL.
                if (response != null && response.Body.IndexOf("Request need user authenticated") >= 0)//返回异常
                {
                    var shop = GetShopById(shopId);
                    var presenter = Common.ObjectGetter.GetPresenter<IShopZhe800Presenter>();
                    var editValue = presenter.EditShop(shop);  //重新获取后，继续调用此方法
                    if (editValue)
                    {
                        response = DefaultZhe800ClientExtendFactory.GetZhe800Client(shopId, "https://openapi.zhe800.com/api/erp/v2/orders/" + request.OrderId + "/deliver.json?").ExecuteWithRetryTime(request);   //重新获取后，继续调用此方法
                    }
                    else
                    {
                        return response;    //返回异常
                    }

                }
                return response;
            }
        }

        public Zhe800Sdk.Response.Order.OrderDetailGetResponse OrderDetailGet(Zhe800Sdk.Request.Order.OrderDetailGetRequest request, int shopId)
        {
            // Same relay/direct switch and renewal retry as OrderDeliver.
            if (Cache.Zhe800AppInfo.isTurn)
            {
                // The relay URL is the same for every operation, so the handler receives the same
                // URL for detail as for deliver.
                var client = DefaultZhe800ClientExtendFactory.GetZhe800Client(shopId, "http://handler.example/Handlers/DefaultZhe800ClientHandler.ashx");
                var response = client.ExecuteWithRetryTime(request);
                if (response != null && response.Body.IndexOf("Request need user authenticated") >= 0)//返回异常
                {
                    // The shop is loaded again here for EditShop, separately from the copy the
                    // factory loaded.
                    var shop = GetShopById(shopId);
                    var presenter = Common.ObjectGetter.GetPresenter<IShopZhe800Presenter>();
                    var editValue = presenter.EditShop(shop);  //重新获取后，继续调用此方法
                    if (editValue)
                    {
                        response = DefaultZhe800ClientExtendFactory.GetZhe800Client(shopId, "http://handler.example/Handlers/DefaultZhe800ClientHandler.ashx").ExecuteWithRetryTime(request);
                    }
                    else
                    {
                        return response;    //返回异常
                    }

                }
                return response;
            }
            else
            {
                // The direct detail path is the order id followed by .json. For example, OrderId
                // 123 gives orders/123.json.
                var client = DefaultZhe800ClientExtendFactory.GetZhe800Client(shopId, "https://openapi.zhe800.com/api/erp/v2/orders/" + request.OrderId.ToString() + ".json?");
                var response = client.ExecuteWithRetryTime(request);
                if (response != null && response.Body.IndexOf("Request need user authenticated") >= 0)//返回异常
                {
                    var shop = GetShopById(shopId);
                    var presenter = Common.ObjectGetter.GetPresenter<IShopZhe800Presenter>();
                    var editValue = presenter.EditShop(shop);  //重新获取后，继续调用此方法
                    if (editValue)
                    {
                        // The retry rebuilds its client from the shop id, so GetSession reads the
                        // shop anew before this attempt.
                        response = DefaultZhe800ClientExtendFactory.GetZhe800Client(shopId, "https://openapi.zhe800.com/api/erp/v2/orders/" + request.OrderId.ToString() + ".json?").ExecuteWithRetryTime(request);
                    }
                    else
                    {
                        return response;    //返回异常
                    }

                }
                return response;
            }
        }


        public Zhe800Sdk.Response.Order.OrderListGetResponse OrderListGet(Zhe800Sdk.Request.Order.OrderListGetRequest request, int shopId)
        {
            // Same relay/direct switch and renewal retry as OrderDeliver.
            if (Cache.Zhe800AppInfo.isTurn)
            {
                // The list call also goes to the single relay URL when isTurn is set.
                var client = DefaultZhe800ClientExtendFactory.GetZhe800Client(shopId, "http://handler.example/Handlers/DefaultZhe800ClientHandler.ashx");
                var response = client.ExecuteWithRetryTime(request);
                if (response != null && response.Body.IndexOf("Request need user authenticated") >= 0)//返回异常
                {
                    var shop = GetShopById(shopId);
                    var presenter = Common.ObjectGetter.GetPresenter<IShopZhe800Presenter>();
                    var editValue = presenter.EditShop(shop);  //重新获取后，继续调用此方法
                    if (editValue)
                    {
                        response = DefaultZhe800ClientExtendFactory.GetZhe800Client(shopId, "http://handler.example/Handlers/DefaultZhe800ClientHandler.ashx").ExecuteWithRetryTime(request);
                    }
                    else
                    {
                        return response;    //返回异常
                    }

                }
                return response;
            }
            else
            {
                // The direct list endpoint is fixed and carries no order id in its path.
                var client = DefaultZhe800ClientExtendFactory.GetZhe800Client(shopId, "https://openapi.zhe800.com/api/erp/v2/orders.json?");
                var response = client.ExecuteWithRetryTime(request);
                if (response != null && response.Body.IndexOf("Request need user authenticated") >= 0)//返回异常
                {
                    var shop = GetShopById(shopId);
                    var presenter = Common.ObjectGetter.GetPresenter<IShopZhe800Presenter>();
                    var editValue = presenter.EditShop(shop);  //重新获取后，继续调用此方法
                    if (editValue)
                    {
                        // Only one retry is made. A second authentication failure is returned
                        // unchanged.
                        response = DefaultZhe800ClientExtendFactory.GetZhe800Client(shopId, "https://openapi.zhe800.com/api/erp/v2/orders.json?").ExecuteWithRetryTime(request);
                    }
                    else
                    {
                        return response;    //返回异常
                    }

                }
                return response;
            }
        }
        /// <summary>
        /// Uses the same lazy static DAO lookup as the factory. The shop loaded here is what
        /// EditShop receives before each retry.
        /// </summary>
        private static DbEntity.Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = Common.ObjectGetter.GetDao<IShopSetDao>();
            }

            return _shopSetDao.GetShopById(shopId);
        }
    }
}
