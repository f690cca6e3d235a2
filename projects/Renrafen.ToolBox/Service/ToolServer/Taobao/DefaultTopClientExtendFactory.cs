/*
 * Builds TOP API clients that send requests through handler endpoints. Each client is paired with
 * a hex-encoded session that combines a shop's session key with a password derived from the
 * current Taobao time. The factory looks up a shop by id and chooses the app key, secret and
 * endpoint from the shop's platform, its app key and the caller's flags. When no shop applies, it
 * falls back to a client with no session. The first client built on the ordinary path starts a
 * background thread that registers a Qimen trade user through it, and the extended client adds a
 * retry count, a default session and a cached, config-driven rewrite of error messages.
 */
using Renrafen.ToolBox.Business.Service.ToolServer.Taobao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.Service.Cache;
using System;
using System.Linq;
using System.Text;
using System.Threading;
using Renrafen.CommonUtil;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api;
using System.Data;

namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    internal partial class DefaultTopClientExtend : DefaultTopClient
    {
        /// <summary>
        /// Cached error-message table. GetTopApiErrDt loads it on first use, and it is kept for the
        /// life of this client instance.
        /// </summary>
        private DataTable _topApiErrDt = null;
        /// <summary>
        /// Both constructors resolve this after Initail, so it is set before any error lookup can
        /// run.
        /// </summary>
        private IConfigDataDao _configDataDao = null;

        internal DefaultTopClientExtend(string serverUrl, string appKey, string appSecret, string renrafenPassword, string defaultSession)
            : base(serverUrl, appKey, appSecret, renrafenPassword)
        {
            Initail(defaultSession);
            _configDataDao = ObjectGetter.GetDao<IConfigDataDao>();
        }

        internal DefaultTopClientExtend(string serverUrl, string appKey, string appSecret, string renrafenPassword, string defaultSession, string format)
            : base(serverUrl, appKey, appSecret, renrafenPassword, format)
        {
            Initail(defaultSession);
            _configDataDao = ObjectGetter.GetDao<IConfigDataDao>();
        }

        /// <summary>
        /// RetryTimes is still 0 on a new instance at this point, so every client built by these
        /// constructors starts with three retries.
        /// </summary>
        private void Initail(string session)
        {
            this.DefaultSession = session;
            if (this.RetryTimes <= 0)
                this.RetryTimes = 3;
        }

        private string DefaultSession { get; set; }

        public int RetryTimes { get; set; }

        /// <summary>
        /// Public entry point. It sends with no explicit session and passes 0 as the third argument
        /// of the three-argument overload.
        /// </summary>
        public T ExecuteWithRetry<T>(ITopRequest<T> request) where T : TopResponse
        {
            return ExecuteWithRetry(request, null, 0);
        }

        private T ExecuteWithRetry<T>(ITopRequest<T> request, string session) where T : TopResponse
        {
            return ExecuteWithRetry(request, session, 0);
        }


        /// <summary>
        /// Lazy load. The config query runs again on each call until it returns a non-null table.
        /// </summary>
        private DataTable GetTopApiErrDt()
        {
            if (_topApiErrDt == null)
            {
                _topApiErrDt = _configDataDao.GetSysConfigData("Error", "Taobao");//淘宝接口错误信息
            }
            return _topApiErrDt;
        }

        /// <summary>
        /// Replaces SubErrMsg with friendlier text from config, trying ErrCode first and SubErrCode
        /// second. Null and successful responses are left untouched, as are errors whose codes have
        /// no matching row.
        /// </summary>
        private void OperateError(TopResponse response)
        {
            if (response == null || !response.IsError)
                return;

            var dt = GetTopApiErrDt();
            if (dt == null)
            {
                return;
            }

            // Single quotes are doubled because the code is placed inside a quoted
            // DataTable.Select filter. For ErrCode "a'b" the filter becomes configKey='a''b'.
            var keyParam = response.ErrCode.Replace("'", "''");

            // If the table holds duplicate keys, only the first matching row is used.
            var rows = dt.Select("configKey='" + keyParam + "'");
            if (rows.Length > 0)
            {
                response.SubErrMsg = rows[0]["configValue"].ToString();
            }
            else
            {
                if (!string.IsNullOrEmpty(response.SubErrCode))
                {
                    var subKeyParam = response.SubErrCode.Replace("'", "''");

                    rows = dt.Select("configKey='" + subKeyParam + "'");
                    if (rows.Length > 0)
                    {
                        var msg = rows[0]["configValue"].ToString();
                        // Configured text containing "${" is treated as a template. The response's
                        // own SubErrMsg is kept instead, with 宝贝 replaced by 商品, and the template
                        // text is used only when that message is empty.
                        if (msg.IndexOf("${") >= 0)
                        {
                            if (!string.IsNullOrEmpty(response.SubErrMsg))
                            {
                                msg = response.SubErrMsg.Replace("宝贝", "商品");
                            }
                        }
                        response.SubErrMsg = msg;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Argument bundle for QMUserAdd. The name becomes the request memo, and deClient sends the
    /// request.
    /// </summary>
    public class QMData
    {
        public String name { get; set; }

        internal DefaultTopClientExtend deClient { get; set; }
    }

    internal static class DefaultTopClientExtendFactory
    {
        private const int TAOBAO = 1;
        private const int HTLINE = 11;

        /// <summary>
        /// Shared by all callers and created on the first GetShopById.
        /// </summary>
        private static IShopSetDao _shopSetDao = null;
        /// <summary>
        /// Set once the first registration thread starts, so later clients in this process skip
        /// registration. The two special app keys neither start a thread nor set this flag.
        /// </summary>
        private static bool _IsAddQM = false;
        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }

        public static DefaultTopClientExtend GetTopClient(int shopId)
        {
            return GetTopClient(shopId, false, false);
        }

        public static DefaultTopClientExtend GetTopClient(int shopId, bool needR2Right, bool needW2Right)
        {
            return GetTopClient(shopId, needR2Right, needW2Right, true, false);
        }

        /// <summary>
        /// Only shops whose Sysid is 1 or 11 get a shop-specific client. With needTransJST set and
        /// isPic clear, the main handler is used. In every other flag combination the tp handler is
        /// used.
        /// </summary>
        public static DefaultTopClientExtend GetTopClient(int shopId, bool needR2Right, bool needW2Right, bool needTransJST, bool isPic)
        {
            string sszgpassword = GetSszgpassword();

            DefaultTopClientExtend client = null;
            if (shopId > 0)
            {
                Sys_shop shop = GetShopById(shopId);
                if (shop != null && (shop.Sysid == TAOBAO || shop.Sysid == HTLINE))
                {

                    //获取session
                    string session = string.Empty;
                    // For these two app keys, the session comes from the shop's stored Authcode,
                    // decrypted, rather than from a TOP context. A separate handler endpoint is
                    // used, and no registration thread starts.
                    if (TaobaoAppInfo.GetTBAppKey(shop) == "YOUR_APP_KEY_A" || TaobaoAppInfo.GetTBAppKey(shop) == "YOUR_APP_KEY_B")
                    {
                        session = Base16.Byte2HEX(System.Text.Encoding.UTF8.GetBytes(RijndaelCrypt.DecryptTo(shop.Authcode) + sszgpassword));
                        client = new DefaultTopClientExtend("http://dzmd.toolserver.example/Handlers/TopApiDefaultTopClientHandler.ashx", TaobaoAppInfo.GetTBAppKey(shop), TaobaoAppInfo.GetTNAppSecret(shop), sszgpassword, session);
                    }
                    else
                    {
                        // If no context is found, GetSession still returns the hex of the password
                        // alone.
                        session = GetSession(shop, needR2Right, needW2Right, sszgpassword);//获取session
                        if (needTransJST)
                        {
                            if (isPic)
                            {
                                client = new DefaultTopClientExtend("http://tp.toolserver.example/Handlers/TopApiDefaultTopClientHandler.ashx", TaobaoAppInfo.GetTBAppKey(shop), TaobaoAppInfo.GetTNAppSecret(shop), sszgpassword, session);
                            }
                            else
                            {
                                client = new DefaultTopClientExtend("http://main.toolserver.example/Handlers/TopApiDefaultTopClientHandler.ashx", TaobaoAppInfo.GetTBAppKey(shop), TaobaoAppInfo.GetTNAppSecret(shop), sszgpassword, session);
                            }
                        }
                        else
                        {
                            client = new DefaultTopClientExtend("http://tp.toolserver.example/Handlers/TopApiDefaultTopClientHandler.ashx", TaobaoAppInfo.GetTBAppKey(shop), TaobaoAppInfo.GetTNAppSecret(shop), sszgpassword, session);
                        }

                        // Registration runs on its own thread so that returning the client does
                        // not wait for the remote call.
                        if (!_IsAddQM)
                        {
                            QMData obj = new QMData();
                            obj.name = shop.Name;
                            obj.deClient = client;
                            Thread thread = new Thread(new ParameterizedThreadStart(QMUserAdd));
                            thread.Start(obj);
                            _IsAddQM = true;
                        }
                    }
                }
            }

            // Reached when shopId is 0 or less, the shop is missing, or its Sysid is neither 1 nor
            // 11. This client has no default session, uses the app key chosen from shopId, and
            // uses the shared TbAppSecret.
            if (client == null)
            {
                if (needTransJST)
                {
                    client = new DefaultTopClientExtend("http://main.toolserver.example/Handlers/TopApiDefaultTopClientHandler.ashx", TaobaoAppInfo.GetTBAppKey(shopId), TaobaoAppInfo.TbAppSecret, sszgpassword, null);
                }
                else
                {
                    client = new DefaultTopClientExtend("http://tp.toolserver.example/Handlers/TopApiDefaultTopClientHandler.ashx", TaobaoAppInfo.GetTBAppKey(shopId), TaobaoAppInfo.TbAppSecret, sszgpassword, null);
                }
            }

            return client;
        }

        /// <summary>
        /// Works like GetTopClient, but the encrypted token and the app key come from the caller
        /// instead of a shop record. The session is built from the decrypted token plus the
        /// password for every app key.
        /// </summary>
        public static DefaultTopClientExtend GetTopShareClient(string token, string appkey, bool needTransJST)
        {
            string sszgpassword = GetSszgpassword();

            DefaultTopClientExtend client = null;
            string session = Base16.Byte2HEX(System.Text.Encoding.UTF8.GetBytes(RijndaelCrypt.DecryptTo(token) + sszgpassword));
            // Each of the two special keys is paired with its own secret. All other keys use
            // TbAppSecret.
            if (appkey == "YOUR_APP_KEY_A" || appkey == "YOUR_APP_KEY_B")
            {
                string secret = "YOUR_APP_SECRET_B";
                if (appkey == "YOUR_APP_KEY_A")
                {
                    secret = "YOUR_APP_SECRET_A";
                }
                client = new DefaultTopClientExtend("http://dzmd.toolserver.example/Handlers/TopApiDefaultTopClientHandler.ashx", appkey, secret, sszgpassword, session);
            }
            else
            {
                if (needTransJST)
                {
                    client = new DefaultTopClientExtend("http://main.toolserver.example/Handlers/TopApiDefaultTopClientHandler.ashx", appkey, TaobaoAppInfo.TbAppSecret, sszgpassword, session);
                }
                else
                {
                    client = new DefaultTopClientExtend("http://tp.toolserver.example/Handlers/TopApiDefaultTopClientHandler.ashx", appkey, TaobaoAppInfo.TbAppSecret, sszgpassword, session);
                }

                if (!_IsAddQM)
                {
                    QMData obj = new QMData();
                    // The memo is empty because there is no shop name on this path.
                    obj.name = "";
                    obj.deClient = client;
                    Thread thread = new Thread(new ParameterizedThreadStart(QMUserAdd));
                    thread.Start(obj);
                    _IsAddQM = true;
                }
            }
            return client;
        }

        /// <summary>
        /// 添加三方用户到链路库中
        /// </summary>
        public static void QMUserAdd(Object obj)
        {
            try
            {
                QMData curObj = obj as QMData;
                QimenTradeUserAddRequest req = new QimenTradeUserAddRequest();
                req.Memo = curObj.name;
                QimenTradeUserAddResponse response = curObj.deClient.ExecuteWithRetry(req);
                if (response != null)
                {
                    if (response.IsError)
                    {
                        Log.WriteLog("添加奇门订单链路用户失败：" + response.SubErrMsg);
                    }
                }
                else
                {
                    Log.WriteLog("添加奇门订单链路用户失败");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // Every path, including the catch, ends by aborting the current thread.
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Appends the minutes elapsed since midnight on the Taobao clock to a fixed prefix,
        /// formatted with the current culture. At 10:30:15 the span is 630.25 minutes, so "630.25"
        /// is appended. Each factory call reads this value once and passes the same string to both
        /// the session and the client.
        /// </summary>
        private static string GetSszgpassword()
        {
            string password = "YOUR_CLIENT_PASSWORD";

            // Keeping only the date part and parsing it back yields midnight of the same Taobao
            // day.
            string now = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";

            DateTime begin = DateTime.Parse(now);
            TimeSpan ts = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(begin);
            password = password + ts.TotalMinutes.ToString();

            return password;
        }

        /// <summary>
        /// Uses the same encoding as GetSession, but fetches the context without rights flags and
        /// appends mac instead of the password.
        /// </summary>
        private static string GetAliSession(Sys_shop shop, string mac)
        {
            string session = null;
            if (shop != null)
            {
                TopContext context = TopContexGetter.GetTopContext(shop);
                if (context != null)
                {
                    session = context.SessionKey;
                }
            }
            session = session + mac;
            session = Base16.Byte2HEX(System.Text.Encoding.UTF8.GetBytes(session));
            return session;
        }

        /// <summary>
        /// Joins the context's session key with psw and returns the hex of its UTF-8 bytes. For
        /// session key "sk" and psw "pw", the bytes are 73 6B 70 77. A missing shop or context
        /// leaves session null, and null concatenates as empty, so the result is the hex of psw
        /// alone.
        /// </summary>
        private static string GetSession(Sys_shop shop, bool needR2Right, bool needW2Right, string psw)
        {
            string session = null;
            if (shop != null)
            {
                TopContext context = TopContexGetter.GetTopContext(shop, needR2Right, needW2Right);
                if (context != null)
                {
                    session = context.SessionKey;
                }
            }
            session = session + psw;

            session = Base16.Byte2HEX(System.Text.Encoding.UTF8.GetBytes(session));
            return session;
        }

    }
}
