/*
 * Builds, caches and renews per-shop TopContext objects (app key, session key, user id and nick)
 * that other code uses to call Taobao/Tmall and Alibaba APIs. For Taobao (Sysid 1) and Tmall
 * (Sysid 11) shops, GetTopContext tries several sources in turn: the in-memory cache, the stored
 * encrypted auth code checked remotely by IsValid, a token fetched from a remote handler with a
 * signed form post, and finally the shop presenter's EditShop. A second, interactive path links
 * GetContext, a one-second WinForms timer and the shared CurrentGetContext: GetContext registers a
 * request, timer_Tick opens a browser dialog on the UI thread, SetGetAuthCodeRs marks the result,
 * and WaitAuthCodeGetFinish polls until then. Alibaba shops (Sysid 7) use a separate overload that
 * renews access tokens from a stored refresh token. Renewed codes are written back through the
 * shop DAOs.
 */
namespace Renrafen.ToolBox.Service.ToolServer.Taobao {
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Business.Service.ToolServer;
    using Renrafen.ToolBox.Business.Service.ToolServer.Taobao;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Engine;
    using Renrafen.ToolBox.IDao;
    using Renrafen.ToolBox.IDao.ToolServer;
    using Renrafen.ToolBox.IPresenter;
    using Renrafen.ToolBox.Service.Cache;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    internal static class TopContexGetter
    {
        /// <summary>
        /// Set once the polling timer exists; Initial tests it both before and inside the lock, so
        /// the timer is created at most once.
        /// </summary>
        private static bool _isInitialed = false;

        /// <summary>
        /// Contexts keyed by Sys_shop.Id. Both GetTopContext overloads and AfterGetAuthCode fill
        /// it. InitDicContext removes entries, and so does GetContext when it starts a new
        /// interactive request for a shop.
        /// </summary>
        private static Dictionary<int, TopContext> _dicContext;

        /// <summary>
        /// Forms timer, so Tick is raised on the thread whose message loop owns it; each tick runs
        /// timer_Tick.
        /// </summary>
        private static System.Windows.Forms.Timer _timer = null;

        /// <summary>
        /// The single interactive authorization in progress; null means none. GetContext sets it,
        /// timer_Tick starts it, SetGetAuthCodeRs completes it and WaitAuthCodeGetFinish clears it.
        /// </summary>
        private static CurrentGetContext _currentGetContext = null;

        /// <summary>
        /// Not readonly because the final fallback in GetTopContext fetches it again when it is
        /// null.
        /// </summary>
        private static IShopSetDao _shopSetDao;
        /// <summary>
        /// Serializes cache writes, remote token calls and changes to the shared request state
        /// across threads.
        /// </summary>
        private static readonly object _lockObj;
        /// <summary>
        /// Used only by the Alibaba refresh path to save refreshed or cleared tokens.
        /// </summary>
        private static readonly IShopDataDao _shopDataDao;

        #region 构造函数
        /// <summary>
        /// Runs before any member is used, so the dictionary, lock and DAOs exist even for the
        /// first call.
        /// </summary>
        static TopContexGetter()
        {
            _lockObj = new object();
            _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();
            _dicContext = new Dictionary<int, TopContext>();
            _isInitialed = false;
            _currentGetContext = null;
            _shopSetDao = Renrafen.ToolBox.Common.ObjectGetter.GetDao<Renrafen.ToolBox.IDao.IShopSetDao>();
        }
        #endregion
        /// <summary>
        /// Forces the next GetTopContext for this shop to rebuild its context instead of returning
        /// the cached one; an unknown key is ignored.
        /// </summary>
        public static void InitDicContext(int key)
        {
            if (_dicContext.ContainsKey(key))
            {
                _dicContext.Remove(key);
            }
        }
        #region 初始化
        private delegate void InitialDelegate();
        /// <summary>
        /// Double-checked creation of the one-second timer. It must run on the UI thread so that
        /// ticks, and the dialog they open, run there.
        /// </summary>
        private static void Initial()
        {
            if (_isInitialed) return;
            lock (_lockObj)
            {
                if (_isInitialed) return;
                _timer = new System.Windows.Forms.Timer();
                _timer.Interval = 1000;
                _timer.Tick += new EventHandler(timer_Tick);
                _timer.Enabled = true;
                _isInitialed = true;
            }
        }
        /// <summary>
        /// When called off the UI thread, marshals Initial through InvokeLabel so the timer is
        /// owned by that label's thread.
        /// </summary>
        private static void InitialSafe()
        {
            if (_isInitialed)
                return;

            if (InvokeLabel.InvokeRequired)
            {
                InitialDelegate initialDelegate = new InitialDelegate(Initial);
                InvokeLabel.Invoke(initialDelegate);
            }
            else
            {
                Initial();
            }
        }
        /// <summary>
        /// 检查授权码是否失效
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="needR2Right"></param>
        /// <param name="needW2Right"></param>
        /// <returns></returns>
        private static bool NeedReGetAuthCode(Sys_shop shop, bool needR2Right, bool needW2Right)
        {
            // A null shop reports no renewal. An empty stored code always needs one.
            if (null == shop) return false;
            string authCode = shop.Authcode;
            if (string.IsNullOrEmpty(authCode))
            {
                return true;
            }
            // Expiries are compared with Taobao server time, not the local clock.
            DateTime now = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
            // The write expiry is checked only when write access is asked for, and the read expiry
            // only when read access is.
            if (needW2Right)
            {
                DateTime w2End = shop.W2_expires_in;
                if (now >= w2End)
                {
                    return true;
                }
            }
            if (needR2Right)
            {
                DateTime r2End = shop.R2_expires_in;
                if (now >= r2End)
                {
                    return true;
                }
            }
            // Tmall runs this check even when needR2Right is false. For example, an R2_expires_in
            // of 1900-01-01 is below the 2000-01-01 threshold, so the method returns true.
            if (shop.Sysid == 11)//天猫特殊处理，天猫没有口令更新时间，有时候需要重新获取一下应用权限
            {
                DateTime r2End = shop.R2_expires_in;

                //2000-1-1是空值,如果返回的时间小于2000,则需要重新获取口令
                if (r2End < new DateTime(2000, 1, 1))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region 获取taobao开发包上下文对象
        /// <summary>
        /// Only Sysid 1 or 11 is accepted; any other value throws. The result is null when every
        /// source fails, so callers must handle null.
        /// </summary>
        internal static TopContext GetTopContext(Sys_shop shop, bool needR2Right, bool needW2Right)
        {
            if (!(shop.Sysid == 1 || shop.Sysid == 11))
            {
                throw new Exception("必须是淘宝/天猫网店，才能使用本接口");
            }

            int shopId = shop.Id;

            bool needReGetAuthCode = NeedReGetAuthCode(shop, needR2Right, needW2Right);

            // A cached context is returned without checking it remotely again, but only while the
            // stored code has not expired.
            if (!needReGetAuthCode && (null != _dicContext && _dicContext.ContainsKey(shopId)))
            {
                return _dicContext[shopId];
            }

            string authCode = shop.Authcode;
            // Stored-code path: the decrypted code is trusted only after IsValid confirms it for
            // this shop's username.
            if (!needReGetAuthCode && (!string.IsNullOrEmpty(authCode)))
            {
                lock (_lockObj)
                {
                    long userId = 0;
                    string authCodeStr = RijndaelCrypt.DecryptTo(authCode);
                    bool str = false;
                    int level1 = 0;
                    bool flag = IsValid(shop.Sysid, authCodeStr, shop.Username, out userId, out str, out level1);
                    if (flag)
                    {
                        // Credit is always updated on the object, but the shop is saved only when
                        // UserId or the Tmall flag changed.
                        bool shouldUpdate = false;
                        if (shop.UserId <= 0 && userId > 0)
                        {
                            shop.UserId = userId;
                            shouldUpdate = true;
                        }
                        // Istmall is only raised from 0 to 1 here, never cleared.
                        if (str && shop.Istmall == 0)
                        {
                            shop.Istmall = str ? 1 : 0;
                            shouldUpdate = true;
                        }
                        shop.Credit = level1;
                        if (shouldUpdate)
                        {
                            shop.Modifydate = System.DateTime.Now;
                            _shopSetDao.InsertOrUpdateShop(shop);
                        }
                        // The session key is the decrypted code, and the app key is the one
                        // GetTBAppKey picks for this shop.
                        TopContext tc = CreateTopContext(TaobaoAppInfo.GetTBAppKey(shop), authCodeStr, string.Empty, userId, shop.Username);
                        if (null == _dicContext) _dicContext = new Dictionary<int, TopContext>();
                        _dicContext[shopId] = tc;
                        return tc;
                    }
                }
            }

            //如果授权码失效，并且sessionkey能用，则重新获取授权码
            if (string.IsNullOrEmpty(shop.Remark) == false)
            {
                // Remote-token path. It runs whenever Remark (sent as seller_nick) is present and
                // the earlier paths did not return, including when the stored code was stale or
                // failed IsValid.
                lock (_lockObj)
                {
                    string renrafenPassword = "YOUR_SIGN_SECRET";

                    // The nick and app key are sent encrypted. The password part changes with the
                    // time of day (see GetSszgpassword).
                    System.Collections.Generic.IDictionary<string, string> dictionary = new Dictionary<string, string>();
                    dictionary.Add("type", "GetToken");
                    dictionary.Add("seller_nick", RijndaelCrypt.EncryptTo(shop.Remark));

                    dictionary.Add("sszgpassword", GetSszgpassword());
                    dictionary.Add("appkey", RijndaelCrypt.EncryptTo(TaobaoAppInfo.GetTBAppKey(shop)));
                    // The signature is the secret, then the key+value pairs sorted by key, then
                    // the secret again. GetStr sorts this same dictionary in place, so sign is
                    // added only after sorting and is not part of what it covers.
                    string sign = renrafenPassword + GetStr(dictionary) + renrafenPassword;

                    dictionary.Add("sign", GetMD5(sign));
                    // DoPost returns an empty string on any failure, and the method then moves on
                    // to the last path.
                    string str = DoPost("http://taobao.vendor.example/Handlers/AddOrUpdateTokenHandler.ashx", dictionary);

                    if (string.IsNullOrEmpty(str) == false)
                    {
                        // The reply is read as a flat JSON object of strings. The token and
                        // seller_nick come back encrypted; time is parsed as a date.
                        var rs = JsonConvert.DeserializeObject<Dictionary<string, string>>(str);
                        if (rs.ContainsKey("token") && (!string.IsNullOrEmpty(rs["token"])))
                        {
                            string token = RijndaelCrypt.DecryptTo(rs["token"]);
                            DateTime time = DataConvert.ToDateTime(rs["time"]);
                            string nick = RijndaelCrypt.DecryptTo(rs["seller_nick"]);

                            long userId = 0;
                            string authCodeStr = token;
                            bool str2 = false;
                            int level1 = 0;

                            // The fetched token must pass the same IsValid check before it is
                            // stored, encrypted, on the shop.
                            if (IsValid(shop.Sysid, authCodeStr, shop.Username, out userId, out str2, out level1))
                            {
                                shop.Authcode = RijndaelCrypt.EncryptTo(authCodeStr);
                                if (!string.IsNullOrEmpty(nick))
                                {
                                    shop.Remark = nick;
                                }
                                // The returned expiry is kept only if it is later than local now;
                                // otherwise the previous R2 value stays.
                                if (time > DateTime.Now)
                                {
                                    shop.R2_expires_in = time;
                                }
                                shop.Modifydate = System.DateTime.Now;
                                _shopSetDao.InsertOrUpdateShop(shop);

                                // Unlike the other paths, this context takes UserId from the shop
                                // record and the nick from Remark, not from IsValid's outputs.
                                TopContext tc = new TopContext();
                                tc.AppKey = TaobaoAppInfo.GetTBAppKey(shop);
                                tc.SessionKey = authCodeStr;
                                tc.Signature = string.Empty;
                                tc.UserId = DataConvert.ToLong(shop.UserId);
                                tc.UserNick = shop.Remark;

                                _dicContext[shopId] = tc;
                                return tc;
                            }
                        }
                    }
                }
            }


            // Last path: the stored code is decrypted and checked again, which covers the case
            // where it was stale and the remote fetch returned nothing.
            lock (_lockObj)
            {
                long userId = 0;
                string authCodeStr = RijndaelCrypt.DecryptTo(authCode);
                bool str = false;
                int level1 = 0;
                if (IsValid(shop.Sysid, authCodeStr, shop.Username, out userId, out str, out level1))
                {
                    TopContext tc = CreateTopContext(TaobaoAppInfo.GetTBAppKey(shop), authCodeStr, string.Empty, userId, shop.Username);
                    if (null == _dicContext) _dicContext = new Dictionary<int, TopContext>();
                    _dicContext[shopId] = tc;
                    return tc;
                }
                else//重新获取授权码
                {
                    // If validation fails, the presenter's EditShop is asked to renew the shop. On
                    // success the shop is reloaded by id, so the newly stored code and user id are
                    // used.
                    IShopTaobaoPresenter presenter = ObjectGetter.GetPresenter<IShopTaobaoPresenter>();
                    bool rs = presenter.EditShop(shop);
                    if (rs)
                    {
                        if (null == _shopSetDao) _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
                        shop = _shopSetDao.GetShopById(shop.Id);
                        authCodeStr = RijndaelCrypt.DecryptTo(shop.Authcode);
                        userId = DataConvert.ToLong(shop.UserId);
                        TopContext tc = CreateTopContext(TaobaoAppInfo.GetTBAppKey(shop), authCodeStr, string.Empty, userId, shop.Username);
                        if (null == _dicContext) _dicContext = new Dictionary<int, TopContext>();
                        _dicContext[shopId] = tc;
                        return tc;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Hashes the string's bytes in the system default encoding and writes them as uppercase
        /// hex without dashes, so 16 bytes become 32 characters.
        /// </summary>
        public static string GetMD5(string ConvertString)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            string t2 = BitConverter.ToString(md5.ComputeHash(Encoding.Default.GetBytes(ConvertString)));
            t2 = t2.Replace("-", "");
            return t2;
        }

        /// <summary>
        /// Concatenates key then value for each pair in ascending key order, skipping pairs with an
        /// empty key or value. For example {b:"2", a:"1", c:""} gives "a1b2". The caller's
        /// dictionary is reordered as a side effect.
        /// </summary>
        private static string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            parameters = SortDictionary_Asc(parameters);
            foreach (KeyValuePair<string, string> item in parameters)
            {
                string key = item.Key;
                string value = item.Value;
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    query.Append(key + value);
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// Sorts a copy with string.CompareTo, then clears the caller's dictionary and adds the
        /// entries back in sorted order. The returned object is the same instance that was passed
        /// in.
        /// </summary>
        private static IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            List<KeyValuePair<string, string>> myList = new List<KeyValuePair<string, string>>(dic);
            myList.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                return s1.Key.CompareTo(s2.Key);
            });

            dic.Clear();

            foreach (KeyValuePair<string, string> kv in myList)
            {
                dic.Add(kv.Key, kv.Value);
            }

            return dic;
        }

        /// <summary>
        /// Sends the pairs as a UTF-8 form body and decodes the reply with the response's charset,
        /// or UTF-8 when none is given. Any exception, including HTTP errors, becomes an empty
        /// string, which callers treat as failure.
        /// </summary>
        public static string DoPost(string url, IDictionary<string, string> parameters)
        {
            try
            {
                HttpWebRequest req = GetWebRequest(url, "POST");

                byte[] postData = null;
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";

                // BuildQuery writes names and values exactly as they are, so the caller supplies
                // them in their final form.
                string query = BuildQuery(parameters);
                postData = Encoding.UTF8.GetBytes(query);
                Stream reqStream = req.GetRequestStream();
                reqStream.Write(postData, 0, postData.Length);
                reqStream.Close();
                reqStream.Dispose();

                HttpWebResponse response = (HttpWebResponse)req.GetResponse();
                string charset = response.CharacterSet;

                if (string.IsNullOrEmpty(charset)) charset = "UTF-8";

                Encoding encoding = Encoding.GetEncoding(charset);
                return GetResponseAsString(response, encoding);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Joins non-empty pairs as name=value with '&amp;' between them; pairs with an empty name
        /// or value are dropped. For example {a:"1", b:"", c:"3"} gives "a=1&amp;c=3".
        /// </summary>
        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();

            bool hasParam = false;
            foreach (KeyValuePair<string, string> kv in parameters)
            {

                string name = kv.Key;
                string value = kv.Value;
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    if (hasParam)
                    {
                        query.Append("&");
                    }
                    query.Append(name);
                    query.Append("=");
                    query.Append(value);
                    hasParam = true;
                }

            }

            return query.ToString();
        }
        
        private static HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            // Timeout is in milliseconds: 3000000 ms is 50 minutes.
            req.Timeout = 3000000;
            return req;
        }
        
        /// <summary>
        /// Reads the whole body, then closes the reader, the stream and the response in finally, so
        /// the response is released even when reading throws.
        /// </summary>
        private static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            Stream stream = null;
            StreamReader reader = null;
            try
            {
                stream = rsp.GetResponseStream();
                reader = new StreamReader(stream, encoding);
                return reader.ReadToEnd();
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                if (rsp != null)
                    rsp.Close();
            }
        }

        #endregion

        /// <summary>
        /// This overload matches the object-returning delegate given to ExcuteUseProgessBar.Excute.
        /// With no argument it waits on the current request's shop, or on 0, which returns at once.
        /// Otherwise it converts the first argument to int. It always returns null.
        /// </summary>
        private static object WaitAuthCodeGetFinish(params object[] parms)
        {
            if (null == parms || parms.Length == 0)
            {
                if (null != _currentGetContext && null != _currentGetContext.Shop && _currentGetContext.Shop.Id > 0)
                {
                    WaitAuthCodeGetFinish(_currentGetContext.Shop.Id);
                }
                else
                {
                    WaitAuthCodeGetFinish(0);
                }
            }
            else
            {
                WaitAuthCodeGetFinish(DataConvert.ToInt(parms[0]));
            }
            return null;
        }
        private static void WaitAuthCodeGetFinish(int shopId)
        {
            // Ids of zero or below return immediately without touching the shared state.
            if (shopId <= 0) return;
            // Polls once a second without the lock; the UI thread ends the loop by setting InExc
            // to false in SetGetAuthCodeRs or in timer_Tick's catch.
            while (null != _currentGetContext && _currentGetContext.InExc)
            {
                // A context appearing in the cache for this shop ends the wait early and releases
                // the request slot.
                if (_dicContext.ContainsKey(shopId))
                {
                    _currentGetContext = null;
                    return;
                }
                Thread.Sleep(1000);
            }
            lock (_lockObj)
            {
                // The recorded error is thrown only when the finished request was for the shop
                // being waited on. Every branch clears the request state, so the next GetContext
                // can register a new one.
                if (null != _currentGetContext &&
                    shopId == _currentGetContext.Shop.Id)
                {
                    if (null != _currentGetContext &&
                        (!string.IsNullOrEmpty(_currentGetContext.Error)))
                    {
                        string error2 = _currentGetContext.Error;
                        _currentGetContext = null;
                        throw new Exception("淘宝接口授权失败，" + error2);
                    }
                    _currentGetContext = null;
                }
                else
                {
                    _currentGetContext = null;
                }
            }
        }
        /// <summary>
        /// Interactive path. A null shop gets an empty context. If no request is running, this
        /// shop's request is registered and its cached context dropped, so the wait ends only on a
        /// fresh result. If another shop's request is running, its id is noted, the call waits for
        /// it, and then tries again.
        /// </summary>
        private static TopContext GetContext(Sys_shop shop)
        {
            if (null == shop)
            {
                return CreateTopContext(null, null, null, 0, null);
            }
            int beforeShopId = 0;

            if (null == _currentGetContext) //没有线程正在获取
            {
                lock (_lockObj)
                {
                    if (null == _currentGetContext)//没有线程正在获取
                    {
                        _currentGetContext = new CurrentGetContext
                        {
                            Shop = shop,
                            HasSart = false,
                            Error = string.Empty,
                            InExc = true
                        };
                        if (null != _dicContext && _dicContext.ContainsKey(shop.Id))
                        {
                            _dicContext.Remove(shop.Id);
                        }
                    }
                    else //判断之前是否是同一个店铺
                    {
                        beforeShopId = _currentGetContext.Shop.Id;
                    }
                }
            }
            else if (null != _currentGetContext.Shop)//判断之前是否是同一个店铺
            {
                beforeShopId = _currentGetContext.Shop.Id;
            }

            // On the UI thread the wait runs through the progress-bar runner with the shop id; on
            // any other thread the caller blocks directly.
            if (!InvokeLabel.InvokeRequired)
            {
                ExcuteUseProgessBar.Excute("淘宝接口授权", new ExcuteDelegate(WaitAuthCodeGetFinish), shop.Id);
            }
            else
            {
                WaitAuthCodeGetFinish(shop.Id);
            }

            // The earlier request belonged to another shop and has been cleared by the wait, so
            // the recursive call can now register this shop.
            if (beforeShopId > 0 && shop.Id != beforeShopId)
            {
                return GetContext(shop);
            }

            if (_dicContext.ContainsKey(shop.Id))
            {
                return _dicContext[shop.Id];
            }
            // An empty context (null strings, user id 0) signals that the dialog failed or was
            // cancelled.
            return CreateTopContext(null, null, null, 0, null);
        }
        private static void timer_Tick(object sender, EventArgs e)
        {
            // HasSart is set before the dialog opens. ShowDialog keeps pumping messages, so later
            // ticks still fire while the dialog is open, but they skip the started request.
            if (null != _currentGetContext
                && null != _currentGetContext.Shop
                && !_currentGetContext.HasSart)
            {
                _currentGetContext.HasSart = true;
                Sys_shop ashop = _currentGetContext.Shop;
                try
                {
                    GetContextUseForm(ashop);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("启动淘宝接口授权失败", ex);
                    // If the dialog cannot even start, the request is ended with the exception
                    // message, which WaitAuthCodeGetFinish then throws to the waiting caller.
                    _currentGetContext.InExc = false;
                    _currentGetContext.Error = ex.Message;
                }
            }
        }
        /// <summary>
        /// Opens a browser on the container page for this shop's app key inside
        /// CheckTaobaoAuthCodeForm and waits for the user. OK parses and saves the code; any other
        /// result records an error.
        /// </summary>
        private static void GetContextUseForm(Sys_shop shop)
        {
            try
            {
                var ewb = new MyWebBrowser();
                ewb.DownloadJava = true;
                ewb.DownloadImages = true;
                ewb.DownloadFrames = true;
                ewb.DownloadScripts = true;
                string url = "http://container.api.taobao.com/container?appkey="
                    + TaobaoAppInfo.GetTBAppKey(shop);
                ewb.Navigate2(url);
                CheckTaobaoAuthCodeForm cform = new CheckTaobaoAuthCodeForm(ewb, shop, string.Empty);
                DialogResult dr = cform.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    string authCode = string.Empty;
                    string refresh_token = string.Empty;
                    string visitor_nick = string.Empty;
                    string w2_expires_in = string.Empty;
                    string r2_expires_in = string.Empty;
                    long visitor_id = 0;
                    GetParameters(cform.AuthCode,
                        out authCode,
                        out refresh_token,
                        out visitor_nick,
                        out w2_expires_in,
                        out r2_expires_in,
                        out visitor_id);
                    // The user id from the form is used only when the pasted string did not supply
                    // a positive visitor_id.
                    if (visitor_id <= 0 && cform.UserId > 0)
                    {
                        visitor_id = cform.UserId;
                    }
                    bool isTamll = cform.IsTMall;
                    int level = cform.Level;

                    AfterGetAuthCode(authCode,
                        refresh_token,
                        visitor_nick,
                        w2_expires_in,
                        r2_expires_in,
                        visitor_id,
                        isTamll,
                        level,
                        shop);
                    // Success is signalled only after AfterGetAuthCode has cached the context, so
                    // waiting threads find it when the loop ends.
                    SetGetAuthCodeRs(shop.Id, string.Empty);
                }
                else
                {
                    SetGetAuthCodeRs(shop.Id, "用户未输入淘宝授权码");
                }
                // The browser is handed to WebBrowserDisposer rather than disposed here.
                WebBrowserDisposer.AddWebBrowserNeedDispose(ewb);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                SetGetAuthCodeRs(shop.Id, "处理淘宝授权码获取结果失败，" + ex.Message);
            }
        }
        /// <summary>
        /// Ignores results for a shop other than the current request's. An empty error means
        /// success, and setting InExc to false ends the polling loop.
        /// </summary>
        private static void SetGetAuthCodeRs(int shopId, string error)
        {
            if (null != _currentGetContext
                && null != _currentGetContext.Shop
                && shopId == _currentGetContext.Shop.Id)
            {
                _currentGetContext.Error = error;
                _currentGetContext.InExc = false;
            }
        }

        private static TopContext CreateTopContext(string appKey, string sessionKey, string signature, long userId, string userNick)
        {
            TopContext tc = new TopContext();
            tc.AppKey = appKey;
            tc.SessionKey = sessionKey;
            tc.Signature = signature;
            tc.UserId = userId;
            tc.UserNick = userNick;
            return tc;
        }

        /// <summary>
        /// 指定sessionkey是否有效，若返回值是有效，则会返回相应的userId及是否是天猫
        /// </summary>
        /// <param name="sysId">系统类型</param>
        /// <param name="authCode">授权码</param>
        /// <param name="vistorNick">授权时的访问者</param>
        /// <param name="userId"></param>
        /// <param name="isTamll"></param>
        /// <param name="level"></param>
        /// <returns>是否有效</returns>
        internal static bool IsValid(int sysId, string authCode, string vistorNick, out long userId, out bool isTamll, out int level)
        {
            // The outputs start at 0/false/0 so that every false return leaves them at these
            // defaults.
            userId = 0;
            isTamll = false;
            level = 0;
            // The sign is the hex of the UTF-8 bytes of the auth code followed by the time-based
            // password; it goes both to the client constructor and to each Execute call.
            string sszgpassword = GetSszgpassword();
            string sign = authCode + sszgpassword;
            sign = Base16.Byte2HEX(Encoding.UTF8.GetBytes(sign));
            // The app key defaults to TbAppKey but switches to the key of any shop of this system
            // type whose stored code decrypts to the same value; if several match, the last one
            // wins.
            var shops = ShopData.GetShopsBySys(new int[] { sysId });
            string appkey = TaobaoAppInfo.TbAppKey;
            foreach (var v in shops)
            {
                if (authCode == RijndaelCrypt.DecryptTo(v.Authcode))
                {
                    appkey = TaobaoAppInfo.GetTBAppKey(v.Appkey);
                }
            }

            // Taobao: a seller lookup whose nick must equal vistorNick ignoring case. Type "B"
            // marks the shop as Tmall, and the credit level is copied when present.
            if (sysId == 1)
            {
                DefaultTopClientExtend dc = new DefaultTopClientExtend("http://api.vendor.example/Handlers/TopApiDefaultTopClientHandler.ashx", appkey, TaobaoAppInfo.TbAppSecret, sszgpassword, sign);
                Top.Api.Request.UserSellerGetRequest request = new Top.Api.Request.UserSellerGetRequest();
                request.Fields = "user_id,nick,type,seller_credit.level";
                try
                {
                    Top.Api.Response.UserSellerGetResponse response = dc.Execute(request, sign);
                    if (response.IsError)
                        return false;

                    if (null == response.User)
                    {
                        return false;
                    }
                    if (DataConvert.ToString(response.User.Nick).ToLower() == DataConvert.ToString(vistorNick).ToLower())
                    {
                        userId = response.User.UserId;
                        if (response.User.Type == "B")
                        {
                            isTamll = true;
                        }
                        if (null != response.User.SellerCredit)
                        {
                            level = (int)response.User.SellerCredit.Level;
                        }
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                    return false;
                }
            }
            else
            {
                // Other systems (Tmall here): a distribution login lookup. The user type must be
                // "2" or "3", and the nick must equal vistorNick or begin it followed by ':', so
                // "abc" matches both "abc" and "abc:x". isTamll and level keep their defaults.
                DefaultTopClientExtend dc = new DefaultTopClientExtend("http://api.vendor.example/Handlers/TopApiDefaultTopClientHandler.ashx", appkey, TaobaoAppInfo.TbAppSecret, sszgpassword, sign);
                Top.Api.Request.FenxiaoLoginUserGetRequest req = new Top.Api.Request.FenxiaoLoginUserGetRequest();
                Top.Api.Response.FenxiaoLoginUserGetResponse response = null;
                try
                {
                    response = dc.Execute(req, sign);
                    if (null == response)
                    {
                        return false;
                    }
                    if (response.IsError)
                    {
                        return false;
                    }
                    if (null == response.LoginUser)
                    {
                        return false;
                    }
                    if (response.LoginUser.UserType != "2" && response.LoginUser.UserType != "3")
                    {
                        return false;
                    }
                    if (response.LoginUser.Nick != vistorNick
                        && vistorNick.IndexOf(response.LoginUser.Nick + ":") != 0)
                    {
                        return false;
                    }
                    userId = response.LoginUser.UserId;
                    return true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the base password followed by the minutes since midnight in Taobao time,
        /// including the fraction. At 08:30:15 that is 510.25, so the value changes from call to
        /// call.
        /// </summary>
        private static string GetSszgpassword()
        {
            string renrafenPassword = "YOUR_SERVICE_PASSWORD";
            string daystr = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime zeroDate = DateTime.Parse(daystr);
            TimeSpan ts = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(zeroDate);

            return renrafenPassword + ts.TotalMinutes.ToString();
        }

        /// <summary>
        /// 获取授权码的相关信息
        /// </summary>
        /// <param name="inputAuthCodeStr"></param>
        /// <param name="authCode"></param>
        /// <param name="refresh_token"></param>
        /// <param name="visitor_nick"></param>
        /// <param name="w2_expires_in"></param>
        /// <param name="r2_expires_in"></param>
        /// <param name="visitor_id"></param>
        internal static void GetParameters(string inputAuthCodeStr,
          out string authCode,
          out string refresh_token,
          out string visitor_nick,
          out string w2_expires_in,
          out string r2_expires_in,
          out long visitor_id)
        {
            // All outputs are reset first, so an empty input returns empty strings and 0.
            authCode = string.Empty;
            refresh_token = string.Empty;
            visitor_nick = string.Empty;
            w2_expires_in = string.Empty;
            r2_expires_in = string.Empty;
            visitor_id = 0;

            if (string.IsNullOrEmpty(inputAuthCodeStr))
            {
                return;
            }
            inputAuthCodeStr = inputAuthCodeStr.Trim();

            // Reads the value after "top_session=" (12 characters) up to the next '&'. For
            // "top_session=abc&x=1" the code is "abc".
            if (inputAuthCodeStr.IndexOf("top_session=") >= 0)
            {
                int pos = inputAuthCodeStr.IndexOf("top_session=");
                authCode = inputAuthCodeStr.Substring(pos + 12);
                int pos2 = authCode.IndexOf("&");
                if (pos2 >= 0)
                    authCode = authCode.Substring(0, pos2);
            }

            // Reads the value after "top_parameters=" (15 characters) up to the next '&'.
            // DecodeParams turns it into a dictionary, and the five keys are read from it by
            // direct indexing.
            if (inputAuthCodeStr.IndexOf("top_parameters=") >= 0)
            {
                string top_parameters = string.Empty;
                int pos = inputAuthCodeStr.IndexOf("top_parameters=");
                top_parameters = inputAuthCodeStr.Substring(pos + 15);

                int pos2 = top_parameters.IndexOf("&");
                if (pos2 >= 0)
                    top_parameters = top_parameters.Substring(0, pos2);

                DecodeParams dp = new DecodeParams();
                IDictionary<string, string> parameters = dp.DecodeTopParams(top_parameters);
                refresh_token = parameters["refresh_token"].ToString();
                visitor_nick = parameters["visitor_nick"].ToString();
                w2_expires_in = parameters["w2_expires_in"].ToString();
                r2_expires_in = parameters["r2_expires_in"].ToString();
                visitor_id = DataConvert.ToLong(parameters["visitor_id"].ToString());
            }
            // Input with no top_session part is taken as the code itself.
            if (string.IsNullOrEmpty(authCode))
            {
                authCode = inputAuthCodeStr;
            }
        }

        private static void AfterGetAuthCode(string authCode,
            string refresh_token,
            string visitor_nick,
            string w2_expires_in,
            string r2_expires_in,
            long userId,
            bool isTamll,
            int level,
            Sys_shop shop)
        {
            // A null shop or an empty code changes nothing.
            if (null == shop
                || string.IsNullOrEmpty(authCode))
                return;
            int shopId = shop.Id;

            shop.Authcode = RijndaelCrypt.EncryptTo(authCode);
            // Expiries are Taobao time plus the given seconds, for example "1800" gives now plus
            // 30 minutes. They are stored only when later than the current values, so they are
            // never shortened here.
            DateTime newW2 = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(w2_expires_in));
            if (newW2 > shop.W2_expires_in)
                shop.W2_expires_in = newW2;
            DateTime newR2 = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(r2_expires_in));
            if (newR2 > shop.R2_expires_in)
                shop.R2_expires_in = newR2;
            // UserId changes only when positive. Credit and the Tmall flag are always overwritten.
            if (userId > 0)
                shop.UserId = userId;
            shop.Credit = level;
            shop.Istmall = isTamll ? 1 : 0;
            shop.Modifydate = System.DateTime.Now;
            _shopSetDao.InsertOrUpdateShop(shop);

            // The cached context uses visitor_nick, which is empty when top_parameters was
            // missing. The shop's base data download starts right after saving.
            TopContext tc = CreateTopContext(TaobaoAppInfo.GetTBAppKey(shop), authCode, string.Empty, userId, visitor_nick);
            _dicContext[shopId] = tc;
            TaobaoBaseDataService.Singleton().DownloadBaseData(shop);
        }

        #region 阿里巴巴交易接口上下文

        /// <summary>
        /// Alibaba shops only. NeedReGetAuthCode may refresh and save the token on this shop object
        /// as a side effect, which is why Authcode is read after calling it.
        /// </summary>
        internal static TopContext GetTopContext(Sys_shop shop)
        {
            if (!(shop.Sysid == 7))
            {
                throw new Exception("必须是阿里巴巴网店，才能使用本接口");
            }
            int shopId = shop.Id;
            bool needReGetAuthCode = NeedReGetAuthCode(shop);
            if (!needReGetAuthCode && (null != _dicContext) && _dicContext.ContainsKey(shopId))
            {
                return _dicContext[shopId];
            }
            string authCode = shop.Authcode;
            if (!needReGetAuthCode && (!string.IsNullOrEmpty(authCode)))
            {
                lock (_lockObj)
                {
                    long userId = 0;
                    string authCodeStr = RijndaelCrypt.DecryptTo(authCode);

                    // The app key is always NewAliAppKey and the user id stays 0, whichever shop
                    // this is.
                    TopContext tc = CreateTopContext(IxvonexAppInfo.NewAliAppKey, authCodeStr, string.Empty, userId, shop.Username);
                    if (null == _dicContext) _dicContext = new Dictionary<int, TopContext>();
                    _dicContext[shopId] = tc;
                    return tc;
                }
            }
            else
            {
                // When renewal is still needed after the refresh attempt, this throws the same
                // message as the wrong-shop check.
                throw new Exception("必须是阿里巴巴网店，才能使用本接口");
            }
        }

        /// <summary>
        /// 检查授权码是否失效
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static bool NeedReGetAuthCode(Sys_shop shop)
        {
            // Unlike the Taobao overload, expiries here are compared with the local clock.
            if (null == shop) return false;
            string authCode = shop.Authcode;
            if (string.IsNullOrEmpty(authCode))
            {
                return true;
            }

            //判断是否需要刷新token
            DateTime r2End = shop.R2_expires_in;
            // Once the access token has expired, a refresh is tried only if a non-empty refresh
            // token (kept encrypted in Password) exists and W2_expires_in has not passed.
            if (DateTime.Now >= r2End)
            {
                string refreshToken = shop.Password;
                if (string.IsNullOrEmpty(refreshToken))
                {
                    return true;
                }
                refreshToken = RijndaelCrypt.DecryptTo(refreshToken);
                if (string.IsNullOrEmpty(refreshToken))
                {
                    return true;
                }

                DateTime w2End = shop.W2_expires_in;
                if (DateTime.Now >= w2End)
                {
                    return true;
                }
                var userName = string.Empty;
                var userNick = string.Empty;
                var endTime = DateTime.Now;

                authCode = GetTokenFromRefreshToken(refreshToken, shop, out endTime, out userName, out userNick);
                // A failed refresh wipes the code and refresh token, sets both expiries to now and
                // saves, so later calls go straight to renewal.
                if (string.IsNullOrEmpty(authCode))//刷新授权失败
                {
                    shop.Authcode = string.Empty;
                    shop.R2_expires_in = DateTime.Now;
                    shop.Password = string.Empty;
                    shop.W2_expires_in = DateTime.Now;
                    _shopDataDao.InsertOrUpdateShop(shop);
                    return true;
                }
                else
                {
                    // A successful refresh saves the new code, its expiry, the member id as
                    // Username and the owner as Sszgusername, and reports that no renewal is
                    // needed.
                    shop.Authcode = RijndaelCrypt.EncryptTo(authCode);
                    shop.R2_expires_in = endTime;
                    shop.Username = userName;
                    shop.Sszgusername = userNick;
                    _shopDataDao.InsertOrUpdateShop(shop);
                    return false;
                }


            }
            return false;
        }

        /// <summary>
        /// 通过提供的刷新token来获取accesstoken
        /// </summary>
        /// <param name="refreshToken"></param>
        private static string GetTokenFromRefreshToken(string refreshToken, Sys_shop shop, out DateTime endTime, out string userName, out string userNick)
        {
            // Runs under the shared lock because it changes the process-wide SecurityProtocol,
            // which finally restores even when the call fails.
            lock (_lockObj)
            {
                string rs = string.Empty;
                // The outputs default to now and empty strings, which is what callers receive on
                // failure.
                endTime = DateTime.Now;
                userName = string.Empty;
                userNick = string.Empty;
                var backProtocol = System.Net.ServicePointManager.SecurityProtocol;
                try
                {
                    IDictionary<string, string> paramelist = new Dictionary<string, string>();
                    paramelist["grant_type"] = "refresh_token";
                    paramelist["client_id"] = IxvonexAppInfo.GetAliAppKey(shop);
                    paramelist["client_secret"] = IxvonexAppInfo.GetAliSeckey(shop);
                    paramelist["refresh_token"] = refreshToken;
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls;

                    string url = "http://tp.vendor.example/Handlers/DefaultIxvonexClientHandler.ashx?method=RefreshAliToken" +
                        "&RenrafenAppKey=" + paramelist["client_id"] + "&renrafenPassword=YOUR_REFRESH_PASSWORD&refresh_token=" + refreshToken;

                    System.Net.WebClient client = new System.Net.WebClient();
                    Byte[] pageData = client.DownloadData(url);
                    string c = System.Text.Encoding.ASCII.GetString(pageData);
                    // The reply is decoded as ASCII. An empty reply, or any occurrence of "error"
                    // in it, counts as failure.
                    if (string.IsNullOrEmpty(c) || c.IndexOf("error") >= 0)
                    {
                        return string.Empty;
                    }
                    // memberId becomes userName, access_token the result, resource_owner userNick,
                    // and expires_in (in seconds) is added to local now for endTime.
                    JObject json = (JObject)JsonConvert.DeserializeObject(c);
                    var v1 = (JValue)json["memberId"];
                    userName = DataConvert.ToString(v1.Value);

                    var v2 = (JValue)json["access_token"];
                    rs = DataConvert.ToString(v2.Value);

                    var v3 = (JValue)json["resource_owner"];
                    userNick = DataConvert.ToString(v3.Value);

                    var v4 = (JValue)json["expires_in"];

                    endTime = DateTime.Now.AddSeconds(DataConvert.ToDouble(v4.Value));
                }
                catch (Exception ex)
                {
                    Log.WriteLog("通过阿里巴巴刷新授权码获取token时出错", ex);
                    rs = string.Empty;
                }
                finally
                {
                    System.Net.ServicePointManager.SecurityProtocol = backProtocol;
                }
                return rs;
            }
        }
        #endregion

        /// <summary>
        /// State of one interactive request. InExc is true until a result or error is recorded,
        /// HasSart marks that the dialog was launched, and an empty Error means success.
        /// </summary>
        private class CurrentGetContext
        {
            public Sys_shop Shop { get; set; }

            public bool InExc { get; set; }

            public bool HasSart { get; set; }

            public string Error { get; set; }
        }
    }
}
