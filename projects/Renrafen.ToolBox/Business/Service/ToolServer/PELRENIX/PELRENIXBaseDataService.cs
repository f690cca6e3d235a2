/*
 * Holds a single shared instance whose DownloadBaseData refreshes a shop's order-service
 * subscription under the PELRENIX order code. It logs in with the shop's account, reads the
 * service's expiry date and version, derives the due state and edition label, and saves the shop.
 * DefaultPelrenixClientExtendFactory runs the same steps on its own when a shop's deadline has
 * passed; here the DAO is fetched once in the constructor instead of on first save.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Model.ToolServer.TaoBao;
using Pelrenix.Api;
using Pelrenix.Api.Request;
using Pelrenix.Api.Response;
using Pelrenix.Api.Domain;
using Renrafen.ApiClient.Response.Login;
using Renrafen.ApiClient.Service;

namespace Renrafen.ToolBox.Business.Service.ToolServer.PELRENIX
{
    /// <summary>
    /// 基础数据服务类
    /// </summary>
    class PELRENIXBaseDataService
    {
        /// <summary>
        /// The constructor is private, so the static instance created below when the type
        /// initializes is the only one, and its DAO is shared by every refresh.
        /// </summary>
        private PELRENIXBaseDataService()
        {
            _shopDataDao = ObjectGetter.GetDao<Renrafen.ToolBox.IDao.ToolServer.IShopDataDao>();
        }

        private static PELRENIXBaseDataService _PELRENIXBaseDataService = new PELRENIXBaseDataService();
        /// <summary>
        /// The constructor body runs after this initializer and overwrites the null, so
        /// DownloadOrderInfo always sees the looked-up DAO.
        /// </summary>
        private Renrafen.ToolBox.IDao.ToolServer.IShopDataDao _shopDataDao = null;

        /// <summary>
        /// 实例化服务
        /// </summary>
        /// <returns></returns>
        public static PELRENIXBaseDataService Singleton()
        {
            return _PELRENIXBaseDataService;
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

        private string PELRENIXServiceCode
        {
            get
            {
                return "ORDER_PELRENIX";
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
            // The decrypted stored password goes through MD5Crypt.Encrypt before login; the
            // account name is sent unchanged.
            req.Password = Renrafen.CommonUtil.MD5Crypt.Encrypt(Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Password));
            var resp = req.GetResponse();
            if (resp != null && resp.IsOk)
            {
                string m_Sequence = resp.Sequence;
                var userService = UserService.GetUserService(m_Sequence, this.PELRENIXServiceCode, string.Empty);
                // An error or a null result leaves the deadline, state and edition untouched, yet
                // the shop is still written below.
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
                    // Example: an expiry 3 days away gives TotalDays 3, which is at most 3, so
                    // WillDue; an expiry 4 days away is Normal.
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
                    // A version of 0 is stored as 1 with the trial label; any other value keeps
                    // its number and gets the standard label.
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
