/*
 * Validation logic for the JG shop type. CheckShop returns the result of the base CheckDefault.
 * CheckJGShop requires the 甩手 account and password, then calls CehckJGApp. CehckJGApp logs in with
 * the MD5 of the password, looks up the subscription for the JGDDDY service code, and writes the
 * session sequence, deadline, state and version onto the shop. Messages are returned as strings,
 * and an empty string means the check passed.
 */
using Ixvonex.Api;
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
    /// <summary>
    /// 店铺服务:萌推
    /// </summary>
    internal class ShopJGService : ShopService, IShopJGService
    {
        #region 初始化
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="shopSetDao"></param>
        public ShopJGService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {
        }
        #endregion

        #region 检测店铺设置是否正确
        /// <summary>
        /// 检测店铺设置是否正确
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public string CheckShop(ShopViewEntity shop)
        {
            // An empty result from the base check means the shop passes; otherwise that message is
            // returned unchanged.
            string msgTxt = CheckDefault(shop);
            if (!string.IsNullOrEmpty(msgTxt))
            {
                return msgTxt;
            }

            // 清除判断出错的场合将错误信息也清除掉
            object item = null;
            if (!string.IsNullOrEmpty(msgTxt) && string.IsNullOrEmpty(shop.GetError(out item)))
            {
                shop.SetErrInfo(msgTxt);
            }

            return msgTxt;
        }

        /// <summary>
        /// 店铺校验
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private string CheckJGShop(ShopViewEntity shop)
        {
            string msgTxt = string.Empty;

            // Account is checked before password. Each failure records the message under that
            // field's key, so only the first missing field is reported.
            if (string.IsNullOrEmpty(shop.SsUserName))
            {
                msgTxt = "请填写甩手网账号";
                shop.SetErrInfo(msgTxt, "ssUserName");
                return msgTxt;
            }
            if (string.IsNullOrEmpty(shop.SsPwd))
            {
                msgTxt = "请填写甩手密码";
                shop.SetErrInfo(msgTxt, "sspwd");
                return msgTxt;
            }

            // Only reached with both credentials present.
            msgTxt = CehckJGApp(shop);

            // 清除判断出错的场合将错误信息也清除掉
            object item = null;
            // A field-specific error already stored is kept. The message becomes a general error
            // only when none is recorded.
            if (!string.IsNullOrEmpty(msgTxt) && string.IsNullOrEmpty(shop.GetError(out item)))
            {
                shop.SetErrInfo(msgTxt);
            }
            return msgTxt;
        }

        /// <summary>
        /// 应用锁定
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private string CehckJGApp(ShopViewEntity shop)
        {
            string msgTxt = string.Empty;

            // 取得登陆用户信息
            LoginRequest req = new LoginRequest(LoginDomainName);
            req.UserName = shop.SsUserName;
            // The password is sent as its MD5 form.
            req.Password = Renrafen.CommonUtil.MD5Crypt.Encrypt(shop.SsPwd);

            LoginResponse response = req.GetResponse();
            if (response != null && response.IsOk)
            {
                string sequence = response.Sequence;
                // The sequence from login is kept on the shop and passed on as the session token
                // for the subscription lookup.
                shop.SsSequence = sequence;
                // 订购信息取得
                var serviceGetCodeResponse = UserService.GetUserService(sequence, JGServiceCode);

                if (serviceGetCodeResponse != null && serviceGetCodeResponse.IsError)
                {
                    // Code 1006 returns a not-subscribed message at once. Other service errors
                    // stay in msgTxt and are returned at the end.
                    if (serviceGetCodeResponse.ErrorCode == "1006")//1006--该订购关系已经过期或不存在
                    {
                        msgTxt = "该甩手账号未订购易掌柜萌推服务或订购的服务已过期" + Environment.NewLine + "请先订购易掌柜萌推服务";
                        return msgTxt;
                    }

                    msgTxt = serviceGetCodeResponse.ErrorMessage + ",请重新单击“保存”按钮";
                }
                else
                {
                    // 服务器连接失败
                    if (serviceGetCodeResponse == null)
                    {
                        return "校验甩手账号和密码时出现网络异常，请检查您的网络能否链接上甩手服务器" + Environment.NewLine +
                                "（可以在IE浏览器中测试一下能否打开甩手官网）";
                    }

                    // 订购信息取得
                    //订购截止时间
                    shop.OrderDeadLine = DataConvert.ToDateTime(serviceGetCodeResponse.ExpiryDate).AddDays(1).AddSeconds(-1);
                    //订购状态
                    if ((shop.OrderDeadLine - NowTime).TotalDays <= 3)
                    {
                        // The deadline is ExpiryDate plus one day minus one second, so a midnight
                        // ExpiryDate of 00:00:00 becomes 23:59:59 the same day. A deadline at most
                        // 3 days from NowTime gives state 2, a later one gives 1, and NowTime is
                        // recomputed on each read.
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

                    //订购版本编号
                    shop.OrderVerNum = DataConvert.ToInt(serviceGetCodeResponse.VersionNum);
                    // Version 0 is shown as the trial edition and stored as 1; any other number is
                    // the standard edition.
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
            else if (response != null && response.IsError)
            {
                // 取得错误
                int errCode = DataConvert.ToInt(response.SubErrorCode);
                // A positive sub-error code with a non-empty message is reworded to name the 甩手
                // account and password, with a re-entry hint appended. Otherwise the general and
                // sub messages are concatenated.
                if (errCode > 0)
                {
                    msgTxt = response.SubErrorMessage;
                    if (!string.IsNullOrEmpty(msgTxt))
                    {
                        msgTxt = msgTxt.Replace("账号", "甩手账号");
                        msgTxt = msgTxt.Replace("用户名", "甩手账号");
                        msgTxt = msgTxt.Replace("密码", "甩手密码");
                        msgTxt += "。请重新输入甩手账号和密码";
                        return msgTxt;
                    }
                }

                return "校验甩手账号和密码时出现错误，" + response.ErrorMessage + response.SubErrorMessage;

            }
            else
            {
                // Covers a null login response and one that is neither ok nor an error.
                return "校验甩手账号和密码时出现网络异常，请检查您的网络能否链接上甩手服务器" + Environment.NewLine +
                        "（可以在IE浏览器中测试一下能否打开甩手官网）";
            }

            // msgTxt holds either the non-1006 subscription error or is empty after a successful
            // lookup; no further key check follows.
            if (!string.IsNullOrEmpty(msgTxt))
            {
                return msgTxt;
            }
            return msgTxt;
        }
        #endregion

        #region 登入服务的Url
        /// <summary>
        /// 登入服务的Url
        /// </summary>
        private string LoginDomainName
        {
            // Read from configuration on every access.
            get
            {
                // 登入服务的域名地址
                return Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }
        /// <summary>
        /// Local time shifted by the Ixvonex client offset, recomputed on each read.
        /// </summary>
        private DateTime NowTime
        {
            get
            {
                DateTime NowTime = DateTime.Now;
                try
                {
                    // Local time is shifted by the Ixvonex client's offset, with a fallback to
                    // local time.
                    NowTime = DateTime.Now - DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    NowTime = DateTime.Now;
                }
                return NowTime;
            }
        }

        /// <summary>
        /// 萌推服务
        /// </summary>
        private string JGServiceCode
        {
            // Service code passed with the login sequence to select the subscription.
            get { return "JGDDDY"; }
        }
        #endregion
    }
}
