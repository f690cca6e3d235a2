/*
 * Validates a shop's settings for the BELTETRA platform before they are kept, returning an empty
 * string when every check passes or a user-facing message otherwise. CheckShop runs CheckDefault
 * and then CheckBELTETRAShop, which requires a login account and password before handing off to
 * CheckBELTETRAApp. That method logs in, stores the session sequence on the shop, looks up the
 * subscription for the ORDER_BELTETRA service code and writes deadline, state and version onto the
 * shop. Only then does it probe the AppKey and AppSecret through CheckAuthCodeRigth. The shop
 * entity is both input and output, since fields and error info are written onto it as the checks
 * run.
 */
using System;
using System.Linq;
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

namespace Renrafen.ToolBox.Business.Service.Shop
{
    class ShopBELTETRAService : ShopService, IShopBELTETRAService
    {
         public ShopBELTETRAService(IShopSetDao shopSetDao)
             : base(shopSetDao)
         { }

        /// <summary>
        /// Stops at the first failing stage, so the platform check never runs when CheckDefault
        /// reports an error.
        /// </summary>
        public string CheckShop(Renrafen.ToolBox.ViewEntity.ShopViewEntity shop)
        {
            string errStr = CheckDefault(shop);
            if (!string.IsNullOrEmpty(errStr)) return errStr;
            errStr = CheckBELTETRAShop(shop);
            object errClo;
            // Records the message without a field name only when no earlier step has already set
            // an error on the shop, so a field-specific error set deeper in the checks is kept.
            if (!string.IsNullOrEmpty(errStr) && string.IsNullOrEmpty(shop.GetError(out errClo)))
                shop.SetErrInfo(errStr, null);
            return errStr;
        }

        /// <summary>
        /// Each missing credential is tagged with its own field name so the error can point at that
        /// input; the remote login happens only once both are present.
        /// </summary>
        private string CheckBELTETRAShop(ShopViewEntity shop)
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

            errStr = CheckBELTETRAApp(shop);
            object errClo;
            if (!string.IsNullOrEmpty(errStr) && string.IsNullOrEmpty(shop.GetError(out errClo)))
                shop.SetErrInfo(errStr, null);
            return errStr;
        }

        /// <summary>
        /// Probes the AppKey and AppSecret by running one product search for a fixed goods id; only
        /// the response code and message matter. A null response or a permission-failure message
        /// maps to the key/secret hint, any other non-"0" code with a message returns that message,
        /// and anything else counts as success.
        /// </summary>
        private string CheckAuthCodeRigth(ShopViewEntity shop)
        {
            BELTETRA.Api.Request.ProductSearchListRequest request = new BELTETRA.Api.Request.ProductSearchListRequest();
            BELTETRA.Api.Response.ProductSearchListResponse response = null;
            request.GoodsId = "123354";
            BELTETRA.Api.BeltetraClient client = new BELTETRA.Api.BeltetraClient(BELTETRAAppInfo.RequestUrl, BELTETRAAppInfo.OrgName, shop.AppKey, shop.AppSecret);
            response = client.Execute(request);

            if (response == null)
            {
                return "请检查APPKEY和APPSECRET是否正确！";
            }
            if (response.Code != "0" && response.message != null && response.message.Contains("权限验证失败"))
            {
                return "请检查APPKEY和APPSECRET是否正确！"; 
            }
            if (response.Code != "0" && !string.IsNullOrEmpty(response.message))
            {
                return response.message;         
            }
            return "";
        }

        /// <summary>
        /// Returns as soon as a stage fails; on full success it falls through to the key probe, so
        /// valid login details with a bad AppKey still fail.
        /// </summary>
        private string CheckBELTETRAApp(ShopViewEntity shop)
        {
            string strRtn = string.Empty;
            LoginRequest uloginRequest = new LoginRequest(LoginDomainName);
            uloginRequest.UserName = shop.SsUserName;
            // The password is passed through MD5Crypt.Encrypt before it is sent with the login
            // request.
            uloginRequest.Password = MD5Crypt.Encrypt(shop.SsPwd);
            LoginResponse response = uloginRequest.GetResponse();
            if (response != null && response.IsOk)
            {
                 string strSequeue = response.Sequence;
                 // The sequence is stored on the shop before the subscription lookup, so it stays
                 // set even if that lookup fails.
                 shop.SsSequence = strSequeue;

                 GetUserServiceResponse getResponse = UserService.GetUserService(strSequeue, BELTETRAServiceCode,string.Empty,false);
                 if (getResponse != null && getResponse.IsError)
                 {
                     // Code 1006, marked in the code as not purchased, returns at once; any other
                     // service error is kept in strRtn and returned at the end without probing the
                     // keys.
                     if (getResponse.ErrorCode == "1006")
                     {//您未购买该产品
                         strRtn = "该甩手账号未订购易掌柜拼多多服务或订购的服务已过期" + System.Environment.NewLine + "请先订购易掌柜拼多多服务";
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

                     // The deadline is one day after the expiry date, so when ExpiryDate has no
                     // time part the subscription counts as valid through that whole day.
                     shop.OrderDeadLine = DataConvert.ToDateTime(getResponse.ExpiryDate).AddDays(1);
                     // The near-expiry test is checked first: 10 days left gives state 1, while 2
                     // days left gives state 2.
                     if ((shop.OrderDeadLine - NowTime).TotalDays <= 3)
                         shop.OrderState = 2;
                     else if (shop.OrderDeadLine > NowTime)
                         shop.OrderState = 1;
                     else
                         shop.OrderState = 0;
                     shop.OrderVerNum = DataConvert.ToInt(getResponse.VersionNum);
                     // A version number of 0 is labelled as a trial and stored as 1, so "0" yields
                     // 1 with the trial label and "2" yields 2 with the standard label.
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
                // A positive sub-error code with a message is treated as a wrong account or
                // password. The generic words for account, user name and password are swapped for
                // the login-service wording, and a re-entry prompt is appended; otherwise both
                // error messages are joined.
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

            if (!string.IsNullOrEmpty(strRtn))
                return strRtn;
            return CheckAuthCodeRigth(shop);
        }

        private string LoginDomainName
        {
            get
            {
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }

        /// <summary>
        /// Local time shifted by DefaultIxvonexClient.TIME_SPAN and recomputed on every read; if
        /// reading the offset throws, the exception message is logged and plain local time is used.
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
        private string BELTETRAServiceCode
        {
            get
            {
                // Service code sent to the subscription lookup; it decides which subscription is
                // checked.
                return "ORDER_BELTETRA";
            }
        }
    }
}
