/*
 * Builds BELTETRA API clients for a shop id and keeps the shop's licence and credentials current
 * along the way. GetBELTETRAClient loads the shop and refreshes its order licence from the login
 * server when the deadline has passed. If the key, secret or deadline are still not usable, it
 * opens the shop edit form. It then creates a DefaultBELTETRAClientExtend from the shop's key and
 * decrypted secret. The two DAOs are static fields, created on first use and shared by all
 * callers.
 */
using BELTETRA.Api;
using BELTETRA.Api.Request;
using BELTETRA.Api.Response;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Response.Login;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IDao.ToolServer;
using System;

namespace Renrafen.ToolBox.Business.Service.ToolServer.BELTETRA
{
    /// <summary>
    /// BELTETRA client with a retry count that has a floor of 1.
    /// </summary>
    internal class DefaultBELTETRAClientExtend : BeltetraClient
    {
        #region 参数
        /// <summary>
        /// 重试次数，默认1次，若系统超时或不能调用会重试该次数
        /// </summary>
        public int RetryNum { get; set; }
        /// <summary>
        /// 默认授权码
        /// </summary>
        public string defaultAuthcode { get; set; }
        #endregion

        #region 构造函数
        internal DefaultBELTETRAClientExtend(string serverUrl, string orgName, string userKey, string userEncryptKey) : base(serverUrl, orgName, userKey, userEncryptKey)
        {
            // RetryNum has no initialiser and the base constructor runs first, so it is still 0
            // here and every new client starts with RetryNum 1.
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }
        internal DefaultBELTETRAClientExtend(string serverUrl, string orgName, string userKey, string userEncryptKey, string format) : base(serverUrl, orgName, userKey, userEncryptKey, format)
        {
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }
        #endregion

        #region 运行请求
        /// <summary>
        /// Passes 0 as the second argument to the base overload; this method does not pass RetryNum
        /// on.
        /// </summary>
        public T ExecuteWithRetryTime<T>(IBeltetraRequest<T> request) where T : BeltetraResponse
        {
            return ExecuteWithRetryTime(request, 0);
        }

        #endregion
    }

    internal static class DefaultBELTETRAClientExtendFactory
    {
        private static IShopSetDao _shopSetDao;
        private static IShopDataDao _shopDataDao;

        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null) { _shopSetDao = ObjectGetter.GetDao<IShopSetDao>(); }
            // The shop is read from IShopSetDao on every call, with no caching in this class.
            Sys_shop shop = _shopSetDao.GetShopById(shopId);

            // When no shop exists, the BELTETRA shop form is opened with null, and the result is null
            // either way.
            if (shop == null)
            {
                if (ReGetAuthCode(shop)) { return shop; };
            }
            else if (shop.OrderDeadLine <= DateTime.Now)
            {
                // An expired deadline triggers a login-server refresh, which also saves the shop,
                // before GetBELTETRAClient checks the key and secret.
                DownloadOrderInfo(shop);
            }
            return shop;
        }

        #region 创建Client

        public static DefaultBELTETRAClientExtend GetBELTETRAClient(int shopId)
        {
            DefaultBELTETRAClientExtend cctc = null;
            // Ids of zero or below skip every lookup and return null.
            if (shopId > 0)
            {
                Sys_shop shop = GetShopById(shopId);
                //有CCT店铺并且有CCT授权码
                if (shop != null && shop.Sysid == (int)SysShopEnum.BELTETRA)
                {
                    string appKey, appSecret;
                    // Checked after any refresh in GetShopById. A deadline still at or before now,
                    // or a missing key or secret, opens the edit form, and the form's result is
                    // not checked.
                    if (string.IsNullOrEmpty(shop.Appkey) || string.IsNullOrEmpty(shop.Appsecret) || shop.OrderDeadLine <= DateTime.Now)
                    {
                        bool isSups = ReGetAuthCode(shop);
                    }
                    // The key and secret are read after the form call, from the same shop object.
                    appKey = shop.Appkey;
                    // Appsecret is held Rijndael-encrypted in the shop record and is decrypted
                    // here for the client.
                    appSecret = RijndaelCrypt.DecryptTo(shop.Appsecret);
                    cctc = new DefaultBELTETRAClientExtend(BELTETRAAppInfo.RequestUrl, BELTETRAAppInfo.OrgName, appKey, appSecret);
                }
            }
            return cctc;
        }
        #endregion

        #region 基础数据下载
        private static string LoginDomainName
        {
            get { return AppConfig.GetConfig("AppConfig", "Domain", "Login"); }
        }

        private static string BELTETRAServiceCode
        {
            get { return "ORDER_BELTETRA"; }
        }

        /// <summary>
        /// Same term and edition rules as BELTETRABaseDataService.DownloadOrderInfo. Keep the two in
        /// step.
        /// </summary>
        private static void DownloadOrderInfo(Sys_shop shop)
        {
            LoginRequest loginReq = new LoginRequest(LoginDomainName);
            loginReq.UserName = shop.Sszgusername;
            loginReq.Password = MD5Crypt.Encrypt(RijndaelCrypt.DecryptTo(shop.Password));
            LoginResponse loginResp = loginReq.GetResponse();
            if (loginResp != null && loginResp.IsOk)
            {
                string seq = loginResp.Sequence;
                var serRes = UserService.GetUserService(seq, BELTETRAServiceCode, string.Empty, false);
                if (serRes != null && !serRes.IsError)
                {
                    shop.OrderDeadLine = DataConvert.ToDateTime(serRes.ExpiryDate);
                    if ((shop.OrderDeadLine - DateTime.Now).TotalDays <= 3)
                    {
                        shop.OrderState = 2;//过期提示
                    }
                    else if (shop.OrderDeadLine > DateTime.Now)
                    { shop.OrderState = 1; }//正常
                    else { shop.OrderState = 0; }//过期禁用
                    shop.OrderVerNum = DataConvert.ToInt(serRes.VersionNum);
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
            // Created on the first save and reused; this factory keeps its own DAO, separate from
            // the one in BELTETRABaseDataService.
            if (_shopDataDao == null) { _shopDataDao = ObjectGetter.GetDao<IShopDataDao>(); }
            _shopDataDao.InsertOrUpdateShop(shop);
        }
        #endregion


        /// <summary>
        /// 重新获取AppInfo
        /// </summary>
        private static bool ReGetAuthCode(Sys_shop shop)
        {
            // Opens the BELTETRA shop edit form and returns its result.
            IShopBELTETRAPresenter shopBELTETRAPresenter = ObjectGetter.GetPresenter<IShopBELTETRAPresenter>();
            // EditShop receives the shop as it was loaded, or null when none was found.
            bool isShowForm = shopBELTETRAPresenter.EditShop(shop);
            return isShowForm;
        }
    }
}
