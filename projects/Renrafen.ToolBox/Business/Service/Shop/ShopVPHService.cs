/*
 * Checks one shop's settings and fills in its subscription details. CheckShop first runs the base
 * class's CheckDefault, then CheckVPHShop requires the auth code, account name and password.
 * CehckVPHApp then logs in to the account server and queries the subscription for the
 * VPHServiceCode code. Each step returns an empty string on success or a user-facing message on
 * failure, and the chain stops at the first message. Along the way the shop entity receives the
 * login sequence, order deadline, order state and version fields, and failures are recorded on it
 * through SetErrInfo.
 */
using Renrafen.ApiClient;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Response.Login;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.ViewEntity;
using System;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    class ShopVPHService : ShopService, IShopVPHService
    {
        public ShopVPHService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {
        }

        #region IShopService 成员

        /// <summary>
        /// An empty return means the shop passed. The base check runs first, so its message takes
        /// precedence over the platform-specific one.
        /// </summary>
        public string CheckShop(ShopViewEntity shop)
        {
            string result = CheckDefault(shop);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            result = CheckVPHShop(shop);

            object error;
            // A general, field-less error is recorded only when the shop has none yet. This keeps
            // the field-specific error set deeper down, such as the one against AuthCode.
            if (!string.IsNullOrEmpty(result) && string.IsNullOrEmpty(shop.GetError(out error)))
            {
                shop.SetErrInfo(result, null);
            }

            return result;
        }

        #endregion

        #region 私有方法
        /// <summary>
        /// The login server domain is read from configuration each time this property is used.
        /// </summary>
        private string LoginDomainName { get { return AppConfig.GetConfig("AppConfig", "Domain", "Login"); } }
        /// <summary>
        /// Local time minus the offset in the default API client's TIME_SPAN field. If reading that
        /// offset throws, the message is logged and plain local time is used, so the expiry
        /// comparison still gets a value.
        /// </summary>
        private DateTime NowTime
        {
            get
            {
                DateTime now = DateTime.Now;
                try
                {
                    now = DateTime.Now - Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    now = DateTime.Now;
                }
                return now;
            }
        }

        #region 检查店铺信息
        /// <summary>
        /// Checks the fields in a fixed order: auth code, account name, password. The first empty
        /// one records its error against that field name and returns, so the server is contacted
        /// only when all three are filled.
        /// </summary>
        private string CheckVPHShop(ShopViewEntity shop)
        {
            string result = string.Empty;
            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                result = "请获取并填写授权码";
                shop.SetErrInfo(result, "AuthCode");
                return result;
            }
            else if (string.IsNullOrEmpty(shop.SsUserName))
            {
                result = "请填写云帆网账号";
                shop.SetErrInfo(result, "ssUserName");
                return result;
            }
            else if (string.IsNullOrEmpty(shop.SsPwd))
            {
                result = "请填写云帆密码";
                shop.SetErrInfo(result, "sspwd");
                return result;
            }
            result = CehckVPHApp(shop);

            object error;
            if (!string.IsNullOrEmpty(result) && string.IsNullOrEmpty(shop.GetError(out error)))
            {
                shop.SetErrInfo(result, null);
            }
            return result;
        }

        /// <summary>
        /// Returns empty on success. Each failure (service not ordered, other service error, login
        /// error, missing response) yields its own message.
        /// </summary>
        private string CehckVPHApp(ShopViewEntity shop)
        {
            string result = string.Empty;

            LoginRequest request = new LoginRequest(LoginDomainName);
            request.UserName = shop.SsUserName;
            // The password is passed through MD5Crypt.Encrypt before it is put on the request.
            request.Password = Renrafen.CommonUtil.MD5Crypt.Encrypt(shop.SsPwd);
            LoginResponse response = request.GetResponse();
            if (response != null && response.IsOk)
            {
                string sequence = response.Sequence;
                // The login sequence is stored on the shop as soon as login succeeds, even if the
                // subscription query that follows fails.
                shop.SsSequence = sequence;
                GetUserServiceResponse getUserServiceR = UserService.GetUserService(sequence, VPHServiceCode, string.Empty, false);
                if (getUserServiceR != null && getUserServiceR.IsError)
                {
                    if (getUserServiceR.ErrorCode == "1006")//没有订购此服务
                    {
                        result = "该云帆账号未订购易掌柜唯品会服务或订购的服务已过期" + Environment.NewLine + "请先订购易掌柜唯品会服务";
                        return result;
                    }
                    // For any other service error, the server message plus a prompt to press save
                    // again is kept in result and returned at the end.
                    result = getUserServiceR.ErrorMessage + ",请重新单击“保存”按钮";
                }
                else if (getUserServiceR != null)//成功则保存店铺信息，并返回
                {
                    shop.OrderDeadLine = DataConvert.ToDateTime(getUserServiceR.ExpiryDate);
                    // Sets the state from the days left before the deadline. With the adjusted
                    // now, a deadline 10 days ahead gives state 1 and one 2 days ahead gives state
                    // 2.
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
                    shop.OrderVerNum = DataConvert.ToInt(getUserServiceR.VersionNum);
                    // A version number of 0 is labelled as the trial version and stored as 1. Any
                    // other number gets the standard-version label.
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
                else
                {
                    // A null subscription response is reported as a network problem.
                    return "校验云帆账号和密码时出现网络异常，请检查您的网络能否链接上云帆服务器" + Environment.NewLine + "（可以在IE浏览器中测试一下能否打开云帆官网）";
                }
            }
            else
            {
                if (response != null && response.IsError)
                {
                    // When the sub error code converts to a positive number and the sub message is
                    // non-empty, the generic words for account, user name and password are
                    // rewritten to the prefixed account terms, and a prompt to re-enter the
                    // credentials is appended.
                    int subErrorCode = DataConvert.ToInt(response.SubErrorCode);
                    if (subErrorCode > 0)
                    {
                        result = response.SubErrorMessage;
                        if (!string.IsNullOrEmpty(result))
                        {
                            result = result.Replace("账号", "云帆账号");
                            result = result.Replace("用户名", "云帆账号");
                            result = result.Replace("密码", "云帆密码");
                            result += "。请重新输入云帆账号和密码";
                            return result;
                        }
                    }
                    // Otherwise, the fixed prefix is followed by ErrorMessage and SubErrorMessage
                    // joined directly.
                    return "校验云帆账号和密码时出现错误，" + response.ErrorMessage + response.SubErrorMessage;
                }
                else
                {
                    // A null login response, or one that is neither OK nor flagged as an error, is
                    // reported as a network problem.
                    return "校验云帆账号和密码时出现网络异常，请检查您的网络能否链接上云帆服务器" + Environment.NewLine + "（可以在IE浏览器中测试一下能否打开云帆官网）";
                }
            }
            return result;
        }
        #endregion
        /// <summary>
        /// Service code sent with the subscription query.
        /// </summary>
        private string VPHServiceCode { get { return "ORDER_VPHAN"; } }
        #endregion
    }
}
