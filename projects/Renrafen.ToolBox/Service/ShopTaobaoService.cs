/*
 * Validates a shop's account and authorization code against the Taobao open platform, registers
 * the shop for message and data-push services, and posts seller tokens to a token endpoint.
 * CheckShop runs the base CheckDefault first, then CheckTaobaoShop, which checks the account
 * format before CheckTaobaoApp calls the seller API through DefaultTopClientExtend. When that call
 * succeeds, CheckTaobaoApp may call TmcUserPermit, PmcUserPermitRequest and UpdataAuto, depending
 * on the app key. Both token-upload paths build an encrypted parameter set, sign it with GetStr
 * and GetMD5, and send it through DoPost, BuildQuery and GetResponseAsString. Validation failures
 * are returned as message strings and recorded on the shop through SetErrInfo, while failures
 * reported by the registration calls are only logged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Top.Api.Response;
using Top.Api.Request;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Service.Cache;
using Top.Api;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Service.ToolServer.Taobao;
using System.Net;
using System.IO;
using System.Security.Cryptography;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// Shop checks for the Taobao/Tmall shop type. Shared checks come from ShopService, which
    /// receives the same IShopSetDao.
    /// </summary>
    class ShopTaobaoService : ShopService, IShopTaobaoService
    {
        private IShopSetDao _shopSetDao = null;

        public ShopTaobaoService(IShopSetDao shopSetDao) : base(shopSetDao)
        {
            _shopSetDao = shopSetDao;
        }

        /// <summary>
        /// Returns null or an empty string when the shop passes, otherwise the message from the
        /// first check that fails. The Taobao checks contact the remote API, and they run only
        /// after CheckDefault returns nothing.
        /// </summary>
        public string CheckShop(ShopViewEntity shop)
        {
            string resultString = CheckDefault(shop);
            if (!string.IsNullOrEmpty(resultString))
            {
                return resultString;
            }
            else
            {
                return CheckTaobaoShop(shop);
            }
        }

        /// <summary>
        /// 上传用户授权信息
        /// </summary>
        public void UpdateAutoToService(IDictionary<string, string> AutoDic)
        {
            // AutoDic must hold visitor_id, visitor_nick, access_token, refresh_token,
            // r2_expires_in and appkey, or the indexer throws KeyNotFoundException. Every value
            // except expiration_time, sszgpassword and type is encrypted with RijndaelCrypt before
            // it is sent.
            string Renrafen_app_secret = "<app-secret>";
            IDictionary<string, string> parameters = new Dictionary<string, string>();

            parameters.Add("user_id", Renrafen.CommonUtil.RijndaelCrypt.EncryptTo(AutoDic["visitor_id"]));
            parameters.Add("seller_nick", Renrafen.CommonUtil.RijndaelCrypt.EncryptTo(AutoDic["visitor_nick"]));
            parameters.Add("access_token", Renrafen.CommonUtil.RijndaelCrypt.EncryptTo(AutoDic["access_token"]));
            parameters.Add("refresh_token", Renrafen.CommonUtil.RijndaelCrypt.EncryptTo(AutoDic["refresh_token"]));
            // The expiry is TaobaoTime plus r2_expires_in seconds. For example, TaobaoTime
            // 10:00:00 with r2_expires_in 3600 gives 11:00:00 on the same day, formatted as
            // yyyy-MM-dd HH:mm:ss.
            parameters.Add("expiration_time", (Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(AutoDic["r2_expires_in"])).ToString("yyyy-MM-dd HH:mm:ss")));
            parameters.Add("sszgpassword", GetSszgpassword());
            parameters.Add("type", "SaveToken");
            parameters.Add("appkey", Renrafen.CommonUtil.RijndaelCrypt.EncryptTo(AutoDic["appkey"]));
            // The signature covers every non-empty parameter added so far, sorted by key and
            // wrapped in the app secret on both sides. sign is added afterwards, so it is not part
            // of its own input.
            string member_sign = Renrafen_app_secret + GetStr(parameters) + Renrafen_app_secret;
            parameters.Add("sign", GetMD5(member_sign));

            string result = DoPost("http://tokens.example/Handlers/AddOrUpdateTokenHandler.ashx", parameters);
            // Success is detected only by the response text containing the save-success marker.
            // DoPost returns an empty string on any exception, so transport failures and
            // rejections both end in this log line.
            if (!string.IsNullOrEmpty(result) && result.Contains("保存成功"))
            {
            }
            else
            {
               Log.WriteLog("上传授权信息失败! seller_nick:" + AutoDic["visitor_nick"] );
            }
        }
        #region 私有函数  

        /// <summary>
        /// Local checks run before any network call. An account containing ':' is treated as a
        /// sub-account and rejected, and an empty AuthCode stops the check before the API is
        /// contacted.
        /// </summary>
        private string CheckTaobaoShop(ShopViewEntity shop)
        {
            string resultString = String.Empty;
            if (shop.Acount.IndexOf(":") >= 0)
            {
                resultString = "配置淘宝/天猫网店时，只能用主账号，不能用子账号";
                shop.SetErrInfo(resultString, "Acount");
                return resultString;
            }

            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                resultString = "请获取并填写授权码";
                shop.SetErrInfo(resultString, "AuthCode");
                return resultString;
            }

            resultString = CheckTaobaoApp(shop);
            object error = null;
            // CheckTaobaoApp usually records its own field-specific error. This step attaches a
            // general error with no field only when a message came back but nothing was recorded,
            // for example when the API call threw and ex.Message was returned.
            if (!string.IsNullOrEmpty(resultString) && string.IsNullOrEmpty(shop.GetError(out error)))
            {
                shop.SetErrInfo(resultString, null);
            }

            return resultString;
        }

        private string CheckTaobaoApp(ShopViewEntity shop)
        { 
            // The password is computed once and used for both the session and the client, because
            // each GetSszgpassword call gives a value that changes with the time of day.
            string sszgpassword = GetSszgpassword();
            string session = shop.AuthCode + sszgpassword;
            // The session token is the auth code followed by the password, turned into hex text of
            // their UTF-8 bytes by Base16.Byte2HEX.
            session = Renrafen.CommonUtil.Base16.Byte2HEX(Encoding.UTF8.GetBytes(session));
            DefaultTopClientExtend client = new DefaultTopClientExtend(
                  "http://api.example/Handlers/TopApiDefaultTopClientHandler.ashx",
                   TaobaoAppInfo.GetTBAppKey(shop.AppKey),
                   TaobaoAppInfo.TbAppSecret, sszgpassword, session);
            UserSellerGetRequest req = new UserSellerGetRequest();
            req.Fields = "user_id,nick,type";
            UserSellerGetResponse ret = null;
            // Only the seller lookup is guarded here, and an exception from it returns its message
            // as the validation error. The later calls in TmcUserPermit and PmcUserPermitRequest
            // are outside this try.
            try
            {
                ret = client.Execute<UserSellerGetResponse>(req, session);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return ex.Message;
            }

            // For these two app keys, a response without a user ends validation with an empty
            // string, which callers treat as passing. These keys also skip the subscription,
            // data-push and remark steps below.
            if (shop.AppKey == "<taobao-app-key-1>" || shop.AppKey == "<taobao-app-key-2>")
            {
                if (ret != null && ret.User != null)
                { }
                else
                    return "";
            }

            if (ret == null)
            {
                return "淘宝接口访问失败";
            }

            string resultString = null;
            string ErrCode = String.Empty;

            if (ret.IsError)
            {
                ErrCode = ret.ErrCode;
                // Error codes 29, 25, 27 and 500 are all reported as an incorrect auth code. Any
                // other error shows the platform's sub-message, or the main message when the
                // sub-message is empty.
                if (ErrCode == "29" || ErrCode == "25" || ErrCode == "27" || ErrCode == "500")
                {
                    resultString = "输入的授权码不正确"; 
                    shop.SetErrInfo(resultString, "AuthCode");
                }
                else
                {
                    if (!string.IsNullOrEmpty(ret.SubErrMsg))
                        resultString = ret.SubErrMsg;
                    else
                        resultString = ret.ErrMsg;
                    shop.SetErrInfo(resultString, "AuthCode");
                }
            }
            else
            {
                // A successful call that returns no user means the account cannot be matched, so
                // the Acount field is flagged.
                if (ret.User == null)
                {
                    resultString = "淘宝账号输入错误，请输入正确的淘宝网店帐号";
                    shop.SetErrInfo(resultString, "Acount");
                }
                else
                {
                    if (shop.AppKey != "<taobao-app-key-1>" && shop.AppKey != "<taobao-app-key-2>")
                    {
                        // Registration runs before the account-match check below, so it happens
                        // even when that check later fails.
                        TmcUserPermit(ret.User.Nick, client, session);
                        PmcUserPermitRequest(shop, client, session);

                        // Remark is filled from the nick only when it is empty, and this happens
                        // before UpdataAuto, which sends Remark as seller_nick.
                        if (!string.IsNullOrEmpty(ret.User.Nick) && string.IsNullOrEmpty(shop.Remark))
                            shop.Remark = ret.User.Nick;

                        if (shop.AppKey == "<taobao-app-key-3>" || shop.AppKey == "<taobao-app-key-2>")
                        {
                            UpdataAuto(shop);
                        }
                    }

                    // The account matches when it equals the nick or starts with the nick followed
                    // by ':'. For example, nick "abc" accepts "abc" and "abc:x" but rejects
                    // "abcd".
                    if (shop.Acount != ret.User.Nick && shop.Acount.IndexOf(ret.User.Nick + ":") != 0)
                    {
                        resultString = "淘宝帐号和授权码不匹配。" + Environment.NewLine + "请务必使用当前网店帐号登录淘宝，以获取与当前帐号匹配的授权码!";
                        shop.SetErrInfo(resultString, "AuthCode");
                    }
                    else
                    {
                         // Seller type "B" marks the shop as a mall shop, and every other type,
                         // including null, clears IsMall.
                         if (ret.User.Type == "B")
                            shop.IsMall = true;
                        else
                            shop.IsMall = false;
                    }
                }

            }
            return resultString;
        }

        /// <summary>
        /// 订阅
        /// </summary>
        private void TmcUserPermit(string nick, DefaultTopClientExtend topClient, string session)
        {
            //检查订阅消息
            TmcUserGetRequest tgreq = new TmcUserGetRequest();
            tgreq.Fields = "user_platform,user_nick,topics,user_id,is_valid,created,modifiedm,topics,group_name";
            // The nick is sent encrypted with RijndaelCrypt.
            tgreq.Nick = Renrafen.CommonUtil.RijndaelCrypt.EncryptTo(nick);
            TmcUserGetResponse ret = topClient.Execute<TmcUserGetResponse>(tgreq, session);
            // A permit is requested when the query succeeded and the seller has no message user,
            // the user is not valid, or the user has one or two topics. A valid user with a null
            // topic list, zero topics or more than two topics is left alone. A null response is
            // not logged.
            if (ret != null && !ret.IsError && (ret.TmcUser == null || (ret.TmcUser != null && (!(ret.TmcUser.Topics == null || ret.TmcUser.Topics.Count > 2 || ret.TmcUser.Topics.Count == 0) || !ret.TmcUser.IsValid))))
            {
                //添加订阅消息
                TmcUserPermitRequest tprq = new TmcUserPermitRequest();
                // The permit request is sent without setting topics. Only an error response is
                // logged, and a null response is ignored.
                TmcUserPermitResponse response = topClient.Execute<TmcUserPermitResponse>(tprq, session);
                if (response != null)
                {
                    if (response.IsError)
                    {
                        Log.WriteLog("添加订单状态变更消息订阅失败：" + response.SubErrMsg);
                    }
                }
            }
            else
            {
                if (ret != null && ret.IsError)
                {
                    Log.WriteLog("查询消息订阅失败：" + ret.SubErrMsg);
                }
            }
        }
        
        /// <summary>
        /// 判断该店铺是否开通第三方数据回流访问权，无开通的自动开通
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="topClient"></param>
        /// <param name="session"></param>
        private void PmcUserPermitRequest(ShopViewEntity shop, DefaultTopClientExtend topClient, string session)
        {
            JushitaJdpUsersGetRequest req = new JushitaJdpUsersGetRequest();
            req.UserId = shop.UserId;
            // Enrolment is checked by shop.UserId, and any non-empty user list counts as already
            // enrolled.
            JushitaJdpUsersGetResponse resp = topClient.Execute<JushitaJdpUsersGetResponse>(req, session);
            if (resp != null && resp.Users != null && resp.Users.Count > 0)
            {
            }
            else
            {
                Top.Api.Request.JushitaJdpUserAddRequest req1 = new JushitaJdpUserAddRequest();
                req1.RdsName = "<rds-instance-name>";
    
                // Enrolment adds the seller to the named RDS instance with 90 days of history. On
                // failure, the response body is logged when there is one.
                req1.HistoryDays = 90L;
                Top.Api.Response.JushitaJdpUserAddResponse resp1 = topClient.Execute<JushitaJdpUserAddResponse>(req1, session);
                if (resp1 != null && resp1.IsSuccess)
                {
                }
                else
                {
                    Log.WriteLog("添加订单推送失败!" + (resp1 != null && !string.IsNullOrEmpty(resp1.Body) ? resp1.Body : "")); 
                }
            }
        }




        /// <summary>
        /// 上传授权信息
        /// </summary>
        private void UpdataAuto(ShopViewEntity shop)
        {
            // Follows the same scheme as UpdateAutoToService but takes its values from the shop.
            // AuthCode is sent as both the access and refresh token, Remark as seller_nick,
            // R2_expires_in as the expiry, and the app key after mapping through GetTBAppKey.
            string Renrafen_app_secret = "<app-secret>";
            IDictionary<string, string> parameters = new Dictionary<string, string>();

            parameters.Add("user_id", Renrafen.CommonUtil.RijndaelCrypt.EncryptTo(shop.UserId.ToString()));
            parameters.Add("seller_nick", Renrafen.CommonUtil.RijndaelCrypt.EncryptTo(shop.Remark));
            parameters.Add("access_token", Renrafen.CommonUtil.RijndaelCrypt.EncryptTo(shop.AuthCode));
            parameters.Add("refresh_token", Renrafen.CommonUtil.RijndaelCrypt.EncryptTo(shop.AuthCode));
            parameters.Add("expiration_time", shop.R2_expires_in.ToString("yyyy-MM-dd HH:mm:ss"));
            parameters.Add("sszgpassword", GetSszgpassword());
            parameters.Add("type", "SaveToken");
            parameters.Add("appkey", Renrafen.CommonUtil.RijndaelCrypt.EncryptTo(TaobaoAppInfo.GetTBAppKey(shop.AppKey)));
            string member_sign = Renrafen_app_secret + GetStr(parameters) + Renrafen_app_secret;
            parameters.Add("sign", GetMD5(member_sign));

            string result = DoPost("http://tokens.example/Handlers/AddOrUpdateTokenHandler.ashx", parameters);
            if (!string.IsNullOrEmpty(result) && result.Contains("保存成功"))
            {
            }
            else
            {
                Log.WriteLog("上传授权信息失败! nick:" + shop.Remark); 
            }
        }
        
        private static string GetSszgpassword()
        {
            // The password is the seed followed by the minutes elapsed since midnight of
            // TaobaoTime. For example, at 10:30:15 the span is 630.25 minutes, giving the seed
            // plus "630.25". The number text follows the current culture's format.
            string pss = "<password-seed>";
            string localtime = Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime local = DateTime.Parse(localtime);
            TimeSpan space = Tool.ToolServer.Taobao.TaobaoTime.Subtract(local);
            return pss + space.TotalMinutes.ToString();
        }

        public static string DoPost(string url, IDictionary<string, string> parameters)
        {
            string result = string.Empty;
            try
            {
                // Any failure while connecting, writing or reading gives an empty string instead
                // of an exception, so callers must treat "" as failure.
                HttpWebRequest req = GetWebRequest(url, "POST");
                byte[] postData = null;
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // Values go into the body exactly as given, with no URL encoding.
                string query = BuildQuery(parameters);
                postData = Encoding.UTF8.GetBytes(query);

                Stream reqStream = req.GetRequestStream();
                reqStream.Write(postData, 0, postData.Length);
                reqStream.Close();
                reqStream.Dispose();

                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
                string charset = rsp.CharacterSet;
                // When the response declares no charset, it is decoded as UTF-8.
                if (string.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(charset);

                result = GetResponseAsString(rsp, encoding);

                return result;
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            StringBuilder postData = new StringBuilder();
            bool hasParam = false;

            // Pairs with an empty name or value are dropped, and GetStr applies the same filter,
            // so such a parameter is neither posted nor signed. For example, a="1", b="", c="3"
            // gives "a=1&c=3".
            IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string name = dem.Current.Key;
                string value = dem.Current.Value;
                // 忽略参数名或参数值为空的参数
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    if (hasParam)
                    {
                        postData.Append("&");
                    }

                    postData.Append(name);
                    postData.Append("=");

                    string valueStr = null;

                    valueStr = value;

                    postData.Append(valueStr);
                    hasParam = true;
                }
            }

            return postData.ToString();
        }

        private static HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            // The timeout is in milliseconds, so 3,000,000 is 50 minutes.
            req.Timeout = 3000000;

            return req;
        }

        private static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            Stream stream = null;
            StreamReader reader = null;

            // The finally block closes the reader, stream and response even when ReadToEnd throws,
            // so the response is closed on every path.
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

        public string GetMD5(string ConvertString)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // The hash input uses Encoding.Default, not UTF-8. BitConverter gives uppercase hex
            // pairs joined by '-', so bytes 0x0F 0xA1 become "0F-A1", and removing the dashes
            // leaves 32 hex characters for MD5.
            string t2 = BitConverter.ToString(md5.ComputeHash(Encoding.Default.GetBytes(ConvertString)));
            t2 = t2.Replace("-", "");
            return t2;
        }

        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder signString = new StringBuilder();
            // The sort works on the caller's dictionary itself, so the map passed in is changed as
            // a side effect.
            parameters = SortDictionary_Asc(parameters);

            IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string name = dem.Current.Key;
                string value = dem.Current.Value;

                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    // Each entry adds its name then its value with no separator. For example,
                    // appkey=x and type=SaveToken give "appkeyxtypeSaveToken".
                    signString.Append(name + value);
                }
            }
            return signString.ToString();
        }

        private IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // Copies the pairs and sorts them by key with string.CompareTo, which uses
            // culture-sensitive ordering. It then clears and refills the same instance and returns
            // it, so no new dictionary is created.
            List<KeyValuePair<string, string>> myList = new List<KeyValuePair<string, string>>(dic);
            myList.Sort(delegate(KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                return s1.Key.CompareTo(s2.Key);
            }
            );
            dic.Clear();
            foreach (KeyValuePair<string, string> kvp in myList)
            {
                dic.Add(kvp.Key, kvp.Value);
            }
            return dic;
        }
        #endregion  
    }
}
