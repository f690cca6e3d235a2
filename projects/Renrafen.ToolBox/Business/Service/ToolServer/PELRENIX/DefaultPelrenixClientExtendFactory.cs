/*
 * Builds a Pelrenix API client for a shop id and keeps the shop's authorization current while
 * doing so. GetShopById tests the stored key and secret with a live seller-info request, asks the
 * shop presenter to re-obtain them when the test fails, and refreshes the order-service
 * subscription from the login service once its deadline has passed. Two DAOs are looked up on
 * first use and kept in static fields shared by every call. A client is made only for shops with
 * Sysid 34, from app-wide settings, the shop's key and decrypted secret, and a password recomputed
 * from the current time.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Pelrenix.Api;
using DbEntity = Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.Service.ToolServer.PELRENIX
{
    using System.Windows.Forms;
    using Pelrenix.Api.Request;
    using Pelrenix.Api.Response;
    using Renrafen.ApiClient.Response.Login;
    using Renrafen.ApiClient.Service;
    using Renrafen.ToolBox.Business.IPresenter.Shop;
    using Renrafen.ToolBox.Business.Service.Cache;

    /// <summary>
    /// 默认的FlwClientExtend的工厂类
    /// </summary>
    internal static class DefaultPelrenixClientExtendFactory
    {
        #region Fields

        private static IShopSetDao _shopSetDao;
        private static Renrafen.ToolBox.IDao.ToolServer.IShopDataDao _shopDataDao;

        #endregion

        #region Methods

        /// <summary>
        /// 根据店铺Id获取店铺
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        private static DbEntity.Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }
            DbEntity.Sys_shop _shop = _shopSetDao.GetShopById(shopId);
            if (_shop == null)
            {
                //没有店铺信息时重新获取授权码
                bool success = ReGetAuthCode(_shop);
                if (success)
                {
                    return _shop;
                }
            }

            else
            {
                //检测授权码是否有效
                bool bCheck = CheckAuthCode(_shop.Appkey, Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(_shop.Appsecret));

                if (!bCheck)
                {
                    // A successful re-fetch returns at once, so the deadline refresh below runs
                    // only when the code was valid or re-fetching failed.
                    bool reget = ReGetAuthCode(_shop);
                    if (reget)
                    {
                        return _shop;
                    }
                }

                //如果订单服务过期了，尝试重新去拿到授权信息
                if (_shop.OrderDeadLine <= DateTime.Now)
                {
                    DownloadOrderInfo(_shop);
                }
            }
            return _shop;
        }

        /// <summary>
        /// 根据店铺Id获取FlwClient
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        public static DefaultPelrenixClientExtend GetPelrenixClient(int shopId)
        {
            DefaultPelrenixClientExtend _fw_client = null;

            // A shopId of zero or less, a missing shop, or a Sysid other than 34 all yield null.
            if (shopId > 0)
            {
                DbEntity.Sys_shop _shop = GetShopById(shopId);
                if (_shop != null && _shop.Sysid == 34)
                {
                    //检测过期
                    if (string.IsNullOrEmpty(_shop.Appkey) || string.IsNullOrEmpty(_shop.Appsecret) || _shop.OrderDeadLine <= DateTime.Now)
                    {
                        // The key and secret are read from _shop after this call, so whatever
                        // EditShop leaves on the object is what the client uses.
                        bool reget = ReGetAuthCode(_shop);
                    }

                    string userkey = _shop.Appkey;
                    string usersecret = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(_shop.Appsecret);
                    // The URL, app key and app secret come from PELRENIXAppInfo; the password is
                    // recomputed for each client, so clients built at different moments carry
                    // different passwords.
                    _fw_client = new DefaultPelrenixClientExtend(PELRENIXAppInfo.RequestUrl, PELRENIXAppInfo.AppKey, PELRENIXAppInfo.AppSecret, userkey, usersecret, GetSszgpassword());
                }
            }
            return _fw_client;
        }

        #region 订单订阅信息下载

        private static string LoginDomainName
        {
            get
            {
                return Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }

        private static string PDDServiceCode
        {
            get
            {
                return "ORDER_PELRENIX";
            }
        }

        /// <summary>
        /// 下载订单服务信息
        /// </summary>
        private static void DownloadOrderInfo(DbEntity.Sys_shop shop)
        {
            //登录获取服务信息
            var req = new Renrafen.ApiClient.Request.Login.LoginRequest(LoginDomainName);
            req.UserName = shop.Sszgusername;
            req.Password = Renrafen.CommonUtil.MD5Crypt.Encrypt(Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Password));
            var resp = req.GetResponse();
            if (resp != null && resp.IsOk)
            {
                string m_Sequence = resp.Sequence;
                var userService = UserService.GetUserService(m_Sequence, PDDServiceCode, string.Empty);
                // On a lookup error or a null result, the shop's order fields stay as they were,
                // but the shop is still saved below.
                if (userService != null && userService.IsError)
                {
                    if (userService.ErrorCode == "1006")
                    {

                    }
                    else
                    {
                    }
                }
                else if (userService != null)
                {
                    shop.OrderDeadLine = Renrafen.CommonUtil.DataConvert.ToDateTime(userService.ExpiryDate);
                    // Example: a deadline 1.5 days away gives TotalDays 1.5, which is at most 3,
                    // so WillDue; a deadline 5 days away is Normal.
                    if ((shop.OrderDeadLine - DateTime.Now).TotalDays <= 3)
                    {
                        shop.OrderState = (int)OrderState.WillDue;
                    }
                    else if (shop.OrderDeadLine > DateTime.Now)
                    {
                        shop.OrderState = (int)OrderState.Normal;
                    }
                    else
                    {
                        shop.OrderState = (int)OrderState.Expired;
                    }

                    shop.OrderVerNum = Renrafen.CommonUtil.DataConvert.ToInt(userService.VersionNum);
                    // Version 0 becomes the trial edition with number 1; any other value keeps its
                    // number and is labelled standard.
                    if (shop.OrderVerNum == 0)
                    {
                        shop.OrderVer=  "试用版";
                        shop.OrderVerNum = 1;
                    }
                    else
                    {
                        shop.OrderVer=  "标准版";
                    }
                }
            }
            else if (resp != null && resp.IsError)
            {
            }

            if (_shopDataDao == null)
            {
                _shopDataDao = ObjectGetter.GetDao<Renrafen.ToolBox.IDao.ToolServer.IShopDataDao>();
            }
            //更新授权信息到软件中
            _shopDataDao.InsertOrUpdateShop(shop);
        }

        #endregion

        #region 自动获取AuthCode

        /// <summary>
        /// 重新获取AuthCode
        /// </summary>
        /// <returns></returns>
        private static bool ReGetAuthCode(DbEntity.Sys_shop shop)
        {
            // The presenter is looked up on each call, and the result is whatever its EditShop
            // reports for this shop.
            var _shopPresenter = ObjectGetter.GetPresenter<IShopPELRENIXPresenter>();
            bool success = _shopPresenter.EditShop(shop);
            return success;
        }

        #endregion

        /// <summary>
        /// 计算SszgPassword
        /// </summary>
        /// <returns></returns>
        private static string GetSszgpassword()
        {
            string AppTitle = "YOUR_AUTH_PASSWORD_PREFIX";

            //认证时间 当天 00:00:00
            string TaobaoTimeStr = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            // Formatting the date and parsing it back with a zero time gives midnight of the same
            // day.
            DateTime dtTaob = DateTime.Parse(TaobaoTimeStr);

            TimeSpan span = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(dtTaob);

            // Example: at 09:30:15 the span is 570.25 minutes, so the result is the prefix
            // followed by "570.25", written in the current culture's number format.
            return AppTitle + span.TotalMinutes.ToString();
        }

        /// <summary>
        /// 检测授权码是否有效
        /// </summary>
        /// <param name="usersecret"></param>
        /// <returns></returns>
        private static bool CheckAuthCode(string userKey, string usersecret)
        {
            //检测授权码是否过期
            GetSellerInfoRequest req = new GetSellerInfoRequest();
            GetSellerInfoResponse response = null;
            // A plain PelrenixClient is built with the same app settings and password scheme as
            // GetPelrenixClient and run once with Execute.
            PelrenixClient fl_client = new PelrenixClient(PELRENIXAppInfo.RequestUrl, PELRENIXAppInfo.AppKey, PELRENIXAppInfo.AppSecret, userKey, usersecret, GetSszgpassword());

            response = fl_client.Execute(req);

            if (response == null)
            {
                return false;
            }
            else
            {
                // The code counts as valid only when at least one result and a non-null Result
                // come back and the description has neither the invalid-token text nor the
                // user-authorization-required text; for example, TotalResults 0 returns false at
                // once.
                if (!(response.TotalResults > 0 && response.Result != null && !response.ResponseDesc.Contains("授权令牌无效")) || response.ResponseDesc.Contains("该资源需要用户授权"))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
