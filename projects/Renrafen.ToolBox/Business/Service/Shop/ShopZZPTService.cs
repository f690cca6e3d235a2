/*
 * Validates shops on a self-run platform and wraps its SDK calls. CheckShop runs the base-class
 * checks and requires an authorization code. Only when the account name, password and service code
 * are all filled in does it log in to the account service. It then checks that the shop's own
 * service code is subscribed, copying the sequence, deadline, state and version onto the shop.
 * GetZZPTSysList and CheckedLogin call the platform SDK directly through DefaultClient, passing an
 * app key with each request.
 */
using System;
using Renrafen.ToolBox.Business.Service.Cache;
using ZZPTSDK;
using ZZPTSDK.request;
using Renrafen.CommonUtil;
using ZZPTSDK.response;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Ixvonex.Api;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    class ShopZZPTService:ShopService,IShopZZPTService
    {
        public ShopZZPTService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        { 

        }

        /// <summary>
        /// An empty string means the shop passed. A message from the platform checks is recorded as
        /// a general error only if the shop has none yet. A failure from the base checks is
        /// returned without being recorded.
        /// </summary>
        public string CheckShop(ShopViewEntity shop)
        {
            string result = CheckDefault(shop);
            if (!string.IsNullOrEmpty(result))
                return result;

            result = CheckZZPTShop(shop);

            object test;
            if (!string.IsNullOrEmpty(result) && string.IsNullOrEmpty(shop.GetError(out test)))
                shop.SetErrInfo(result);

            return result;
        }

        /// <summary>
        /// Queries the platform for user info of a fixed type, using the address and app key from
        /// ZZZPTAppInfo. The response is returned as is, and nothing here catches exceptions.
        /// </summary>
        public UserInfosGetResponse GetZZPTSysList() 
        {
            UserInfosGetRequest req = new UserInfosGetRequest();
            req.Type = "ehznaggui";
            DefaultClient client = new DefaultClient(ZZZPTAppInfo.Url);
            UserInfosGetResponse response = client.Execute(req, ZZZPTAppInfo.AppKey);

            return response;
        }

        /// <summary>
        /// Returns the seller id on success, with msg left empty. Otherwise it returns an empty
        /// string, and msg explains why.
        /// </summary>
        public string CheckedLogin(string url, string name, string pwd, string appkey, out string msg)
        {
            msg = "";

            try
            {
                //实例化接口请求对象
                LoginRequest req = new LoginRequest();

                //传入登录账号和密码
                req.UserName = name;
                // The password is sent exactly as given. The account-service login further down
                // passes it through MD5Crypt.Encrypt first.
                req.UserPwd = pwd;

                //创建连接并发送请求
                DefaultClient client = new DefaultClient(url);
                //调用接口返回实体对象
                LoginResponse response = client.Execute(req, appkey);

                //获取接口返回对象
                if (response != null && response.Seller != null)
                {
                    return response.Seller.sellerId;
                }
                else if (response != null)
                {
                    // The response carried no seller, so the platform's own message is passed
                    // back.
                    msg = response.Msg;
                    return "";
                }
                else
                {
                    msg = "response为null";
                    return "";
                }
            }
            catch (Exception e)
            {
                // Any exception, including one thrown while sending, is logged and reported as a
                // parse failure with an empty id.
                Log.WriteLog(e);
                msg = "解析response异常！";
                return "";
            }
        }

        #region 15年6月，增加了自主开发平台的校验代码
        /// <summary>
        /// 检测自主开发平台店铺。主要是获取店铺会话序列，订购信息
        /// </summary>
        string CheckZZPTShop(ViewEntity.ShopViewEntity shop)
        {
            string result = string.Empty;

            // Without an authorization code the shop is rejected against the AuthCode field.
            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                result = "获取登陆信息错误！";
                shop.SetErrInfo(result, "AuthCode");
                return result;
            }

            // If any of the three values is blank, the account check is skipped and the empty
            // result lets the shop pass.
            if (!string.IsNullOrEmpty(shop.SsUserName) && !string.IsNullOrEmpty(shop.SsPwd) && !string.IsNullOrEmpty(shop.ServiceCode))
            {
                result = CehckZZPTApp(shop);

                object test;
                if (!string.IsNullOrEmpty(result) && string.IsNullOrEmpty(shop.GetError(out test)))
                    shop.SetErrInfo(result);
            }

            return result;
        }

        /// <summary>
        /// Same login and subscription flow as the marketplace check in ShopMLSService. Here the
        /// service code comes from the shop rather than a fixed value.
        /// </summary>
        string CehckZZPTApp(ViewEntity.ShopViewEntity shop)
        {
            string result = string.Empty;

            //通过账号登陆，获取登陆序列号Sequence
            Renrafen.ApiClient.Request.Login.LoginRequest log = new ApiClient.Request.Login.LoginRequest(LoginDomainName);
            log.UserName = shop.SsUserName;
            log.Password = MD5Crypt.Encrypt(shop.SsPwd);
            var loginResponse = log.GetResponse();//调用接口进行登入操作
            if (loginResponse != null && loginResponse.IsOk)
            {
                string Sequence = loginResponse.Sequence;//获取登入的序列号
                shop.SsSequence = Sequence;

                //通过登录序列号，校验是否订购主服务
                Renrafen.ApiClient.Service.GetUserServiceResponse userService = Renrafen.ApiClient.Service.UserService.GetUserService(Sequence, shop.ServiceCode, string.Empty, false);
                // Code 1006 ends the check with the not-subscribed message. Any other service
                // error is kept in result and returned at the end.
                if (userService != null && userService.IsError)
                {
                    if (userService.ErrorCode == "1006")
                    {
                        result = "该星帆账号未订购易掌柜自主平台服务或订购的服务已过期" + Environment.NewLine
                            + "请先订购易掌柜自主平台服务";
                        return result;
                    }
                    else
                    {
                        result = userService.ErrorMessage + ",请重新单击“保存”按钮";
                    }
                }
                else if (userService == null)
                {
                    return "校验星帆账号和密码时出现网络异常，请检查您的网络能否链接上星帆服务器" + Environment.NewLine
                        + "（可以在IE浏览器中测试一下能否打开星帆官网）";
                }
                else
                {
                    // Against the corrected clock, a deadline 2 days ahead or already past gives
                    // state 2, and one 10 days ahead gives 1.
                    shop.OrderDeadLine = DataConvert.ToDateTime(userService.ExpiryDate);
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

                    // Version 0 is shown as the trial edition and stored as 1. Any other value is
                    // shown as the standard edition.
                    shop.OrderVerNum = DataConvert.ToInt(userService.VersionNum);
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
            else if (loginResponse != null && loginResponse.IsError)
            {
                // A positive sub-error code with a message gets the account terms reworded and a
                // re-entry prompt. Otherwise the main and sub messages are joined after a generic
                // prefix.
                int subErrCode = DataConvert.ToInt(loginResponse.SubErrorCode);
                if (subErrCode > 0)
                {
                    result = loginResponse.SubErrorMessage;
                    if (!string.IsNullOrEmpty(result))
                    {
                        result = result.Replace("账号", "星帆账号");
                        result = result.Replace("用户名", "星帆账号");
                        result = result.Replace("密码", "星帆密码");
                        result = result + "。请重新输入星帆账号和密码";
                        return result;
                    }
                }

                return "校验星帆账号和密码时出现错误，" + loginResponse.ErrorMessage + loginResponse.SubErrorMessage;
            }
            else
            {
                // No login response at all is reported as a network problem.
                return "校验星帆账号和密码时出现网络异常，请检查您的网络能否链接上星帆服务器" + Environment.NewLine
                        + "（可以在IE浏览器中测试一下能否打开星帆官网）";
            }

            return result;

        }
        #endregion

        private string LoginDomainName
        {
            get
            {
                // Read from the application configuration on every access.
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }

        /// <summary>
        /// Local time corrected by the clock offset kept by the Ixvonex client; if reading the
        /// offset throws, the plain local time is used.
        /// </summary>
        private DateTime NowTime
        {
            get
            {
                DateTime result = DateTime.Now;
                try
                {
                    result = DateTime.Now - DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    result = DateTime.Now;
                }

                return result;
            }
        }

    }
}
