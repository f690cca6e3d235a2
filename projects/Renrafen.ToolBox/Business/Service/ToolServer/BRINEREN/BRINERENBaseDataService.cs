/*
 * Keeps one shared instance that refreshes a shop's order-service subscription under the BRINEREN
 * order code. It logs in with the shop's stored account, reads the matching service's expiry date
 * and version, and derives a due state and an edition label from them. DownloadBaseData is the
 * public entry and runs that refresh. The Sys_shop passed in is changed in place and then written
 * through the shop-data DAO, so the caller's object and the stored row end up with the same
 * values.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Model.ToolServer.TaoBao;
using BRINEREN.Api;
using BRINEREN.Api.Request;
using BRINEREN.Api.Response;
using BRINEREN.Api.Domain;
using Renrafen.ApiClient.Response.Login;
using Renrafen.ApiClient.Service;

namespace Renrafen.ToolBox.Business.Service.ToolServer.BRINEREN
{
    /// <summary>
    /// 基础数据服务类
    /// </summary>
    class BRINERENBaseDataService
    {
        /// <summary>
        /// Private so that the eagerly created static instance below is the only one; the DAO is
        /// looked up once here and reused by every refresh.
        /// </summary>
        private BRINERENBaseDataService()
        {
            _shopDataDao = ObjectGetter.GetDao<Renrafen.ToolBox.IDao.ToolServer.IShopDataDao>();
        }

        private static BRINERENBaseDataService _BRINERENBaseDataService = new BRINERENBaseDataService();
        /// <summary>
        /// Instance field initializers run before the constructor body, so this null is replaced by
        /// the constructor and is never what DownloadOrderInfo sees.
        /// </summary>
        private Renrafen.ToolBox.IDao.ToolServer.IShopDataDao _shopDataDao = null;

        /// <summary>
        /// 实例化服务
        /// </summary>
        /// <returns></returns>
        public static BRINERENBaseDataService Singleton()
        {
            return _BRINERENBaseDataService;
        }

        /// <summary>
        /// 下载基础数据
        /// </summary>
        public void DownloadBaseData(Sys_shop shop)
        {
            this.DownloadOrderInfo(shop);
        }

        #region 订单订阅信息下载

        private string LoginDomainName
        {
            get
            {
                return Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }

        private string BRINERENServiceCode
        {
            get
            {
                return "ORDER_BRINEREN";
            }
        }

        /// <summary>
        /// 下载订单服务信息
        /// </summary>
        private void DownloadOrderInfo(Sys_shop shop)
        {
            //登录获取服务信息
            var req = new Renrafen.ApiClient.Request.Login.LoginRequest(this.LoginDomainName);
            req.UserName = shop.Sszgusername;
            // The stored password is Rijndael-decrypted and then passed through MD5Crypt.Encrypt,
            // so the login service receives the MD5Crypt form rather than the plain text.
            req.Password = Renrafen.CommonUtil.MD5Crypt.Encrypt(Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Password));
            var resp = req.GetResponse();
            if (resp != null && resp.IsOk)
            {
                string m_Sequence = resp.Sequence;
                var userService = UserService.GetUserService(m_Sequence, this.BRINERENServiceCode, string.Empty);
                // When the lookup reports an error or returns null, none of the shop's order
                // fields change, but the shop is still saved below.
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
                    // Example: an expiry two days ahead gives TotalDays 2, which is at most 3, so
                    // WillDue; an expiry ten days ahead falls through to Normal.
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
                    // A version number of 0 is shown as the trial edition and stored as 1; any
                    // other number keeps its value and gets the standard label.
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
            else if (resp != null && resp.IsError)
            {
            }

            //更新授权信息到软件中
            _shopDataDao.InsertOrUpdateShop(shop);
        }

        #endregion
    }
}
