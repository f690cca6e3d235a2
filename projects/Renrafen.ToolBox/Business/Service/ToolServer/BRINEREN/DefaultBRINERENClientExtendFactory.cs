/*
 * Builds a BRINEREN API client for a shop and keeps the shop's service subscription and
 * credentials current along the way. GetBRINERENClient loads the shop through GetShopById, which
 * refreshes the expiry date and edition from the login service when the stored deadline has
 * passed. It then asks the shop presenter to re-authorize when the app key or secret is empty or
 * the deadline is still past, and finally decrypts the secret to construct the client. The two DAO
 * fields are static and filled lazily on first use, so every call shares them.
 */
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
using BRINEREN.Api;
using BRINEREN.Api.Request;
using BRINEREN.Api.Response;
using System;


namespace Renrafen.ToolBox.Business.Service.ToolServer.BRINEREN
{
    /// <summary>
    /// HSQ客户端帮助类
    /// </summary>
    internal static class DefaultBRINERENClientExtendFactory
    {
        #region 属性/字段
        /// <summary>
        /// Created on the first call to GetShopById and reused afterwards for all shops.
        /// </summary>
        private static IShopSetDao _shopSetDao;
        private static IShopDataDao _shopDataDao;
        #endregion

        #region 方法
        /// <summary>
        /// 获取店铺
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }
            Sys_shop shop = _shopSetDao.GetShopById(shopId);
            if (shop == null)
            {
                bool isReget = ReGetAuthCode(shop);
                if (isReget)
                {
                    return shop;
                }
            }
            else if (shop.OrderDeadLine <= DateTime.Now)
            {
                DownloadOrderInfo(shop);
            }
            return shop;
        }

        /// <summary>
        /// 创建HSQ客户端
        /// </summary>
        /// <param name="shopId">店铺ID</param>
        /// <returns></returns>
        public static DefaultBRINERENClientExtend GetBRINERENClient(int shopId)
        {
            DefaultBRINERENClientExtend brineren = null;
            // A shopId of zero or below skips every lookup and returns null.
            if (shopId > 0)
            {
                Sys_shop shop = GetShopById(shopId);
                // A client is built only for shops of the BRINEREN system type; other shops give null.
                if (shop != null && shop.Sysid == (int)SysType.BRINEREN)
                {
                    if (!string.IsNullOrEmpty(shop.Appkey) && !string.IsNullOrEmpty(shop.Appsecret))
                    {
                        // The deadline is checked again here because DownloadOrderInfo may have
                        // moved it forward; the result of re-authorization is not inspected.
                        if (shop.OrderDeadLine <= DateTime.Now)
                        {
                            bool isReget = ReGetAuthCode(shop);
                        }
                    }
                    else
                    {
                        bool isReget = ReGetAuthCode(shop);
                    }
                    // The secret is stored encrypted; the plain value goes only to the client
                    // constructor.
                    string appSecret = RijndaelCrypt.DecryptTo(shop.Appsecret);
                    brineren = new DefaultBRINERENClientExtend(BRINERENAppInfo.RequestUrl, shop.Appkey, appSecret);
                }
            }
            return brineren;
        }
        #endregion

        #region 服务
        /// <summary>
        /// 登录域名
        /// </summary>
        static string LoginDomainName
        {
            get { return AppConfig.GetConfig("AppConfig", "Domain", "Login"); }
        }
        /// <summary>
        /// 服务编码
        /// </summary>
        static string BELTETRAServiceCode
        {
            get { return "ORDER_HSQW"; }
        }
        /// <summary>
        /// 获取服务到期时间
        /// </summary>
        /// <param name="shop"></param>
        static void DownloadOrderInfo(Sys_shop shop)
        {
            // Logs in with the shop's stored user name and the MD5 of its decrypted password to
            // obtain the session sequence used by the service query.
            LoginRequest request = new LoginRequest(LoginDomainName);
            request.UserName = shop.Sszgusername;
            request.Password = MD5Crypt.Encrypt(RijndaelCrypt.DecryptTo(shop.Password));
            //提交Post请求
            LoginResponse response = request.GetResponse();
            if (response != null && response.IsOk)
            {
                //成功,更新UTC到期时间
                string Sequence = response.Sequence;
                GetUserServiceResponse getResponse = UserService.GetUserService(Sequence, BELTETRAServiceCode, string.Empty, false);
                if (getResponse != null && !getResponse.IsError)
                {
                    shop.OrderDeadLine = DataConvert.ToDateTime(getResponse.ExpiryDate);
                    // Days left decide the state: a deadline 2 days ahead gives 2, one 10 days
                    // ahead gives 1, and one already past gives a negative count, which also gives
                    // 2.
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
                    shop.OrderVerNum = DataConvert.ToInt(getResponse.VersionNum);
                    // A version number of 0 gets the trial label and is stored as 1; any other
                    // number gets the standard label.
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
            // The shop is saved whether or not the login and service query succeeded, so on
            // failure its unchanged values are written back.
            if (_shopDataDao == null)
            {
                _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();
            }
            _shopDataDao.InsertOrUpdateShop(shop);
        }

        /// <summary>
        /// 重新授权
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        static bool ReGetAuthCode(Sys_shop shop)
        {
            IShopBRINERENPresenter shopPresenter = ObjectGetter.GetPresenter<IShopBRINERENPresenter>();
            // The shop object is handed to the presenter's edit flow, and its boolean result is
            // returned as is.
            return shopPresenter.EditShop(shop);
        }
        #endregion
    }
}
