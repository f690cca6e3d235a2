/*
 * Creates API clients for shops whose Sysid equals 10, first checking that the shop's stored
 * access token still works. GetYHDClient loads the shop, and GetSession decrypts its Authcode and
 * runs a one-hour order query with it. If the response reports a missing or expired session key,
 * the stored refresh token is exchanged over HTTP for a new token, which is encrypted and saved on
 * the shop. If that refresh fails, the shop edit presenter is opened, unless the static _check
 * flag set by the two-argument GetYHDClient asks to skip it once.
 */
using System;
using System.Text;
using Yhd.Api;
using Yhd.Api.Request;
using Yhd.Api.Response;
using Yhd.Api.Object;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Net;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Service.Cache;

namespace Renrafen.ToolBox.Business.Service.ToolServer.YHD
{
    internal partial class DefaultYHDClientExtend : YhdClient
    {
        public int RetryNum { get; set; }

        public string defaultAuthcode { get; set; }

        /// <summary>
        /// The session is kept only in defaultAuthcode and is not given to the base. RetryNum is
        /// raised from its default 0 to 1.
        /// </summary>
        internal DefaultYHDClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession)
            : base(serverUrl, appKey, appSecret)
        {
            defaultAuthcode = defaultSession;
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }
        internal DefaultYHDClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession, string format)
            : base(serverUrl, appKey, appSecret, format)
        {
            defaultAuthcode = defaultSession;
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }
        /// <summary>
        /// Forwards a null auth code and 0 to the three-argument ExecuteWithRetryTime overload.
        /// </summary>
        public T ExecuteWithRetryTime<T>(IYhdRequest<T> request) where T : YhdResponse
        {
            return ExecuteWithRetryTime<T>(request, null, 0);
        }
        public T ExecuteWithRetryTime<T>(IYhdRequest<T> request, string authCode) where T : YhdResponse
        {
            return ExecuteWithRetryTime<T>(request, null, 0);
        }
    }
    internal static class DefaultYHDClientExtendFactory
    {
        private static IShopSetDao _shopSetDao = null;
        /// <summary>
        /// Static and shared by all callers. GetSession reads it only on a failed refresh and
        /// resets it to false after skipping the edit prompt.
        /// </summary>
        private static bool _check = false;
        #region 私有方法
        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }
        /// <summary>
        /// Sets _check before building, so a failed refresh during this call skips opening the shop
        /// editor once.
        /// </summary>
        public static DefaultYHDClientExtend GetYHDClient(int shopId, bool isCheck)
        {
            _check = isCheck;
            return GetYHDClient(shopId);
        }
        #endregion
        /// <summary>
        /// Returns null for a shopId of 0 or less, or for a shop that is missing or not Sysid 10.
        /// GetShopById runs first, so _shopSetDao is set before GetSession or refreshToken use it.
        /// </summary>
        public static DefaultYHDClientExtend GetYHDClient(int shopId)
        {
            DefaultYHDClientExtend client = null;
            if (shopId > 0)
            {
                Sys_shop shop = GetShopById(shopId);
                if (shop != null && shop.Sysid == 10)
                {
                    string session = GetSession(shop);
                    client = new DefaultYHDClientExtend(YHDAppInfo.YHDUrl, YHDAppInfo.YHDAppKey, YHDAppInfo.YHDAppSecret,session);
                }
            }
            return client;
        }
        /// <summary>
        /// Builds a client directly from an already decrypted token with no shop lookup. Returns
        /// null for a null or empty token.
        /// </summary>
        public static DefaultYHDClientExtend GetYHDClient(string token)
        {
            DefaultYHDClientExtend client = null;
            if (!string.IsNullOrEmpty(token))
            {
                client = new DefaultYHDClientExtend(YHDAppInfo.YHDUrl, YHDAppInfo.YHDAppKey, YHDAppInfo.YHDAppSecret,token);
            }
            return client;
        }
        private static string GetSession(Sys_shop shop)
        {
            string session = null;
            if (shop == null)
            {
                IShopYHDPresenter shopPresenter = ObjectGetter.GetPresenter<IShopYHDPresenter>();
                shopPresenter.EditShop(shop);
                return session;
            }
            // Only a shop with a stored Authcode is probed. Without one, the session stays null
            // and the client is built with it.
            if (shop != null && !string.IsNullOrEmpty(shop.Authcode))
            {
                DefaultYHDClientExtend client = GetYHDClient(RijndaelCrypt.DecryptTo(shop.Authcode));
                // A small probe query over the last hour of waiting-to-send orders. It is used
                // only to see whether the token is still accepted.
                OrdersGetRequest request = new OrdersGetRequest
                {
                    EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    StartTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss"),
                    PageRows = 50,
                    OrderStatusList = "ORDER_WAIT_SEND"
                };
                OrdersGetResponse response = client.ExecuteWithRetryTime(request);

                if (response.ErrInfoList != null && response.ErrInfoList.ErrDetailInfo != null && response.ErrInfoList.ErrDetailInfo.Count > 0)
                {
                    foreach (ErrDetailInfo item in response.ErrInfoList.ErrDetailInfo)
                    {
                        if (item != null)
                        {
                            // A match on either substring in any error's code triggers a refresh.
                            // Other error codes fall through, and the current token is returned.
                            if (item.ErrorCode.IndexOf("yhd.system.param.sessionkey_not_found") >= 0 || item.ErrorCode.IndexOf("yhd.system.param.sessionkey_expired_appinservice") >= 0)
                            {
                                // refreshToken writes the new encrypted token onto this same shop
                                // object, so the decrypt below returns the refreshed token.
                                bool result = refreshToken(shop);
                                if (result)
                                {
                                    _shopSetDao.GetShopById(shop.Id);
                                    return RijndaelCrypt.DecryptTo(shop.Authcode);
                                }
                                else
                                {
                                    IShopYHDPresenter shopPresenter = ObjectGetter.GetPresenter<IShopYHDPresenter>();
                                    // With _check false, the editor opens for the user. With
                                    // _check true, the prompt is skipped and the flag is cleared
                                    // for later calls. Either way null is returned.
                                    if (!_check)
                                    {
                                        shopPresenter.EditShop(shop);
                                    }
                                    else
                                        _check = false;
                                    return session;
                                }
                            }
                        }
                    }
                }
                // Reached when the probe reports no errors, or only errors other than the two
                // session-key ones.
                return RijndaelCrypt.DecryptTo(shop.Authcode);
            }
            return session;
        }
        private static bool refreshToken(Sys_shop shop)
        {
            // The refresh token is read from the shop's Password field, encrypted. If it is empty
            // after decryption, no request is made.
            string refreshToken = RijndaelCrypt.DecryptTo(shop.Password);
            if (string.IsNullOrEmpty(refreshToken))
            {
                return false;
            }

            DateTime endTime = DateTime.Now;
            DateTime refreshExpiresIn = DateTime.Now;
            string newrefreshToken = "";

            string token = GetTokenFromRefreshToken(refreshToken, shop,out endTime,out refreshExpiresIn,out newrefreshToken);
            if (string.IsNullOrEmpty(token))
            {
                return false;
            }

            // The shop is updated in memory first and then saved through InsertOrUpdateShop, so
            // callers holding this object see the new token.
            shop.Authcode = RijndaelCrypt.EncryptTo(token);
            shop.R2_expires_in = endTime;
            shop.W2_expires_in = refreshExpiresIn;
            _shopSetDao.InsertOrUpdateShop(shop);
            return true;
        }

        /// <summary>
        /// Every out parameter is assigned at the top and again in the catch, because both the
        /// return path and the exception path must set them.
        /// </summary>
        private static string GetTokenFromRefreshToken(string refreshToken, Sys_shop shop,out DateTime endTime,out DateTime refreshExpiresIn,out string newrefreshToken)
        {
            try
            {
                endTime = DateTime.Now;
                refreshExpiresIn = DateTime.Now;
                string session = "";
                newrefreshToken = "";
                string url = "https://member.yhd.com/login/refreshToken.do?client_id=" + YHDAppInfo.YHDAppKey +
                    "&client_secret=" + YHDAppInfo.YHDAppSecret + "&grant_type=refresh_token&refresh_token=" + refreshToken;
                WebClient webClient = new WebClient();
                // The response bytes are decoded as ASCII before JSON parsing.
                byte[] responseArray = webClient.DownloadData(url);
                string jsonString = Encoding.ASCII.GetString(responseArray);
                if (string.IsNullOrEmpty(jsonString))
                {
                    return string.Empty;
                }
                JObject jsonObj = JsonConvert.DeserializeObject(jsonString) as JObject;
                JValue jsonValTradeCode = jsonObj["accessToken"] as JValue;
                session = DataConvert.ToString(jsonValTradeCode.Value);
                JValue jsonValMessage = jsonObj["expiresIn"] as JValue;
                // expiresIn is added as milliseconds. For example, 3,600,000 gives an expiry one
                // hour from now.
                endTime = DateTime.Now.AddMilliseconds(DataConvert.ToLong(jsonValMessage.Value));
                JValue jsonValrefreshExpiresIn = jsonObj["refreshExpiresIn"] as JValue;
                refreshExpiresIn= DateTime.Now.AddMilliseconds(DataConvert.ToLong(jsonValrefreshExpiresIn.Value));
                JValue jsonValrefreshToken = jsonObj["refreshToken"] as JValue;
                newrefreshToken = DataConvert.ToString(jsonValrefreshToken.Value);

                return session;
            }
            catch
            {
                // Any failure, including network errors or a missing JSON field, ends here and
                // returns an empty token, which refreshToken treats as a failed refresh.
                refreshExpiresIn = DateTime.Now;
                newrefreshToken = "";
                endTime = DateTime.Now;
                return "";
            }
        }
    }
}
