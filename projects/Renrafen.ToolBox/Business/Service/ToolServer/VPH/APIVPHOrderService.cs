/*
 * Calls the remote order and product APIs for a shop and keeps the shop's access token usable.
 * Each public method of APIVPHOrderService loads the shop and copies its Remark into the request
 * as the vendor id. It then fills the invocation context with the app key, secret, gateway address
 * and a token from GetSession, and forwards the request fields to a generated client. That
 * GetSession only sends stale shops to the presenter's EditShop, while
 * DefaultVPHClientExtendFactory's GetSession posts the stored refresh token to the auth server
 * with retries, reads the reply through GetAuthcode and saves the shop. Tokens are kept encrypted
 * in Authcode and decrypted only when returned.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net;
using System.IO;
using System.Text;

using Renrafen.ToolBox.Business.IService.ToolServer.VPH;
using Renrafen.CommonUtil;

using vipapis.delivery;
using vipapis.address;
using static vipapis.delivery.DvdDeliveryServiceHelper;
using vipapis.product;
using static vipapis.product.VendorProductServiceHelper;
using Galrinia.Sdk.Context;
using Galrinia.Sdk.Exception;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Tool.SdkService;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Renrafen.ToolBox.Business.Service.ToolServer.VPH
{
    class APIVPHOrderService : IAPIVPHOrderService, IServiceBase
    {
        /// <summary>
        /// Filled lazily by GetShopById and, being static, shared by every instance.
        /// </summary>
        private static IShopSetDao _shopSetDao;

        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }

            return _shopSetDao.GetShopById(shopId);
        }

        /// <summary>
        /// Overwrites any vendor id the caller set with the shop's Remark, then passes the args
        /// fields positionally, so their order must match getOrderList. Only GalriniaException is
        /// caught, logged and turned into null; a missing shop throws NullReferenceException at
        /// shop.Remark, and that exception propagates.
        /// </summary>
        public GetOrderListResponse GetOrderList(getOrderList_args request, int shopId)
        {
            try
            {
                Sys_shop shop = GetShopById(shopId);
                request.SetVendor_id(shop.Remark);

                DvdDeliveryServiceClient dvdDeliveryService = new DvdDeliveryServiceClient();

                // The context from Factory.GetInstance is filled in before the client call; the
                // token may be null when the shop still has no Authcode after GetSession.
                InvocationContext invocationContext = Factory.GetInstance();
                invocationContext.SetAppKey(VPHAppInfo.VPHAppKey);
                invocationContext.SetAppSecret(VPHAppInfo.VPHAppSecret);
                invocationContext.SetAccessToken(GetSession(shop));
                invocationContext.SetAppURL("http://gw.vipapis.com/");
                return dvdDeliveryService.getOrderList(request.GetSt_add_time(), request.GetEt_add_time(), request.GetOrder_status(), request.GetPo_no(), request.GetOrder_id(), request.GetVendor_id(), request.GetPage(), request.GetLimit(), request.GetSale_type());
            }
            catch (GalriniaException e)
            {
                Log.WriteLog(e);
                return null;
            }
        }

        /// <summary>
        /// Fetches detail for the order id in the request through getOrderDetail, passing page and
        /// limit through; error handling matches GetOrderList.
        /// </summary>
        public GetOrderDetailResponse GetOrderListByCode(getOrderDetail_args request, int shopId)
        {
            try
            {
                Sys_shop shop = GetShopById(shopId);
                // Remark is converted with DataConvert.ToInt here and in the two methods below,
                // whereas GetOrderList passes it as a string.
                request.SetVendor_id(DataConvert.ToInt(shop.Remark));

                DvdDeliveryServiceClient dvdDeliveryService = new DvdDeliveryServiceClient();

                InvocationContext invocationContext = Factory.GetInstance();
                invocationContext.SetAppKey(VPHAppInfo.VPHAppKey);
                invocationContext.SetAppSecret(VPHAppInfo.VPHAppSecret);
                invocationContext.SetAccessToken(GetSession(shop));
                invocationContext.SetAppURL("http://gw.vipapis.com/");
                return dvdDeliveryService.getOrderDetail(DataConvert.ToInt(request.GetVendor_id()), request.GetOrder_id(), request.GetPage(), request.GetLimit());
            }
            catch (GalriniaException e)
            {
                Log.WriteLog(e);
                return null;
            }
        }

        /// <summary>
        /// Sends the request's ship list under the shop's vendor id and returns the service result,
        /// or null on a GalriniaException.
        /// </summary>
        public ShipResult Ship(ship_args request, int shopId)
        {
            try
            {
                Sys_shop shop = GetShopById(shopId);
                request.SetVendor_id(DataConvert.ToInt(shop.Remark));

                DvdDeliveryServiceClient dvdDeliveryService = new DvdDeliveryServiceClient();

                InvocationContext invocationContext = Factory.GetInstance();
                invocationContext.SetAppKey(VPHAppInfo.VPHAppKey);
                invocationContext.SetAppSecret(VPHAppInfo.VPHAppSecret);
                invocationContext.SetAccessToken(GetSession(shop));
                invocationContext.SetAppURL("http://gw.vipapis.com/");
                return dvdDeliveryService.ship(DataConvert.ToInt(request.GetVendor_id()), request.GetShip_list());
            }
            catch (GalriniaException e)
            {
                Log.WriteLog(e);
                return null;
            }
        }

        public MultiGetProductSkuResponse GetProductSku(multiGetProductSkuInfo_args request, int shopId)
        {
            try
            {
                Sys_shop shop = GetShopById(shopId);
                request.SetVendor_id(DataConvert.ToInt(shop.Remark));

                // This is the product service client, not the delivery client; it receives the
                // barcode, brand, category, sn, paging and source filters.
                VendorProductServiceClient dvdDeliveryService = new VendorProductServiceClient();
                InvocationContext invocationContext = Factory.GetInstance();
                invocationContext.SetAppKey(VPHAppInfo.VPHAppKey);
                invocationContext.SetAppSecret(VPHAppInfo.VPHAppSecret);
                invocationContext.SetAccessToken(GetSession(shop));
                invocationContext.SetAppURL("http://gw.vipapis.com/");
                return dvdDeliveryService.multiGetProductSkuInfo(DataConvert.ToInt(request.GetVendor_id()), request.GetBarcode(), request.GetBrand_id(), request.GetCategory_id(), request.GetSn(), request.GetPage(), request.GetLimit(), request.GetSource());
            }
            catch (GalriniaException e)
            {
                Log.WriteLog(e);
                return null;
            }
        }

        /// <summary>
        /// Never contacts the auth server itself. When Authcode is empty, R2_expires_in is unset,
        /// or expiry falls within the next 24 hours, the shop goes to the presenter's EditShop, and
        /// afterwards whatever Authcode the shop object holds is decrypted and returned. Example: a
        /// token expiring in 10 hours is before now plus 24 hours, so EditShop runs and the call
        /// still uses whatever token is then present.
        /// </summary>
        private static string GetSession(Sys_shop shop)
        {
            string session = null;
            if (shop == null)
            {
                Renrafen.ToolBox.Business.IPresenter.Shop.IShopVPHPresenter oPresenter = ObjectGetter.GetPresenter<Renrafen.ToolBox.Business.IPresenter.Shop.IShopVPHPresenter>();
                bool isSucc = oPresenter.EditShop(shop);
                return session;
            }

            if (string.IsNullOrEmpty(shop.Authcode) || shop.R2_expires_in == DateTime.MinValue || shop.R2_expires_in <= DateTime.Now.AddHours(24))
            {
                Renrafen.ToolBox.Business.IPresenter.Shop.IShopVPHPresenter oPresenter = ObjectGetter.GetPresenter<Renrafen.ToolBox.Business.IPresenter.Shop.IShopVPHPresenter>();
                bool isSucc = oPresenter.EditShop(shop);
            }

            if (shop != null && !string.IsNullOrEmpty(shop.Authcode))
            {
                return RijndaelCrypt.DecryptTo(shop.Authcode);
            }
            return session;
        }
    }
}

namespace Renrafen.ToolBox.Business.Service.ToolServer.VPH
{
    /// <summary>
    /// Holds no shop or token; client builds its own context with its own key, secret and address,
    /// and keeps the warehouse list only in a local.
    /// </summary>
    class DefaultVPHClientExtend
    {
        public void client()
        {
            try
            {
                AddressServiceHelper.AddressServiceClient addressService = new AddressServiceHelper.AddressServiceClient();
                var invocationContext = Factory.GetInstance();
                invocationContext.SetAppKey("appKey");
                invocationContext.SetAppSecret("appSecret");
                invocationContext.SetAppURL("http://sandbox.vipapis.com/");
                List<ProvinceWarehouse> warehouse = addressService.getProvinceWarehouse(Is_Show_GAT.ALL);
            }
            catch (GalriniaException ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }



    }
}


namespace Renrafen.ToolBox.Business.Service.ToolServer.VPH
{
    internal static class DefaultVPHClientExtendFactory
    {
        /// <summary>
        /// Set by GetShopById; GetSession saves through it with no null check, so GetShopById must
        /// run first, as GetVPHClient ensures.
        /// </summary>
        private static IShopSetDao _shopSetDao;

        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }

            return _shopSetDao.GetShopById(shopId);
        }

        /// <summary>
        /// Returns null for a shopId of zero or less, an unknown shop, or a Sysid other than 22.
        /// The session is fetched so the token gets refreshed, but the client does not receive it.
        /// </summary>
        public static DefaultVPHClientExtend GetVPHClient(int shopId)
        {
            DefaultVPHClientExtend wmClient = null;
            if (shopId > 0)
            {
                Sys_shop shop = GetShopById(shopId);
                if (shop != null && shop.Sysid == 22)
                {
                    string session = GetSession(shop);
                    wmClient = new DefaultVPHClientExtend();
                }
            }
            return wmClient;
        }

        /// <summary>
        /// Refreshes when Authcode is empty, R2_expires_in is unset, or expiry is within 24 hours.
        /// A token expiring in 30 hours is kept; one expiring in 20 hours is renewed, using
        /// shop.Remark as the refresh token.
        /// </summary>
        private static string GetSession(Sys_shop shop)
        {
            string session = null;
            if (shop == null)
            {
                Renrafen.ToolBox.Business.IPresenter.Shop.IShopVPHPresenter oPresenter = ObjectGetter.GetPresenter<Renrafen.ToolBox.Business.IPresenter.Shop.IShopVPHPresenter>();
                bool isSucc = oPresenter.EditShop(shop);
                return session;
            }

            if (string.IsNullOrEmpty(shop.Authcode) || shop.R2_expires_in == DateTime.MinValue || shop.R2_expires_in <= DateTime.Now.AddHours(24))
            {
                try
                {
                    string appKey = VPHAppInfo.VPHAppKey;
                    string appSecret = VPHAppInfo.VPHAppSecret;
                    string oauthRequestUrl = "https://auth.vip.com/oauth2/authorize?";
                    oauthRequestUrl = UrlUtil.AddParmToUrl(oauthRequestUrl, "client_id", appKey);
                    oauthRequestUrl = UrlUtil.AddParmToUrl(oauthRequestUrl, "client_secret", appSecret);
                    oauthRequestUrl = UrlUtil.AddParmToUrl(oauthRequestUrl, "refresh_token", shop.Remark);
                    oauthRequestUrl = UrlUtil.AddParmToUrl(oauthRequestUrl, "response_type", "code");

                    //请求失败重试三次
                    int tryTime = 0;
                    HttpWebRequest _req = null;
                    WebResponse _rep = null;
                    Stream responseStream = null;
                    StreamReader objStreamReader = null;
                    // Repeats only while no response object was obtained; tryTime goes 0, 1, 2, 3
                    // and the check fails at 4, so at most four passes run, each with up to three
                    // inner attempts.
                    do
                    {
                        _req = null;
                        _rep = null;
                        responseStream = null;
                        objStreamReader = null;
                        try
                        {
                            string responseContent = string.Empty;
                            // Retries on an empty body or the busy message, waiting one second
                            // each time; a thrown request error leaves the pass and is logged
                            // below.
                            for (int i = 1; i <= 3; i++)
                            {
                                // The form body is the query built above with its URL prefix
                                // stripped off, encoded as ASCII.
                                byte[] requestBytes = Encoding.ASCII.GetBytes(oauthRequestUrl.Replace("https://auth.vip.com/oauth2/authorize?", ""));

                                _req = (HttpWebRequest)WebRequest.Create("https://auth.vip.com/oauth2/authorize/");
                                _req.Method = "POST";
                                _req.ContentType = "application/x-www-form-urlencoded";
                                _req.ContentLength = requestBytes.Length;
                                using (Stream reqStream = _req.GetRequestStream())
                                {
                                    reqStream.Write(requestBytes, 0, requestBytes.Length);
                                }
                                using (WebResponse _resp = _req.GetResponse())
                                {
                                    // A non-null _rep is what ends the outer loop.
                                    _rep = _resp;
                                    objStreamReader = new StreamReader(_resp.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                                    responseContent = objStreamReader.ReadToEnd();
                                }
                                // Any other non-empty body, even one carrying an error, is final
                                // and is judged by GetAuthcode.
                                if (!string.IsNullOrEmpty(responseContent) && responseContent.IndexOf("请稍等系统繁忙") < 0)
                                {
                                    break;
                                }
                                System.Threading.Thread.Sleep(1000);
                            }
                            if (!string.IsNullOrEmpty(responseContent))
                            {
                                // GetAuthcode edits the shop in place. On success the new token,
                                // expiry and refresh token are saved through the DAO; otherwise
                                // EditShop is asked to handle the shop.
                                bool success = GetAuthcode(responseContent, ref shop);
                                if (success)
                                {
                                    _shopSetDao.InsertOrUpdateShop(shop);
                                }
                                else
                                {
                                    Renrafen.ToolBox.Business.IPresenter.Shop.IShopVPHPresenter oPresenter = ObjectGetter.GetPresenter<Renrafen.ToolBox.Business.IPresenter.Shop.IShopVPHPresenter>();
                                    bool isSucc = oPresenter.EditShop(shop);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // Errors from the request or from GetAuthcode, such as a reply with no
                            // data object, are logged; the loop then repeats only if _rep is still
                            // null.
                            Log.WriteLog(e);
                        }
                        finally
                        {
                            if (objStreamReader != null)
                            {
                                objStreamReader.Close();
                                objStreamReader.Dispose();
                            }
                            if (responseStream != null)
                            {
                                responseStream.Close();
                                responseStream.Dispose();
                            }
                            if (_rep != null)
                            {
                                _rep.Close();
                            }
                        }
                    } while (_rep == null && (++tryTime) <= 3);
                }
                catch (Exception e)
                {
                    // Failures outside the passes, such as building the URL, also go to EditShop
                    // and are logged.
                    Renrafen.ToolBox.Business.IPresenter.Shop.IShopVPHPresenter oPresenter = ObjectGetter.GetPresenter<Renrafen.ToolBox.Business.IPresenter.Shop.IShopVPHPresenter>();
                    bool isSucc = oPresenter.EditShop(shop);
                    Log.WriteLog("自动获取授权信息失败");
                    Log.WriteLog(e);
                }

            }
            // After a failed refresh, the older stored Authcode, if any, is still returned.
            if (shop != null && !string.IsNullOrEmpty(shop.Authcode))
            {
                return RijndaelCrypt.DecryptTo(shop.Authcode);
            }
            return session;
        }

        /// <summary>
        /// Any error key means failure, and the shop is left untouched. Otherwise the fields under
        /// data are copied if present: access_token is encrypted into Authcode, expires_in becomes
        /// R2_expires_in via TaobaoTime.AddSeconds, and refresh_token replaces Remark. Example:
        /// expires_in 86400 gives TaobaoTime.AddSeconds(86400.0). An empty data object still
        /// returns true, so the unchanged shop is saved.
        /// </summary>
        private static bool GetAuthcode(string responseContent, ref Sys_shop shop)
        {
            bool b = true;
            //反序列化
            JObject jsonTop = (JObject)JsonConvert.DeserializeObject(responseContent);
            //判断授权是否成功
            JValue jvalue = (JValue)jsonTop["error"];
            if (jvalue != null)
            {
                b = false;
            }
            if (b)
            {
                jvalue = (JValue)jsonTop["data"]["access_token"];
                if (jvalue != null)
                {
                    shop.Authcode = DataConvert.ToString(jvalue.Value);
                    if (!string.IsNullOrEmpty(shop.Authcode))
                    {
                        shop.Authcode = RijndaelCrypt.EncryptTo(shop.Authcode);
                    }
                }
                jvalue = (JValue)jsonTop["data"]["expires_in"];
                if (jvalue != null)
                {
                    shop.R2_expires_in = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(DataConvert.ToInt(jvalue.Value)));
                }
                jvalue = (JValue)jsonTop["data"]["refresh_token"];
                if (jvalue != null)
                {
                    shop.Remark = DataConvert.ToString(jvalue.Value);
                }
            }
            return b;

        }
        
    }
}
