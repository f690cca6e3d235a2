/*
 * Validates a shop before it is added and fills in its subscription details. Base-class checks run
 * first, then presence of the account name and password, then a login whose sequence is used to
 * look up the service subscription; the subscription's expiry and version number become the shop's
 * deadline, state and version. The first non-empty message ends the chain and is returned. The
 * token methods hand off to APIMTTHHOrderService. CheckAuthCode tests a token by making an
 * order-list request.
 */
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Response.Login;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Business.Service.ToolServer.GALLATOR;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.ViewEntity;
using System;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    /// <summary>
    /// 美团团好货
    /// </summary>
    class ShopGALLATORService : ShopService, IShopGALLATORService
    {
        public ShopGALLATORService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {

        }

        /// <summary>
        /// 添加店铺时的校验
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public string CheckShop(ShopViewEntity shop)
        {
            // If the base-class check reports anything, the service-specific checks are skipped.
            string error = CheckDefault(shop);
            if (!string.IsNullOrEmpty(error))
            {
                return error;
            }

            error = CheckGALLATORShop(shop);


            object ctrl = null;
            // GetError reports the error already stored on the shop. The generic error (no
            // control) is stored only when nothing is stored yet, so a field-specific error set
            // for the user name or password field is kept.
            if (!string.IsNullOrEmpty(error) && string.IsNullOrEmpty(shop.GetError(out ctrl)))
            {
                shop.SetErrInfo(error, null);

            }
            return error;
        }


        public string GetServerToken(Sys_shop shop)
        {
            return APIMTTHHOrderService.GetServerToken(shop);
        }

        public bool gallatorPopAuthTokenRefresh(Sys_shop shop)
        {
           return  APIMTTHHOrderService.gallatorPopAuthTokenRefresh(shop);
        }
       

        /// <summary>
        /// The token counts as valid only when the order-list call returns a response with code 0.
        /// A null response or any other code gives false.
        /// </summary>
        public bool CheckAuthCode( string token , string poi_id)
        {
            DefaultGALLATORClientExtend client = new DefaultGALLATORClientExtend(GALLATORInfo.RequestURL, GALLATORInfo.AppKey, GALLATORInfo.AppSecret, token);
            ELVIVEL.Request.OrderListRequest request = new ELVIVEL.Request.OrderListRequest();
            request.PoiId = poi_id;
            request.StartTime = GetTimeStamp(DateTime.UtcNow.AddMinutes(-1));
            request.StartTime = GetTimeStamp(DateTime.UtcNow);

            request.Status = 1;//已确认订单
            var rsp = client.ExecuteWithRetryTime(request);
            if (rsp != null && rsp.code == 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Whole seconds since 1970-01-01 00:00. For example, one day after that instant gives
        /// 86400.
        /// </summary>
        private static long GetTimeStamp(DateTime t)
        {
            return (t - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds.ToLong();
        }


        public bool CreateToken(ref ShopViewEntity shop, out string error)
        {
            return APIMTTHHOrderService.GetTokenMessage(ref shop, out error);
        }

        private string CheckGALLATORShop(ShopViewEntity shop)
        {
            string error = string.Empty;

            // The name is checked before the password. Each failure stores the message together
            // with the key of the field it belongs to.
            if (string.IsNullOrEmpty(shop.SsUserName))
            {
                error = "请填写云铺网账号";
                shop.SetErrInfo(error, "ssUserName");
                return error;
            }
            if (string.IsNullOrEmpty(shop.SsPwd))
            {
                error = "请填写云铺密码";
                shop.SetErrInfo(error, "sspwd");
                return error;
            }
            error = CheckmtthhApp(shop);
            object ctrl = null;
            if (!string.IsNullOrEmpty(error) && string.IsNullOrEmpty(shop.GetError(out ctrl)))
            {
                shop.SetErrInfo(error, null);
            }
            return error;
        }

        private string CheckmtthhApp(ShopViewEntity shop)
        {
            string error = string.Empty;
            var loginReq = new Renrafen.ApiClient.Request.Login.LoginRequest(LoginDomainName);
            loginReq.UserName = shop.SsUserName;
            // The password is sent as its MD5Crypt result, not as plain text.
            loginReq.Password = MD5Crypt.Encrypt(shop.SsPwd);
            LoginResponse response = loginReq.GetResponse();

            if (response != null && response.IsOk)
            {
                #region
                string sequence = response.Sequence;
                // The login sequence is kept on the shop and used for the subscription lookup.
                shop.SsSequence = sequence;

                var service = Renrafen.ApiClient.Service.UserService.GetUserService(sequence, GALLATORInfo.ServiceCode, string.Empty, false);
                if (service != null && service.IsError)
                {

                    // Error code "1006" returns the not-subscribed-or-expired message at once. Any
                    // other service error keeps the server's message and asks for "Save" to be
                    // clicked again.
                    if (service.ErrorCode == "1006")
                    {
                        error = "该云铺账号未订购店小助美团团好货服务或订购的服务已过期" + Environment.NewLine + "请先订购店小助美团团好货服务";
                        return error;
                    }
                    else
                    {
                        error = service.ErrorMessage + ",请重新单击“保存”按钮";
                    }
                }
                else if (service == null)
                {
                    return "校验云铺账号和密码时出现网络异常，请检查您的网络能否链接上云铺服务器" + Environment.NewLine + "（可以在IE浏览器中测试一下能否打开云铺官网）";
                }
                else
                {
                    // Moves the deadline to the last second of the expiry day. An expiry at
                    // midnight becomes 23:59:59 on that same day.
                    shop.OrderDeadLine = DataConvert.ToDateTime(service.ExpiryDate).AddDays(1).AddSeconds(-1);

                    // Three days or fewer left gives state 2. A deadline already past gives a
                    // negative difference and also lands here.
                    if ((shop.OrderDeadLine - NowTime).TotalDays <= 3)
                    {
                        shop.OrderState = 2;
                    }
                    else
                    {
                        if (shop.OrderDeadLine > NowTime)
                        {
                            shop.OrderState = 1;
                        }
                        else
                        {
                            shop.OrderState = 0;
                        }
                    }

                    // Version number 0 gets the trial name and is stored as 1. Any other number
                    // gets the standard name.
                    shop.OrderVerNum = service.VersionNum.ToInt();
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
                #endregion
            }
            else
            {
                if (response != null && response.IsError)
                {
                    // A positive sub-error code with a non-empty message is reworded to say the
                    // cloud shop account and password, and a prompt to re-enter them is appended.
                    // Otherwise the general and sub-error messages are joined.
                    var errorCode = response.SubErrorCode.ToInt();
                    if (errorCode > 0)
                    {
                        error = response.SubErrorMessage;
                        if (!string.IsNullOrEmpty(error))
                        {
                            error = error.Replace("账号", "云铺账号");
                            error = error.Replace("用户名", "云铺账号");
                            error = error.Replace("密码", "云铺密码");
                            error += "。请重新输入云铺账号和密码";
                            return error;
                        }
                    }
                    return "校验云铺账号和密码时出现错误，" + response.ErrorMessage + response.SubErrorMessage;
                }
                else
                {
                    // No response at all is treated as a network problem.
                    return "校验云铺账号和密码时出现网络异常，请检查您的网络能否链接上云铺服务器" + Environment.NewLine + "（可以在IE浏览器中测试一下能否打开云铺官网）";
                }

            }
            if (!string.IsNullOrEmpty(error))
            {
                return error;
            }
            return error;
        }

        private string LoginDomainName
        {
            get
            {
                // Read through AppConfig.GetConfig with the three keys shown.
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }
        /// <summary>
        /// Local time minus DefaultIxvonexClient.TIME_SPAN. If reading that offset throws, the
        /// message is logged and plain local time is used.
        /// </summary>
        private DateTime NowTime
        {
            get
            {
                var dtnow = DateTime.Now;
                try
                {
                    dtnow = DateTime.Now - Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    dtnow = DateTime.Now;
                }
                return dtnow;
            }
        }
    }
}
