/*
 * Supplies a usable access token for each marketplace shop, keeping validated tokens in a static
 * dictionary keyed by shop id. GetIxvonexSession is the entry point. It first lets
 * NeedReGetAuthCode refresh an expired token through the stored refresh token and save the shop,
 * then returns a cached token, or decrypts the shop's stored Authcode and checks it with a live
 * order query. If all of that fails, GetToken records a pending CurrentGetSession and blocks. A
 * 200 ms WinForms timer on the UI thread picks up that session and runs ReGetAuthCode, which
 * reopens the shop editor, rereads the shop and caches the new token. SetGetAuthCodeRs then clears
 * InExc, which releases the one-second polling loop in WaitAuthCodeGetFinish. A separate
 * System.Timers timer empties the whole cache every four hours.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Timers;

using Ixvonex;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using Ixvonex.Api.Request;

using Renrafen.CommonUtil;

using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.Business.IPresenter.Shop;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Ixvonex
{
    /// <summary>
    /// 阿里巴巴获取授权码
    /// </summary>
    internal static class IxvonexSessionGetter
    {
        /// <summary>
        /// Makes Initial run its body at most once, so only one WinForms polling timer is ever
        /// created.
        /// </summary>
        private static bool _isInitialed = false;


        /// <summary>
        /// 阿里巴巴的session，实际就是个token
        /// </summary>
        private static Dictionary<int, string> _dicIxvonexSession = null;

        /// <summary>
        /// Created by Initial on the thread that owns InvokeLabel, so its Tick and therefore
        /// ReGetAuthCode run on that thread.
        /// </summary>
        private static System.Windows.Forms.Timer _timer = null;

        private static DateTime _lastResreshTime = DateTime.Now;


        /// <summary>
        /// 当前正在取的网店信息
        /// </summary>
        private static CurrentGetSession _currentGetSession = null;

        /// <summary>
        /// Used to save the shop after a token refresh succeeds or fails, so the new or cleared
        /// credentials are stored beyond the cache.
        /// </summary>
        private static IShopDataDao _shopDataDao = null;

        /// <summary>
        /// Static field initializers run before this body, so _CleanTimer already exists when its
        /// handler is attached here; the WinForms timer is not created here but later by
        /// InitialSafe, on the UI thread.
        /// </summary>
        static IxvonexSessionGetter()
        {
            _dicIxvonexSession = new Dictionary<int, string>();
            _lastResreshTime = DateTime.Now;
            _isInitialed = false;

            _currentGetSession = null;

            _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();

            _CleanTimer.Elapsed += new ElapsedEventHandler(CleanTimer_Tick);
            _CleanTimer.Start();

        }

        /// <summary>
        /// Guards replacement of the cache, the refresh call and the token validation blocks; the
        /// cache lookups in GetIxvonexSession and GetToken are done without it.
        /// </summary>
        private static object _lockObj = new object();

        /// <summary>
        /// 此处timer虽然不是必须的（当执行到GetToken函数会自动清除过期的token），此处timer主要是处理一小时内
        /// 但因为淘宝token已经更改。token还有效的问题
        /// </summary>
        private static System.Timers.Timer _CleanTimer = new System.Timers.Timer()
        {
            Interval = 4 * 60 * 60 * 1000,
        };

        /// <summary>
        /// Runs on a thread-pool thread every 4 * 60 * 60 * 1000 = 14,400,000 ms (four hours). It
        /// swaps in a new empty dictionary under the lock, so every shop's next call must
        /// revalidate its token, even one that has not expired.
        /// </summary>
        private static void CleanTimer_Tick(object sender, EventArgs e)
        {
            lock (_lockObj)
            {
                _dicIxvonexSession = new Dictionary<int, string>();
                Renrafen.CommonUtil.Log.WriteLog("清除阿里巴巴token缓存!");
            }
        }

        private static void Initial()
        {
            // A second call returns here without starting another timer.
            if (_isInitialed) return;

            _timer = new System.Windows.Forms.Timer();
            // A pending session waits at most about 200 ms before timer_Tick starts its
            // reauthorization.
            _timer.Interval = 200;
            _timer.Tick += timer_Tick;
            _timer.Enabled = true;

            _isInitialed = true;
        }


        /// <summary>
        /// 从缓存中把当前token删除
        /// </summary>
        /// <param name="shopId"></param>
        public static void RemoveFromCache(int shopId)
        {
            // Dropping the entry forces the next GetIxvonexSession to decrypt and validate
            // shop.Authcode again instead of returning the old token.
            lock (_lockObj)
            {
                if (_dicIxvonexSession.ContainsKey(shopId))
                {
                    _dicIxvonexSession.Remove(shopId);
                }
            }
        }

        private delegate void InitialDelegate();

        /// <summary>
        /// A WinForms timer only ticks on a thread with a message loop, so creation is marshalled
        /// through InvokeLabel.Invoke when the caller is on another thread.
        /// </summary>
        private static void InitialSafe()
        {
            if (InvokeLabel.InvokeRequired)
            {
                InitialDelegate d = new InitialDelegate(Initial);
                InvokeLabel.Invoke(d);
            }
            else
            {
                Initial();
            }
        }


        /// <summary>
        /// 是不是需要重新获取认证码
        /// 如果shop.Authcode为空，返回true
        /// 如果shop.R2_expires_in或者(W2_expires_in)到期，返回true
        /// 否则刷新到token,并且返回false;
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static bool NeedReGetAuthCode(Sys_shop shop)
        {
            // A null shop counts as not needing reauthorization.
            if (shop == null) return false;

            string token = shop.Authcode;
            if (String.IsNullOrEmpty(token))
            {
                //如果没有获取过authcode，则需要重新获取
                return true;
            }

            DateTime shopR2ExpireDate = (DateTime)shop.R2_expires_in;
            // Example: if R2_expires_in is 10:00 and it is now 10:05, the refresh path runs; when
            // R2_expires_in is still in the future, the method returns false without touching the
            // shop.
            if (DateTime.Now >= shopR2ExpireDate)
            {
                //如果过时，通过刷新授权码刷新，如果成功则返回false，刷新失败返回true
                string refresh_token = shop.Password;
                if (String.IsNullOrEmpty(refresh_token))
                {
                    return true;
                }
                // The refresh token is kept encrypted in shop.Password; if it is missing or
                // decrypts to empty, only a fresh authorization can help.
                refresh_token = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(refresh_token);
                if (String.IsNullOrEmpty(refresh_token))
                {
                    return true;
                }

                DateTime endTime = (DateTime)shop.W2_expires_in;
                // Example: if W2_expires_in is 12:00, a refresh at 10:05 is tried, but at 12:30
                // the method returns true without calling the server.
                if (DateTime.Now >= endTime)
                {
                    //刷新token过期了，那就只能重新获取认证码了
                    return true;
                }


                string userName = string.Empty;
                string userNick = string.Empty;
                DateTime newToken_endTime = DateTime.Now;
                token = GetTokenFromRefreshToken(refresh_token, shop, out newToken_endTime, out userName, out userNick);
                // On failure both tokens are cleared and both expiry times are set to now before
                // saving, so later calls find an empty Authcode and return true at once instead of
                // retrying the refresh.
                if (String.IsNullOrEmpty(token))
                {
                    shop.Authcode = "";
                    shop.R2_expires_in = DateTime.Now;
                    shop.Password = "";
                    shop.W2_expires_in = DateTime.Now;
                    _shopDataDao.InsertOrUpdateShop(shop);
                    return true;
                }

                // Stores the new token encrypted with its new expiry, puts memberId in Username
                // and resource_owner in Sszgusername, and evicts the cache entry. The caller then
                // reaches the validate-and-cache path with this same shop object, which now holds
                // the new Authcode.
                shop.Authcode = Renrafen.CommonUtil.RijndaelCrypt.EncryptTo(token);
                shop.R2_expires_in = newToken_endTime;
                shop.Username = userName;
                shop.Sszgusername = userNick;
                _shopDataDao.InsertOrUpdateShop(shop);
                RemoveFromCache(shop.Id);

                //这不用更新刷新令牌和刷新令牌过期时间
                return false;
            }
            else
                return false;
        }

        /// <summary>
        /// 通过refresh token来获取token
        /// </summary>
        /// <param name="refreshToken"></param>
        /// <returns></returns>
        private static string GetTokenFromRefreshToken(string refreshToken, Sys_shop shop,
            out DateTime endTime, out string userName,out string userNick)
        {
            // The lock is held for the whole network round trip, so cache writers and validations
            // wait until the refresh finishes.
            lock (_lockObj)
            {
                string zreturn = String.Empty;
                endTime = DateTime.Now;
                userName = String.Empty;
                userNick = String.Empty;

                // SecurityProtocol is process-wide, so the old value is saved and put back in
                // finally, even when the request throws.
                System.Net.SecurityProtocolType oldSpt = System.Net.ServicePointManager.SecurityProtocol;
                try
                {
                    IDictionary<string, string> props = new Dictionary<string, string>();
                    props.Add("grant_type", "refresh_token");
                    props.Add("client_id", IxvonexAppInfo.GetAliAppKey(shop));
                    props.Add("client_secret",IxvonexAppInfo.GetAliSeckey(shop));
                    props.Add("refresh_token", refreshToken);

                    // 设置安全协议，必须的哦
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls;


                    // The refresh goes to a relay handler as a GET, with the app key from props
                    // and the refresh token in the query string.
                    string currUrl = "https://token-relay.example/Handlers/DefaultIxvonexClientHandler.ashx?method=RefreshAliToken&RenrafenAppKey=" + props["client_id"] +
                        "&renrafenPassword=YOUR_CLIENT_PASSWORD" +
                    "&refresh_token=" + refreshToken;

                    System.Net.WebClient wc = new System.Net.WebClient();
                    byte[] responseArray = wc.DownloadData(currUrl);

                    string jsonData = System.Text.Encoding.ASCII.GetString(responseArray);
                    // Any response that contains the text "error" anywhere, or is empty, counts as
                    // a failed refresh.
                    if (String.IsNullOrEmpty(jsonData) || jsonData.IndexOf("error") >= 0)
                        return String.Empty;

                    // A field missing from the JSON gives a null JValue, and reading its Value
                    // throws; that lands in the catch below and is treated as a failed refresh.
                    Newtonsoft.Json.Linq.JObject jArray = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(jsonData);
                    Newtonsoft.Json.Linq.JValue jValue = (Newtonsoft.Json.Linq.JValue)jArray["memberId"];
                    userName = Renrafen.CommonUtil.DataConvert.ToString(jValue.Value);

                    jValue = (Newtonsoft.Json.Linq.JValue)jArray["access_token"];

                    zreturn = Renrafen.CommonUtil.DataConvert.ToString(jValue.Value);
                    jValue = (Newtonsoft.Json.Linq.JValue)jArray["resource_owner"];
                    userNick = Renrafen.CommonUtil.DataConvert.ToString(jValue.Value);

                    jValue = (Newtonsoft.Json.Linq.JValue)jArray["expires_in"];
                    double expiresIn = Renrafen.CommonUtil.DataConvert.ToDouble(jValue.Value);

                    // expires_in is in seconds: for example, 36000 yields an end time ten hours
                    // from now.
                    endTime = DateTime.Now.AddSeconds(expiresIn);
                }
                catch (Exception ex)
                {
                    // Errors are logged and turned into an empty token, which NeedReGetAuthCode
                    // handles like a refused refresh.
                    Renrafen.CommonUtil.Log.WriteLog("通过阿里巴巴刷新授权码获取token时出错", ex);
                    zreturn = "";
                }
                finally
                {
                    System.Net.ServicePointManager.SecurityProtocol = oldSpt;
                }

                return zreturn;
            }
        }

        /// <summary>
        /// 获取阿里巴巴的session
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        internal static string GetIxvonexSession(Sys_shop shop)
        {

            
            // Any shop whose Sysid is not 7 is rejected before anything else runs.
            if (shop.Sysid != 7) throw new Exception("必须是阿里巴巴网店，才能使用阿里巴巴接口");

            int shopId = shop.Id;

            // NeedReGetAuthCode may refresh and save the shop as a side effect; the cache is used
            // only when it returns false.
            bool needReGetToken = NeedReGetAuthCode(shop);
            if (!needReGetToken && _dicIxvonexSession != null && _dicIxvonexSession.ContainsKey(shopId))
            {
                return _dicIxvonexSession[shopId];
            }

            string token = shop.Authcode;
            // This path is also reached when reauthorization was flagged but Authcode is still
            // set, for example when only the refresh token has expired; a stored token that still
            // passes the live check is then cached and used.
            if (!String.IsNullOrEmpty(token))
            {
                lock (_lockObj)
                {
                    int err = 0;
                    string zToken = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(token);
                    bool isRight = AuthCodeIsRight(zToken, out err,shop);
                    if (isRight)
                    {
                        _dicIxvonexSession[shopId] = zToken;
                        // A token that passes the check is cached before the base data download
                        // starts for the shop.
                        IxvonexBaseDataService.Singleton().DownloadBaseData(shop);
                        return zToken;
                    }
                }
            }

            // Neither cache nor stored token worked, so the polling timer is made to exist and the
            // caller blocks until the interactive authorization ends.
            InitialSafe();            

            return GetToken(shop);
        }

        /// <summary>
        /// 使用进度条控件调用订单下载时要处理的函数，
        /// </summary>
        /// <param name="parms">第一个参数为当前线程要处理的shopId</param>
        /// <returns></returns>
        private static object WaitAuthCodeGetFinish(params object[] parms)
        {
            // Adapts the ExcuteDelegate signature: it uses the first argument as the shop id, or
            // else the pending session's shop, or else 0, which returns immediately.
            if (parms != null && parms.Length > 0)
            {
                WaitAuthCodeGetFinish(Renrafen.CommonUtil.DataConvert.ToInt(parms[0]));
            }
            else
            {
                if (_currentGetSession != null && _currentGetSession.Shop.Id > 0)
                {
                    WaitAuthCodeGetFinish(_currentGetSession.Shop.Id);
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
            if (shopId <= 0) return;

            // Polls once per second until timer_Tick or SetGetAuthCodeRs clears InExc; if no
            // session is pending, it does not wait at all.
            while (_currentGetSession != null && _currentGetSession.InExc)
            {
                System.Threading.Thread.Sleep(1000);
            }


            // Every path resets _currentGetSession to null so that the next GetToken can start a
            // new one. It throws only when the finished session belongs to this shop and carries
            // an error.
            if (_currentGetSession != null && shopId == _currentGetSession.Shop.Id)
            {

                //如果处理完以后有错误信息，则抛出异常
                if (_currentGetSession != null && !String.IsNullOrEmpty(_currentGetSession.Error))
                {
                    string error = _currentGetSession.Error;
                    _currentGetSession = null;
                    throw new Exception("阿里巴巴接口授权失败，" + error);
                }

                _currentGetSession = null;
            }
            else
            {
                _currentGetSession = null;
            }
        }

        /// <summary>
        /// 等待获取认证码
        /// 该函数主要是当token为空时第一次启动获取认证码而调用的
        /// 过期以后，会通过此函数调用ReGetAuthCode函数
        /// </summary>
        private static string GetToken(Sys_shop shop)
        {
            // Holds the id of a session already pending for some shop, or 0 when this call creates
            // a new one.
            int currGetTokenShopId = 0;
            if (_currentGetSession == null)
            {
                // InExc true with HasSart false is the state timer_Tick looks for; any cached
                // token for the shop is dropped so a stale value cannot be returned after the
                // wait.
                _currentGetSession = new CurrentGetSession()
                {
                    Shop = shop,
                    HasSart = false,
                    Error = String.Empty,
                    InExc = true  //标识正在进行获取处理
                };

                if (_dicIxvonexSession != null && _dicIxvonexSession.ContainsKey(shop.Id))
                {
                    _dicIxvonexSession.Remove(shop.Id);
                }
            }
            else if (_currentGetSession.Shop != null)
            {
                currGetTokenShopId = _currentGetSession.Shop.Id;
            }

            // On the UI thread the wait runs through ExcuteUseProgessBar with a progress display;
            // on any other thread it blocks the caller directly.
            if (!InvokeLabel.InvokeRequired)
            {
                object[] parms = new object[] { shop.Id };
                ExcuteUseProgessBar.Excute("阿里巴巴接口授权", new ExcuteDelegate(WaitAuthCodeGetFinish), parms);
            }
            else
            {
                WaitAuthCodeGetFinish(shop.Id);
            }

            //如果处理过程中换了网店，继续重新尝试获取，一般不会出现这种情况，不过为了保险还是处理一下
            if (currGetTokenShopId > 0 && shop.Id != currGetTokenShopId)
            {
                //重新获取
                return GetToken(shop);
            }


            // Success leaves the token in the cache; if reauthorization finished without a
            // validated token, the result is an empty string rather than an exception.
            if (_dicIxvonexSession.ContainsKey(shop.Id))
            {
                return _dicIxvonexSession[shop.Id];
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 当前正在获取网店对象，在timer处理过程中启动获取授权码动作
        /// </summary>
        private class CurrentGetSession
        {            
            /// <summary>
            /// 正在获取授权的网店
            /// </summary>
            public Sys_shop Shop { get; set; }

            /// <summary>
            /// 是否正在处理请求中
            /// </summary>
            public bool InExc { get; set; }

            /// <summary>
            /// 标识是否已经开始获取
            /// </summary>
            public bool HasSart { get; set; }


            /// <summary>
            /// 获取授权码时产生的错误信息
            /// </summary>
            public string Error { get; set; }


        }




        /// <summary>
        /// 定时器处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void timer_Tick(object sender, EventArgs e)
        {
            // HasSart is set before the call, so the 200 ms ticks cannot start a second
            // reauthorization for the same pending session.
            if (_currentGetSession != null && _currentGetSession.Shop != null && !_currentGetSession.HasSart)
            {
                _currentGetSession.HasSart = true;
                Sys_shop shop = _currentGetSession.Shop;
                try
                {
                    ReGetAuthCode(shop);                    
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("启动阿里巴巴接口授权失败", ex);

                    // Without clearing InExc here, a thrown error would leave
                    // WaitAuthCodeGetFinish polling forever.
                    _currentGetSession.InExc = false;
                    _currentGetSession.Error = ex.Message;
                }
            }
        }



        /// <summary>
        /// 判断授权码是否正确
        /// </summary>
        /// <param name="authCode"></param>
        internal static bool AuthCodeIsRight(string authCode,out int errCode,Sys_shop shop)
        {
            // Validates a token by running a real seller order list query for the last day (page
            // size 50) with it. An error result, an empty Responses list or a status code other
            // than "200" all give false. Any exception is logged and also gives false.
            errCode =0;
            bool zreturn = false;

            try
            {
                DefaultIxvonexClient c = new DefaultIxvonexClient(IxvonexAppInfo.RequestUrl,
                    IxvonexAppInfo.GetAliAppKey(shop), IxvonexAppInfo.GetAliSeckey(shop), "YOUR_CLIENT_PASSWORD");

                GetSellerOrderListRequest request = new GetSellerOrderListRequest();
                request.PageSize = 50;
                request.CreateStartTime = DateTime.Now.AddDays(-1);
                request.CreateEndTime = DateTime.Now;

                
                GetSellerOrderListResponse o = c.Execute(request, authCode);
                if (o.IsError)
                {
                    // errCode carries the server status code, or 101 when the error response has
                    // no status.
                    if (o.Status != null) errCode = Renrafen.CommonUtil.DataConvert.ToInt(o.Status.Code);
                    else errCode = 101;

                    Renrafen.CommonUtil.Log.WriteLog("校验阿里巴巴授权码失败，" + o.Body);
                    return false;
                }

                if (o.Responses == null || o.Responses.Count <= 0)
                {
                    errCode = Renrafen.CommonUtil.DataConvert.ToInt(o.Status.Code);
                    Renrafen.CommonUtil.Log.WriteLog("校验阿里巴巴授权码失败，" + o.Body);
                    return false;
                }
                zreturn = false;
                if (o.Status == null || o.Status.Code != "200")
                {
                    Renrafen.CommonUtil.Log.WriteLog("校验阿里巴巴授权码失败，" + o.Body);
                    return false;
                }

                zreturn = true;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }


            return zreturn;
        }


        /// <summary>
        /// 由于阿里巴巴的认证码为永久认证码，所以授权码过期以后需要重新get认证码
        /// 此函数弹出网页，待授权结束后重新取认证码
        /// </summary>
        /// <param name="shop"></param>
        private static void ReGetAuthCode(Sys_shop shop)
        {
            // Clears the in-memory Authcode and hands the shop to the presenter's EditShop, whose
            // boolean result decides whether a new code is looked for.
            IShopIxvonexPresenter shopIxvonexPresenter = ObjectGetter.GetPresenter<IShopIxvonexPresenter>();

            shop.Authcode = "";
            
            
            //这儿可能拿不到json转换过的对象，需要重新获取
            bool isSuccess = shopIxvonexPresenter.EditShop(shop);

            if (isSuccess)
            {
                //需要重新查询以获取授权码
                int shopId = shop.Id;
                // The shop is reloaded by id, because the new authorization code is read from the
                // stored shop, not from the object that was passed in.
                shop = ShopData.GetShopById(shopId);

                if (shop == null)
                {
                    SetGetAuthCodeRs(shopId, "网店不存在");
                    return;
                }
                //如果为网店为空，说明授权码没有获取成功
                string authCode = shop.Authcode;
                if (!String.IsNullOrEmpty(authCode))
                {
                    lock (_lockObj)
                    {
                        string zAuthCode = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(authCode);
                        int err = 0;
                        bool isRight = AuthCodeIsRight(zAuthCode, out err,shop);
                        if (isRight)
                        {
                            _dicIxvonexSession[shop.Id] = zAuthCode;
                            IxvonexBaseDataService.Singleton().DownloadBaseData(shop);
                        }
                    }
                }

                // Reports success even when validation failed above, in which case nothing was
                // cached and GetToken returns an empty string.
                SetGetAuthCodeRs(shop.Id, "");
            }
            else
            {
                SetGetAuthCodeRs(shop.Id, "授权码不正确");
            }
        }


        private static void SetGetAuthCodeRs(int shopId, string error)
        {
            // Only the pending session for the same shop is updated; clearing InExc releases the
            // waiter, and a non-empty error makes it throw.
            if (_currentGetSession != null && _currentGetSession.Shop != null && shopId == _currentGetSession.Shop.Id)
            {
                _currentGetSession.Error = error;
                _currentGetSession.InExc = false;
            }
        }
    }
}
