/*
 * Builds BB API clients for a shop. DefaultBBClientExtend wraps the SDK client with the shop's
 * decrypted auth code so callers can send requests without passing it. The static factory loads
 * the shop and refreshes its order subscription through a login when the stored deadline has
 * passed. It asks the shop presenter to renew the auth code when that code is empty or expired,
 * then builds the client from BBAppInfo settings. DAOs are fetched lazily into static fields and
 * reused.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Business.IPresenter.Shop;

namespace Renrafen.ToolBox.Business.Service.ToolServer.BB
{
    class DefaultBBClientExtend : BBSdk.DefaultClient
    {
        /// <summary>
        /// An auto-property starting at 0, so each constructor leaves it at 1 unless it is set
        /// afterwards.
        /// </summary>
        public int RetryNum
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the decrypted auth code given at construction; the single-argument
        /// ExecuteWithRetryTime sends it with every request.
        /// </summary>
        public string defaultAuthcode { get; set; }

        internal DefaultBBClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession)
            : base(serverUrl, appKey, appSecret)
        {
            this.defaultAuthcode = defaultSession;

            if (!(this.RetryNum > 0))
            {
                this.RetryNum = 1;
            }
        }

        internal DefaultBBClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession, string format)
            : base(serverUrl, appKey, appSecret, format)
        {
            this.defaultAuthcode = defaultSession;

            if (!(this.RetryNum > 0))
            {
                this.RetryNum = 1;
            }
        }

        /// <summary>
        /// 业务方法的执行方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <returns></returns>
        public T ExecuteWithRetryTime<T>(BBSdk.IRequest<T> request)
            where T : BBSdk.MResponse
        {
            // Delegates to the base retry overload with the shop's auth code and a zero argument.
            return this.ExecuteWithRetryTime<T>(request, this.defaultAuthcode, 0);
        }

        /// <summary>
        /// Sends the caller's auth code instead of the stored default.
        /// </summary>
        public T ExecuteWithRetryTime<T>(BBSdk.IRequest<T> request, string authCode) where T : BBSdk.MResponse
        {
            return this.ExecuteWithRetryTime<T>(request, authCode, 0);
        }
    }

    /// <summary>
    /// 用于创建ApiClient对象的工厂
    /// </summary>
    static class DefaultBBClientExtendFactory
    {
        /// <summary>
        /// Fetched on first use and shared by every later call.
        /// </summary>
        static IShopSetDao _shopSetDao;
        static IShopDataDao _shopDataDao;

        /// <summary>
        /// 获取店铺信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }
            Sys_shop shop = _shopSetDao.GetShopById(shopId);

            if (shop == null)
            {
                bool flag = ReGetAuthCode(shop);
                if (flag)
                {
                    return shop;
                }
            }
            else if (shop.OrderDeadLine <= DateTime.Now)
            {
                // An expired deadline triggers a login that rewrites deadline, state and version
                // on this same object and saves it, so callers see the refreshed values.
                DownloadOrderInfo(shop);
            }

            return shop;
        }

        #region 获取BB Client
        /// <summary>
        /// 获取BB Client
        /// </summary>
        /// <returns></returns>
        public static DefaultBBClientExtend GetBBClient(int shopId)
        {
            DefaultBBClientExtend client = null;
            // Non-positive ids, missing shops and shops whose Sysid is not 38 all yield null.
            if (shopId > 0)
            {
                Sys_shop shop = GetShopById(shopId);
                if (shop != null && shop.Sysid == 38)
                {
                    string authCode;
                    // Checked after GetShopById, so the deadline here is already the refreshed one
                    // when a download succeeded.
                    if (string.IsNullOrEmpty(shop.Authcode) || shop.OrderDeadLine <= DateTime.Now)
                    {
                        // The result is not checked; decryption below uses whatever Authcode the
                        // shop holds after the presenter returns.
                        bool flag = ReGetAuthCode(shop);
                    }
                    authCode = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Authcode);
                    // Endpoint, key and secret come from BBAppInfo; only the auth code is per
                    // shop.
                    client = new DefaultBBClientExtend(BBAppInfo.RequestUrl, BBAppInfo.BBAppKey, BBAppInfo.BBAppSecret, authCode);
                }
            }
            return client;
        }
        #endregion

        static string LoginDomainName
        {
            get
            {
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }

        static string BELTETRAServiceCode
        {
            get
            {
                return "ORDER_BBW";
            }
        }

        /// <summary>
        /// Follows the same login, query and state rules as BBBaseDataService.DownloadOrderInfo;
        /// the shop is saved whether or not login succeeds.
        /// </summary>
        private static void DownloadOrderInfo(Sys_shop shop)
        {
            Renrafen.ApiClient.Request.Login.LoginRequest request = new Renrafen.ApiClient.Request.Login.LoginRequest(LoginDomainName);
            request.UserName = shop.Sszgusername;
            request.Password = MD5Crypt.Encrypt(RijndaelCrypt.DecryptTo(shop.Password));

            Renrafen.ApiClient.Response.Login.LoginResponse response = request.GetResponse();
            if (response != null && response.IsOk)
            {
                string sequence = response.Sequence;
                Renrafen.ApiClient.Service.GetUserServiceResponse res = Renrafen.ApiClient.Service.UserService.GetUserService(sequence, BELTETRAServiceCode, string.Empty, false);
                if (res != null && !res.IsError)
                {
                    shop.OrderDeadLine = DataConvert.ToDateTime(res.ExpiryDate);
                    // A deadline within three days of now sets state 2; for example, 1.5 days
                    // ahead gives 2, and 5 days ahead gives 1.
                    if ((shop.OrderDeadLine - DateTime.Now).TotalDays <= 3)
                    {
                        shop.OrderState = 2;
                    }
                    else if (shop.OrderDeadLine > DateTime.Now)
                    {
                        shop.OrderState = 1;

                    }
                    else
                    {
                        shop.OrderState = 0;

                    }
                    shop.OrderVerNum = DataConvert.ToInt(res.VersionNum);
                    // Version 0 becomes the trial label with the number stored as 1; any other
                    // value gets the standard label.
                    if (shop.OrderVerNum == 0)
                    {
                        shop.OrderVer = "试用版";
                        shop.OrderVerNum = 1;
                    }
                    else
                    {
                        shop.OrderVer = "标准版";
                    }

                }
            }
            if (_shopDataDao == null)
            {
                _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();
            }
            _shopDataDao.InsertOrUpdateShop(shop);
        }

        /// <summary>
        /// 重新获取Authcode
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static bool ReGetAuthCode(Sys_shop shop)
        {
            // The presenter's EditShop does the renewal; its return value is passed back
            // unchanged.
            IShopBBPresenter presenter = ObjectGetter.GetPresenter<IShopBBPresenter>();
            bool flag = presenter.EditShop(shop);
            return flag;

        }
    }
}
