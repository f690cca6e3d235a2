/*
 * Validates a shop on this marketplace and fills in its subscription data. CheckShop runs the
 * shared base-class checks, then requires an authorization code, an account name and a password.
 * It logs in to the account service and uses the returned login sequence to ask whether a fixed
 * service code is subscribed. On success the sequence, deadline, order state and version are
 * written onto the shop. On failure a user-facing message is returned and, if the shop holds no
 * error yet, recorded on it as a general error.
 */
using System;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.Service.Cache;
using Ixvonex.Api;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    class ShopMLSService : ShopService, IShopMLSService
    {
        public ShopMLSService(IShopSetDao shopSetDao)
            :base(shopSetDao)
        { }

        /// <summary>
        /// An empty string means the shop passed, and any other value is the message to show. A
        /// failure from the shared base checks is returned as is and is not recorded here.
        /// </summary>
        public string CheckShop(ViewEntity.ShopViewEntity shop)
        {
            string result = CheckDefault(shop);
            if (!string.IsNullOrEmpty(result))
                return result;

            result = CheckMLSShop(shop);

            // The out value is not used. Only whether an error is already recorded matters, so a
            // field-specific error set further down is not overwritten by this general one.
            object test;
            if (!string.IsNullOrEmpty(result) && string.IsNullOrEmpty(shop.GetError(out test)))
                shop.SetErrInfo(result);

            return result;
        }

        string CheckMLSShop(ViewEntity.ShopViewEntity shop)
        {
            string result = string.Empty;

            // The checks run in this order and stop at the first missing value. Each error is
            // tagged with the matching field name so that field can be pointed out.
            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                result = "请获取并填写授权码";
                shop.SetErrInfo(result, "AuthCode");
                return result;
            }

            if (string.IsNullOrEmpty(shop.SsUserName))
            {
                result = "请填写星帆网账号";
                shop.SetErrInfo(result, "ssUserName");
                return result;
            }

            if (string.IsNullOrEmpty(shop.SsPwd))
            {
                result = "请填写星帆密码";
                shop.SetErrInfo(result, "sspwd");
                return result;
            }

            // The remote login only happens once all three fields are present.
            result = CehckMLSApp(shop);

            object test;
            if (!string.IsNullOrEmpty(result) && string.IsNullOrEmpty(shop.GetError(out test)))
                shop.SetErrInfo(result);

            return result;
        }

        string CehckMLSApp(ViewEntity.ShopViewEntity shop)
        {
            string result = string.Empty;

            //通过账号登陆，获取登陆序列号Sequence
            LoginRequest log = new LoginRequest(LoginDomainName);
            log.UserName = shop.SsUserName;
            log.Password = MD5Crypt.Encrypt(shop.SsPwd);

            var loginResponse = log.GetResponse();//调用接口进行登入操作
            // The subscription query is keyed by the sequence this login returns, so it can only
            // run after a successful login.
            if (loginResponse != null && loginResponse.IsOk)
            {
                string Sequence = loginResponse.Sequence;//获取登入的序列号
                // The sequence is stored on the shop even if the later subscription check fails.
                shop.SsSequence = Sequence;

                //通过登录序列号，校验是否订购主服务
                GetUserServiceResponse userService = UserService.GetUserService(Sequence, MLSServiceCode, string.Empty, false);
                if (userService != null && userService.IsError)
                {
                    // Error code 1006 is treated as not subscribed or expired, and it ends the
                    // check with that message.
                    if (userService.ErrorCode == "1006")
                    {
                        result = "该星帆账号未订购易掌柜美丽说服务或订购的服务已过期" + Environment.NewLine
                            + "请先订购易掌柜美丽说服务";
                        return result;
                    }
                    else
                    {
                        // Other service errors are not returned here. The message falls through to
                        // the final return.
                        result = userService.ErrorMessage + ",请重新单击“保存”按钮";
                    }
                }
                else if (userService == null)
                {
                    // A null service response is reported as a network failure.
                    return "校验星帆账号和密码时出现网络异常，请检查您的网络能否链接上星帆服务器" + Environment.NewLine
                        + "（可以在IE浏览器中测试一下能否打开星帆官网）";
                }
                else
                {
                    shop.OrderDeadLine = DataConvert.ToDateTime(userService.ExpiryDate);
                    // The deadline is compared with the corrected clock from NowTime. A deadline
                    // 10 days ahead gives state 1 and one 2 days ahead gives 2. A deadline already
                    // past also gives 2, because a negative day count is at most 3.
                    if ((shop.OrderDeadLine - NowTime).TotalDays <= 3)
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

                    // A version number of 0 is shown as the trial edition but stored as 1. Any
                    // other number is shown as the standard edition.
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
            else if (loginResponse != null && loginResponse.IsError)
            {
                // Only a positive sub-error code with a non-empty message gets the reworded text.
                // Otherwise the generic prefix is joined with the main and sub messages.
                int subErrCode = DataConvert.ToInt(loginResponse.SubErrorCode);
                if (subErrCode > 0)
                {

                    result = loginResponse.SubErrorMessage;
                    if (!string.IsNullOrEmpty(result))
                    {
                        // The generic words for account, user name and password in the server
                        // message are replaced with the account service's own terms, and a prompt
                        // to re-enter both is appended.
                        result = result.Replace("账号", "星帆账号");
                        result = result.Replace("用户名", "星帆账号");
                        result = result.Replace("密码", "星帆密码");
                        result = result + "。请重新输入星帆账号和密码";
                        return result;
                    }
                }

                return "校验星帆账号和密码时出现错误，" + loginResponse.ErrorMessage + loginResponse.SubErrorMessage;
            }
            else
            {
                // A null login response is treated as a network failure.
                return "校验星帆账号和密码时出现网络异常，请检查您的网络能否链接上星帆服务器" + Environment.NewLine
                    + "（可以在IE浏览器中测试一下能否打开星帆官网）";
            }

            // This is reached only after a successful login. It holds either an empty string or a
            // service error other than 1006.
            return result;
        }

        private string LoginDomainName
        {
            get
            {
                // The login domain is read from the application configuration on every access.
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }

        /// <summary>
        /// Ixvonex client clock offset applied to local time, with plain local time if that fails.
        /// </summary>
        private DateTime NowTime
        {
            get
            {
                DateTime result = DateTime.Now;
                try
                {
                    result = DateTime.Now - DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    // Any failure reading the offset is logged and the uncorrected local time is
                    // used, so the deadline checks still run.
                    Log.WriteLog(ex.Message);
                    result = DateTime.Now;
                }

                return result;
            }
        }

        private string MLSServiceCode
        {
            get
            {
                // Fixed service code sent in the subscription query for this marketplace.
                return "ORDER_MLS";
            }
        }
        
    }
}
