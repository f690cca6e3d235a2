/*
 * Refreshes a shop's order-service subscription. It logs in with the shop's stored credentials and
 * asks the user service for the service code's expiry and version. It then writes the deadline,
 * state and version onto the shop and saves it. A single instance, built when the type is first
 * used, holds the shop DAO; callers reach it through Singleton() and call DownloadBaseData.
 */
using System;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Response.Login;
using Renrafen.ApiClient.Service;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.Service.ToolServer.BB
{
    class BBBaseDataService
    {
        /// <summary>
        /// Resolved once in the constructor and reused for every save.
        /// </summary>
        IShopDataDao _shopDataDao = null;

        private BBBaseDataService()
        {
            _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();
        }

        /// <summary>
        /// Created during type initialization, so the DAO lookup runs before the first Singleton()
        /// call returns.
        /// </summary>
        static BBBaseDataService _BBBaseDataService = new BBBaseDataService();
        public static BBBaseDataService Singleton()
        {
            return _BBBaseDataService;
        }


        public void DownloadBaseData(Sys_shop shop)
        {
            DownloadOrderInfo(shop);
        }

        string LoginDomainName
        {
            get
            {
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }

        string BBServiceCode
        {
            get
            {
                return "ORDER_BBW";
            }
        }

        private void DownloadOrderInfo(Sys_shop shop)
        {
            LoginRequest request = new LoginRequest(LoginDomainName);
            request.UserName = shop.Sszgusername;
            // The stored password is Rijndael-decrypted, then MD5-hashed before it is sent.
            request.Password = MD5Crypt.Encrypt(RijndaelCrypt.DecryptTo(shop.Password));

            LoginResponse response = request.GetResponse();
            if (response != null && response.IsOk)
            {
                string sequence = response.Sequence;
                GetUserServiceResponse res = UserService.GetUserService(sequence, BBServiceCode, string.Empty, false);
                if (res != null && !res.IsError)
                {
                    shop.OrderDeadLine = DataConvert.ToDateTime(res.ExpiryDate);
                    // For example, a deadline 2 days ahead gives state 2, and one 10 days ahead
                    // gives state 1.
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
                    // A version number of 0 is shown as the trial label but stored as 1.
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
            // Runs even when login or the service query fails, saving the shop with its fields
            // unchanged.
            _shopDataDao.InsertOrUpdateShop(shop);
        }
    }

}
