/*
 * Signs and sends calls to a remote open API and turns each reply into a typed response object. An
 * Execute method takes a request object that supplies an API path, an HTTP verb and a parameter
 * dictionary. It builds a key-sorted parameter string holding timestamp, app_id, an optional
 * access_token and swimlane, and the request's own values. It hashes that URL plus the app secret
 * with MD5 to get sig, then sends by GET or by form-encoded POST. The reply is parsed by
 * GALLATORParser and also kept raw in Body. Failures after the response object exists are not
 * thrown: send helpers return an error body with code 100, and other exceptions are appended to
 * Body.
 */
using ELVIVEL.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Net;
using ELVIVEL.Response.gw;
using System.Text.RegularExpressions;

namespace ELVIVEL
{
    /// <summary>
    /// 开放平台客户端类 
    /// </summary>
    public class GALLATORClient
    {
        /// <summary>
        /// 返回数据格式：json
        /// </summary>
        public const string FORMAT_XML = "json";

        /// <summary>
        /// Comes from SdkSupport.MarketUrl.Of. The request's API path is appended directly, with no
        /// separator added in between.
        /// </summary>
        private string serverUrl;
        /// <summary>
        /// Compared with FORMAT_XML, whose value is json. When equal, ParseToJson is used; any
        /// other value selects ParseToXml. Only the five-argument constructor changes it.
        /// </summary>
        private string format = FORMAT_XML;    //响应数据格式。现支持 json
        private string app_id = "";   //分配给应用的appId
        /// <summary>
        /// Only createSign reads it: the secret is appended to the URL before hashing and is not
        /// itself sent.
        /// </summary>
        private string app_secret = "";   //分配给应用的appSecret
        /// <summary>
        /// sortParam adds it to the signed string only when it is non-empty. The constructor with
        /// the test flag leaves it empty.
        /// </summary>
        private string access_token = "";       //授权会话码
        /// <summary>
        /// When non-empty, every call adds a swimlane parameter to the signed string and to the
        /// request URL. Only the constructor with the test flag sets it.
        /// </summary>
        private string testKeyValue = "";       //用于测试


        /// <summary>
        ///  构造方法
        /// </summary>
        /// <param name="_serverUrl">API接口服务地址</param>
        /// <param name="_app_id">分配给应用的appId</param>
        /// <param name="_app_secret">分配给应用的appSecret</param>
        /// <param name="_access_token">授权会话码</param>
        public GALLATORClient(String _serverUrl, String _app_id, String _app_secret, String _access_token)
        {
            // Keeps the credentials as given, and format stays json.
            this.serverUrl = SdkSupport.MarketUrl.Of("gallator", _serverUrl);
            this.app_id = _app_id;
            this.app_secret = _app_secret;
            this.access_token = _access_token;
        }

        /// <summary>
        ///  构造方法
        /// </summary>
        /// <param name="_serverUrl">API接口服务地址</param>
        /// <param name="_app_id">分配给应用的appId</param>
        /// <param name="_app_secret">分配给应用的appSecret</param>
        /// <param name="_isTest">是否是用于测试</param>
        public GALLATORClient(String _serverUrl, String _app_id, String _app_secret, bool _isTest)
        {
            // access_token stays empty here, so no signed string carries it. With _isTest set, a
            // fixed swimlane value joins every call.
            this.serverUrl = SdkSupport.MarketUrl.Of("gallator", _serverUrl);
            this.app_id = _app_id;
            this.app_secret = _app_secret;
            if (_isTest) {
                //注：测试的时候需要修改swimlane为自己当前的泳道名称
                this.testKeyValue = "waimai-eci-210113-215304-225";
            }
        }
       

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="_serverUrl">API接口服务地址</param>
        /// <param name="_app_id">分配给应用的appId</param>
        /// <param name="_app_secret">分配给应用的appSecret</param>
        /// <param name="_access_token">授权会话码</param>
        /// <param name="_format">返回值格式</param>
        public GALLATORClient(String _serverUrl, String _app_id, String _app_secret, String _access_token, String _format) : this(_serverUrl, _app_id, _app_secret, _access_token)
        {
            // Runs after the four-argument constructor, so only the response format differs from
            // it.
            this.format = _format;
        }

        /// <summary>
        /// 执行API调用.
        /// </summary>
        /// <param name="request">
        /// GALLATOR Open API request.
        /// </param>
        /// <returns>response
        /// </returns>
        public T Execute<T>(IMTTHHRequest<T> request) where T : GALLATORResponse
        {
            // Delegates to the two-argument overload, where all signing, sending and error
            // handling happen.
            return this.Execute<T>(request, null);
        }

        /// <summary>
        /// 执行API调用.
        /// </summary>
        /// <param name="request">
        /// Open API request.
        /// </param>
        /// <returns>response
        /// </returns>
        public T ExecuteRALLENEX<T>(IMTTHHRequest<T> request, String[] filePathArray) where T : GALLATORResponse
        {
            // Created before the try so the catch block has an object to write the error text
            // into.
            T rsp = (T)Activator.CreateInstance(typeof(T));
            try
            {
                #region 1.准备必要参数

                // Unlike Execute, this method never adds app_id, timestamp or sig to the
                // dictionary itself.
                IDictionary<String, Object> parameters = request.GetParameters();
                //1.timestamp
                string timestamp = GetTimeStamp();
                //2.拼接字符串 sort and concat parameters' key&value
                string sortUrl = this.sortParam(timestamp, app_id, parameters, true);
                // The signed form uses request values exactly as given.
                string fullUrl = serverUrl + request.GetApiName() + "?" + sortUrl;
                //3.signature
                string signature = createSign(fullUrl);

                // Same keys in the same order, but request values are URL-encoded in UTF-8. The
                // sent URL therefore differs from the signed one wherever a value needs escaping,
                // e.g. a space becomes +.
                string sortUrlEncode = this.sortParam(timestamp, app_id, parameters, false);
                string fullRequestUrl = serverUrl + request.GetApiName() + "?" + sortUrlEncode;
                fullRequestUrl = fullRequestUrl + "&sig=" + signature;
                #endregion

                #region  2.GET请求

                string body = string.Empty;
                // Any verb string that contains get, in any letter case, selects GET; every other
                // verb goes to POST.
                if (request.GetOrPost().ToLower().Contains("get"))
                {
                    //GET请求
                    body = sendByGet(fullRequestUrl, null);
                }
                else
                {
                    // The POST carries every request parameter twice: in the query string of
                    // fullRequestUrl and again as the form body.
                    body = sendByPostRALLENEX(fullRequestUrl, parameters);
                }
                #endregion

                #region 3.xml转化
                IMTTHHParser tp;
               
                if (!FORMAT_XML.Equals(this.format))
                {
                    tp = new GALLATORParser();
                    rsp = tp.ParseToXml<T>(body);
                }
                else
                {
                    tp = new GALLATORParser();
                    rsp = tp.ParseToJson<T>(body);

                }

                // Keeps the raw reply next to the parsed fields. This is skipped if the parser
                // returned null.
                if (rsp != null)
                {
                    rsp.Body = body;
                }
                #endregion
            }
            catch (Exception ex)
            {
                if (rsp == null)
                {
                    rsp = (T)Activator.CreateInstance(typeof(T));
                }
                // The exception message is appended after whatever Body already holds.
                rsp.Body = rsp.Body + string.Format("接口请求出错,错误信息:{0}", ex.Message);
            }

            return rsp;

        }

        /// <summary>
        /// 执行API调用.
        /// </summary>
        /// <param name="request">
        /// Open API request.
        /// </param>
        /// <returns>response
        /// </returns>
        public T Execute<T>(IMTTHHRequest<T> request, String[] filePathArray) where T : GALLATORResponse
        {
            // Created before the try so the catch can fill in code, message or Body on any
            // failure.
            T rsp = (T)Activator.CreateInstance(typeof(T));
            // Declared outside the try so the catch can look for an error code in whatever reply
            // text arrived.
            string body = string.Empty;
            try
            {
                #region 1.准备必要参数

                // Each request class builds a new dictionary per call, so the keys the POST branch
                // adds below do not build up on the request object.
                IDictionary<String, Object> parameters = request.GetParameters();
                //1.timestamp
                string timestamp = GetTimeStamp();
                //2.拼接字符串 sort and concat parameters' key&value
                string sortUrl = this.sortParam(timestamp, app_id, parameters, true);
                // Example: path /p, app_id a, timestamp 100, poi_id p1 gives
                // serverUrl/p?app_id=a&poi_id=p1&timestamp=100, and createSign hashes that string
                // followed by the secret.
                string fullUrl = serverUrl + request.GetApiName() + "?" + sortUrl;
                //3.signature
                string signature = createSign(fullUrl);

                string sortUrlEncode = this.sortParam(timestamp, app_id, parameters, false);
                string fullRequestUrl = serverUrl + request.GetApiName() + "?" + sortUrlEncode;
                // This encoded URL is used only for GET; both POST branches below build their own
                // URL.
                fullRequestUrl = fullRequestUrl + "&sig=" + signature;
                #endregion

                #region  2.GET请求

                if (request.GetOrPost().ToLower().Contains("get"))
                {
                    //GET请求
                    body = sendByGet(fullRequestUrl, null);
                }
                #endregion
                #region    3.POST请求
                else
                {
                    //POST请求
                    #region FILE   RALLENEX

                    if (request.GetApiName() == "/api/v1/gw/goods/imageUpload")
                    {

                        // Image upload puts sig, timestamp, app_id, poi_id, the optional swimlane
                        // and image_name in the query string with raw values. All request
                        // parameters, image included, go in the form body. poi_id and image_name
                        // must be in the dictionary, or the indexer throws and the catch reports
                        // it.
                        fullRequestUrl = serverUrl
                            + request.GetApiName()
                            + "?"
                            + "sig=" + signature
                            + "&timestamp=" + timestamp
                            + "&app_id=" + app_id
                            + "&poi_id=" + parameters["poi_id"]
                            + (!string.IsNullOrEmpty(testKeyValue) ? "&swimlane=" + testKeyValue : "")
                            + "&image_name=" + parameters["image_name"]
                            ;

                        string byteStr = parameters["image"].ToString();
                       
                        body = sendByPost(fullRequestUrl, parameters);
                    }
                    #endregion
                    #endregion
                    else
                    {
                        // Indexer assignment overwrites rather than throws if a request already
                        // used these keys. The form body then holds the request values plus
                        // app_id, timestamp and sig, while the URL carries only the optional
                        // swimlane.
                        parameters["app_id"] = app_id;
                        parameters["timestamp"] = timestamp;
                        parameters["sig"] = signature;
                        fullRequestUrl = serverUrl + request.GetApiName() + (!string.IsNullOrEmpty(testKeyValue) ? "?swimlane=" + testKeyValue : "");

                        body = sendByPost(fullRequestUrl, parameters);
                    }
                }

                #region 3.xml转化
                IMTTHHParser tp;
               
                if (!FORMAT_XML.Equals(this.format))
                {
                    tp = new GALLATORParser();
                    rsp = tp.ParseToXml<T>(body);
                }
                else
                {
                    tp = new GALLATORParser();
                    rsp = tp.ParseToJson<T>(body);

                }

                if (rsp != null)
                {
                    rsp.Body = body;
                }
                #endregion
            }
            catch (Exception ex)
            {
                try
                {
                    // Tries to read the reply as an error object. A non-zero code is copied onto
                    // the response together with the raw body. If rsp is null here, the assignment
                    // throws and the inner catch builds a fresh instance.
                    var errRsp = (ErrorMsgResponse)JsonConvert.DeserializeObject(body, typeof(ErrorMsgResponse));
                    if (errRsp != null && errRsp.code != 0)
                    {
                        rsp.code = errRsp.code;
                        rsp.message = errRsp.message;
                        rsp.Body = body;
                    }
                    else
                    {
                        // A null result or a code of 0 falls back to appending the exception
                        // message to Body.
                        if (rsp == null)
                        {
                            rsp = (T)Activator.CreateInstance(typeof(T));
                        }
                        rsp.Body = rsp.Body + string.Format("接口请求出错,错误信息:{0}", ex.Message);
                    }
                }
                catch (Exception)
                {
                    // Reached when the body cannot be deserialized as ErrorMsgResponse, or when
                    // rsp was null above; the fallback is the same.
                    if (rsp == null)
                    {
                        rsp = (T)Activator.CreateInstance(typeof(T));
                    }
                    rsp.Body = rsp.Body + string.Format("接口请求出错,错误信息:{0}", ex.Message);
                }
            }

            return rsp;

        }

        private static string GetTimeStamp()
        {
            // Gives whole seconds since the Unix epoch in UTC. Convert.ToInt64 rounds the fraction
            // to the nearest integer, e.g. 100.6 seconds gives "101".
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();

        }

        /// <summary>
        ///    将必传参数及可选参数拼接在一起
        /// </summary>
        /// <param name="app_id"></param>
        /// <param name="timestamp"></param>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public string sortParam(string timestamp, string app_id, IDictionary<String, Object> Params, bool isSign)
        {
            // Returns key=value pairs joined by & in key order. With isSign true, request values
            // go in as given; with false, they are UTF-8 URL-encoded. swimlane, timestamp, app_id
            // and access_token are never encoded.
            string keyValue = string.Empty;

            // SortedDictionary does the ordering, so callers need not sort. A request key equal to
            // one already added (swimlane, timestamp, app_id, access_token) makes Add throw
            // ArgumentException.
            SortedDictionary<string, object> dic = new SortedDictionary<string, object>();
            if (!string.IsNullOrEmpty(testKeyValue))
            {
                dic.Add("swimlane", testKeyValue);
            }

            dic.Add("timestamp", timestamp);
            dic.Add("app_id", app_id);

            if (!string.IsNullOrEmpty(access_token))
            {
                dic.Add("access_token", access_token);
            }

            // An empty dictionary yields only the system keys, e.g. app_id=a&timestamp=100.
            if (Params.Count > 0)
            {
                foreach (string key in Params.Keys)
                {
                    if (isSign)
                    {
                        dic.Add(key, Params[key]);

                    }
                    else
                    {
                        // Convert.ToString turns null into an empty string before encoding; e.g.
                        // "p 1" becomes p+1.
                        dic.Add(key, System.Web.HttpUtility.UrlEncode(Convert.ToString(Params[key]), System.Text.Encoding.UTF8));

                    }
                }
            }

            foreach (var item in dic.Keys)
            {
                // The first pair gets no leading &. A null value prints as nothing, e.g. poi_id=.
                keyValue = keyValue == "" ? item + "=" + dic[item] : keyValue + "&" + item + "=" + dic[item];
            }
            return keyValue;
        }

        /// <summary>
        ///   建立签名sig
        /// </summary>
        public string createSign(string requestUrl)
        {
            // Appends the secret to the full URL and returns the lowercase hex MD5 of its UTF-8
            // bytes, which is always 32 characters.
            requestUrl = requestUrl + app_secret;
            MD5 md5 = MD5.Create();//实例化一个md5对像
            // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
            byte[] md5Result = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(requestUrl));
            StringBuilder sBuilder = new StringBuilder();

            // 通过使用循环，将字节类型的数组转换为字符串，此字符串是常规字符格式化所得
            foreach (byte b0 in md5Result)
            {
                // The "x" format drops a leading zero: byte 0x0A gives "a", and the padding below
                // turns it into "0a".
                string strResult = b0.ToString("x");//x格式化符号   默认为小写（X大写） 
                if (strResult.Length == 1)
                {
                    sBuilder.Append("0");
                }
                sBuilder.Append(strResult);
            }
            return sBuilder.ToString();
        }

        private string sendByGet(string url, IDictionary<string, string> formDataDict)
        {

            // Returns the reply text, decoded with the charset the server names, or with UTF-8 if
            // it names none.
            string result = "";

            //创建WebRequest对象
            try
            {
                //生成请求
                HttpWebRequest request = GetWebRequest(url, "GET");

                //输入Url编码表单参数
                request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";

               

                //获取WebRequest对象的响应
                request.Timeout = 15000;
                // The 15000 ms timeout set just above replaces the 550000 ms one from
                // GetWebRequest. GetResponse throws on HTTP error statuses, and the catch handles
                // that.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                var encodingName = response.CharacterSet;
                if (string.IsNullOrEmpty(encodingName))
                {
                    encodingName = "UTF-8";
                }

                //将WebRequest对象返回的响应解码成字符串
                Encoding encoding = Encoding.GetEncoding(encodingName);
                string data = GetResponseAsString(response, encoding);
                return data;
            }
            //出错返回msg
            catch (Exception ex)
            {
                // Any failure comes back as a body with code 100 instead of an exception.
                result = "{\"message\":'" + ex.Message + "',\"code\":\"100\"}";
                return result;
            }
        }
        private string sendByPost(string url, IDictionary<string, object> parameters)
        {
            // Form-encodes the parameters with BuildQuery, posts them, and returns the decoded
            // reply after flattening escaped JSON.
            string result = "";
            try
            {
                GALLATORUtil.SetCertificatePolicy();

                //生成请求
                HttpWebRequest request = GetWebRequest(url, "POST");

                //输入Url编码表单参数
                byte[] postBytes = null;
                request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";

                // BuildQuery drops null and empty values, so those parameters are absent from the
                // body.
                var formData = BuildQuery(parameters);
                postBytes = Encoding.UTF8.GetBytes(formData);
                Stream reqStream = request.GetRequestStream();
                reqStream.Write(postBytes, 0, postBytes.Length);
                reqStream.Close();
                reqStream.Dispose();



                //获取WebRequest对象的响应
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                var encodingName = response.CharacterSet;
                if (string.IsNullOrEmpty(encodingName))
                {
                    encodingName = "UTF-8";
                }
                //将WebRequest对象返回的响应解码成字符串
                Encoding encoding = Encoding.GetEncoding(encodingName);
                result = GetResponseAsString(response, encoding);

                // Turns JSON held as string values into nested objects: {"data":"{\"a\":1}"} is
                // unescaped to {"data":"{"a":1}"}, and the quote removal then gives
                // {"data":{"a":1}}. Newlines are also removed.
                result = Regex.Unescape(result);
                result = result.Replace("\"{", "{").Replace("}\"", "}").Replace("\n", "");
               
            }
            catch (Exception ex)
            {
                // SerializeObject quotes and escapes the message before it goes into the error
                // body with code "100".
                result = "{\"message\":" + JsonConvert.SerializeObject(ex.Message) + ",\"code\":\"100\"}";
            }
            return result;
        }


        private string sendByPostRALLENEX(string url, IDictionary<string, object> parameters)
        {
            // Posts the same way as sendByPost but returns the reply text unchanged, with no
            // unescaping or brace rewriting.
            string result = "";
            try
            {
                GALLATORUtil.SetCertificatePolicy();

                //生成请求
                HttpWebRequest request = GetWebRequest(url, "POST");

                //输入Url编码表单参数
                byte[] postBytes = null;
                request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";

                var formData = BuildQuery(parameters);
                postBytes = Encoding.UTF8.GetBytes(formData);
                Stream reqStream = request.GetRequestStream();
                reqStream.Write(postBytes, 0, postBytes.Length);
                reqStream.Close();
                reqStream.Dispose();



                //获取WebRequest对象的响应
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                var encodingName = response.CharacterSet;
                if (string.IsNullOrEmpty(encodingName))
                {
                    encodingName = "UTF-8";
                }
                //将WebRequest对象返回的响应解码成字符串
                Encoding encoding = Encoding.GetEncoding(encodingName);
                result = GetResponseAsString(response, encoding);

              

            }
            catch (Exception ex)
            {
                // SerializeObject quotes and escapes the message before it goes into the error
                // body with code "100".
                result = "{\"message\":" + JsonConvert.SerializeObject(ex.Message) + ",\"code\":\"100\"}";
            }
            return result;
        }
        #region GetWebRequest RALLENEX
        private static HttpWebRequest GetWebRequest(string url, string method)
        {
            // Settings shared by both verbs: keep-alive and a 550000 ms (550 s) timeout, which
            // sendByGet shortens.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 550000;
            return req;
        }

        private static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            // Reads the whole reply with the given encoding. The finally block closes the reader,
            // the stream and the response even if reading throws, so callers must not use the
            // response afterwards.
            Stream stream = null;
            StreamReader reader = null;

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
        #endregion

        #region 辅助方法

        public static string BuildQuery(IDictionary<string, object> parameters)
        {
            // Builds name=value pairs joined by &, in the dictionary's own order, with UTF-8
            // URL-encoded values. Empty names and null or empty values are skipped, e.g. {poi_id:
            // "p 1", image_name: null} gives poi_id=p+1. A null or empty dictionary gives "".
            if (parameters == null || parameters.Count == 0)
                return "";
            var query = new StringBuilder();
            bool hasParam = false;
            foreach (var kv in parameters)
            {

                string name = kv.Key;
                // Convert.ToString gives "" for null, so null values are skipped like empty ones.
                string value = Convert.ToString(kv.Value);
                // 忽略参数名或参数值为空的参数
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    // hasParam, rather than the loop position, decides the separator, so a skipped
                    // first entry leaves no leading &.
                    if (hasParam)
                    {
                        query.Append("&");
                    }
                    query.Append(name);
                    query.Append("=");
                    string temp = null;
                    try
                    {
                        temp = HttpUtility.UrlEncode(value, Encoding.UTF8);

                    }
                    catch
                    {
                        // Used only if UrlEncode throws. It encodes a space as %20 rather than +.
                        temp = Uri.EscapeDataString(value);

                    }
                    query.Append(temp);
                    hasParam = true;
                }
            }
            return query.ToString();

        }

        #endregion
       

    }
}
