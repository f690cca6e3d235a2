/*
 * Validates a shop set up for the "RRD" service code. After the shared default checks, it requires
 * an account name and password, logs in to the login domain read from AppConfig, and queries the
 * user's subscription for that service. The login sequence, subscription deadline, order state and
 * version label are written back onto the ShopViewEntity, so CheckShop changes the shop it checks.
 * Each layer returns a user-facing message, empty on success, and records it on the shop through
 * SetErrInfo unless a field-specific error was already set.
 */
namespace Renrafen.ToolBox.Business.Service.Shop
{
    using System;

    using Renrafen.ApiClient;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Business.IService.Shop;
    using Renrafen.ToolBox.IDao;
    using Renrafen.ToolBox.Service;
    using Renrafen.ToolBox.ViewEntity;
    using Renrafen.ApiClient.Request.Login;
    using Renrafen.ApiClient.Response.Login;
    using Renrafen.ApiClient.Service;
    using Ixvonex.Api;

    class ShopRRDService : ShopService,IShopRRDService
    {
        public ShopRRDService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {
        }

        /// <summary>
        /// Stops at the first non-empty message from CheckDefault. Otherwise the RRD checks run,
        /// and a resulting message is stored with no field only when GetError reports nothing yet,
        /// so a field-specific error set deeper down is kept.
        /// </summary>
        public string CheckShop(ShopViewEntity shop)
        {
            string message = this.CheckDefault(shop);

            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            message = this.CheckRRDShop(shop);
            object errInfo = null;
            if (!(string.IsNullOrEmpty(message) || !string.IsNullOrEmpty(shop.GetError(out errInfo))))
            {
                shop.SetErrInfo(message, null);
            }
            return message;
        }

        private string CheckRRDShop(ShopViewEntity shop)
        {
            string message = string.Empty;
            // A missing name or password returns early with the error tied to that input field, so
            // no login request is sent.
            if (string.IsNullOrEmpty(shop.SsUserName))
            {
                message = "请填写飞云网账号";
                shop.SetErrInfo(message, "ssUserName");
                return message;
            }
            if (string.IsNullOrEmpty(shop.SsPwd))
            {
                message = "请填写飞云密码";
                shop.SetErrInfo(message, "sspwd");
                return message;
            }
            message = this.CehckRRDApp(shop);
            object errInfo = null;
            if (!(string.IsNullOrEmpty(message) || !string.IsNullOrEmpty(shop.GetError(out errInfo))))
            {
                shop.SetErrInfo(message, null);
            }
            return message;
        }

        private string CehckRRDApp(ShopViewEntity shop)
        {
            string message = string.Empty;
            // The password is passed through MD5Crypt.Encrypt before it is sent, while the plain
            // value stays on the shop.
            LoginRequest request = new LoginRequest(this.LoginDomainName);
            request.UserName = shop.SsUserName;
            request.Password = MD5Crypt.Encrypt(shop.SsPwd);
            LoginResponse response = request.GetResponse();
            if (null != response && response.IsOk)
            {
                string sequence = response.Sequence;
                // The login sequence is kept on the shop and is also used as the session for the
                // subscription lookup below.
                shop.SsSequence = sequence;
                GetUserServiceResponse getUserServiceResponse = UserService.GetUserService(sequence, this.RRDServiceCode, string.Empty, false);
                if (null != getUserServiceResponse && getUserServiceResponse.IsError)
                {
                    // Error code 1006 returns at once with the not-subscribed-or-expired message;
                    // any other service error returns its own message plus a prompt to click save
                    // again.
                    if (getUserServiceResponse.ErrorCode == "1006")
                    {
                        message = "该飞云账号未订购易掌柜拼多多服务或订购的服务已过期" + Environment.NewLine + "请先订购易掌柜拼多多服务";
                        return message;
                    }
                    message = getUserServiceResponse.ErrorMessage + ",请重新单击“保存”按钮";
                }
                else if (null == getUserServiceResponse)
                {
                    return ("校验飞云账号和密码时出现网络异常，请检查您的网络能否链接上飞云服务器" + Environment.NewLine + "（可以在IE浏览器中测试一下能否打开飞云官网）");
                }
                else
                {
                    ShopViewEntity entity = shop;
                    // The deadline is the last second of the expiry day: an ExpiryDate that
                    // converts to midnight of a day, plus one day, minus one second, gives
                    // 23:59:59 on that day.
                    entity.OrderDeadLine = DataConvert.ToDateTime(getUserServiceResponse.ExpiryDate).AddDays(1.0).AddSeconds(-1.0);
                    // Three days or less left, including a deadline already passed, gives state 2;
                    // for example, 2.5 days left gives 2 and 10 days left gives 1.
                    if ((shop.OrderDeadLine - this.NowTime).TotalDays <= 3.0)
                    {
                        shop.OrderState = 2;
                    }
                    else if (shop.OrderDeadLine > this.NowTime)
                    {
                        shop.OrderState = 1;
                    }
                    else
                    {
                        shop.OrderState = 0;
                    }
                    shop.OrderVerNum = DataConvert.ToInt(getUserServiceResponse.VersionNum);
                    // A version number that converts to 0 is shown with the trial label and raised
                    // to 1; any other value gets the standard label.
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
            else
            {
                if ((null != response) && response.IsError)
                {
                    // Only a positive sub-error code with a non-empty sub-message gets the
                    // rewritten message, in which the generic account, user name and password
                    // words are replaced with the service-branded terms and a re-entry prompt is
                    // appended. Other errors combine both error texts.
                    int num = DataConvert.ToInt(response.SubErrorCode);
                    if (num > 0)
                    {
                        message = response.SubErrorMessage;
                        if (!string.IsNullOrEmpty(message))
                        {
                            message = message.Replace("账号", "飞云账号");
                            message = message.Replace("用户名", "飞云账号");
                            message = message.Replace("密码", "飞云密码");
                            message = message + "。请重新输入飞云账号和密码";
                            return message;
                        }
                    }
                    return ("校验飞云账号和密码时出现错误，" + response.ErrorMessage + response.SubErrorMessage);
                }
                // A null login response is reported as a network failure.
                return ("校验飞云账号和密码时出现网络异常，请检查您的网络能否链接上飞云服务器" + Environment.NewLine + "（可以在IE浏览器中测试一下能否打开飞云官网）");
            }
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }
            return message;
        }

        private string LoginDomainName
        {
            get
            {
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }

        /// <summary>
        /// Current time shifted by the Ixvonex client's time offset; falls back to local time if
        /// reading the offset throws.
        /// </summary>
        private DateTime NowTime
        {
            get
            {
                DateTime now = DateTime.Now;
                try
                {
                    now = DateTime.Now - DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    now = DateTime.Now;
                }
                return now;
            }
        }

        private string RRDServiceCode
        {
            get
            {
                return "RRD";
            }
        }
    }

}
