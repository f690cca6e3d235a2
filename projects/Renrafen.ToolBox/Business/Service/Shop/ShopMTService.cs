/*
 * Checks an MT shop entry by testing the account fields, then logging in to read the subscription
 * for MTServiceCode. CheckShop runs the base CheckDefault first and stops if it returns an error.
 * CheckMTShop requires SsUserName and then SsPwd, with no auth-code check, binding each
 * missing-field message to its property. CehckMTApp logs in, keeps the login sequence on the shop,
 * and when the user service answers writes the deadline, order state and version onto the entity.
 * Messages flow back up and are attached to the entity only when it holds no error yet.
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
using Renrafen.ToolBox.Business.Service.ToolServer.MTHHL;
using Renrafen.ToolBox.Business.Service.Cache;

using System.Xml.XPath;

using System.Management;
namespace Renrafen.ToolBox.Business.Service.Shop
{
    internal class ShopMTService : Renrafen.ToolBox.Service.ShopService, IService.Shop.IShopMTService
    {
        public ShopMTService(Renrafen.ToolBox.IDao.IShopSetDao shopSetDao)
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
            errorInfo = CheckMTShop(shop);
            //校验完成后，如果提示信息不为空则设置错误
            object errProperyt = null;
            // The message is attached without a property name only when no error is set yet, so a
            // field-bound error from CheckMTShop is kept.
            if (!string.IsNullOrEmpty(errorInfo) && string.IsNullOrEmpty(shop.GetError(out errProperyt)))
            {
                shop.SetErrInfo(errorInfo, null);
            }
            return errorInfo;
        }

        #region private
        private string CheckMTShop(ViewEntity.ShopViewEntity shop)
        {
            string errorinfo = string.Empty;

            // The method returns at the first missing field, so the login call is never made with
            // an empty account or password.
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


            errorinfo = CehckMTApp(shop);

            //校验完成后，如果提示信息不为空则设置错误
            object errProperyt = null;
            if (!string.IsNullOrEmpty(errorinfo) && string.IsNullOrEmpty(shop.GetError(out errProperyt)))
            {
                shop.SetErrInfo(errorinfo, null);
            }

            return errorinfo;
        }

        private string CehckMTApp(ViewEntity.ShopViewEntity shop)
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
                // The session sequence is stored on the shop and is also used to authorise
                // GetUserService.
                shop.SsSequence = sequence;
                GetUserServiceResponse uorderRes = UserService.GetUserService(sequence, MTServiceCode, string.Empty, false);

                if (uorderRes != null && uorderRes.IsError)
                {
                    // Error code 1006 gets the fixed not-subscribed-or-expired message at once.
                    // Other errors keep the service's message and ask the user to click Save
                    // again.
                    if (uorderRes.ErrorCode == "1006")
                    {
                        errorinfo = "该星禾账号未订购星禾助手萌推服务或订购的服务已过期" + Environment.NewLine + "请先订购星禾助手萌推服务";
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
                    // Adding a day and removing a second pushes the expiry to 23:59:59 of that
                    // day, so the shop stays valid through its last day. For example, an expiry of
                    // 00:00:00 becomes 23:59:59.
                    shop.OrderDeadLine = DataConvert.ToDateTime(uorderRes.ExpiryDate).AddDays(1).AddSeconds(-1);
                    // Three days or less left gives state 2. For example, 1 day left gives 2 and
                    // 30 days gives 1. A deadline already past has negative days and also gives 2.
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

                    // A version number of 0 is shown as the trial version and stored as 1.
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
                // rewrite comes after the account rewrite to avoid a double prefix. In every other
                // case both raw messages are joined.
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
            if (!string.IsNullOrEmpty(errorinfo))
            {
                return errorinfo;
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
        /// This is local time minus DefaultIxvonexClient.TIME_SPAN, falling back to the plain local
        /// clock after logging if reading the offset throws.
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
        /// This code is passed to GetUserService to pick the subscription that is read.
        /// </summary>
        private string MTServiceCode
        {
            get { return "MTDDDY"; }
        }
        #endregion
    }
}
