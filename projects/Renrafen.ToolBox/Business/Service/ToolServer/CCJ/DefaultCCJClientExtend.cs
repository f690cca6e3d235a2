/*
 * Builds CCJ API clients per shop id, refreshing the shop's order licence and asking for
 * credentials when needed. GetCCJClient loads the shop through IShopSetDao and runs a login-server
 * refresh when its deadline has passed. It opens the shop form when the key, secret or deadline
 * still fall short. It then creates a DefaultCCJClientExtend from CCJAppInfo's URL and org name
 * plus the shop's key and decrypted secret. The flow mirrors the BELTETRA factory, differing in
 * the Sysid check, the app info and the service code.
 */
using CCJ.Api;
using CCJ.Api.Request;
using CCJ.Api.Response;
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

namespace Renrafen.ToolBox.Business.Service.ToolServer.CCJ
{
    /// <summary>
    /// CCJ client with a retry count that has a floor of 1. Requests use the IBeltetraRequest and
    /// BeltetraResponse types.
    /// </summary>
    internal class DefaultCCJClientExtend : CcjClient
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
        internal DefaultCCJClientExtend(string serverUrl, string orgName, string userKey, string userEncryptKey) : base(serverUrl, orgName, userKey, userEncryptKey)
        {
            // The property has no initialiser and is still 0 here, so every client starts with 1
            // retry.
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }
        internal DefaultCCJClientExtend(string serverUrl, string orgName, string userKey, string userEncryptKey, string format) : base(serverUrl, orgName, userKey, userEncryptKey, format)
        {
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }
        #endregion

        #region 运行请求
        public T ExecuteWithRetryTime<T>(IBeltetraRequest<T> request) where T : BeltetraResponse
        {
            // The base overload receives 0; RetryNum is not passed along here.
            return ExecuteWithRetryTime(request, 0);
        }

        #endregion
    }

    internal static class DefaultCCJClientExtendFactory
    {
        private static IShopSetDao _shopSetDao;
        private static IShopDataDao _shopDataDao;

        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null) { _shopSetDao = ObjectGetter.GetDao<IShopSetDao>(); }
            Sys_shop shop = _shopSetDao.GetShopById(shopId);
            if (shop == null)
            {
                // With no shop the form receives null, and null is returned whichever way the form
                // answers.
                if (ReGetAuthCode(shop)) { return shop; }
            }
            else if (shop.OrderDeadLine <= DateTime.Now)
            {
                // Refreshes and saves the licence before GetCCJClient checks the deadline again.
                DownloadOrderInfo(shop);
            }
            return shop;
        }

        #region 创建Client

        public static DefaultCCJClientExtend GetCCJClient(int shopId)
        {
            DefaultCCJClientExtend cctc = null;
            // Non-positive ids return null without a lookup.
            if (shopId > 0)
            {
                Sys_shop shop = GetShopById(shopId);
                //有CCJ店铺并且有CCJ授权码
                if (shop != null && shop.Sysid == (int)SysShopEnum.CCJ)
                {
                    string appKey, appSecret;
                    // Any one of the three conditions opens the form, and its returned flag is not
                    // checked.
                    if (string.IsNullOrEmpty(shop.Appkey) || string.IsNullOrEmpty(shop.Appsecret) || shop.OrderDeadLine <= DateTime.Now)
                    {
                        bool isSups = ReGetAuthCode(shop);
                    }
                    // The key and secret are read after the form call, from the same shop object.
                    appKey = shop.Appkey;
                    // The stored secret is Rijndael-encrypted; the client receives the decrypted
                    // text.
                    appSecret = RijndaelCrypt.DecryptTo(shop.Appsecret);
                    cctc = new DefaultCCJClientExtend(CCJAppInfo.RequestUrl, CCJAppInfo.OrgName, appKey, appSecret);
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

        /// <summary>
        /// Returns the CCJ service code, the same one CCJBaseDataService queries.
        /// </summary>
        private static string BELTETRAServiceCode
        {
            get { return "ORDER_CCJ"; }
        }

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
                    // The same day-count rule applies as in CCJBaseDataService: 3 days left or
                    // fewer, including a deadline already past, gives 2.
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
            // The DAO is created on the first save and reused for later refreshes.
            if (_shopDataDao == null) { _shopDataDao = ObjectGetter.GetDao<IShopDataDao>(); }
            _shopDataDao.InsertOrUpdateShop(shop);
        }
        #endregion

        /// <summary>
        /// 重新获取AppInfo
        /// </summary>
        private static bool ReGetAuthCode(Sys_shop shop)
        {
            // This CCJ factory opens the BELTETRA shop form.
            IShopBELTETRAPresenter shopBELTETRAPresenter = ObjectGetter.GetPresenter<IShopBELTETRAPresenter>();
            bool isShowForm = shopBELTETRAPresenter.EditShop(shop);
            return isShowForm;
        }
    }
}
