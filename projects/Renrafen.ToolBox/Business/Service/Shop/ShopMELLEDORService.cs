/*
 * Validates a shop for the MELLEDOR channel. CheckShop runs the inherited default checks, then
 * reads the shop's subscription from MELLEDORAppInfo.AuthOrderUrl through HttpGet to set OrderVer
 * and OrderDeadLine. When that step yields no error and an AuthCode is present, it probes the code
 * with a one-item order search over orders created from five minutes ago to a timestamp from
 * BaseData. Token fetch and refresh are delegated to APIDYXDOrderService. HttpGet retries up to
 * four times and sets the process-wide certificate callback, and GetTime turns a /Date(...) string
 * into a local DateTime.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Request.Shop;
using Renrafen.ApiClient.Response.Shop;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Business.Service.ToolServer;
using Renrafen.ToolBox.Business.Service.ToolServer.MELLEDOR;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Model;
using Renrafen.ToolBox.Service;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    /// <summary>
    /// 店铺服务
    /// </summary>
    class ShopMELLEDORService : ShopService, IShopMELLEDORService
    {
        /// <summary>
        /// Shop-check service for the MELLEDOR channel; it mirrors ShopDYXDCJDDService but uses
        /// MELLEDORAppInfo and probes tokens with an order search.
        /// </summary>
        public ShopMELLEDORService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {

        }
        #region 店铺管理
        /// <summary>
        /// 店铺校验
        /// </summary>
        /// <param name="shop">要校验的店铺</param>
        /// <returns></returns>
        public string CheckShop(ShopViewEntity shop)
        {
            // A non-empty result from the base class's CheckDefault stops validation before any
            // request is sent.
            string err = CheckDefault(shop);
            if (!string.IsNullOrEmpty(err))
            {
                return err;
            }

            // This step updates the shop's version and deadline; its returned string gates the
            // auth-code probe below.
            err = CheckMELLEDORShop(shop);
            object tag = null;
            // GetError reports the error already stored; the new message is written only when that
            // is empty, so the first recorded one survives.
            if (!string.IsNullOrEmpty(err) && string.IsNullOrEmpty(shop.GetError(out tag)))
            {
                shop.SetErrInfo(err);
            }

            // The probe runs only with no error so far and a non-empty AuthCode, and its message
            // then replaces err as the result.
            if (string.IsNullOrEmpty(err) && !string.IsNullOrEmpty(shop.AuthCode))
            {
                return CheckAuthCodeRigth(shop);
            }

            return err;
        }
        #endregion
        public string GetServerToken(Sys_shop shop)
        {
            // Both token methods delegate to APIDYXDOrderService; no token state is held in this
            // class.
            return APIDYXDOrderService.GetServerToken(shop);
        }
        /// <summary>
        /// 抖音token 快过期时刷新token
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public bool melledorPopAuthTokenRefresh(Sys_shop shop)
        {
            return APIDYXDOrderService.melledorPopAuthTokenRefresh(shop);
        }
        /// <summary>
        /// 访问前置系统检测当前授权码是否有效
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool CheckAuthCode(string token)
        {
            // URL, key and secret come from MELLEDORAppInfo; only the token changes from call to
            // call.
            var client = new DefaultMELLEDORClientExtend(MELLEDORAppInfo.ReqURL, MELLEDORAppInfo.Application_AppKey, MELLEDORAppInfo.Application_AppSecret, token);

            // Page 0 with Size 1 asks for a single order sorted by create_time; only whether the
            // call succeeds is used.
            var req = new JALDATRO.Request.OrderSearchListRequest();
            req.OrderBy = "create_time";
            req.Page = 0;
            req.Size = 1;
            DateTime dt = DateTime.Now;
            // The window starts five minutes before now: local time is moved back, converted to
            // UTC and counted in seconds from the epoch, and the cast below drops the fraction.
            dt = dt.AddMinutes(-5);
            TimeSpan st = dt.ToUniversalTime() - new DateTime(1970, 1, 1);
            req.CreateTimeStart = (long)st.TotalSeconds;
            // The end of the window is read from ToolServer.BaseData rather than derived from dt.
            req.CreateTimeEnd = Renrafen.ToolBox.Tool.ToolServer.BaseData.TimeStampToSecondsToLong;
            var rep = client.ExecuteWithRetryTime(req);
            // True only for an exact "success" message; null, empty or any other message gives
            // false.
            if (rep != null && !string.IsNullOrEmpty(rep.message) && rep.message == "success")
                return true;

            return false;
        }
        /// <summary>
        /// 校验授权码是否正常
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private string CheckAuthCodeRigth(ShopViewEntity shop)
        {
            // Same order-search probe as CheckAuthCode, built on the shop's AuthCode, but it
            // returns a form message and judges by Data and Body instead of message.
            var client = new DefaultMELLEDORClientExtend(MELLEDORAppInfo.ReqURL, MELLEDORAppInfo.Application_AppKey, MELLEDORAppInfo.Application_AppSecret, shop.AuthCode);

            var req = new JALDATRO.Request.OrderSearchListRequest();
            req.OrderBy = "create_time";
            req.Page = 0;
            req.Size = 1;
            DateTime dt = DateTime.Now;
            dt = dt.AddMinutes(-5);
            TimeSpan st = dt.ToUniversalTime() - new DateTime(1970, 1, 1);
            req.CreateTimeStart = (long)st.TotalSeconds;
            req.CreateTimeEnd = Renrafen.ToolBox.Tool.ToolServer.BaseData.TimeStampToSecondsToLong;
            var rep = client.ExecuteWithRetryTime(req);

            // A missing response is reported with the same bad-or-expired message as a rejected
            // code.
            if (rep == null)
            {
                Log.WriteLog("response为空;");
                return "授权码错误或已过期，请重新获取新的授权码！";
            }

            if (rep != null && rep.Data == null)
            {
                Log.WriteLog(shop.ShopName + "原因:" + rep.message);
                // With Data missing, a Body mentioning access_token is accepted only for an
                // existing shop with a positive ShopId; a new shop with ShopId 0 gets the error.
                if (rep.Body.IndexOf("access_token") >= 0)
                {
                    if (shop.ShopId > 0)
                    {
                        return "";
                    }
                }
                return "授权码错误或已过期，请重新获取新的授权码！";
            }
            // Any response with Data passes, whatever its message.
            return "";

        }
        /// <summary>
        /// 检测抖音店铺
        /// </summary>
        /// <param name="shop">要校验的店铺</param>
        /// <returns></returns>
        private string CheckMELLEDORShop(ShopViewEntity shop)
        {
            string err = string.Empty;

            // A non-empty result from the subscription lookup is stored on the shop unless an
            // error is already recorded.
            err = CheckMELLEDORServer(shop);
            object tag = null;
            if (!string.IsNullOrEmpty(err) && string.IsNullOrEmpty(shop.GetError(out tag)))
            {
                shop.SetErrInfo(err);
            }
            return err;
        }
        /// <summary>
        /// 获取抖音订单服务订购信息
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private string CheckMELLEDORServer(ShopViewEntity shop)
        {
            string err = "";

            // The query sends the app key, the shop's AppKey as ShopId, and a password from
            // MELLEDORAppInfo.
            string url = MELLEDORAppInfo.AuthOrderUrl + string.Format("?AppId={0}&ShopId={1}&renrafenPassword={2}", MELLEDORAppInfo.Application_AppKey, shop.AppKey, MELLEDORAppInfo.GetSszgpassword());

            // An empty result after all retries makes json null, which is handled like a
            // non-empty errMsg.
            string result = ShopMELLEDORService.HttpGet(url);
            JObject json = (JObject)JsonConvert.DeserializeObject(result);
            // No JSON, or a non-empty errMsg, takes the fallback label and leaves err empty, so
            // CheckShop still reaches the auth-code check.
            if (json == null || !string.IsNullOrEmpty(json["errMsg"].ToString()))
            {
                Log.WriteLog("校验抖音服务器推送数据失败!" + (json == null ? "" : json["errMsg"].ToString()));
                // Only an expired deadline is replaced with the fixed date literal; a future
                // deadline stays as it was.
                if (shop.OrderDeadLine < DateTime.Now)
                {
                    shop.OrderDeadLine = DataConvert.ToDateTime("2020-12-30 23:59:59");
                }
                shop.OrderVer = "标准版";
            }
            else
            {
                // data is re-serialized to text and parsed again, which handles it either as a
                // nested object or as a JSON string.
                JObject jo = (JObject)JsonConvert.DeserializeObject(json["data"].ToString());
                int id = DataConvert.ToInt(jo["Id"]);
                // A positive Id means a record was found: SpecValue becomes OrderVer and
                // ServiceEndTime overwrites the deadline, even if the old one was later.
                if (id > 0)
                {
                    err = "";
                    string dyid = jo["SpecValue"].ToString();
                    string type = jo["ActionType"].ToString();
                    DateTime endtime = DataConvert.ToDateTime(jo["ServiceEndTime"]);

                    shop.OrderVer = dyid;
                    shop.OrderDeadLine = endtime;
                }
                else
                {
                    if (shop.OrderDeadLine < DateTime.Now)
                    {
                        shop.OrderDeadLine = DataConvert.ToDateTime("2020-12-30 23:59:59");
                    }
                    shop.OrderVer = "标准版";
                }
            }
            // err is only ever set to the empty string above, so this method returns empty on
            // every path that returns; what it changes is OrderVer and OrderDeadLine.
            if (!string.IsNullOrEmpty(err))
            {
                shop.SetErrInfo(err);
            }
            return err;
        }

        /// <summary>
        /// http请求（GET）
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string HttpGet(string url)
        {
            string html = "";
            int retrytime = 0;

            //创建请求
            HttpWebRequest req;
            //发送响应
            HttpWebResponse res;

            //返回流
            Stream ress;
            //读取返回流
            StreamReader sr;
            // The counter runs from 0 to 3, giving at most four attempts; the loop breaks at the
            // first non-empty body.
            while (retrytime <= 3)
            {
                string h = "";
                req = null;
                res = null;
                ress = null;
                sr = null;
                try
                {
                    // Assigning the static ServicePointManager property affects every
                    // HttpWebRequest in the process; CheckValidationResult accepts only
                    // certificates with no policy errors.
                    ServicePointManager.ServerCertificateValidationCallback =
                        new RemoteCertificateValidationCallback(CheckValidationResult);

                    //创建GET请求
                    req = UrlUtil.GetHttpWebRequest(url);
                    req.Method = "GET";
                    req.KeepAlive = false;
                    //发送响应
                    res = (HttpWebResponse)req.GetResponse();
                    //获取响应流
                    ress = res.GetResponseStream();
                    //读取响应流
                    sr = new StreamReader(ress, Encoding.GetEncoding("utf-8"));
                    h = sr.ReadToEnd();

                    // Invalid JSON throws here and is logged by the catch, and the loop moves on
                    // to the next attempt; an empty body parses to null and falls to the check
                    // below.
                    JObject ie = (JObject)JsonConvert.DeserializeObject(h);
                    if (!string.IsNullOrEmpty(h))
                    {
                        html = h;
                        break;
                    }
                    else
                    {
                        // The one-second pause happens only after an empty body; attempts that
                        // threw are retried without waiting.
                        Thread.Sleep(1000);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
                finally
                {
                    // Counting in finally makes failed attempts use up the limit too; the reader,
                    // stream and response are released after each attempt.
                    retrytime++;
                    //释放资源
                    if (sr != null)
                    {
                        sr.Close();
                        sr.Dispose();
                    }
                    if (ress != null)
                    {
                        ress.Close();
                        ress.Dispose();
                    }
                    if (res != null)
                    {
                        res.Close();
                    }
                }
            }
            // Empty after four failed attempts, which the caller parses to a null JObject.
            return html;
        }

        public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None; //仅接受有效证书
        }


        private string LoginDomainName
        {
            get
            {
                // Read through AppConfig.GetConfig on each access; no value is kept between calls.
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }

        /// <summary>
        /// Local time minus the Ixvonex client's TIME_SPAN, falling back to local time if reading
        /// it throws.
        /// </summary>
        private DateTime NowTime
        {
            get
            {
                DateTime time = DateTime.Now;
                try
                {
                    time = DateTime.Now - Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    time = DateTime.Now;
                }
                return time;
            }
        }

        private string MELLEDORServiceCode
        {
            get { return "DY"; }
        }
        public static DateTime GetTime(string timeStamp)
        {
            // Removes the /Date prefix and both parentheses; for example "/Date(1000)" becomes
            // "1000".
            string time = timeStamp.Replace("/Date", "").Replace("(", "").Replace(")", "");

            // Any '+' or '-' offset after the milliseconds is dropped.
            int offsetIndex = time.IndexOfAny(new[] { '+', '-' }, Math.Min(1, time.Length));
            // The offset search begins at index 1, so a leading minus on a negative count stays as
            // its sign; Math.Min keeps the start index valid when the string is empty.
            long unixTimeStamp = Convert.ToInt64(offsetIndex < 0 ? time : time.Substring(0, offsetIndex));

            //获取UTC（本初子午线时间）时间
            long LongTime = new DateTime(1970, 1, 1).Ticks + unixTimeStamp * 10000L + TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Hours * 3600 * 10000000L;
            // The result is epoch ticks plus milliseconds times 10,000 plus the local UTC offset's
            // Hours component in ticks; for example, 1000 ms at UTC+8 gives one second past 08:00
            // on the epoch day.
            return new DateTime(LongTime);
        }
    }
}
