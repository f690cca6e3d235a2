/*
 * Supplies AmazonToken credentials per shop from a static cache keyed by shop id. On a miss, the
 * shop's stored keys are decrypted and checked by a trial Amazon ListOrders call and an account
 * login with service lookup. On success the token is cached and changed subscription fields are
 * saved. On failure the caller registers one CurrentGetToken record, a Windows Forms timer created
 * on the UI thread starts ReGetAuthCode for it, and the caller polls until InExc turns false. It
 * then throws the recorded Error or returns the token. Callers for another shop wait for the
 * running record, then retry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IPresenter;
using Renrafen.CommonUtil;
using AmazonSDK;
using MarketplaceWebServiceOrders;
using Renrafen.ApiClient.Service;
using Renrafen.ApiClient.Request.Login;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Amazon
{
    internal static class AmazonTokenGetter
    {
        /// <summary>
        /// Set once Initial has created the timer, so later failures reuse the same timer instead
        /// of adding another Tick handler.
        /// </summary>
        private static bool _isInitialed = false;
        /// <summary>
        /// Tokens by shop id. Entries are added only after a successful check, and an entry is
        /// removed when a new authorization for that shop is registered.
        /// </summary>
        private static Dictionary<int, AmazonToken> _dicAmazonToken = null;
        /// <summary>
        /// Windows Forms timer whose Tick starts pending authorizations; it is created on the UI
        /// thread so Tick runs there.
        /// </summary>
        private static Timer _timer = null;
        private static DateTime _lastResreshTime;
        /// <summary>
        /// The one authorization in progress, or null. GetToken(Sys_shop) registers it, timer_Tick
        /// starts it, SetGetAuthCodeRs reports its outcome and WaitAuthCodeGetFinish clears it.
        /// </summary>
        private static CurrentGetToken _currentGetToken = null;
        private static IShopDataDao _shopDataDao = null;
        private static object _lockObj = new object();

        /// <summary>
        /// Runs before the first member access, so the cache and the shop DAO exist before any
        /// lookup.
        /// </summary>
        static AmazonTokenGetter()
        {
            _dicAmazonToken = new Dictionary<int, AmazonToken>();
            _lastResreshTime = DateTime.Now;
            _isInitialed = false;
            _currentGetToken = null;
            _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();
        }


        /// <summary>
        /// Lets Initial be passed to InvokeLabel.Invoke.
        /// </summary>
        private delegate void InitialDelegate();
        /// <summary>
        /// 初始化。
        /// </summary>
        private static void Initial()
        {
            if (_isInitialed)
            {
                return;
            }

            _timer = new Timer();
            // A 200 ms interval means a newly registered record is picked up at the next tick
            // after registration.
            _timer.Interval = 200;
            _timer.Tick += new EventHandler(timer_Tick);
            _timer.Enabled = true;

            _isInitialed = true;
        }

        /// <summary>
        /// Initial is marshalled onto InvokeLabel's thread when called from elsewhere, because a
        /// Windows Forms timer raises Tick on the thread that created it.
        /// </summary>
        private static void InitialSafe()
        {
            if (InvokeLabel.InvokeRequired)
            {
                InitialDelegate initial = new InitialDelegate(Initial);
                InvokeLabel.Invoke(initial);
            }
            else
            {
                Initial();
            }
        }



        /// <summary>
        /// 根据网店获取亚马逊授权接口对象AmazonToken。
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        internal static AmazonToken GetAmazonToken(int shopId)
        {
            // A cached token is returned without touching the database; otherwise the shop row is
            // loaded and the full check in the Sys_shop overload runs.
            if (_dicAmazonToken.ContainsKey(shopId))
            {
                return _dicAmazonToken[shopId];
            }

            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            return GetAmazonToken(shop);
        }

        internal static AmazonToken GetAmazonToken(Sys_shop shop)
        {
            // Any shop whose Sysid is not 5 is rejected with an exception before any cache or
            // network access.
            if (shop.Sysid != 5)
            {
                throw new Exception("必须是亚马逊网店，才能使用亚马逊接口");
            }

            int shopId = shop.Id;
            // Checked again because callers may enter here directly with a shop instead of an id.
            if (_dicAmazonToken.ContainsKey(shopId))
            {
                return _dicAmazonToken[shopId];
            }


            string appKey = shop.Appkey;
            string appSecret = shop.Appsecret;
            // Stored secrets are decrypted only when non-empty; an empty value is passed on
            // unchanged.
            if (!string.IsNullOrEmpty(appSecret))
            {
                appSecret = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(appSecret);
            }

            string awsSecret = shop.Awssecret;
            if (!string.IsNullOrEmpty(awsSecret))
            {
                awsSecret = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(awsSecret);
            }

            string ssUserName = shop.Sszgusername;
            string ssPwd = shop.Password;
            if (!string.IsNullOrEmpty(ssPwd))
            {
                ssPwd = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(ssPwd);
            }

            // These starting values are overwritten by the out parameters of AuthCodeIsRight.
            string checkInfo = string.Empty;
            DateTime orderDeadLine = NowTime;
            int orderVerNum = 0;
            string orderVer = string.Empty;
            int orderState = 0;

            bool isRight = AuthCodeIsRight(appKey, appSecret, awsSecret, ssUserName, ssPwd,
                            out checkInfo, out orderDeadLine, out orderVerNum, out orderVer, out orderState);

            if (isRight)
            {
                // The token is cached before the shop row is saved, so if InsertOrUpdateShop
                // throws, the caller sees the exception but the token is already cached.
                AmazonToken tokenRs = GetToken(appKey, appSecret, awsSecret);
                _dicAmazonToken[shopId] = tokenRs;

                //如果数据有变化，更新数据。
                if (shop.OrderDeadLine != orderDeadLine
                        || shop.OrderState != orderState
                        || shop.OrderVer != orderVer
                        || shop.OrderVerNum != orderVerNum)
                {
                    // Writing only when a field differs avoids a database write on every
                    // successful lookup whose subscription data is unchanged.
                    shop.OrderDeadLine = orderDeadLine;
                    shop.OrderState = orderState;
                    shop.OrderVer = orderVer;
                    shop.OrderVerNum = orderVerNum;

                    _shopDataDao.InsertOrUpdateShop(shop);
                }

                return tokenRs;
            }
            else
            {
                // On a failed check the timer is ensured and the caller blocks in GetToken until
                // the re-authorization finishes; a failure there surfaces as an exception.
                InitialSafe();
                return GetToken(shop);
            }
        }

        /// <summary>
        /// Object-array form used with ExcuteUseProgessBar.Excute. The first argument is read as
        /// the shop id; without one, the current record's shop id is used, and with neither, 0
        /// makes the wait return at once. It returns null whenever it returns.
        /// </summary>
        private static object WaitAuthCodeGetFinish(params object[] parms)
        {
            if (parms != null && parms.Length > 0)
            {
                WaitAuthCodeGetFinish(DataConvert.ToInt(parms[0]));
            }
            else
            {
                if (_currentGetToken != null && _currentGetToken.Shop.Id > 0)
                {
                    WaitAuthCodeGetFinish(_currentGetToken.Shop.Id);
                }
                else
                {
                    WaitAuthCodeGetFinish(0);
                }
            }

            return null;
        }

        private static void WaitAuthCodeGetFinish(int shopId)
        {
            // An id of 0 or less means there is nothing to wait for.
            if (shopId <= 0)
            {
                return;
            }

            // Polls once a second. The loop ends only when ReGetAuthCode, through
            // SetGetAuthCodeRs, or timer_Tick sets InExc to false, or when the record is gone.
            while (_currentGetToken != null && _currentGetToken.InExc)
            {
                System.Threading.Thread.Sleep(1000);
            }

            // When the finished record belongs to this shop, its Error becomes an exception, and
            // the record is cleared first so the next caller can register a new authorization. A
            // record for another shop is cleared as well, which lets the caller in GetToken retry
            // for its own shop.
            if (_currentGetToken != null && shopId == _currentGetToken.Shop.Id)
            {
                if (_currentGetToken != null
                                            && (!string.IsNullOrEmpty(_currentGetToken.Error)))
                {
                    string error = _currentGetToken.Error;
                    _currentGetToken = null;

                    throw new Exception("亚马逊接口授权失败，" + error);
                }

                _currentGetToken = null;
            }
            else
            {
                _currentGetToken = null;
            }
        }

        /// <summary>
        /// 如果一个线程调用了Token而没有Token，则取Token。
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static AmazonToken GetToken(Sys_shop shop)
        {
            // invokeShopId stays 0 when this call registers the authorization and holds the other
            // shop's id when one was already running. Example: shop 7 is running when shop 9
            // calls, so invokeShopId is 7. The wait for 9 ends when shop 7's record finishes and
            // clears it. Since 9 differs from 7, the call recurses and registers shop 9.
            int invokeShopId = 0;
            // 初始化，当前没有获取Token时，启动获取Token。
            if (_currentGetToken == null)
            {
                // HasSart false marks the record for timer_Tick to start, and InExc true holds the
                // waiter until an outcome is reported.
                _currentGetToken = new CurrentGetToken()
                {
                    Shop = shop,
                    HasSart = false,
                    Error = string.Empty,
                    InExc = true
                };

                // The cached token for this shop is dropped, so the lookup after the wait finds
                // only a token cached by ReGetAuthCode.
                if (_dicAmazonToken != null && _dicAmazonToken.ContainsKey(shop.Id))
                {
                    _dicAmazonToken.Remove(shop.Id);
                }
            }
            else if (_currentGetToken.Shop != null)
            {
                 invokeShopId = _currentGetToken.Shop.Id;
            }

            // On the UI thread the wait goes through ExcuteUseProgessBar.Excute with the shop id
            // as its argument; on other threads this thread polls directly.
            if (!InvokeLabel.InvokeRequired)
            {
                ExcuteUseProgessBar.Excute("亚马逊接口授权", new ExcuteDelegate(WaitAuthCodeGetFinish), new object[] { shop.Id });
            }
            else
            {
                WaitAuthCodeGetFinish(shop.Id);
            }

            if (invokeShopId > 0 && shop.Id != invokeShopId)
            {
                return GetToken(shop);
            }

            // A successful ReGetAuthCode has cached the token; otherwise one is built from the
            // shop's stored keys without another check.
            if (_dicAmazonToken.ContainsKey(shop.Id))
            {
                return _dicAmazonToken[shop.Id];
            }

            return GetAmazonTokenFrom(shop);
        }

        /// <summary>
        /// 定时器Tick在主线程中，所以在Tick中启动其它任务。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void timer_Tick(object sender, EventArgs e)
        {
            // HasSart is set before ReGetAuthCode runs so later ticks do not start the same record
            // again. An exception from it is recorded as Error and InExc is cleared, ending the
            // wait.
            if (_currentGetToken != null && _currentGetToken.Shop != null
                                    && (!_currentGetToken.HasSart))
            {
                _currentGetToken.HasSart = true;

                Sys_shop shop = _currentGetToken.Shop;
                try
                {
                    ReGetAuthCode(shop);
                }
                catch (Exception ex)
                {
                    CommonUtil.Log.WriteLog("启动亚马逊接口授权失败", ex);
                    _currentGetToken.InExc = false;
                    _currentGetToken.Error = ex.Message;
                }
            }
        }

        /// <summary>
        /// Two-stage credential check: a trial Amazon call, then the account login and service
        /// lookup, which runs only when the first stage passes. The out values start as defaults so
        /// they are assigned on every return path, and only the service response refines them.
        /// </summary>
        private static bool AuthCodeIsRight(string appKey, string appSecret, string awsSecret, string ssUserName, string ssPwd
                            , out string checkInfo
                            , out DateTime orderDeadLine, out int orderVerNum, out string orderVer, out int orderState)
        {
            // 先校验数据
            bool ret = true;
            checkInfo = string.Empty;

            orderDeadLine = NowTime;
            orderVer = "基础版";
            orderVerNum = 1;
            orderState = 0;

            AmazonToken token = GetToken(appKey, appSecret, awsSecret);
            AmazonSDK.AmazonOrderClient amazonOrderClient = new AmazonSDK.AmazonOrderClient();
            // The trial request asks for orders created in the last day with an empty status list.
            // Its result is ignored; only whether an error occurs matters.
            MarketplaceWebServiceOrders.Model.ListOrdersRequest request = new MarketplaceWebServiceOrders.Model.ListOrdersRequest();
            request.CreatedAfter = DateTime.Now.AddDays(-1);

            List<string> objStatus = new List<string>();
            request.OrderStatus = objStatus;

            try
            {
                MarketplaceWebServiceOrdersException ex = null;
                var resrText = amazonOrderClient.GetListOrders(request, token, out ex);
                
                // Errors arrive both through the client's out parameter and as thrown exceptions,
                // and both are mapped the same way. Three known message fragments become specific
                // messages, and anything else is passed through.
                if (ex != null)
                {
                    ret = false;
                    if (ex.Message.Contains("Invalid seller id:"))
                    {
                        checkInfo = "输入的卖家编号不正确";
                    }
                    else if (ex.Message.Contains("AWS Access Key"))
                    {
                        checkInfo = "输入的AWS访问键编号不正确";
                    }
                    else if (ex.Message.Contains("AWS Secret"))
                    {
                        checkInfo = "输入的密钥不正确";
                    }
                    else
                    {
                        checkInfo = ex.Message;
                    }
                }
            }
            catch (Exception ex)
            {
                ret = false;
                if (ex.Message.Contains("Invalid seller id:"))
                {
                    checkInfo = "输入的卖家编号不正确";
                }
                else if (ex.Message.Contains("AWS Access Key"))
                {
                    checkInfo = "输入的AWS访问键编号不正确";
                }
                else if (ex.Message.Contains("AWS Secret"))
                {
                    checkInfo = "输入的密钥不正确";
                }
                else
                {
                    checkInfo = ex.Message;
                }
            }

            // 校验正确
            if (!ret)
            {
                return ret;
            }

            LoginRequest request1 = new LoginRequest(LoginDomainName);
            request1.UserName = ssUserName;
            // The decrypted password is sent as its MD5 hash.
            request1.Password = MD5Crypt.Encrypt(ssPwd);

            Renrafen.ApiClient.Response.Login.LoginResponse response1 = request1.GetResponse();
            if (response1 != null && response1.IsOk)
            {
                // The login's Sequence is the session for the service lookup with the configured
                // service code.
                string session = response1.Sequence;

                Renrafen.ApiClient.Service.GetUserServiceResponse response2 = UserService.GetUserService(session, AmazonServiceCode, string.Empty, false);
                if (response2 != null && response2.IsError)
                {
                    ret = false;
                    // Error code 1006 gets its own fixed message; other errors pass the service's
                    // message through.
                    if (response2.ErrorCode == "1006")
                    {
                        checkInfo = "该云舟账号 未订购云舟助手亚马逊服务或订购的服务已过期" + Environment.NewLine + "请先订购云舟助手亚马逊服务";
                    }
                    else
                    {
                        checkInfo = response2.ErrorMessage;
                    }
                }
                else if (response2 == null)
                {
                    ret = false;
                    checkInfo = "校验云舟账号和密码时出现网络异常，请检查您的网络能否链接上云舟服务器"
                                + Environment.NewLine + "（可以在IE浏览器中测试一下能否打开云舟官网）";
                }
                else
                {
                    // Example: an expiry 10 days after NowTime gives TotalDays 10 and state 1; an
                    // expiry 2 days after gives state 2.
                    orderDeadLine = DataConvert.ToDateTime(response2.ExpiryDate);
                    if ((orderDeadLine - NowTime).TotalDays <= 3) // 快过期了
                    {
                        orderState = 2;
                    }
                    else if (orderDeadLine > NowTime) // 正常
                    {
                        orderState = 1;
                    }
                    else  // 已过期
                    {
                        orderState = 0;
                    }

                    // A VersionNum of 1 keeps the first version label; any other value gets the
                    // second.
                    orderVerNum = DataConvert.ToInt(response2.VersionNum);
                    if (orderVerNum == 1)
                    {
                        orderVer = "基础版";
                    }
                    else
                    {
                        orderVer = "标准版";
                    }
                }
                return ret;
            }
            else
            {
                if (response1 != null && response1.IsError)
                {
                    ret = false;
                    // A positive SubErrorCode returns the login's own sub-message, with its
                    // account, user-name and password words rewritten to name the account
                    // explicitly; otherwise both error messages are joined.
                    int subErrorCode = DataConvert.ToInt(response1.SubErrorCode);
                    // 有密码错误or账号错误
                    if (subErrorCode > 0)
                    {
                        checkInfo = response1.SubErrorMessage;
                        // 只替换账号点为提示中带密码和账号，避免混淆
                        if (!string.IsNullOrEmpty(checkInfo))
                        {
                            checkInfo = checkInfo.Replace("账号", "云舟账号");
                            checkInfo = checkInfo.Replace("用户名", "云舟账号");
                            checkInfo = checkInfo.Replace("密码", "云舟密码");
                        }

                        return ret;
                    }

                    checkInfo = "校验云舟账号和密码时出现错误，" + response1.ErrorMessage + response1.SubErrorMessage;
                    return ret;
                }
                else
                {
                    // No response, or one that is neither OK nor an error, is reported as a
                    // network problem.
                    ret = false;
                    checkInfo = "校验云舟账号和密码时出现网络异常，请检查您的网络能否链接上云舟服务器"
                        + Environment.NewLine + "（可以在IE浏览器中测试一下能否打开云舟官网）";
                    return ret;
                }
            }
        }

        /// <summary>
        /// This is local time corrected by the Ixvonex client's time offset, and falls back to the
        /// plain local time if that lookup throws.
        /// </summary>
        private static DateTime NowTime
        {
            get
            {
                DateTime nowTime = DateTime.Now;
                try
                {
                    nowTime = DateTime.Now - global::Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    CommonUtil.Log.WriteLog(ex.Message);
                    nowTime = DateTime.Now;
                }
                return nowTime;
            }
        }

        /// <summary>
        /// Read from app config on every access; LoginDomainName below works the same way.
        /// </summary>
        private static string AmazonServiceCode
        {
            get
            {
                return CommonUtil.AppConfig.GetConfig("AppConfig", "Amazon", "serviceCode");
            }
        }

        private static string LoginDomainName
        {
            get
            {
                return CommonUtil.AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }

        /// <summary>
        /// Runs on the UI thread from timer_Tick. The shop's Authcode is cleared and saved through
        /// the presenter, the row is reloaded, and the same check as GetAmazonToken runs. Every
        /// outcome, including a failed save or a missing row, ends in SetGetAuthCodeRs, which
        /// releases the waiter.
        /// </summary>
        private static void ReGetAuthCode(Sys_shop shop)
        {
            //切换到Business层。
            IShopAmazonPresenter shopPre = ObjectGetter.GetPresenter<IShopAmazonPresenter>();
            shop.Authcode = string.Empty;

            bool ret = shopPre.EditShop(shop);
            if (ret)
            {
                // The id is kept because shop is reassigned below and may become null.
                int shopId = shop.Id;
                shop = ShopData.GetShopById(shopId);
                if (shop == null)
                {
                    SetGetAuthCodeRs(shopId, "网店不存在");
                    return;
                }

                string appKey = shop.Appkey;
                string appSecret = shop.Appsecret;
                if (!string.IsNullOrEmpty(appSecret))
                {
                    appSecret = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(appSecret);
                }

                string awsSecret = shop.Awssecret;
                if (!string.IsNullOrEmpty(awsSecret))
                {
                    awsSecret = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(awsSecret);
                }

                string ssUserName = shop.Sszgusername;
                string ssPwd = shop.Password;
                if (!string.IsNullOrEmpty(ssPwd))
                {
                    ssPwd = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(ssPwd);
                }

                string checkInfo = string.Empty;
                DateTime orderDeadLine = NowTime;
                int orderVerNum = 0;
                string orderVer = string.Empty;
                int orderState = 0;
                bool isRight = AuthCodeIsRight(appKey, appSecret, awsSecret, ssUserName, ssPwd, out checkInfo
                                , out orderDeadLine, out orderVerNum, out orderVer, out orderState);

                if (isRight)
                {
                    AmazonToken tokenRs = GetToken(appKey, appSecret, awsSecret);
                    _dicAmazonToken[shop.Id] = tokenRs;

                    //如果数据有变化，更新数据。
                    if (shop.OrderDeadLine != orderDeadLine
                            || shop.OrderState != orderState
                            || shop.OrderVer != orderVer
                            || shop.OrderVerNum != orderVerNum)
                    {
                        shop.OrderDeadLine = orderDeadLine;
                        shop.OrderState = orderState;
                        shop.OrderVer = orderVer;
                        shop.OrderVerNum = orderVerNum;

                        _shopDataDao.InsertOrUpdateShop(shop);
                    }
                    SetGetAuthCodeRs(shop.Id, string.Empty);
                }
                else
                {
                    SetGetAuthCodeRs(shop.Id, checkInfo);
                }
            }
            else // 校验未通过
            {
                SetGetAuthCodeRs(shop.Id, "亚马逊网店信息校验未通过");
            }
        }

        /// <summary>
        /// Updates the record only while it still belongs to this shop. An empty error means
        /// success, and clearing InExc ends the waiting loop.
        /// </summary>
        private static void SetGetAuthCodeRs(int shopId, string error)
        {
            if (_currentGetToken != null && _currentGetToken.Shop != null
                    && shopId == _currentGetToken.Shop.Id)
            {
                _currentGetToken.Error = error;
                _currentGetToken.InExc = false;
            }
        }

        /// <summary>
        /// State shared between the waiting caller and the timer-driven worker for one
        /// authorization.
        /// </summary>
        class CurrentGetToken
        {
            public Sys_shop Shop { get; set; }
            public bool InExc { get; set; } // 是否正在执行
            public bool HasSart { get; set; }

            public string Error { get; set; }
        }

        /// <summary>
        /// Builds the token locally from already-decrypted values with a fixed MarketplaceId; no
        /// network call or check is made.
        /// </summary>
        internal static AmazonToken GetToken(string appKey, string appSecret, string awsSecret)
        {
            AmazonToken token = new AmazonToken();
            token.SecretAccessKey = appSecret; // Amazon.SecretAccessKey
            token.AccessKeyId = awsSecret; // Amazon.AccessKeyId
            token.MarketplaceId = "AAHKV2X7AFYLW"; // Amazon.MarketplaceId
            token.MerchantId = appKey; // Amazon.MerchantId;
            return token;
        }

        /// <summary>
        /// Returns null for a null shop; otherwise it decrypts the stored secrets as GetAmazonToken
        /// does and builds the token without checking it.
        /// </summary>
        private static AmazonToken GetAmazonTokenFrom(Sys_shop shop)
        {
            if (shop == null)
            {
                return null;
            }

            string appKey = shop.Appkey;
            string appSecret = shop.Appsecret;
            if (!string.IsNullOrEmpty(appSecret))
            {
                appSecret = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(appSecret);
            }

            string awsSecret = shop.Awssecret;
            if (!string.IsNullOrEmpty(awsSecret))
            {
                awsSecret = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(awsSecret);
            }

            return GetToken(appKey, appSecret, awsSecret);
        }
    }
}
