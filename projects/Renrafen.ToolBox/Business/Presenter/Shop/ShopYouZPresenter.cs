/*
 * Manages this platform's shop accounts and talks to its open API through a relay service.
 * AddShop, EditShop and OnSave follow the same view, decrypt, check and save flow as the other
 * shop presenters. The remaining methods fetch a token from the relay, send an authorization code
 * back, and query shop or user info through API clients. HttpGet and DoPost are the retrying HTTP
 * helpers beneath them. _timeout is the only mutable state shared between calls, and only DoPost's
 * requests use it.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView.Shop;
using ObdeBex;
using ObdeBex.Request;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.IPresenter.Shop;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Renrafen.ToolBox.Business.Service.ToolServer.YouZ;
using ObdeBex.Request.Shop;
using Newtonsoft.Json.Serialization;
using Renrafen.ToolBox.Service.Cache;
using System.Net;
using System.Net.Security;
using System.Web;
using System.Threading;
using System.IO;

namespace Renrafen.ToolBox.Business.Presenter.Shop
{
    class ShopYouZPresenter : IShopYouZPresenter
    {
        IShopYouZView _shopYouZView = null;//视图

        IShopYouZService _shopYouZService = null;//服务

        /// <summary>
        /// The value is in milliseconds: 100 * 1000 = 100000 ms. GetWebRequest applies it to each
        /// POST, and Timeout can change it. The static HttpGet does not use it.
        /// </summary>
        private int _timeout = 100 * 1000; //默认100秒

        public ShopYouZPresenter(IShopYouZView shopYouZView, IShopYouZService shopYouZService)
        {
            this._shopYouZView = shopYouZView;
            // The view calls OnSave through this back-reference, so it must be set before the view
            // is shown.
            this._shopYouZView.Presenter = this;

            this._shopYouZService = shopYouZService;
        }

        //添加店铺
        public bool AddShop()
        {
            return this._shopYouZView.ShowViewForAddShop();

        }

        //编辑店铺
        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity shopViewEntity = new ShopViewEntity();
            shopViewEntity.Acount = shop.Username;
            shopViewEntity.AppKey = shop.Appkey;
            shopViewEntity.AppSecret = shop.Appsecret;
            // Null or empty stored secrets skip decryption and reach the view as they are;
            // AwsSecret is never decrypted.
            if (!string.IsNullOrEmpty(shopViewEntity.AppSecret))
            {
                shopViewEntity.AppSecret = RijndaelCrypt.DecryptTo(shopViewEntity.AppSecret);
            }
            shopViewEntity.AwsSecret = shop.Awssecret;
            shopViewEntity.Remark = shop.Remark;
            shopViewEntity.ShopId = shop.Id;
            shopViewEntity.ShopName = shop.Name;
            shopViewEntity.StateInfo = "";
            shopViewEntity.SysId = shop.Sysid;
            shopViewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            shopViewEntity.SysName = "有赞";

            shopViewEntity.AuthCode = shop.Authcode;
            shopViewEntity.SsUserName = shop.Sszgusername;
            shopViewEntity.SsPwd = shop.Password;
            if (!string.IsNullOrEmpty(shopViewEntity.SsPwd))
            {
                shopViewEntity.SsPwd = RijndaelCrypt.DecryptTo(shopViewEntity.SsPwd);
            }
            if (!string.IsNullOrEmpty(shopViewEntity.AuthCode))
            {
                shopViewEntity.AuthCode = RijndaelCrypt.DecryptTo(shopViewEntity.AuthCode);//授权码
            }
            return this._shopYouZView.ShowViewForEditShop(shopViewEntity);
        }

        //保存
        public void OnSave(ShopViewEntity viewEntity)
        {
            if (null == viewEntity)
                return;
            viewEntity.SysName = "有赞";
            // The image id is fixed at 22 and SysId is left untouched; OrderState and OrderVerNum
            // restart at 1 on every save.
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(22);
            viewEntity.OrderState = 1;
            viewEntity.OrderVerNum = 1;
            string r = _shopYouZService.CheckShop(viewEntity);//检查店铺是否重复
            // A non-empty reply refuses the save: nothing is written, and the view gets only the
            // entity, not the reply text.
            if (!string.IsNullOrEmpty(r))
            {
                _shopYouZView.OnSaveFail(viewEntity);
            }
            else
            {
                this._shopYouZService.InserOrUpdateShop(viewEntity);

                this._shopYouZView.OnSaveSuc();
            }
        }
        /// <summary>
        /// 获得店铺信息
        /// </summary>
        /// <param name="kdtId"></param>
        /// <param name="buyerPhone"></param>
        /// <returns></returns>
        public ObdeBex.Response.Shop.ShopAccessInfoGetResponse ShopAccessInfoGet(string kdtId, string buyerPhone)
        {
            ShopAccessInfoGetRequest request = new ShopAccessInfoGetRequest()
            {
                KdtId = kdtId,
                BuyerPhone = buyerPhone
            };
            // The request goes to a fixed relay endpoint in json format; the response is returned
            // as the client produces it, with no checks here.
            ObdeBex.RenrafenClient client = new ObdeBex.RenrafenClient("http://relay.vendor.example/api/YzInfoGet.ashx", "json");
            return client.Execute<ObdeBex.Response.Shop.ShopAccessInfoGetResponse>(request);
        }
        /// <summary>
        /// 获取店铺信息
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public ObdeBex.Response.Shop.AppstoreOpenUserGetResponse GetShopMessage(string token, string NewUserToken)
        {
            // When no token is supplied, RandomToken fetches one from the relay. That can still be
            // empty if the relay fails, and the client is then built with an empty token.
            if (string.IsNullOrEmpty(token))
            {
                token = RandomToken();
            }
            // Two tokens are in play: NewUserToken goes into the request, while token goes to the
            // client together with the app key and secret.
            AppstoreOpenUserGetRequest request = new AppstoreOpenUserGetRequest()
            {
                user_token = NewUserToken
            };

            DefaultYouZClientExtend client = new DefaultYouZClientExtend("http://open.koudaitong.com/api/oauthentry?", YouZAppInfo.YouZAppKey, YouZAppInfo.YouZAppSecret, token);
            return client.ExecuteWithRetryTime<ObdeBex.Response.Shop.AppstoreOpenUserGetResponse>(request);
        }
        /// <summary>
        /// 调用授权，添加有赞账号，回传code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public bool CallBackCode(string code)
        {
            //请注意URLEncode
            string data = "http://relay.vendor.example/api/YzGetOrSaveTokenHandler.ashx?method=CallbackCode&data=" + HttpUtility.UrlEncode(code) + "&renrafenPassword=" + YouZAppInfo.GetsszgPassword;
            // HttpGet does its own retries and returns an empty string only when every attempt
            // failed, which is the case handled next.
            string body = HttpGet(data);
            if (string.IsNullOrEmpty(body))
            {
                Log.WriteLog("有赞 回传code 失败 接口返回为空!");
                return false;
            }
            // The body must be a JSON object. A JSON array makes the cast throw, and nothing in
            // this method catches it.
            JObject Tokendata = (JObject)JsonConvert.DeserializeObject(body);
            // An errMsg is only logged and does not decide the outcome. The method returns true
            // solely when data is exactly the string success, even if an errMsg came with it.
            if (Tokendata["errMsg"] != null && !string.IsNullOrEmpty(Tokendata["errMsg"].ToString()))
            {
                Log.WriteLog("有赞 回传code 失败!" + Tokendata["errMsg"].ToString());
            }
            if (Tokendata["data"] != null && Tokendata["data"].ToString() == "success")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 随机获得token
        /// </summary>
        /// <returns></returns>
        public string RandomToken()
        {
            string Token = string.Empty;
            string data = "http://relay.vendor.example/api/YzGetOrSaveTokenHandler.ashx?method=RandomToken&renrafenPassword=" + YouZAppInfo.GetsszgPassword;
            string body = HttpGet(data);
            if (string.IsNullOrEmpty(body))
            {
                Log.WriteLog("有赞 获取有效token失败! 接口返回为空!");
                return string.Empty;
            }
            // Same parsing as CallBackCode: errMsg is logged but ignored. The token is any
            // non-empty data value; otherwise the whole body is logged and an empty string is
            // returned.
            JObject Tokendata = (JObject)JsonConvert.DeserializeObject(body);
            if (Tokendata["errMsg"] != null && !string.IsNullOrEmpty(Tokendata["errMsg"].ToString()))
            {
                Log.WriteLog("有赞获取服务器token失败!" + Tokendata["errMsg"].ToString());
            }
            if (Tokendata["data"] != null && !string.IsNullOrEmpty(Tokendata["data"].ToString()))
            {
                Token = Tokendata["data"].ToString();
            }
            else
            {
                Log.WriteLog("token为空:body:" + body);
            }
            return Token;
        }

        /// <summary>
        /// Makes up to four GET attempts, with reqNum running 0, 1, 2, 3, and returns the first
        /// non-empty body, or an empty string if none succeeds. The finally block advances the
        /// counter and closes the reader, stream and response, so an exception also uses up an
        /// attempt.
        /// </summary>
        public static string HttpGet(string url)
        {
            string strResult = "";
            int reqNum = 0;
            while (reqNum <= 3)
            {
                string strResponse = String.Empty;   //请求返回的JSON字串
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                Stream resStream = null;
                StreamReader sr = null;
                try
                {
                    // This replaces the process-wide certificate callback, so it applies to every
                    // later HTTPS request in the process, not only this one.
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                    request = UrlUtil.GetHttpWebRequest(url);
                    request.Method = "GET";
                    request.KeepAlive = false;

                    response = (HttpWebResponse)request.GetResponse();
                    resStream = response.GetResponseStream();
                    sr = new StreamReader(resStream, Encoding.GetEncoding("utf-8"));
                    strResponse = sr.ReadToEnd();
                    // The body is parsed before the emptiness check, so a non-empty body that is
                    // not a JSON object throws, is logged, and counts as a failed attempt.
                    JObject jsonSearch = (JObject)JsonConvert.DeserializeObject(strResponse);

                    if (!string.IsNullOrEmpty(strResponse))
                    {
                        strResult = strResponse;
                        break;
                    }
                    // The one-second pause happens only when the body was empty and nothing threw;
                    // after an exception the next attempt starts immediately.
                    System.Threading.Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
                finally
                {
                    reqNum = reqNum + 1;
                    if (sr != null)
                    {
                        sr.Close();
                        sr.Dispose();
                    }
                    if (resStream != null)
                    {
                        resStream.Close();
                        resStream.Dispose();
                    }
                    if (response != null)
                    {
                        response.Close();
                    }
                }
            }
            return strResult;
        }

        public static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors errors)
        {
            // A certificate is accepted only when SslPolicyErrors is None, that is, when the
            // standard chain and name checks raised nothing.
            return errors == SslPolicyErrors.None;
        }
        /// <summary>
        /// Posts the dictionary serialized as a JSON object and tries at most three times. Success
        /// breaks the loop. Each exception raises the counter and stores its message in rsp, so
        /// after three failures the caller gets the last exception message in place of a body, with
        /// nothing to tell the two apart.
        /// </summary>
        public string DoPost(string url, IDictionary<string, string> parameters)
        {
            string rsp = string.Empty;
            int reqNum = 0;
            while (reqNum < 3)
            {
                try
                {
                    HttpWebRequest req = GetWebRequest(url, "POST");
                    byte[] postData = null;

                    req.ContentType = "application/json;charset=utf-8";
                    string paramJson = JsonConvert.SerializeObject(parameters);
                    postData = Encoding.UTF8.GetBytes(paramJson);
                    // Retries back off linearly before the body is written: 1000 ms before the
                    // second attempt and 2000 ms before the third. The request and its bytes are
                    // rebuilt on each pass.
                    if (reqNum > 0) System.Threading.Thread.Sleep(1000 * reqNum);
                    Stream reqStream = req.GetRequestStream();
                    reqStream.Write(postData, 0, postData.Length);
                    reqStream.Close();
                    reqStream.Dispose();
                    HttpWebResponse rsps = (HttpWebResponse)req.GetResponse();
                    string encoding = rsps.CharacterSet;
                    // UTF-8 is used when the response names no charset. An unknown charset name
                    // makes GetEncoding throw, which the catch treats as a failed attempt.
                    if (string.IsNullOrEmpty(encoding))
                    {
                        encoding = "UTF-8";
                    }
                    Encoding encode = Encoding.GetEncoding(encoding);
                    rsp = GetResponseAsString(rsps, encode);
                }
                catch (Exception e)
                {
                    reqNum = reqNum + 1;
                    rsp = e.Message;
                    continue;
                }
                break;
            }
            return rsp;
        }
        private HttpWebRequest GetWebRequest(string url, string method)
        {

            // Each request is keep-alive with a fixed user agent and takes the instance's _timeout
            // at the moment it is created.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = _timeout;
            return req;
        }
        private string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            Stream stream = null;
            StreamReader reader = null;

            // The response is read fully and closed in finally, so the caller cannot read the
            // HttpWebResponse it passed in again.
            try
            {
                // 以字符流的方式读取HTTP响应
                stream = rsp.GetResponseStream();
                reader = new StreamReader(stream, encoding);
                return reader.ReadToEnd();
            }
            finally
            {
                // 释放资源
                if (reader != null) { reader.Close(); reader.Dispose(); }
                if (stream != null) { stream.Close(); stream.Dispose(); }
                if (rsp != null) rsp.Close();
            }
        }

        /// <summary>
        /// A new value affects only requests that GetWebRequest creates afterwards; HttpGet ignores
        /// it.
        /// </summary>
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }
    }
}
