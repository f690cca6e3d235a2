/*
 * Refreshes one BELTETRA shop's order licence from the login server and saves the shop.
 * DownloadBaseData, called on the shared instance, logs in with the shop's stored account and
 * queries UserService for the ORDER_BELTETRA service. On success it rewrites the deadline, state,
 * version number and edition name, and then writes the shop back through IShopDataDao.
 */
using Renrafen.ApiClient;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Response.Login;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using System;

namespace Renrafen.ToolBox.Business.Service.ToolServer.BELTETRA
{
    /// <summary>
    /// Refreshes a BELTETRA shop's service term and edition from the login server. It is used as a
    /// process-wide singleton.
    /// </summary>
    internal class BELTETRABaseDataService
    {
        private IShopDataDao _shopDataDao = null;

        /// <summary>
        /// The DAO is fetched once, when the static instance below is built during type
        /// initialisation.
        /// </summary>
        private BELTETRABaseDataService() { _shopDataDao = ObjectGetter.GetDao<IShopDataDao>(); }

        private static BELTETRABaseDataService _BELTETRABaseDataService = new BELTETRABaseDataService();
        public static BELTETRABaseDataService Singleton()
        {
            return _BELTETRABaseDataService;
        }

        public void DownloadBaseData(Sys_shop shop)
        {
            //订单许可性
            DownloadOrderInfo(shop);
        }

        private string LoginDomainName
        {
            get { return AppConfig.GetConfig("AppConfig", "Domain", "Login"); }
        }

        private string BELTETRAServiceCode
        {
            get { return "ORDER_BELTETRA"; }
        }

        private void DownloadOrderInfo(Sys_shop shop)
        {
            LoginRequest loginReq = new LoginRequest(LoginDomainName);
            loginReq.UserName = shop.Sszgusername;
            // The stored password is Rijndael-decrypted to plain text and then passed through
            // MD5Crypt.Encrypt, so the login server receives that form rather than the stored one.
            loginReq.Password = MD5Crypt.Encrypt(RijndaelCrypt.DecryptTo(shop.Password));
            LoginResponse loginResp = loginReq.GetResponse();
            if (loginResp != null && loginResp.IsOk)
            {
                string seq = loginResp.Sequence;
                var serRes = UserService.GetUserService(seq, BELTETRAServiceCode, string.Empty, false);
                if (serRes != null && !serRes.IsError)
                {
                    shop.OrderDeadLine = DataConvert.ToDateTime(serRes.ExpiryDate);
                    // Days left are tested before the past-deadline check: 2 days left gives 2 and
                    // 10 days left gives 1, while a deadline one day past gives -1, which is also
                    // <= 3 and so gives 2.
                    if ((shop.OrderDeadLine - DateTime.Now).TotalDays <= 3)
                    {
                        shop.OrderState = 2;//过期提示
                    }
                    else if (shop.OrderDeadLine > DateTime.Now)
                    { shop.OrderState = 1; }//正常
                    else { shop.OrderState = 0; }//过期禁用
                    shop.OrderVerNum = DataConvert.ToInt(serRes.VersionNum);
                    // A version number of 0 is labelled trial and stored as 1; any other number is
                    // labelled standard and kept as it is.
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
            // Runs whether or not the login or the service query succeeded; on failure the shop is
            // written back with its fields unchanged.
            _shopDataDao.InsertOrUpdateShop(shop);
        }
    }
}
