/*
 * Validates a shop for the BB service by logging into the entered account and reading its
 * subscription. CheckShop runs CheckDefault, and then CheckBBShop requires an auth code, a user
 * name and a password. CehckBBApp then calls the login API with an MD5-hashed password and, on
 * success, queries UserService for the ORDER_BBW service code. A successful query sets the shop's
 * sequence, deadline, state and version. Failures come back as messages, which are attached to the
 * shop as general errors when no error is already set.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Service;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Service;
using Renrafen.ApiClient.Response.Login;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    internal class ShopBBService : ShopService, Business.IService.Shop.IShopBBService
    {
        public ShopBBService(IShopSetDao shopSetDao) : base(shopSetDao)
        {

        }

        public string CheckShop(ShopViewEntity shop)
        {
            //验证用户输入的合法性
            string msg = CheckDefault(shop);
            if (!string.IsNullOrEmpty(msg))
                return msg;

            //验证账号和密码的有效性
            msg = CheckBBShop(shop);
            object temp;
            if (!string.IsNullOrEmpty(msg) && string.IsNullOrEmpty(shop.GetError(out temp)))
            {
                shop.SetErrInfo(msg, null);
            }
            return msg;
        }

        private string CheckBBShop(ShopViewEntity shop)
        {
            string msg = string.Empty;
            // The checks stop at the first missing field, so only one field-specific error is
            // recorded at a time.
            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                msg = "请获取并填写授权码";
                shop.SetErrInfo(msg, "AuthCode");
                return msg;
            }
            if (string.IsNullOrEmpty(shop.SsUserName))
            {
                msg = "请填写云店网账号";
                shop.SetErrInfo(msg, "ssUserName");
                return msg;
            }
            if (string.IsNullOrEmpty(shop.SsPwd))
            {
                msg = "请填写云店密码";
                shop.SetErrInfo(msg, "sspwd");
                return msg;
            }

            msg = CehckBBApp(shop);
            object temp;
            if (!string.IsNullOrEmpty(msg) && string.IsNullOrEmpty(shop.GetError(out temp)))
            {
                shop.SetErrInfo(msg, null);
            }
            return msg;
        }

        private string CehckBBApp(ShopViewEntity shop)
        {
            //调用接口校验当前账号和密码是否正确                     
            string msg = string.Empty;

            LoginRequest request = new LoginRequest(LoginDomainName);

            request.UserName = shop.SsUserName;
            // The password is sent as the MD5Crypt hash of SsPwd rather than as entered.
            request.Password = MD5Crypt.Encrypt(shop.SsPwd);

            LoginResponse response = request.GetResponse();
            if (response != null && response.IsOk)
            {
                string sequence = response.Sequence;
                // The login sequence is stored on the shop even if the service query below then
                // fails.
                shop.SsSequence = sequence;
                GetUserServiceResponse userService = UserService.GetUserService(sequence, BBServiceCode, string.Empty, false);
                // Error code 1006 returns the subscription message at once. Any other service
                // error sets a retry message and falls through to the final return.
                if (userService != null && userService.IsError)
                {
                    if (userService.ErrorCode == "1006")
                    {
                        msg = "该云店账号未订购易掌柜贝贝服务或订购的服务已过期" + Environment.NewLine + "请先订购易掌柜贝贝服务";
                        return msg;
                    }
                    else
                    {
                        msg = userService.ErrorMessage + ",请重新单击“保存”按钮";
                    }
                }
                else if (userService == null)
                {
                    return "校验云店账号和密码时出现网络异常，请检查您的网络能否链接上云店服务器" + Environment.NewLine + "（可以在IE浏览器中测试一下能否打开云店官网）";
                }
                else
                {
                    shop.OrderDeadLine = DataConvert.ToDateTime(userService.ExpiryDate);
                    // Deadlines are compared with NowTime, not plain local time. Still ahead and
                    // within 3 days gives state 2, further ahead gives 1, and otherwise 0. For
                    // example, 2 days left gives 2 and 10 days gives 1.
                    if ((shop.OrderDeadLine - NowTime).TotalDays <= 3 && shop.OrderDeadLine > NowTime)
                    {
                        shop.OrderState = 2;
                    }
                    else if (shop.OrderDeadLine > NowTime)
                    {
                        shop.OrderState = 1;
                    }
                    else
                    {
                        shop.OrderState = 0;
                    }

                    // A VersionNum that converts to 0 is treated as a trial and raised to version
                    // 1. Any other value is kept as the version number.
                    shop.OrderVerNum = DataConvert.ToInt(userService.VersionNum);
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
                if (response != null && response.IsError)
                {
                    // A positive SubErrorCode with a non-empty message returns that message, with
                    // the generic account, user-name and password wording rewritten and a re-entry
                    // hint appended. Otherwise the error and sub-error messages are joined.
                    int subcode = DataConvert.ToInt(response.SubErrorCode);
                    if (subcode > 0)
                    {
                        msg = response.SubErrorMessage;
                        if (!string.IsNullOrEmpty(msg))
                        {
                            msg = msg.Replace("账号", "云店账号");
                            msg = msg.Replace("用户名", "云店账号");
                            msg = msg.Replace("密码", "云店密码");
                            msg += "。请重新输入云店账号和密码";
                            return msg;
                        }
                    }
                    return "校验云店账号和密码时出现错误，" + response.ErrorMessage + response.SubErrorMessage;
                }
                else
                {
                    // A null response, or one that is neither OK nor an error, is reported as a
                    // network problem.
                    return "校验云店账号和密码时出现网络异常，请检查您的网络能否链接上云店服务器" + Environment.NewLine + "（可以在IE浏览器中测试一下能否打开云店官网）";
                }
            }
            return msg;
        }

        private string LoginDomainName
        {
            get
            {
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }

        /// <summary>
        /// Returns local time minus the API client's TIME_SPAN offset. If reading that offset
        /// throws, the exception message is logged and plain local time is used.
        /// </summary>
        private DateTime NowTime
        {
            get
            {
                DateTime time = DateTime.Now;
                try
                {
                    time = DateTime.Now - Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    time = DateTime.Now;
                }
                return time;
            }
        }

        private string BBServiceCode
        {
            get
            {
                return "ORDER_BBW";
            }
        }
    }
}
