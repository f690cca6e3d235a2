/*
 * Validates a shop for the ELM channel by logging in to the account service with the shop's
 * SsUserName and SsPwd and reading the subscription for ELMInfo.ServiceCode. CheckShop runs the
 * inherited default checks first. CheckELMShop then requires both credentials before CheckELMApp
 * makes any network call. The login sequence, deadline, order state and version are then written
 * onto the shop. Token work is delegated to APIELMOrderService, and the status probe goes through
 * the ELM SDK client.
 */
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Request.Shop;
using Renrafen.ApiClient.Response.Shop;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Business.Service.ToolServer;
using Renrafen.ToolBox.Business.Service.ToolServer.ELM;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Model;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.ViewEntity;
using System;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    /// <summary>
    /// 店铺服务
    /// </summary>
    class ShopELMService : ShopService, IShopELMService
    {
        public ShopELMService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {

        }
        #region 店铺管理
        /// <summary>
        /// 店铺校验
        /// </summary>
        /// <param name="shop">要校验的店铺</param>
        /// <returns></returns>
        public string CheckShop(ShopViewEntity shop)
        {
            string err = CheckDefault(shop);
            if (!string.IsNullOrEmpty(err))
            {
                return err;
            }

            err = CheckELMShop(shop);
            object tag = null;
            // Stores the message on the shop only if no error is recorded yet, so a field-specific
            // error set in CheckELMShop is kept.
            if (!string.IsNullOrEmpty(err) && string.IsNullOrEmpty(shop.GetError(out tag)))
            {
                shop.SetErrInfo(err);
            }
            return err;
        }
        #endregion
        public string GetServerToken(Sys_shop shop)
        {
            return APIELMOrderService.GetServerToken(shop);
        }
        public bool elmPopAuthTokenRefresh(Sys_shop shop)
        {
            return APIELMOrderService.elmPopAuthTokenRefresh(shop);
        }

        /// <summary>
        /// 访问前置系统检测当前授权码是否有效
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public bool CheckAuthCode(string shopId)
        {
            // The client is created with an empty token; the shop is identified only by the
            // BaiduShopId set on the request.
            var client = new DefaultELMClientExtend(ELMInfo.RequestURL, ELMInfo.AppKey, ELMInfo.AppSecret, "");

            var req = new ELMSDK.Request.ShopStatusGetRequest();
            req.BaiduShopId = shopId;

            var rep = client.Execute(req);
            // Gives false when there is no response or the body's ErrNo is positive; ErrNo 0 or
            // below counts as valid.
            if (rep == null)
            {
                return false;
            }
            if (rep != null && rep.Body.ErrNo > 0)
            {
                return false;
            }
            return true;
        }
        private static long GetTimeStamp(System.DateTime t)
        {
            // Seconds since the epoch, computed from t as given with no conversion to UTC, so a
            // local time yields a count based on local time.
            return DataConvert.ToLong((t - new System.DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }
        public bool CreateToken(ref ShopViewEntity shop, out string error)
        {
            // shop is passed by ref, so APIELMOrderService can replace the caller's reference; any
            // error text comes back through error.
            return APIELMOrderService.GetTokenMessage(ref shop, out error);

        }
        /// <summary>
        /// 检测饿了么店铺
        /// </summary>
        /// <param name="shop">要校验的店铺</param>
        /// <returns></returns>
        private string CheckELMShop(ShopViewEntity shop)
        {
            string err = string.Empty;
            // Each missing credential is tagged with a field key (ssUserName or sspwd) in
            // SetErrInfo and returned before any login is tried.
            if (string.IsNullOrEmpty(shop.SsUserName))
            {
                err = "请填写海帆网账号";
                shop.SetErrInfo(err, "ssUserName");
                return err;
            }
            if (string.IsNullOrEmpty(shop.SsPwd))
            {
                err = "请填写海帆密码";
                shop.SetErrInfo(err, "sspwd");
                return err;
            }
            err = CheckELMApp(shop);
            object tag = null;
            if (!string.IsNullOrEmpty(err) && string.IsNullOrEmpty(shop.GetError(out tag)))
            {
                shop.SetErrInfo(err);
            }
            return err;
        }

        /// <summary>
        /// 校验应用
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private string CheckELMApp(ShopViewEntity shop)
        {
            string err = string.Empty;
            // The login host comes from LoginDomainName, and the password is sent after
            // MD5Crypt.Encrypt rather than as typed.
            LoginRequest loginRequest = new LoginRequest(LoginDomainName);
            loginRequest.UserName = shop.SsUserName;
            loginRequest.Password = MD5Crypt.Encrypt(shop.SsPwd);
            var res = loginRequest.GetResponse();
            if (res != null && res.IsOk)
            {
                string sequence = res.Sequence;
                // The sequence from a successful login is kept on the shop and is the key for the
                // subscription query that follows.
                shop.SsSequence = sequence;

                GetUserServiceResponse serviceRep = UserService.GetUserService(sequence, ELMInfo.ServiceCode, string.Empty, false);
                // Error code 1006 gets its own message asking the user to subscribe; any other
                // error returns the service's message with a prompt to save again.
                if (serviceRep != null && serviceRep.IsError)
                {
                    if (serviceRep.ErrorCode == "1006")
                    {
                        err = "该海帆账号未订购云帆助手饿了么服务或订购的服务已过期" + System.Environment.NewLine + "请先订购云帆助手饿了么服务";
                        return err;
                    }
                    err = serviceRep.ErrorMessage + ",请重新单击“保存”按钮";
                }
                else if (serviceRep == null)
                {
                    // A null service reply is reported as a network problem rather than as an
                    // account error.
                    return "校验海帆账号和密码时出现网络异常，请检查您的网络能否链接上海帆服务器" + System.Environment.NewLine + "（可以在IE浏览器中测试一下能否打开海帆官网）";
                }
                else
                {
                    // ExpiryDate is treated as a whole day and extended to its last second, so a
                    // date D becomes D at 23:59:59.
                    shop.OrderDeadLine = DataConvert.ToDateTime(serviceRep.ExpiryDate).AddDays(1).AddSeconds(-1);
                    // Three days or fewer to the deadline, including deadlines already past, gives
                    // state 2, and any later deadline gives 1; NowTime makes the comparison use
                    // the adjusted clock.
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

                    shop.OrderVerNum = DataConvert.ToInt(serviceRep.VersionNum);
                    // A version number of 0 is shown as the trial label and stored as 1; any other
                    // number gets the standard label.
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
            else if (res != null && res.IsError)
            {
                // A positive sub-code with a non-empty message has its wording adjusted and a
                // re-entry hint added; otherwise the general and sub messages are joined into one.
                int subCode = DataConvert.ToInt(res.SubErrorCode);
                if (subCode > 0)
                {
                    err = res.SubErrorMessage;
                    if (!string.IsNullOrEmpty(err))
                    {
                        err = err.Replace("账号", "海帆账号");
                        err = err.Replace("用户名", "海帆账号");
                        err = err.Replace("密码", "海帆密码");
                        err += "。请重新输入海帆账号和密码";
                        return err;
                    }
                }
                return "校验海帆账号和密码时出现错误，" + res.ErrorMessage + res.SubErrorMessage;
            }
            else
            {
                // No response at all is treated as a network problem.
                return "校验海帆账号和密码时出现网络异常，请检查您的网络能否链接上海帆服务器" + System.Environment.NewLine + "（可以在IE浏览器中测试一下能否打开海帆官网）";
            }

            // Reached only from the successful-login branch, where err is either empty or the
            // service error text.
            if (!string.IsNullOrEmpty(err))
            {
                return err;
            }
            return err;
        }

        private string LoginDomainName
        {
            get
            {
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }

        private DateTime NowTime
        {
            get
            {
                DateTime time = DateTime.Now;
                try
                {
                    // Falls back to DateTime.Now when TIME_SPAN cannot be read, so callers still
                    // get a time.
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
    }
}
