/*
 * Validates a shop for the DYXDCJDD channel and wraps that channel's token calls. CheckShop runs
 * the inherited default checks first. It then reads the shop's subscription from
 * DYXDCJDDAppInfo.AuthOrderUrl through HttpGet to fill OrderVer and OrderDeadLine. If that step
 * gives no error and the shop carries an AuthCode, it probes the code with a role-get request.
 * CheckShop and CheckMELLEDORShop write an error onto the shop only when none is stored yet, so
 * the first recorded message stays. HttpGet and GetTime are static helpers, and HttpGet sets the
 * process-wide certificate validation callback on every attempt.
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
using Renrafen.ToolBox.Business.Service.ToolServer.DYXDCJDD;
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
    class ShopDYXDCJDDService : ShopService, IShopDYXDCJDDService
    {
        public ShopDYXDCJDDService(IShopSetDao shopSetDao)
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
            // CheckDefault comes from the ShopService base; a non-empty result ends validation
            // before any network call is made.
            string err = CheckDefault(shop);
            if (!string.IsNullOrEmpty(err))
            {
                return err;
            }

            // Updates OrderVer and OrderDeadLine from the authorization service; the returned
            // string decides whether the auth-code probe below runs.
            err = CheckMELLEDORShop(shop);
            object tag = null;
            // GetError returns whatever error is already stored on the shop; writing only when it
            // is empty keeps the first recorded message instead of overwriting it.
            if (!string.IsNullOrEmpty(err) && string.IsNullOrEmpty(shop.GetError(out tag)))
            {
                shop.SetErrInfo(err);
            }

            // The auth-code probe runs only when the subscription step returned no error and an
            // AuthCode was entered, and its result then becomes the return value.
            if (string.IsNullOrEmpty(err) && !string.IsNullOrEmpty(shop.AuthCode))
            {
                return CheckAuthCodeRigth(shop);
            }

            return err;
        }


        #endregion
        public string GetServerToken(Sys_shop shop)
        {
            // Token retrieval is delegated to APIDYXDCJDDOrderService; this class keeps no token
            // fields of its own.
            return APIDYXDCJDDOrderService.GetServerToken(shop);
        }
        /// <summary>
        /// 抖音token 快过期时刷新token
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public bool melledorPopAuthTokenRefresh(Sys_shop shop)
        {
            return APIDYXDCJDDOrderService.dyxdcjddPopAuthTokenRefresh(shop);
        }
        /// <summary>
        /// 访问前置系统检测当前授权码是否有效
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool CheckAuthCode(string token)
        {
            // The app key, secret and URL are fixed by DYXDCJDDAppInfo; only the token differs
            // between calls.
            var client = new DefaultDYXDCJDDClientExtend(DYXDCJDDAppInfo.ReqURL, DYXDCJDDAppInfo.Application_AppKey, DYXDCJDDAppInfo.Application_AppSecret, token);

            var req = new JALDATRO.Request.IOP.IopRoleGetRequest();

            var rep = client.ExecuteWithRetryTime(req);
            // Only an exact "success" message counts, so a null response, an empty message or any
            // other text gives false.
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
            // Same role-get probe as CheckAuthCode, but built on the shop's AuthCode; it returns a
            // message for the shop form instead of a bool and judges by data and Body rather than
            // message.
            var client = new DefaultDYXDCJDDClientExtend(DYXDCJDDAppInfo.ReqURL, DYXDCJDDAppInfo.Application_AppKey, DYXDCJDDAppInfo.Application_AppSecret, shop.AuthCode);

            var req = new JALDATRO.Request.IOP.IopRoleGetRequest();

            var rep = client.ExecuteWithRetryTime(req);

            // A null response gets the same bad-or-expired message as a rejected code.
            if (rep == null)
            {
                Log.WriteLog("response为空;");
                return "授权码错误或已过期，请重新获取新的授权码！";
            }

            if (rep != null && rep.data == null)
            {
                Log.WriteLog(shop.ShopName + "原因:" + rep.message);
                // With data missing, a Body that mentions access_token is accepted only for a shop
                // that already has a positive ShopId; a new shop with ShopId 0 and the same reply
                // gets the error message.
                if (rep.Body.IndexOf("access_token") >= 0)
                {
                    if (shop.ShopId > 0)
                    {
                        return "";
                    }
                }
                return "授权码错误或已过期，请重新获取新的授权码！";
            }
            // Any response that carries data passes, whatever its message says.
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

            // A non-empty result from the subscription lookup is recorded on the shop unless the
            // shop already holds an error.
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

            // AppId is the application key, while ShopId is filled from the shop's AppKey, not
            // from its ShopId.
            string url = DYXDCJDDAppInfo.AuthOrderUrl + string.Format("?AppId={0}&ShopId={1}&renrafenPassword={2}", DYXDCJDDAppInfo.Application_AppKey, shop.AppKey, DYXDCJDDAppInfo.GetSszgpassword());

            // HttpGet returns an empty string after all retries fail; DeserializeObject then gives
            // null, which is handled like a non-empty errMsg.
            string result = ShopDYXDCJDDService.HttpGet(url);
            JObject json = (JObject)JsonConvert.DeserializeObject(result);
            // A reply with a non-empty errMsg, or no JSON at all, takes the fallback label; err
            // stays empty, so CheckShop still goes on to the auth-code check.
            if (json == null || !string.IsNullOrEmpty(json["errMsg"].ToString()))
            {
                Log.WriteLog("校验抖音服务器推送数据失败!" + (json == null ? "" : json["errMsg"].ToString()));
                // An expired deadline is replaced with a fixed date literal, and a deadline still
                // in the future is left unchanged.
                if (shop.OrderDeadLine < DateTime.Now)
                {
                    shop.OrderDeadLine = DataConvert.ToDateTime("2020-12-30 23:59:59");
                }
                shop.OrderVer = "标准版";
            }
            else
            {
                // data is turned back into text and parsed again, which works whether it arrives
                // as a nested object or as a JSON string.
                JObject jo = (JObject)JsonConvert.DeserializeObject(json["data"].ToString());
                int id = DataConvert.ToInt(jo["Id"]);
                // A positive Id means a record was found: SpecValue becomes OrderVer and
                // ServiceEndTime becomes the deadline, replacing the old deadline even if it was
                // later.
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
            // err is only ever assigned the empty string above, so every path that returns gives
            // empty; the method's effect is the change to OrderVer and OrderDeadLine.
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
            // retrytime runs from 0 to 3, so the loop makes at most four attempts and stops early
            // at the first non-empty body.
            while (retrytime <= 3)
            {
                string h = "";
                req = null;
                res = null;
                ress = null;
                sr = null;
                try
                {
                    // ServerCertificateValidationCallback is a static ServicePointManager
                    // property, so this assignment applies to every HttpWebRequest in the process,
                    // not just this one.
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

                    // A body that is not valid JSON makes this throw, so the catch logs it and the
                    // loop tries again; an empty body parses to null and reaches the check below.
                    JObject ie = (JObject)JsonConvert.DeserializeObject(h);
                    if (!string.IsNullOrEmpty(h))
                    {
                        html = h;
                        break;
                    }
                    else
                    {
                        // Only an empty body waits one second before the next attempt; attempts
                        // that threw retry at once.
                        Thread.Sleep(1000);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
                finally
                {
                    // The counter is raised in finally, so attempts that threw also count toward
                    // the limit; the reader, stream and response are then closed whether the
                    // attempt worked or not.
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
            // Empty when all four attempts fail, which the caller then parses to a null JObject.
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
                // Looked up through AppConfig.GetConfig on every access; no value is cached.
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }

        /// <summary>
        /// Server-adjusted current time: local time minus the Ixvonex client's TIME_SPAN, or plain
        /// local time if reading it throws.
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
            get { return "DYCJDD"; }
        }
        public static DateTime GetTime(string timeStamp)
        {
            // Strips the /Date and parenthesis wrappers so only the millisecond count and any
            // offset remain; for example "/Date(1000)" becomes "1000".
            string time = timeStamp.Replace("/Date", "").Replace("(", "").Replace(")", "");

            // Any '+' or '-' offset after the milliseconds is dropped.
            int offsetIndex = time.IndexOfAny(new[] { '+', '-' }, Math.Min(1, time.Length));
            // The offset search starts at index 1 so that a leading minus on a negative count is
            // kept as its sign, and Math.Min keeps the start index valid for an empty string.
            long unixTimeStamp = Convert.ToInt64(offsetIndex < 0 ? time : time.Substring(0, offsetIndex));

            //获取UTC（本初子午线时间）时间
            long LongTime = new DateTime(1970, 1, 1).Ticks + unixTimeStamp * 10000L + TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Hours * 3600 * 10000000L;
            // Ticks are the epoch plus milliseconds times 10,000 plus the local UTC offset's Hours
            // component in ticks; for example, 1000 ms at UTC+8 gives one second past 08:00 on the
            // epoch day.
            return new DateTime(LongTime);
        }
    }
}
