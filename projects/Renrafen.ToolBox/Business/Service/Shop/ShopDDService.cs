/*
 * Validates a shop's settings for the DD platform: after the inherited defaults, the only platform
 * requirement enforced by CheckShop is a non-empty authorization code, which is flagged against
 * the AuthCode field. The class also holds CheckDDApp, a login and subscription routine for the
 * ORDER_DDAN service code. That routine stores the session sequence, deadline, order state and
 * version on the shop, much like the other shop services. Its deadline is taken straight from the
 * expiry date with no extra day added.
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
using Renrafen.ToolBox.Business.Service.Cache;
using Jingdong.Api;
using Jingdong.Api.Request.Renrafen;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    class ShopDDService : ShopService, IShopDDService
    {
         public ShopDDService(IShopSetDao shopSetDao)
             : base(shopSetDao)
         { }

        /// <summary>
        /// Returns the CheckDefault message if it fails; otherwise the result is whatever
        /// CheckDDShop returns.
        /// </summary>
        public string CheckShop(Renrafen.ToolBox.ViewEntity.ShopViewEntity shop)
        {
            string errStr = CheckDefault(shop);
            if (!string.IsNullOrEmpty(errStr)) return errStr;

            return CheckDDShop(shop);
        }

        private string CheckDDShop(ShopViewEntity shop)
        {
            string errStr = string.Empty;

            // The authorization code is the only setting checked here; its error is tied to the
            // AuthCode field so the input can be highlighted.
            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                errStr = "请获取并填写授权码";
                shop.SetErrInfo(errStr, "AuthCode");
                return errStr;
            }

            object errClo;
            if (!string.IsNullOrEmpty(errStr) && string.IsNullOrEmpty(shop.GetError(out errClo)))
                shop.SetErrInfo(errStr, null);
            return errStr;
        }

        /// <summary>
        /// Logs in with the shop's account and the MD5Crypt-encrypted password, keeps the sequence
        /// on the shop and queries the subscription. It returns a message for login, network and
        /// 1006 failures, returns other service errors at the end, and returns an empty string on
        /// success.
        /// </summary>
        private string CheckDDApp(ShopViewEntity shop)
        {
            string strRtn = string.Empty;
            LoginRequest uloginRequest = new LoginRequest(LoginDomainName);
            uloginRequest.UserName = shop.SsUserName;
            uloginRequest.Password = MD5Crypt.Encrypt(shop.SsPwd);
            LoginResponse response = uloginRequest.GetResponse();
            if (response != null && response.IsOk)
            {
                 string strSequeue = response.Sequence;
                 // Saved before the subscription lookup so the shop holds the session sequence
                 // regardless of that lookup's outcome.
                 shop.SsSequence = strSequeue;

                 GetUserServiceResponse getResponse = UserService.GetUserService(strSequeue, DDServiceCode,string.Empty,false);
                 if (getResponse != null && getResponse.IsError)
                 {
                     // Code 1006, marked in the code as not purchased, returns immediately; other
                     // service errors are carried to the final return.
                     if (getResponse.ErrorCode == "1006")
                     {//您未购买该产品
                         strRtn = "该甩手账号未订购易掌柜当当服务或订购的服务已过期" + System.Environment.NewLine + "请先订购易掌柜当当服务";
                         return strRtn;
                     }
                     else
                     {
                         strRtn = getResponse.ErrorMessage + ",请重新单击“保存”按钮";
                     }
                 }
                 else if (getResponse == null)
                 {//网络不或

                     return "校验甩手账号和密码时出现网络异常，请检查您的网络能否链接上甩手服务器" + System.Environment.NewLine + "（可以在IE浏览器中测试一下能否打开甩手官网）";
                 }
                 else
                 {//success

                     // The deadline is the parsed expiry date itself, so an expiry at midnight
                     // ends at the start of that day rather than after it.
                     shop.OrderDeadLine = DataConvert.ToDateTime(getResponse.ExpiryDate);
                     // Near expiry is tested first: 3 days or fewer left gives state 2, and 10
                     // days left gives state 1.
                     if ((shop.OrderDeadLine - NowTime).TotalDays <= 3)
                         shop.OrderState = 2;
                     else if (shop.OrderDeadLine > NowTime)
                         shop.OrderState = 1;
                     else
                         shop.OrderState = 0;
                     shop.OrderVerNum = DataConvert.ToInt(getResponse.VersionNum);
                     // A version of 0 is stored as 1 with the trial label; any other number keeps
                     // its value with the standard label.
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
                // A positive sub-error code with a non-empty message gets the account, user-name
                // and password words replaced and a re-entry prompt appended. Otherwise both error
                // messages are joined into one.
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
                return "校验甩手账号和密码时出现错误，" + response.ErrorMessage + response.SubErrorMessage;
            }
            else
            {//网络不或
                return "校验甩手账号和密码时出现网络异常，请检查您的网络能否链接上甩手服务器" + System.Environment.NewLine + "（可以在IE浏览器中测试一下能否打开甩手官网）";
            }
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
        /// Local time minus DefaultIxvonexClient.TIME_SPAN, recomputed on each read; a failure to
        /// read the offset is logged and plain local time is returned.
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

        private string DDServiceCode
        {
            get
            {
                // Service code the subscription lookup in CheckDDApp is made for.
                return "ORDER_DDAN";
            }
        }
    }
}
