/*
 * Keeps a shop's order-service subscription in step with the account system and offers a static
 * re-authorization entry point. DownloadBaseData forwards to DownloadOrderInfo. That method logs
 * in with the shop's credentials and uses the returned sequence to query the ORDER_PQD service. It
 * derives expiry state and edition from the answer and saves the shop through the DAO resolved
 * when the single shared instance is built. ReGetAuthCode instead delegates to the shop
 * presenter's EditShop.
 */
using System;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;

namespace Renrafen.ToolBox.Business.Service.ToolServer.PQD
{
    public class PQDBaseDataService
    {
        /// <summary>
        /// Created eagerly when the type is first used; Singleton hands out this one instance.
        /// </summary>
        private static PQDBaseDataService _pqdBaseDataService = new PQDBaseDataService();
        IShopDataDao _shopDataDao = null;

        /// <summary>
        /// 拼趣多基础数据同步类
        /// </summary>
        private PQDBaseDataService()
        {
            _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();
        }

        /// <summary>
        /// 单例模式
        /// </summary>
        /// <returns></returns>
        public static PQDBaseDataService Singleton()
        {
            return _pqdBaseDataService;
        }

        #region 业务的时效信息
        /// <summary>
        /// 下载店铺基础数据
        /// </summary>
        /// <param name="shop"></param>
        public void DownloadBaseData(Sys_shop shop)
        {

            #region 业务的有效期

            DownloadOrderInfo(shop);

            #endregion
        }

        private string LoginDomainName
        {
            get
            {
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }
        private string PQDServiceCode
        {
            get
            {
                return "ORDER_PQD";
            }
        }

        /// <summary>
        /// 下载拼趣多订单相关基础信息
        /// </summary>
        public void DownloadOrderInfo(Sys_shop shop)
        {
            LoginRequest loginReq = new LoginRequest(LoginDomainName);
            loginReq.UserName = shop.Sszgusername;
            // The stored password is decrypted and then MD5-hashed, so the login call receives a
            // hash, not the plain text.
            loginReq.Password = MD5Crypt.Encrypt(RijndaelCrypt.DecryptTo(shop.Password));
            var loginRes = loginReq.GetResponse();
            // If login or the service query fails, the subscription fields keep their previous
            // values, but the shop is still saved at the end of the method.
            if (loginRes != null && loginRes.IsOk)
            {
                string seqence = loginRes.Sequence;
                var ssoRes = UserService.GetUserService(seqence, PQDServiceCode, string.Empty, false);

                if (ssoRes != null && !ssoRes.IsError)
                {
                    shop.OrderDeadLine = DataConvert.ToDateTime(ssoRes.ExpiryDate);

                    // 即将到期
                    if (shop.OrderDeadLine > DateTime.Now && (shop.OrderDeadLine - DateTime.Now).TotalDays <= 3)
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

                    shop.OrderVerNum = DataConvert.ToInt(ssoRes.VersionNum);
                    // A version number of 0 is stored as the trial edition with number 1; any
                    // other value is labelled as the standard edition.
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

            //更新店铺的业务有效期
            _shopDataDao.InsertOrUpdateShop(shop);
        }

        #endregion

        /// <summary>
        /// Returns the presenter's EditShop result; the PQD order service calls this when a shop's
        /// token has been rejected.
        /// </summary>
        public static bool ReGetAuthCode(Sys_shop shop)
        {
            IShopPQDPresenter presenter = ObjectGetter.GetPresenter<IShopPQDPresenter>();
            bool isReGetAuthCode = presenter.EditShop(shop);
            return isReGetAuthCode;
        }
    }
}
