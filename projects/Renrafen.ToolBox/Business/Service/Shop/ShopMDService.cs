/*
 * Checks an MD shop entry by testing required fields, then logging in to the account service to
 * read the subscription for MDServiceCode. CheckShop runs the base CheckDefault first. CheckMDShop
 * then requires AuthCode, SsUserName and SsPwd in that order, binding each missing-field message
 * to its property. CehckMDApp logs in, stores the login sequence on the shop, fetches the user
 * service, and on success writes OrderDeadLine, OrderState, OrderVerNum and OrderVer onto the
 * entity. Any message returned goes back up the chain and is attached to the entity only if no
 * error is set yet.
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
using Renrafen.ToolBox.Business.Service.ToolServer.MD;
using Renrafen.ToolBox.Business.Service.Cache;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    internal class ShopMDService : Renrafen.ToolBox.Service.ShopService, IService.Shop.IShopMDService
    {
        public ShopMDService(Renrafen.ToolBox.IDao.IShopSetDao shopSetDao)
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
            errorInfo = CheckMDShop(shop);
            //校验完成后，如果提示信息不为空则设置错误
            object errProperyt = null;
            // The message is attached without a property name only when no error is set yet, so a
            // field-bound error from CheckMDShop stays on its field.
            if (!string.IsNullOrEmpty(errorInfo) && string.IsNullOrEmpty(shop.GetError(out errProperyt)))
            {
                shop.SetErrInfo(errorInfo, null);
            }
            return errorInfo;
        }

        #region private
        private string CheckMDShop(ViewEntity.ShopViewEntity shop)
        {
            string errorinfo = string.Empty;

            // The method returns at the first missing field, so one message is shown at a time and
            // the login call is never made with an empty field.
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


            errorinfo = CehckMDApp(shop);

            //校验完成后，如果提示信息不为空则设置错误
            object errProperyt = null;
            if (!string.IsNullOrEmpty(errorinfo) && string.IsNullOrEmpty(shop.GetError(out errProperyt)))
            {
                shop.SetErrInfo(errorinfo, null);
            }

            return errorinfo;
        }

        private string CehckMDApp(ViewEntity.ShopViewEntity shop)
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
                // The session sequence is kept on the shop, and it also authorises the
                // GetUserService call that follows.
                shop.SsSequence = sequence;
                GetUserServiceResponse uorderRes = UserService.GetUserService(sequence, MDServiceCode, string.Empty, false);

                if (uorderRes != null && uorderRes.IsError)
                {
                    // Error code 1006 gets the fixed not-subscribed-or-expired message and returns
                    // at once. Any other error keeps the service's own message plus a prompt to
                    // click Save again.
                    if (uorderRes.ErrorCode == "1006")
                    {
                        errorinfo = "该星禾账号未订购星禾助手萌店服务或订购的服务已过期" + Environment.NewLine + "请先订购星禾助手萌店服务";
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

                    // Three days or less left gives state 2. For example, 2 days left gives 2 and
                    // 10 days gives 1. A deadline already past has negative days, so it also gives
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
                // A positive sub-code with a non-empty sub-message returns that message with its
                // account, user-name and password wording given the branded prefix. The user-name
                // rewrite runs after the account rewrite so its output is not prefixed twice. In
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
        /// This is local time minus DefaultIxvonexClient.TIME_SPAN. If reading that offset throws,
        /// the error is logged and the plain local clock is used.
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
        /// This code is sent to GetUserService to select which subscription is read.
        /// </summary>
        private string MDServiceCode
        {
            get { return "ORDER_MD"; }
        }
        #endregion
    }
}
