/*
 * Validates a PELRENIX shop's settings in stages and records its subscription. CheckShop runs the
 * base CheckDefault. CheckPELRENIXShop then requires the 甩手 account and password. CheckPELRENIXApp
 * logs in, looks up the subscription for the ORDER_PELRENIX service code, and stores the sequence,
 * deadline, state and version on the shop. Only after that succeeds does CheckAuthCodeRigth query
 * seller info through PelrenixClient and compare the returned shop name with the shop's entries.
 * That query combines the application keys, the shop's AppKey and AppSecret, and a password from
 * GetSszgpassword. Each stage returns a message, and an empty one means success.
 */
using Ixvonex.Api;
using Pelrenix.Api;
using Pelrenix.Api.Request;
using Pelrenix.Api.Response;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Response.Login;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.ViewEntity;
using System;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    /// <summary>
    /// 店铺服务:PELRENIX
    /// </summary>
    internal class ShopPELRENIXService : ShopService, IShopPELRENIXService
    {
        #region 初始化
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="shopSetDao"></param>
        public ShopPELRENIXService(IShopSetDao shopSetDao)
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
            // The base checks run first, so no network call is made for a shop that already fails
            // them.
            string msgTxt = CheckDefault(shop);
            if (!string.IsNullOrEmpty(msgTxt))
            {
                return msgTxt;
            }
            msgTxt = CheckPELRENIXShop(shop);

            // 清除判断出错的场合将错误信息也清除掉
            object item = null;
            // A field-specific error already stored is kept; this message becomes a general error
            // only when none is recorded.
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
        private string CheckPELRENIXShop(ShopViewEntity shop)
        {
            string msgTxt = string.Empty;

            // Account is checked before password. Each failure is recorded under that field's key,
            // so only the first missing field is reported.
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
            msgTxt = CheckPELRENIXApp(shop);

            // 清除判断出错的场合将错误信息也清除掉
            object item = null;
            if (!string.IsNullOrEmpty(msgTxt) && string.IsNullOrEmpty(shop.GetError(out item)))
            {
                shop.SetErrInfo(msgTxt);
            }
            return msgTxt;
        }

        /// <summary>
        /// 检查授权ID和授权秘钥是否有权限
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private string CheckAuthCodeRigth(ShopViewEntity shop)
        {
            // Seller info is fetched both to prove the shop's AppKey and AppSecret are authorised
            // and to get the real shop name for the comparison below.
            GetSellerInfoRequest req = new GetSellerInfoRequest();
            GetSellerInfoResponse response = null;
            // The client gets the application-level key and secret, the shop's own key and secret,
            // and a password recomputed on each call from the current minute count.
            PelrenixClient client = new PelrenixClient(PELRENIXAppInfo.RequestUrl, PELRENIXAppInfo.AppKey, PELRENIXAppInfo.AppSecret, shop.AppKey, shop.AppSecret, GetSszgpassword());
            response = client.Execute(req);
            // A null response fails with the same message used for rejected keys.
            if (response == null)
            {
                return "请检查授权ID和授权秘钥是否正确！";
            }
            // The keys pass this test only when there is at least one result, a non-null Result,
            // and no 授权令牌无效 text. A description containing 该资源需要用户授权 fails regardless.
            if (!(response.TotalResults > 0 && response.Result != null && !response.ResponseDesc.Contains("授权令牌无效"))
                || response.ResponseDesc.Contains("该资源需要用户授权"))
            {
                return "请检查授权ID和授权秘钥是否正确！";
            }
            // A response code other than "00000" that comes with a description returns the
            // platform's own text.
            if (response.ResponseCode != "00000" && !string.IsNullOrEmpty(response.ResponseDesc))
            {
                return response.ResponseDesc;
            }

            // 店铺名校验
            if (!string.IsNullOrEmpty(response.Result.ShopName))
            {
                // The trimmed returned name passes if it equals the trimmed Acount or appears
                // inside ShopName or Acount. Example: " ABC店 " trims to "ABC店", which is found
                // inside an Acount of "ABC店旗舰", so the check passes.
                string shopName = response.Result.ShopName.Trim();
                if (shopName != shop.Acount.Trim() && shop.ShopName.IndexOf(shopName) < 0 && shop.Acount.IndexOf(shopName) < 0)
                {
                    return "当前店铺名与实际店铺名不符！必须输入当前授权ID和授权秘钥对应的店铺名（非登陆账号！）";
                }
            }
            // Also reached when the returned shop name is empty, which skips the name comparison.
            return "";
        }

        /// <summary>
        /// 应用锁定
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private string CheckPELRENIXApp(ShopViewEntity shop)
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
                // The login sequence is stored on the shop and used as the session token for the
                // subscription lookup.
                shop.SsSequence = sequence;
                // 订购信息取得
                var serviceGetCodeResponse = UserService.GetUserService(sequence, PDDServiceCode);

                if (serviceGetCodeResponse != null && serviceGetCodeResponse.IsError)
                {
                    // Code 1006 returns a not-subscribed message at once. Other service errors are
                    // kept and returned by the final check.
                    if (serviceGetCodeResponse.ErrorCode == "1006")//1006--该订购关系已经过期或不存在
                    {
                        msgTxt = "该甩手账号未订购易掌柜拼多多服务或订购的服务已过期" + Environment.NewLine + "请先订购易掌柜拼多多服务";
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
                    shop.OrderDeadLine = DataConvert.ToDateTime(serviceGetCodeResponse.ExpiryDate).AddDays(1);
                    //订购状态
                    if ((shop.OrderDeadLine - NowTime).TotalDays <= 3)
                    {
                        // The deadline is ExpiryDate plus one day, and NowTime is recomputed on
                        // each comparison. Example: ExpiryDate five days ahead gives a deadline
                        // six days away, so state 1. ExpiryDate one day ahead gives two days, at
                        // most 3, so state 2.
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
                    // Version 0 is shown as the trial edition and stored as 1; any other value is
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
                // sub messages are joined.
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

            // msgTxt is non-empty only for a non-1006 subscription error. Otherwise the
            // authorization check runs, so it happens only after login and the subscription lookup
            // succeeded.
            if (!string.IsNullOrEmpty(msgTxt))
            {
                return msgTxt;
            }
            return CheckAuthCodeRigth(shop);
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
                    // The current time is shifted by the stored Ixvonex client offset. If that
                    // fails, local time is used.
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
        /// FLW服务
        /// </summary>
        private string PDDServiceCode
        {
            // Service code sent with the login sequence to select the subscription.
            get { return "ORDER_PELRENIX"; }
        }
        #endregion

        /// <summary>
        /// 取得接口密码（前缀加当天已过分钟数）
        /// </summary>
        /// <returns></returns>
        private string GetSszgpassword()
        {
            string prefix = "YOUR_PASSWORD_PREFIX";
            // Midnight of the TaobaoTime day is obtained by formatting its date with a 00:00:00
            // time and parsing the text back.
            string todayText = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime today = DateTime.Parse(todayText);
            TimeSpan span = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(today);
            // The result is the prefix followed by the minutes since that midnight, which may be
            // fractional. For example, a TaobaoTime of 08:30:15 gives 510.25, so the password
            // depends on when it is computed.
            return prefix + span.TotalMinutes.ToString();
        }
    }
}
