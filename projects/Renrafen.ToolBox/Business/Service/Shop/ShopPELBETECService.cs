/*
 * Checks a PELBETEC shop entry in three stages: the base CheckDefault; then required fields plus
 * an account login that reads the subscription for PELBETECServiceCode; then a live call to the
 * store's open API with the shop's auth code. Each stage runs only if the one before returned no
 * message, so the API call happens only after AuthCode is known to be non-empty and the account
 * check has passed. A successful login writes the login sequence, deadline, order state and
 * version onto the shop entity. The first message produced is returned, and it is attached to the
 * entity when no error is already set.
 */
using System;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Service.BaseService;
using Renrafen.CommonUtil;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Service;
using Renrafen.ToolBox.Engine;
using Renrafen;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.Service.ToolServer.PELBETEC;
using Renrafen.ToolBox.Business.Service.Cache;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    internal class ShopPELBETECService : Renrafen.ToolBox.Service.ShopService, IService.Shop.IShopPELBETECService
    {
        public ShopPELBETECService(Renrafen.ToolBox.IDao.IShopSetDao shopSetDao)
            : base(shopSetDao)
        { }

        public string CheckShop(ViewEntity.ShopViewEntity shop)
        {
            //校验界面上通用的项目
            string errorInfo = CheckDefault(shop);
            if (!string.IsNullOrEmpty(errorInfo))
            {
                return errorInfo;
            }
            //校验店铺本身
            errorInfo = CheckPELBETECShop(shop);
            // The token check runs only after an empty result, so by this point AuthCode has
            // already been confirmed non-empty.
            if (string.IsNullOrEmpty(errorInfo))
            {
                errorInfo = CheckPelbetecToken(shop);
            }
            //校验完成后，如果提示信息不为空则设置错误
            object errProperyt = null;
            if (!string.IsNullOrEmpty(errorInfo) && string.IsNullOrEmpty(shop.GetError(out errProperyt)))
            {
                shop.SetErrInfo(errorInfo, null);
            }
            return errorInfo;
        }

        /// <summary>
        /// Returns an empty string when the auth code is accepted, matching the rule CheckShop uses
        /// that an empty result means valid.
        /// </summary>
        private string CheckPelbetecToken(ShopViewEntity shop)
        {
            NORDANEX.Request.Order.ShopGetRequest request = new NORDANEX.Request.Order.ShopGetRequest();
            // The client is built from the app-wide PELBETECAppInfo key and secret plus the shop's
            // auth code, and the same code is passed again to Execute.
            DefaultPELBETECClientExtend pelbetecService = new DefaultPELBETECClientExtend("https://openapi.mogujie.com/invoke",
                PELBETECAppInfo.PELBETECAppKey, PELBETECAppInfo.PELBETECAppSecret, shop.AuthCode);
            NORDANEX.Response.Order.ShopGetResponse response = pelbetecService.Execute<NORDANEX.Response.Order.ShopGetResponse>(request, shop.AuthCode);
            if (response != null)
            {
                // Success requires a non-null status whose ErrCode equals the code tested here. A
                // null response, a missing status and any other code all return the same auth-code
                // error.
                if (response.status != null && response.status.ErrCode == "0000000")
                {
                    return "";
                }
                else
                {
                    return "授权码错误";
                }
            }
            else
            {
                return "授权码错误";
            }
        }

        #region private
        private string CheckPELBETECShop(ViewEntity.ShopViewEntity shop)
        {
            string errorinfo = string.Empty;

            // The method returns at the first missing field, so one message is shown at a time and
            // the login is never tried with an empty field.
            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                errorinfo = "请获取并填写授权码";
                shop.SetErrInfo(errorinfo, "AuthCode");
                return errorinfo;
            }

            if (string.IsNullOrEmpty(shop.SsUserName))
            {
                errorinfo = "请填写星禾网账号";
                shop.SetErrInfo(errorinfo, "ssUserName");
                return errorinfo;
            }

            if (string.IsNullOrEmpty(shop.SsPwd))
            {
                errorinfo = "请填写星禾密码";
                shop.SetErrInfo(errorinfo, "sspwd");
                return errorinfo;
            }


            errorinfo = CehckPELBETECApp(shop);

            //校验完成后，如果提示信息不为空则设置错误
            object errProperyt = null;
            if (!string.IsNullOrEmpty(errorinfo) && string.IsNullOrEmpty(shop.GetError(out errProperyt)))
            {
                shop.SetErrInfo(errorinfo, null);
            }

            return errorinfo;
        }

        private string CehckPELBETECApp(ViewEntity.ShopViewEntity shop)
        {
            string errorinfo = string.Empty;
            // The login host comes from the Login entry under AppConfig/Domain, and the password
            // passes through MD5Crypt.Encrypt before it is sent.
            Renrafen.ApiClient.Request.Login.LoginRequest loginReq = new ApiClient.Request.Login.LoginRequest(LoginDomainName);
            loginReq.UserName = shop.SsUserName;
            loginReq.Password = MD5Crypt.Encrypt(shop.SsPwd);
            Renrafen.ApiClient.Response.Login.LoginResponse loginRes = loginReq.GetResponse();
            if (loginRes != null && loginRes.IsOk)
            {
                string sequence = loginRes.Sequence;
                // The session sequence is stored on the shop and reused right away to authorise
                // GetUserService.
                shop.SsSequence = sequence;
                GetUserServiceResponse uorderRes = UserService.GetUserService(sequence, PELBETECServiceCode, string.Empty, false);

                if (uorderRes != null && uorderRes.IsError)
                {
                    // Error code 1006 returns the fixed not-subscribed-or-expired message
                    // immediately. Other errors keep the service's message with a prompt to click
                    // Save again, and that message also stops the token check in CheckShop.
                    if (uorderRes.ErrorCode == "1006")
                    {
                        errorinfo = "该星禾账号未订购星禾助手蘑菇街服务或订购的服务已过期" + Environment.NewLine + "请先订购星禾助手蘑菇街服务";
                        return errorinfo;
                    }
                    errorinfo = uorderRes.ErrorMessage + ",请重新单击“保存”按钮";
                }
                else if (uorderRes == null)
                {
                    // A null service response after a successful login is reported as a network
                    // problem.
                    return "校验星禾账号和密码时出现网络异常，请检查您的网络能否链接上星禾服务器" + Environment.NewLine +
                    "（可以在IE浏览器中测试一下能否打开星禾官网）";
                }
                else
                {
                    shop.OrderDeadLine = DataConvert.ToDateTime(uorderRes.ExpiryDate);

                    // The raw ExpiryDate is compared without a day extension. Three days or less
                    // left gives state 2; for example, 2 days gives 2 and 10 days gives 1. A
                    // deadline already past has negative days, so it also gives 2.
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

                    shop.OrderVerNum = DataConvert.ToInt(uorderRes.VersionNum);

                    // A version number of 0 is shown as the trial version and stored as 1, so the
                    // stored version number is at least 1 on this path.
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
            else if (loginRes != null && loginRes.IsError)
            {
                // A positive sub-code with a non-empty sub-message returns that message with
                // account, user-name and password wording given the branded prefix. The user-name
                // rewrite follows the account rewrite so its output is not prefixed twice. In
                // every other case both raw messages are joined.
                int errorcode = DataConvert.ToInt(loginRes.SubErrorCode);
                if (errorcode > 0)
                {
                    errorinfo = loginRes.SubErrorMessage;
                    if (!string.IsNullOrEmpty(errorinfo))
                    {
                        errorinfo = errorinfo.Replace("账号", "星禾账号");
                        errorinfo = errorinfo.Replace("用户名", "星禾账号");
                        errorinfo = errorinfo.Replace("密码", "星禾密码");
                        errorinfo += "。请重新输入星禾账号和密码";
                        return errorinfo;
                    }
                }
                return "校验星禾账号和密码时出现错误，" + loginRes.ErrorMessage + loginRes.SubErrorMessage;
            }
            else
            {
                // A null login response is reported as a network problem.
                return "校验星禾账号和密码时出现网络异常，请检查您的网络能否链接上星禾服务器" + Environment.NewLine +
                    "（可以在IE浏览器中测试一下能否打开星禾官网）";
            }
            return errorinfo;
        }

        /// <summary>
        /// 登录域名
        /// </summary>
        private string LoginDomainName
        {
            get { return AppConfig.GetConfig("AppConfig", "Domain", "Login"); }
        }
        /// <summary>
        /// This is local time minus DefaultIxvonexClient.TIME_SPAN. If reading the offset throws,
        /// the message is logged and the plain local clock is returned.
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
        /// <summary>
        /// This code is passed to GetUserService to select which subscription the login check
        /// reads.
        /// </summary>
        private string PELBETECServiceCode
        {
            get { return "MGJORDER"; }
        }
        #endregion
    }
}
