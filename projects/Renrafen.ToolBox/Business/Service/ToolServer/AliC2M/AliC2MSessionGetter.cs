/*
 * Supplies a per-shop session string for ALIC2M shops and caches it in a static dictionary keyed
 * by shop Id. GetIxvonexSession first lets NeedReGetAuthCode renew an expired access code through
 * the refresh request. It then returns the cached value, or validates the shop's decrypted
 * Authcode with a test list call. When neither works, it records a CurrentGetSession, makes sure a
 * 200 ms UI timer runs, and blocks until timer_Tick has run ReGetAuthCode, which shows the shop
 * edit dialog and reports back through SetGetAuthCodeRs. Only one interactive authorization is
 * tracked at a time, so a second shop waits for the first to finish before starting its own.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using static Renrafen.ToolBox.Tool.ToolServer;
using  Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.CommonUtil;
using System.Net;
using Ixvonex.Api;
using Newtonsoft.Json;
using  Renrafen.ToolBox.Business.Service.ToolServer.Ixvonex;
using Newtonsoft.Json.Linq;

namespace Renrafen.ToolBox.Business.Service.ToolServer.AliC2M
{
    /// <summary>
    /// 阿里数字安全授权接口，sessionKey获取类
    /// </summary>
    static class AliC2MSessionGetter
    {
        /// <summary>
        /// Set once Initial has created the timer, so later InitialSafe calls do not attach a
        /// second Tick handler.
        /// </summary>
        static bool _isInitialed = false;
        /// <summary>
        /// Decrypted auth codes by shop Id. An entry is added only after a successful
        /// AuthCodeIsRight check, and is removed after a token refresh or when a new interactive
        /// authorization starts.
        /// </summary>
        static Dictionary<int, string> _dicIxvonexSession = null;
        /// <summary>
        /// Created on the UI thread and never stopped; once created it checks for a pending
        /// authorization every 200 ms.
        /// </summary>
        static Timer _timer = null;
        static DateTime _lastResreshTime = DateTime.Now;

        /// <summary>
        /// 当前授权的session
        /// </summary>
        static CurrentGetSession _currentGetSession = null;
        /// <summary>
        /// Used by NeedReGetAuthCode to save refreshed token fields, or to save them cleared.
        /// </summary>
        static IShopDataDao _shopDataDao = null;
        /// <summary>
        /// Serializes the refresh-token request and the decrypt-validate-cache steps that write to
        /// the session dictionary.
        /// </summary>
        static object _lockObj = new object();

        /// <summary>
        /// The timer is not created here. InitialSafe creates it later so that it belongs to the UI
        /// thread.
        /// </summary>
        static AliC2MSessionGetter()
        {
            _dicIxvonexSession = new Dictionary<int, string>();
            _lastResreshTime = DateTime.Now;
            _isInitialed = false;
            _currentGetSession = null;
            _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();

        }
        static void Initial()
        {
            if (_isInitialed) return;
            _timer = new Timer();
            _timer.Interval = 200;
            _timer.Tick += new EventHandler(timer_Tick);
            _timer.Enabled = true;
            _isInitialed = true;

        }
        /// <summary>
        /// 删除缓存
        /// </summary>
        /// <param name="shopId"></param>
        public static void RemoveFromCache(int shopId)
        {
            // Absent keys are ignored.
            if (_dicIxvonexSession.ContainsKey(shopId))
            {
                _dicIxvonexSession.Remove(shopId);
            }
        }

        static void InitialSafe()
        {
            // A Windows Forms timer raises Tick on the thread that created it, so creation is
            // marshalled to InvokeLabel's thread when this is called from a worker thread.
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

        delegate void InitialDelegate();

        /// <summary>
        /// Returns true when the user must authorize again. While R2_expires_in is in the future
        /// nothing is done. Once it has passed, the encrypted Password is used as a refresh token
        /// that is valid until W2_expires_in. Example: R2 expired an hour ago, W2 is next week and
        /// Password decrypts to a non-empty token, so a refresh is tried. Success saves the new
        /// code and returns false; failure wipes all four fields and returns true.
        /// </summary>
        static bool NeedReGetAuthCode(Sys_shop shop)
        {
            if (shop == null) return false;
            var authCode = shop.Authcode;
            if (string.IsNullOrEmpty(authCode))
            {
                return true;

            }
            var rTime = shop.R2_expires_in;
            //访问token已经过期，尝试使用刷新token重新获取
            if (DateTime.Now >= rTime)
            {
              var refreshToken=   shop.Password;
              if (string.IsNullOrEmpty(refreshToken))
              {
                  return true;
              }
              // The stored token is encrypted. An empty result after decryption is treated the
              // same as having no token.
              refreshToken = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(refreshToken);
                //空的刷新令牌
              if (string.IsNullOrEmpty(refreshToken))
              {
                  return true;
              }
              var wTime = shop.W2_expires_in;
              if (DateTime.Now >= wTime)
              {
                  return true;
              }

               var uname = string.Empty;
               var uNick = string.Empty;
               var expirTime = DateTime.Now;
               
                //刷新token能用，重新获取访问token
               authCode = GetTokenFromRefreshToken(refreshToken,shop, out expirTime,out uname,out uNick);
               
                //如果没有获取到，将授权码、刷新token，更新时间给清空
               if (string.IsNullOrEmpty(authCode))
               {
                   // With an empty Authcode, the next check returns true at once instead of trying
                   // another refresh.
                   shop.Authcode = string.Empty;
                   shop.R2_expires_in = DateTime.Now;
                   shop.Password = string.Empty;
                   shop.W2_expires_in = DateTime.Now;
                   _shopDataDao.InsertOrUpdateShop(shop);
                   //需要重新授权
                   return true;
               }
               else
               {
                   //获取到了，更新网店，不用重新授权
                   shop.Authcode = Renrafen.CommonUtil.RijndaelCrypt.EncryptTo(authCode);
                   // The new code is stored encrypted, matching the decryption in
                   // GetIxvonexSession.
                   shop.R2_expires_in = expirTime;
                   shop.Username = uname;
                   shop.Sszgusername = uNick;
                   _shopDataDao.InsertOrUpdateShop(shop);
                   // Removing the cached entry makes GetIxvonexSession validate shop.Authcode,
                   // which now holds the new code, and cache it again.
                   RemoveFromCache(shop.Id);
                   //不用重新授权
                   return false;
               }
              
               
             
            }
            return false;
        }
        /// <summary>
        /// 通过刷新token获取，授权访问令牌
        /// </summary>
        /// <param name="refreshToken"></param>
        /// <param name="shop"></param>
        /// <returns></returns>

        static string GetTokenFromRefreshToken(string refreshToken,Sys_shop shop,out DateTime endTime,out string userName,out string userNick)
        {
            // Holding the lock keeps refresh calls one at a time, so the process-wide
            // SecurityProtocol change below never overlaps another refresh.
            lock (_lockObj)
            {
                var rs = string.Empty;
                endTime = DateTime.Now;
                userName = string.Empty;
                userNick = string.Empty;
                //保留原有值
                var oldType = ServicePointManager.SecurityProtocol;
                try
                {
                    IDictionary<string, string> p = new Dictionary<string, string>();
               
                    p["grant_type"] = "refresh_token";
                    p["client_id"] =Renrafen.ToolBox.Service.Cache.IxvonexAppInfo.GetAliAppKey(shop);
                    p["client_secret"] = Renrafen.ToolBox.Service.Cache.IxvonexAppInfo.GetAliSeckey(shop);
                    p["refresh_token"] = refreshToken;

                    // TLS 1.0 is added to the current protocols for this request only. The finally
                    // block restores the saved value, including after the early return.
                    ServicePointManager.SecurityProtocol = oldType | SecurityProtocolType.Tls;
                    // The app key, service password and refresh token are sent as escaped
                    // query-string values of a GET request.
                    string postUrl = "https://auth.example/Handlers/DefaultAliC2MClientHandler.ashx?method=RefreshAliToken&RenrafenAppKey=" + Uri.EscapeDataString(p["client_id"] ?? string.Empty) + "&renrafenPassword=" + Uri.EscapeDataString(DefaultIxvonexClientFactory.ServicePassword) + "&refresh_token=" + Uri.EscapeDataString(refreshToken);
                  
                    WebClient c = new WebClient();
                    byte[] rBytes = c.DownloadData(postUrl);
                    string rStr = System.Text.Encoding.ASCII.GetString(rBytes);
                    // An empty body, or a body that contains "error" anywhere, counts as failure
                    // without logging.
                    if (string.IsNullOrEmpty(rStr) || rStr.IndexOf("error")>=0)
                    {
                        return string.Empty;
                        
                    }
                    // If a field is missing, the cast or .Value access throws; that is caught
                    // below and gives an empty result.
                    JObject rjObj = (JObject)JsonConvert.DeserializeObject(rStr);
                    JValue jv = (JValue)rjObj["memberId"];
                    userName = DataConvert.ToString(jv.Value);
                    jv = (JValue)rjObj["access_token"];
                    rs = DataConvert.ToString(jv.Value);
                    jv = (JValue)rjObj["resource_owner"];
                    userNick = DataConvert.ToString(jv.Value);
                    jv = (JValue)rjObj["expires_in"];
                    // expires_in is in seconds from now; for example, 7200 gives an expiry two
                    // hours after this call.
                    endTime = DateTime.Now.AddSeconds(DataConvert.ToDouble(jv.Value));


 

                }
                catch(Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("通过阿里淘工厂刷新授权码获取token时出错", ex);
                    rs = string.Empty;
                }
                finally
                {
                    //还原原来值
                    ServicePointManager.SecurityProtocol = oldType;
                }
                return rs;
            }

        }

        /// <summary>
        /// 获取销项Session,加了锁，只有一个有效token
        /// </summary>

        /// <returns></returns>
        internal static string GetIxvonexSession(Sys_shop shop)
        {
            // Only ALIC2M shops are served; any other system type throws.
            if (shop.Sysid != (int)ESysConstant.ALIC2M)
            {
                throw new Exception("必须是阿里淘工厂网店，才能使用阿里淘工厂接口");
            }
            var sellId = shop.Id;
            //需要重新获取授权码
            var reget = NeedReGetAuthCode(shop);

            // The cache is used only when NeedReGetAuthCode flagged nothing. A flagged shop that
            // still has a stored Authcode gets it validated again below.
            if (!reget && _dicIxvonexSession != null && _dicIxvonexSession.ContainsKey(sellId))
            {
                //直接取前面缓存的session
                return _dicIxvonexSession[sellId];
            }
            //尝试重新从店铺的授权码地方取
            var authCode = shop.Authcode;
            if (!string.IsNullOrEmpty(authCode))
            {
                // Validation and caching run under the same lock as token refresh, so a code is
                // checked and stored as one step.
                lock (_lockObj)
                {
                    var errCode = 0;
                    //尝试使用网店的授权码
                    authCode = RijndaelCrypt.DecryptTo(authCode);
                    bool ok = AuthCodeIsRight(authCode, out errCode, shop);
                    if (ok)
                    {
                        //试用授权码设置session
                        _dicIxvonexSession[sellId] = authCode;
                        //设置好了session才能调用基础数据
                        IxvonexBaseDataService.Singleton().DownloadBaseData(shop);
                        return authCode;
                    }

                }

            }

            //需要重新授权
            InitialSafe();
            // InitialSafe makes sure the polling timer exists before GetToken registers the
            // pending authorization that the timer picks up.
            return GetToken(shop);

        }

        /// <summary>
        /// Matches ExcuteDelegate for the progress-bar runner. The shop id comes from the first
        /// argument, otherwise from the pending authorization, otherwise it is 0, which returns at
        /// once. Always returns null.
        /// </summary>
        static object WaitAuthCodeGetFinish(params object[] parms)
        {

            if (parms != null && parms.Length > 0)
            {
                WaitAuthCodeGetFinish(DataConvert.ToInt(parms[0]));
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

        /// <summary>
        /// 等待授权码获取完成
        /// </summary>
        /// <param name="shopId"></param>
        static void WaitAuthCodeGetFinish(int shopId)
        {

            if (shopId <= 0)
            {
                return;
            }

            // Polls once a second until SetGetAuthCodeRs or the timer's catch block clears InExc;
            // with no pending authorization it does not wait.
            while (_currentGetSession != null && _currentGetSession.InExc)
            {
                System.Threading.Thread.Sleep(1000);
            }
            //判断授权是否成功
            if (_currentGetSession != null && _currentGetSession.Shop != null && shopId == _currentGetSession.Shop.Id)
            {
                if (_currentGetSession != null && !string.IsNullOrEmpty(_currentGetSession.Error))
                {
                    var err = _currentGetSession.Error;
                    _currentGetSession = null;
                    throw new Exception("阿里淘工厂接口授权失败，" + err);
                }
                //释放
                _currentGetSession = null;
            }
            else
            {
                _currentGetSession = null;
            }
        }

        /// <summary>
        /// Starts or joins the single pending authorization, then returns the cached code or an
        /// empty string. Example: shop 5 is being authorized when shop 9 calls. lastSellId is 5 and
        /// the call waits. When shop 5 finishes, the other-shop branch in WaitAuthCodeGetFinish
        /// clears the record, and the recursive call registers shop 9.
        /// </summary>
        static string GetToken(Sys_shop shop)
        {
            int lastSellId = 0;
            if (_currentGetSession == null)
            {
                // HasSart false lets the next Tick open the dialog; InExc true keeps waiters
                // looping until a result is set.
                _currentGetSession = new CurrentGetSession
                         {
                             Shop = shop,
                             HasSart = false,
                             Error = string.Empty,
                             InExc = true
                         };
                //删除旧的缓存
                if (_dicIxvonexSession != null && _dicIxvonexSession.ContainsKey(shop.Id))
                {
                    _dicIxvonexSession.Remove(shop.Id);
                }
            }
            else if (_currentGetSession.Shop != null)
            {
                lastSellId = _currentGetSession.Shop.Id;
            }

            //等待授权码获取完成
            if (!InvokeLabel.InvokeRequired)
            {

                // On the UI thread the wait goes through ExcuteUseProgessBar.Excute with the shop
                // id as its argument; on other threads the caller blocks in the loop directly.
                Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute("阿里淘工厂接口授权", new ExcuteDelegate(WaitAuthCodeGetFinish), new object[] { shop.Id });
            }
            else
            {
                WaitAuthCodeGetFinish(shop.Id);
            }
            if ((lastSellId > 0) && (shop.Id != lastSellId))
            {
                //由于授权时间较长，前面已经取消了授权操作，需要结合再次读取Authcode取值做判断
                //由于授权时间较长，需要检查授权码是否已经获取过了
                return GetToken(shop);
            }

            // An entry exists only if ReGetAuthCode validated the new code. A code that failed
            // validation therefore ends in an empty string rather than an exception.
            if (_dicIxvonexSession.ContainsKey(shop.Id))
            {
                return _dicIxvonexSession[shop.Id];
            }
            else
            {
                return string.Empty;
            }

        }

        /// <summary>
        /// Runs on the UI thread every 200 ms. HasSart makes each pending authorization open the
        /// dialog only once. An exception is turned into an Error, so the waiting caller throws
        /// instead of looping.
        /// </summary>
        static void timer_Tick(object sender, EventArgs e)
        {
            if (_currentGetSession != null && _currentGetSession.Shop != null && !_currentGetSession.HasSart)
            {
                _currentGetSession.HasSart = true;
                Sys_shop shop =_currentGetSession.Shop;
                try
                {

                    //启动阿里淘工厂授权
                    ReGetAuthCode(shop);


                }
                catch (Exception ex)
                {
                    Log.WriteLog("启动阿里淘工厂接口授权失败", ex);
                    _currentGetSession.InExc = false;
                    _currentGetSession.Error = ex.Message;
                }

               

            }
        }


        /// <summary>
        /// 检验授权码是否正确
        /// </summary>
        /// <param name="authCode"></param>

        /// <returns></returns>
        internal static bool AuthCodeIsRight(string authCode, out int errCode,Sys_shop shop)
        {
            errCode = 0;
            bool rs = false;
            // Checks a code by requesting page 1 of the seller list with it; only a status code of
            // "200" counts as valid. Any other status is logged with the body and parsed into
            // errCode. Any exception is logged and leaves the result false.
            try
            {
                //访问参数
                DefaultIxvonexClient serviceClient = new DefaultIxvonexClient(IxvonexAppInfo.C2MRequestUrl,IxvonexAppInfo.GetAliAppKey( shop), IxvonexAppInfo.GetAliSeckey(shop),DefaultIxvonexClientFactory.ServicePassword);

                global::Ixvonex.Api.Request.ixvonexAscpTradeSellerViewGetListRequest request=new global::Ixvonex.Api.Request.ixvonexAscpTradeSellerViewGetListRequest();
                //第几页(默认第1页)
                request.Page=1;
                //（默认20，最大20）
                request.PageSize=20;

                global::Ixvonex.Api.Response.ixvonexAscpTradeSellerViewGetListResponse response=serviceClient.Execute(request, authCode);

                if (response != null && response.Status!=null)
                {
                    if (response.Status.Code=="200")
                    {
                        return true;
                    }
                }

                errCode = DataConvert.ToInt(response.Status.Code);

                Renrafen.CommonUtil.Log.WriteLog("校验阿里淘工厂授权码失败，" + response.Body);
               
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return rs;


        }
        /// <summary>
        /// 重新获取新的授权码
        /// </summary>
        static void ReGetAuthCode(Sys_shop shop)
        { 
            //弹出对话框，使用网页填写
            IShopAliC2MPresenter shopC2MPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IShopAliC2MPresenter>();
            // The in-memory code is blanked before the dialog opens, and the dialog's result
            // decides whether this counts as success.
            shop.Authcode = string.Empty;
            var iopk = shopC2MPresenter.EditShop(shop);
            if (iopk)
            {
                var shopId = shop.Id;
                // Reloading picks up the Authcode the dialog saved; a null result means the shop
                // was removed in the meantime.
                shop = ShopData.GetShopById(shop.Id);
                if (shop == null)
                {
                    //原店铺已被删除，返回错误
                    SetGetAuthCodeRs(shopId, "网店不存在");
                    return;
                }
                //校验授权码
                var authCode = shop.Authcode;
                if (!string.IsNullOrEmpty(authCode))
                {
                    lock (_lockObj)
                    {
                        //尝试使用网店的授权码
                        authCode = RijndaelCrypt.DecryptTo(authCode);
                        var errCode = 0;
                        bool ok = AuthCodeIsRight(authCode, out errCode,shop);
                        if (ok)
                        {
                            //试用授权码设置session
                            _dicIxvonexSession[shop.Id] = authCode;
                            //设置好了session才能调用基础数据
                            IxvonexBaseDataService.Singleton().DownloadBaseData(shop);

                        }

                    }

                }
                // The error is left empty even if validation failed, so the waiter returns
                // normally and GetToken finds no cache entry.
                SetGetAuthCodeRs(shop.Id, string.Empty);
            }
            else
            {
                //获取授权码失败
                SetGetAuthCodeRs(shop.Id, "授权码不正确");
            }

        }
        /// <summary>
        /// Ignored unless shopId matches the pending authorization, so a late result for another
        /// shop cannot end the current wait.
        /// </summary>
        static void SetGetAuthCodeRs(int shopId, string error)
        {
            if (_currentGetSession != null && _currentGetSession.Shop != null && shopId == _currentGetSession.Shop.Id)
            {
                _currentGetSession.Error = error;
                _currentGetSession.InExc = false;
            }
        }

 
    

        #region 当前授权session获取情况
        /// <summary>
        /// The single pending interactive authorization shared by GetToken, timer_Tick and the wait
        /// loop.
        /// </summary>
        class CurrentGetSession
        {

            public Sys_shop Shop { get; set; }
            /// <summary>
            /// True from creation until a result or an error is recorded; the wait loop polls it.
            /// </summary>
            public bool InExc { get; set; }
            /// <summary>
            /// 是否已经启动授权
            /// </summary>
            public bool HasSart { get; set; }
            /// <summary>
            /// 授权时的错误内容，如果为空，则不错误，否则就是出现错误
            /// </summary>
            public string Error { get; set; }

        }
        #endregion
    }
}
