/*
 * Validates an Amazon shop's settings before they are accepted. CheckShop first runs the shared
 * CheckDefault from ShopService, then CheckAmazonShop checks required fields and formats in a
 * fixed order and stops at the first failure. Only when every format rule holds does
 * CheckAmazonApp make live calls: a ListOrders request with the entered keys, then a login with
 * SsUserName and SsPwd and a subscription lookup that fills the shop's deadline, state and version
 * fields. An empty string means success; any other string is the message to show.
 */
using AmazonSDK;
using MarketplaceWebServiceOrders;
using MarketplaceWebServiceOrders.Model;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Response.Login;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Business.Service.ToolServer.Amazon;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Renrafen.ToolBox.Service
{
    internal class ShopAmazonService : ShopService, IShopAmazonService
    {
        Renrafen.ToolBox.ViewEntity.ShopViewEntity _viewEntity=null;
        public ShopAmazonService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {

        }
        /// <summary>
        /// Returns the first error found, or an empty string when every check passes; when
        /// CheckDefault fails, no Amazon check runs at all.
        /// </summary>
        public string CheckShop(ShopViewEntity shop)
        {
            string errStr = CheckDefault(shop);
            if (!string.IsNullOrEmpty(errStr))
            {
                return errStr;
            }
            errStr = CheckAmazonShop(shop);
            object errField = null;
            // The message is attached without a field only when nothing was recorded yet, so
            // field-specific errors set deeper down are kept, while messages returned by
            // CheckAmazonApp without SetErrInfo (subscription or network problems) still reach the
            // shop.
            if (!string.IsNullOrEmpty(errStr)&&string.IsNullOrEmpty(shop.GetError(out errField)))
            {
                shop.SetErrInfo(errStr, null);
            }
            return errStr;
        }
        /// <summary>
        /// 检查亚马逊店铺
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        string CheckAmazonShop(ShopViewEntity shop)
        {
            // Each rule returns at its first failure, so the user sees one error at a time and
            // later fields stay unchecked until earlier ones pass; the network round trip happens
            // only after all of them.
            string errStr = string.Empty;
            if (string.IsNullOrEmpty(shop.Acount))
            {
                errStr = "亚马逊账号不能为空";
                shop.SetErrInfo(errStr, "Acount");
                return errStr;
            }
            if (!DataDetect.IsEmail(shop.Acount))
            {
                errStr = "亚马逊账号必须为邮箱格式,例如：myshop@mail.example";
                shop.SetErrInfo(errStr, "Acount");
                return errStr;
            }
            //验证网店名称
            if (string.IsNullOrEmpty(shop.ShopName))
            {
                errStr = "网店名称不能为空";
                shop.SetErrInfo(errStr, "ShopName");
                return errStr;
            }
            if (shop.ShopName.Length > 30)
            {
                errStr = "网店名称不能超过30个字符";
                shop.SetErrInfo(errStr, "ShopName");
                return errStr;
            }
            //验证亚马逊卖家编号
            if (string.IsNullOrEmpty(shop.AppKey))
            {
                errStr = "卖家编号不能为空";
                shop.SetErrInfo(errStr, "AppKey");
                return errStr;
            }
            //验证亚马逊访问键编号
            if (string.IsNullOrEmpty(shop.AwsSecret))
            {
                errStr = "AWS访问键编号不能为空";
                shop.SetErrInfo(errStr, "AwsSecret");
                return errStr;
            }
            // Empty input was rejected just above; e.g. "AB-12" fails here on the hyphen before
            // the length rule is ever reached.
            if (!NumWord(shop.AwsSecret))
            {
                errStr = "AWS访问键编号必须是由字母和数字组成";
                shop.SetErrInfo(errStr, "AwsSecret");
                return errStr;
            }
            // Because the character-set test runs first, a 20-character value containing a symbol
            // gets the letters-and-digits message rather than this one.
            if (shop.AwsSecret.Length != 20)
            {
                errStr = "AWS访问键编号必须是20个字符";
                shop.SetErrInfo(errStr, "AwsSecret");
                return errStr;
            }
            //验证亚马逊密钥
            if (string.IsNullOrEmpty(shop.AppSecret))
            {
                errStr = "密钥不能为空";
                shop.SetErrInfo(errStr, "AppSecret");
                return errStr;
            }
            // Only the length of the secret is checked; any characters are allowed.
            if (shop.AppSecret.Length != 40)
            {
                errStr = "密钥必须是40个字符";
                shop.SetErrInfo(errStr, "AppSecret");
                return errStr;
            }
            if (string.IsNullOrEmpty(shop.SsUserName))
            {
                errStr = "星云账号不能为空";
                shop.SetErrInfo(errStr, "SsUserName");
                return errStr;
            }
            if (string.IsNullOrEmpty(shop.SsPwd))
            {
                errStr = "星云密码不能为空";
                shop.SetErrInfo(errStr, "SsPwd");
                return errStr;
            }
            return CheckAmazonApp(shop);
        }
        /// <summary>
        /// Runs the live checks in two stages and returns an empty string on success; on a
        /// successful login it also sets SsSequence, OrderDeadLine, OrderState, OrderVerNum and
        /// OrderVer on the shop.
        /// </summary>
        string CheckAmazonApp(ShopViewEntity shop)
        {
            string errInfo = string.Empty;
            // Cleared first so a failed run never leaves a sequence from an earlier validation; it
            // is set again only after a successful login.
            shop.SsSequence = string.Empty;
            AmazonToken _amazonToken = AmazonTokenGetter.GetToken(shop.AppKey, shop.AppSecret, shop.AwsSecret);
            AmazonOrderClient _aozo = new AmazonOrderClient();
            ListOrdersRequest _lor = new ListOrdersRequest();
            // A one-hour window with an empty status list keeps the query small; success is judged
            // only by whether an error comes back, not by the orders returned.
            _lor.CreatedAfter = DateTime.Now.AddHours(-1);
            List<string> _los = new List<string>();
            _lor.OrderStatus = _los;
            try
            {
                MarketplaceWebServiceOrdersException _aozoEx = null;
                ListOrdersResult _alrt = _aozo.GetListOrders(_lor, _amazonToken, out _aozoEx);
                // Service errors arrive through the out parameter, while other failures throw.
                // Both paths map the same English message fragments to the field that caused them.
                // A message matching none of them is returned unchanged, with no field marked.
                if (_aozoEx != null)
                {
                    if (_aozoEx.Message.Contains("Invalid seller id:"))
                    {
                        errInfo = "输入的卖家编号不正确";
                        shop.SetErrInfo(errInfo, "AppKey");
                        return errInfo;
                    }
                    else if (_aozoEx.Message.Contains("AWS Access Key"))
                    {
                        errInfo = "输入的AWS访问键编号不正确";
                        shop.SetErrInfo(errInfo, "AwsSecret");
                        return errInfo;
                    }
                    else if (_aozoEx.Message.Contains("AWS Secret"))
                    {
                        errInfo = "输入的密钥不正确";
                        shop.SetErrInfo(errInfo, "AppSecret");
                        return errInfo;
                    }
                    else
                    {
                        return _aozoEx.Message;
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("Invalid seller id:"))
                {
                    errInfo = "输入的卖家编号不正确";
                    shop.SetErrInfo(errInfo, "AppKey");
                    return errInfo;
                }
                else if (ex.Message.Contains("AWS Access Key"))
                {
                    errInfo = "输入的AWS访问键编号不正确";
                    shop.SetErrInfo(errInfo, "AwsSecret");
                    return errInfo;
                }
                else if (ex.Message.Contains("AWS Secret"))
                {
                    errInfo = "输入的密钥不正确";
                    shop.SetErrInfo(errInfo, "AppSecret");
                    return errInfo;
                }
                else
                {
                    return ex.Message;
                }

            }
            // Reached only when the order query produced no error. The password is sent as the
            // MD5Crypt.Encrypt form of SsPwd, not as entered.
            LoginRequest _request = new LoginRequest(LoginDomainName);
            _request.UserName = shop.SsUserName;
            _request.Password = MD5Crypt.Encrypt(shop.SsPwd);
            LoginResponse _response = _request.GetResponse();
            //获取身份标识
            if ((_response != null) && _response.IsOk)
            {
                string dengluSequence = _response.Sequence;
                shop.SsSequence = dengluSequence;
                // Looks up the subscription for the configured AmazonServiceCode using the
                // sequence returned by the login.
                GetUserServiceResponse getUS = UserService.GetUserService(dengluSequence, AmazonServiceCode, string.Empty, false);
                if ((getUS != null) && (getUS.IsError))
                {
                    // Error code 1006 returns at once with a fixed subscribe message. Any other
                    // error message only sets errInfo, with a prompt to click save again, and
                    // leaves through the final return.
                    if (getUS.ErrorCode == "1006")
                    {
                        errInfo = "该星云账号 未订购易掌柜亚马逊服务或订购的服务已过期" + Environment.NewLine + "请先订购易掌柜亚马逊服务";
                        return errInfo;
                    }
                    errInfo = getUS.ErrorMessage+",请重新单击“保存”按钮";
                }
                else
                {
                    // A null subscription response is reported as a network failure.
                    if (getUS == null)
                    {
                        return "校验星云账号和密码时出现网络异常，请检查您的网络能否链接上星云服务器" + Environment.NewLine + "（可以在IE浏览器中测试一下能否打开星云官网）";
                    }
                    shop.OrderDeadLine = DataConvert.ToDateTime(getUS.ExpiryDate);
                    // The ≤ 3 test comes first, so any deadline at most three days away, including
                    // one already past, yields 2; e.g. five days ahead yields 1. NowTime is read
                    // afresh for each comparison.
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
                    // A version number of 1 gives the basic label; any other value gives the
                    // standard label.
                    shop.OrderVerNum = DataConvert.ToInt(getUS.VersionNum);
                    if (shop.OrderVerNum == 1)
                    {
                        shop.OrderVer = "基础版";
                    }
                    else
                    {
                        shop.OrderVer = "标准版";
                    }
                }
            }
            else
            {
                // With an error response whose SubErrorCode is positive and whose SubErrorMessage
                // is not empty, the generic words for account, user name and password are
                // rewritten to name this login's fields, and a re-enter prompt is appended.
                // Otherwise ErrorMessage and SubErrorMessage are joined, and a null response is
                // treated as a network failure.
                if ((_response != null) && (_response.IsError))
                {
                    int _subCode = DataConvert.ToInt(_response.SubErrorCode);
                    if (_subCode > 0)
                    {
                        errInfo = _response.SubErrorMessage;
                        if (!string.IsNullOrEmpty(errInfo))
                        {
                            errInfo = errInfo.Replace("账号", "星云账号");
                            errInfo = errInfo.Replace("用户名", "星云账号");
                            errInfo = errInfo.Replace("密码", "星云密码");
                            errInfo += "。请重新输入星云账号和密码";
                            return errInfo;
                        }
                    }
                    return "校验星云账号和密码时出现错误，" + _response.ErrorMessage + _response.SubErrorMessage;
                }
                else
                {
                    return "校验星云账号和密码时出现网络异常，请检查您的网络能否链接上星云服务器" + Environment.NewLine + "（可以在IE浏览器中测试一下能否打开星云官网）";
                }
            }
            // Empty on full success; otherwise the subscription error text set above.
            return errInfo;
        }

        /// <summary>
        /// 获取当前时间，总是先按阿里巴巴接口的时间差计算，便于获取同一时间，如果获取失败，则采用本机时间
        /// </summary>
        DateTime NowTime
        {
            get
            {
                // The value is recomputed on every read, so two reads in one method can differ
                // slightly.
                DateTime _nowTime = DateTime.Now;
                try
                {
                    _nowTime = DateTime.Now - Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    _nowTime = DateTime.Now;
                }
                return _nowTime;
            }
        }
        /// <summary>
        /// 亚马逊软件服务代码
        /// </summary>
        string AmazonServiceCode
        {
            get
            {
                // Read from configuration on every access; nothing is cached here.
                return AppConfig.GetConfig("AppConfig", "Amazon", "serviceCode");
            }
        }
        /// <summary>
        /// 登录域名
        /// </summary>
        string LoginDomainName
        {
            get
            {
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }
        /// <summary>
        /// 判断是不是只由字母和数字组成
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        bool NumWord(string value)
        {
            // The ^ and $ anchors force the whole string to match, and only ASCII letters and
            // digits are allowed, so full-width characters fail.
            string _regex = "^[A-Za-z0-9]+$";  //数字和大小写字母组成

            return Regex.IsMatch(value, _regex);
        }
    }
}
