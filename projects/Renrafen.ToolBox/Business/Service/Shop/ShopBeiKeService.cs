/*
 * Validates a shop's settings for the BeiKe platform: inherited defaults first, then a login
 * account and password, then a remote login and a subscription lookup for the EVVELIN service
 * code. A successful lookup writes deadline, order state and version onto the shop. Unlike the
 * BELTETRA and CCJ checks, no AppKey/AppSecret probe follows, so a passing subscription lookup
 * ends validation. Error text is returned as a string and is also recorded on the shop if nothing
 * else recorded one first.
 */
using System;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Service;
using Renrafen.ApiClient.Request.Login;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Response.Login;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ApiClient.Service;
using Ixvonex.Api;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    class ShopBeiKeService : ShopService, IShopBeiKeService
    {
         public ShopBeiKeService(IShopSetDao shopSetDao)
             : base(shopSetDao)
         { }

        /// <summary>
        /// Returns the CheckDefault message untouched if it fails; only later stages go through the
        /// keep-first-error step below.
        /// </summary>
        public string CheckShop(Renrafen.ToolBox.ViewEntity.ShopViewEntity shop)
        {
            string errStr = CheckDefault(shop);
            if (!string.IsNullOrEmpty(errStr)) return errStr;
            errStr = CheckBeiKeShop(shop);
            object errClo;
            // SetErrInfo with a null field runs only when the shop still has no error, so
            // field-tagged errors from CheckBeiKeShop are not overwritten.
            if (!string.IsNullOrEmpty(errStr) && string.IsNullOrEmpty(shop.GetError(out errClo)))
                shop.SetErrInfo(errStr, null);
            return errStr;
        }

        /// <summary>
        /// Missing account or password is caught locally with a field name, avoiding a remote login
        /// with empty credentials.
        /// </summary>
        private string CheckBeiKeShop(ShopViewEntity shop)
        {
            string errStr = string.Empty;

            if (string.IsNullOrEmpty(shop.SsUserName))
            {
                errStr = "请填写甩手网账号";
                shop.SetErrInfo(errStr, "ssUserName");
                return errStr;
            }

            if (string.IsNullOrEmpty(shop.SsPwd))
            {
                errStr = "请填写甩手密码";
                shop.SetErrInfo(errStr, "sspwd");
                return errStr;
            }

            errStr = CehckBeiKeApp(shop);
            object errClo;
            if (!string.IsNullOrEmpty(errStr) && string.IsNullOrEmpty(shop.GetError(out errClo)))
                shop.SetErrInfo(errStr, null);
            return errStr;
        }

        /// <summary>
        /// Login, then subscription lookup with the session sequence; each network or service
        /// failure returns a message, and a non-1006 service error falls through to the final
        /// return.
        /// </summary>
        private string CehckBeiKeApp(ShopViewEntity shop)
        {
            string strRtn = string.Empty;
            LoginRequest uloginRequest = new LoginRequest(LoginDomainName);
            uloginRequest.UserName = shop.SsUserName;
            // The password goes through MD5Crypt.Encrypt before it is placed in the login request.
            uloginRequest.Password = MD5Crypt.Encrypt(shop.SsPwd);
            LoginResponse response = uloginRequest.GetResponse();
            if (response != null && response.IsOk)
            {
                 string strSequeue = response.Sequence;
                 // Stored on the shop as soon as login succeeds, before the subscription result is
                 // known.
                 shop.SsSequence = strSequeue;

                 GetUserServiceResponse getResponse = UserService.GetUserService(strSequeue, BeiKeServiceCode,string.Empty,false);
                 if (getResponse != null && getResponse.IsError)
                 {
                     if (getResponse.ErrorCode == "1006")
                     {//您未购买该产品
                         strRtn = "该甩手账号未订购易掌柜拼多多服务或订购的服务已过期" + System.Environment.NewLine + "请先订购易掌柜拼多多服务";
                         return strRtn;
                     }
                     else
                     {
                         // Not returned here; it reaches the caller through the final return of
                         // strRtn.
                         strRtn = getResponse.ErrorMessage + ",请重新单击“保存”按钮";
                     }
                 }
                 else if (getResponse == null)
                 {//网络不或

                     return "校验甩手账号和密码时出现网络异常，请检查您的网络能否链接上甩手服务器" + System.Environment.NewLine + "（可以在IE浏览器中测试一下能否打开甩手官网）";
                 }
                 else
                 {//success

                     DateTime deadLine = DataConvert.ToDateTime(getResponse.ExpiryDate);
                     deadLine = deadLine.AddDays(1);
                     // The deadline is the last second of the expiry day: an ExpiryDate at
                     // midnight plus one day minus one second gives 23:59:59 of that same day.
                     shop.OrderDeadLine = deadLine.AddSeconds(-1);
                     // Near expiry is tested first: 2 days left gives state 2, and 10 days left
                     // gives state 1.
                     if ((shop.OrderDeadLine - NowTime).TotalDays <= 3)
                         shop.OrderState = 2;
                     else if (shop.OrderDeadLine > NowTime)
                         shop.OrderState = 1;
                     else
                         shop.OrderState = 0;
                     shop.OrderVerNum = DataConvert.ToInt(getResponse.VersionNum);
                     // A version of 0 becomes 1 with the trial label; any other number keeps its
                     // value with the standard label.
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
                int subErrCode = DataConvert.ToInt(response.SubErrorCode);
                // With a positive sub-error code and a non-empty message, the account, user-name
                // and password words are replaced in that order and a re-entry prompt is appended.
                // Otherwise the top-level and sub-error messages are concatenated.
                if (subErrCode > 0)
                {//用户名或密码错误。。
                    strRtn = response.SubErrorMessage;
                    if (!string.IsNullOrEmpty(strRtn))
                    {
                        strRtn = strRtn.Replace("账号", "甩手账号");
                        strRtn = strRtn.Replace("用户名", "甩手账号");
                        strRtn = strRtn.Replace("密码", "甩手密码");

                        strRtn += "。请重新输入甩手账号和密码";
                        return strRtn;
                    }
                }
                return "校验甩手账号和密码时出现错误，" + response.ErrorMessage +  response.SubErrorMessage;
            }
            else
            {//网络不或
                return "校验甩手账号和密码时出现网络异常，请检查您的网络能否链接上甩手服务器" + System.Environment.NewLine + "（可以在IE浏览器中测试一下能否打开甩手官网）";
            }
            // Empty on full success, or the service error message kept above.
            return strRtn;
        }

        private string LoginDomainName
        {
            get
            {
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }

        /// <summary>
        /// Local time minus DefaultIxvonexClient.TIME_SPAN, falling back to logged plain local time
        /// if reading the offset throws; each read recomputes it.
        /// </summary>
        private DateTime NowTime
        {
            get
            {
                DateTime nowtime = DateTime.Now;
                try
                {
                    /// 读取阿里云时间
                    nowtime = DateTime.Now - DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    nowtime = DateTime.Now;
                }
                return nowtime;
                
            }
        }
        private string BeiKeServiceCode
        {
            get
            {
                // Service code the subscription lookup is queried with.
                return "EVVELIN";
            }
        }
    }
}
