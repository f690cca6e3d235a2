/*
 * Sends API requests over HTTP and turns each reply into a typed response object. Execute takes
 * the parameter dictionary that the request object builds and may add the password fields. It then
 * picks the waybill or order host and hands the dictionary to a transport method chosen by HTTP
 * method and API name. Each transport method builds an HttpWebRequest through GetWebRequest,
 * writes a form-encoded or JSON body, and reads the reply with GetResponseAsString; any exception
 * becomes a small JSON error text instead of being thrown. Execute then parses that text with
 * PDDParser, stores the raw body on the result and folds any sub-message into error_msg.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Security.Cryptography;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Security.Principal;
using System.Net.Security;
using Newtonsoft.Json;
using OBLALIA.Parser;
using OBLALIA.Request;
using OBLALIA.Response;
using OBLALIA.Util;


namespace OBLALIA
{
    public class PDDClient
    {
        public const string OrgName = "Org-Name";
        public const string METHOD = "method";
        public const string USERKEY = "userKey";
        public const string TIMESTAMP = "timestamp";
        public const string UserEncryptKey = "userEncryptKey";
        public const string SIGN = "sign";
        /// <summary>
        /// The value is "json": a client whose format equals it parses replies with ParseToJson,
        /// and any other format string sends replies to ParseToXml.
        /// </summary>
        public const string FORMAT_XML = "json";

        /// <summary>
        /// These credentials are passed to the request's GetParameters on each Execute call, and
        /// the client never changes them after construction.
        /// </summary>
        private string appkey;
        private string appsecret;
        private string token;
        private string method;
        /// <summary>
        /// When non-empty, Execute adds this value as sszgpassword, together with sdkVession "v1",
        /// to every request's parameters; when null or empty neither key is added.
        /// </summary>
        private string password;

        private string serverUrl = "";

        /// <summary>
        /// Starts as FORMAT_XML, so clients made with the five-argument constructor parse replies
        /// as JSON.
        /// </summary>
        private string format = FORMAT_XML;

        public PDDClient(string serverUrl, string appkey, string appsecret, string token,string password)
        {
            this.appkey = appkey;
            this.appsecret = appsecret;
            this.token = token;
            this.serverUrl = serverUrl;
            this.password = password;
        }

        /// <summary>
        /// Runs the five-argument constructor first and then replaces the default format, so any
        /// value other than "json" switches parsing to XML.
        /// </summary>
        public PDDClient(string serverUrl, string appkey, string appsecret, string token,string format, string password)
            : this(serverUrl, appkey, appsecret, token,password)
        {
            this.format = format;
        }

        /// <summary>
        /// Forwards to the two-argument overload with a null file path array.
        /// </summary>
        public T Execute<T>(IPDDRequest<T> request) where T : PDDResponse
        {
            return Execute(request, null);
        }

        /// <summary>
        /// 发送请求，这里封装了统一的请求处理流程。
        /// </summary>
        /// <typeparam name="T">要返回的响应对象类型</typeparam>
        /// <param name="request">请求对象，每个接口对应不同的请求对象实现</param>
        /// <param name="filePathArray">图片本地路径</param>
        /// <returns></returns>
        public T Execute<T>(IPDDRequest<T> request, string[] filePathArray) where T : PDDResponse
        {//对请求对象进行解包变成IDictionary对象给下面的方法使用)来获取请求参数(包含公共参数)
            // The request builds its own parameters, including any sign, from the client's
            // credentials. The transport methods below may later remove header-bound keys from
            // this dictionary.
            PDDDictionary parameters = new PDDDictionary(request.GetParameters(appkey, appsecret, token));
            // These keys are added after GetParameters has returned, so any sign the request
            // computed could not have covered them.
            if (!string.IsNullOrEmpty(password))
            {
                parameters.Add("sszgpassword",password);
                parameters.Add("sdkVession", "v1");
            }
            string responseBody = string.Empty;
            // Waybill and cloud-print APIs go to the waybill host and every other API goes to the
            // order host. The rewritten URL is kept local to this call, so the field keeps the
            // configured host.
            string url = serverUrl;
            // Six waybill and cloud-print API names take the first branch. Everything else,
            // including an empty API name, takes the order branch. A rewrite happens only when the
            // configured URL contains the gateway host text.
            if(request.GetApiName() == "pdd.waybill.get" || request.GetApiName() == "pdd.waybill.query.by.waybillcode" || request.GetApiName() == "pdd.waybill.cancel" || request.GetApiName() == "pdd.cloudprint.stdtemplates.get" || request.GetApiName() == "pdd.waybill.search" || request.GetApiName() == "pdd.waybill.update")//获取运单号,获取电子面单数据
            { 
                 if (url.IndexOf("gateway.example") >= 0)
                 {
                     url = url.Replace("gateway.example", "waybill-gateway.example");
                 }
            }
            else
            {
                if (url.IndexOf("gateway.example") >= 0)
                {
                    url = url.Replace("gateway.example", "order-gateway.example");
                }
            }
            string jsonStr = "";

            // The transport is chosen in this order. Any GET request goes as a query string. The
            // two dq.* APIs send the whole dictionary as a JSON body. The batch decrypt API goes
            // through sendByPost2 for its own headers. All others post a form body. Because GET is
            // checked first, a GET request never reaches the API-name branches.
            if (request.GetMethod() == "GET")
            {
                responseBody = sendByGet(url, parameters);
            }
            else if (request.GetApiName() == "dq.outorder.sync" || request.GetApiName() == "dq.order.get.unbind")
            {
                // JsonConvert writes the dictionary as one JSON object of its keys and values,
                // including sszgpassword when it was added.
                jsonStr = JsonConvert.SerializeObject(parameters);
                responseBody = sendByPost(url, jsonStr);
            }
            else if (request.GetApiName() == "pdd.open.decrypt.batch")//订单查看策略&批量查看
            {
                responseBody = sendByPost2(url, parameters);
            }
            else
            {
                responseBody = sendByPost(url, parameters);
            }
            // Transport failures do not throw; they arrive here as {"message":...,"code":"100"}
            // and are parsed like any other reply.
            IPDDParser parser = new PDDParser();
            T rsp;
            if (!FORMAT_XML.Equals(format))
            {
                rsp = parser.ParseToXml<T>(responseBody);
            }
            else
            {
                rsp = parser.ParseToJson<T>(responseBody);
            }
            // The raw reply text is kept on the result so callers can read fields the typed class
            // does not map.
            rsp.Body = responseBody;
            //若返回子错误信息，合并到error_msg中
            if (rsp.errorResponse != null && !string.IsNullOrEmpty(rsp.errorResponse.Sub_Msg))
            {
                // Example: error_msg "invalid request" and Sub_Msg "token expired" become "invalid
                // request,token expired"; with an empty error_msg the sub-message is used alone.
                if (!string.IsNullOrEmpty(rsp.errorResponse.error_msg))
                {
                    rsp.errorResponse.error_msg = rsp.errorResponse.error_msg + "," + rsp.errorResponse.Sub_Msg;
                }
                else
                {
                    rsp.errorResponse.error_msg = rsp.errorResponse.Sub_Msg;
                }
            }
            return rsp;
        }

        /// <summary>
        /// 文件流，以GET方式请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="formDataDict"></param>
        /// <returns></returns>
        private string sendByGet(string url, IDictionary<string, string> formDataDict)
        {
            string result = "";
            try
            {
                string urlStr = "";
                HttpWebRequest request = null;
                // BuildQuery drops empty names and values, so a null parameter never appears in
                // the URL; "?" is appended whatever the URL already holds.
                urlStr = url + "?" + BuildQuery(formDataDict);
                PDDUtil.SetCertificatePolicy();
                request = GetWebRequest(urlStr, "GET");
                request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
             
                // 执行请求调用
                HttpWebResponse rsp = (HttpWebResponse)request.GetResponse();
                // Falls back to UTF-8 when the reply names no charset. An unknown charset name
                // makes GetEncoding throw, and the catch below turns that into a code "100" reply.
                string charset = rsp.CharacterSet;
                if (string.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(charset);
                result = Unicode2String(GetResponseAsString(rsp, encoding));

            }
            catch (Exception ex)
            {
                // JsonConvert quotes and escapes the exception message so the result stays valid
                // JSON. HttpWebRequest also throws WebException for a non-success HTTP status, so
                // those replies land here too, carrying the exception message instead of the
                // server body.
                result = "{\"message\":" + JsonConvert.SerializeObject(ex.Message) + ",\"code\":\"100\"}";
            }

            return result;
        }

        /// <summary>
        /// 文件流，以POST方式请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private string sendByPost(string url, IDictionary<string, string> parameters)
        {
            string result = "";
            try
            {
                PDDUtil.SetCertificatePolicy();
                HttpWebRequest request = GetWebRequest(url, "POST");
                byte[] bytes = null;
                request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // Both verify values travel as request headers, not form fields. Each is copied to
                // its header and removed from the dictionary before BuildQuery runs, which changes
                // the dictionary Execute passed in.
                if (parameters.ContainsKey("pddverifyAuthToken"))
                {
                    request.Headers.Add("X-PDD-VerifyAuthToken", parameters["pddverifyAuthToken"]);
                    parameters.Remove("pddverifyAuthToken");
                }
                if (parameters.ContainsKey("pddmustVerify"))
                {
                    request.Headers.Add("X-PDD-MustVerify", parameters["pddmustVerify"]);
                    parameters.Remove("pddmustVerify");
                }
                string query = BuildQuery(parameters);
              
                bytes = Encoding.UTF8.GetBytes(query);

                // The body must be fully written and the stream closed before GetResponse is
                // called.
                Stream reqStream = request.GetRequestStream();
                reqStream.Write(bytes, 0, bytes.Length);

             
                reqStream.Close();
                reqStream.Dispose();

                // 执行请求调用
               
                HttpWebResponse rsp = (HttpWebResponse)request.GetResponse();
                string charset = rsp.CharacterSet;
                if (string.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(charset);
                result = GetResponseAsString(rsp, encoding);

            }
            catch (Exception ex)
            {
                result = "{\"message\":" + JsonConvert.SerializeObject(ex.Message) + ",\"code\":\"100\"}";
            }

            return result;
        }

        /// <summary>
        /// 文件流，以POST方式请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private string sendByPost2(string url, IDictionary<string, string> parameters)
        {
            string result = "";
            try
            {
                PDDUtil.SetCertificatePolicy();
                HttpWebRequest request = GetWebRequest(url, "POST");
                byte[] bytes = null;
                request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // X_PDD_Pati moves to its header whenever present, even if empty. X_PDD_PageCode
                // moves only when non-empty and is otherwise just removed, so an empty page code
                // yields neither header nor form field.
                if (parameters.ContainsKey("X_PDD_Pati"))
                {
                    request.Headers.Add("X-PDD-Pati", parameters["X_PDD_Pati"]);
                    parameters.Remove("X_PDD_Pati");
                }

                if (parameters.ContainsKey("X_PDD_PageCode") && parameters["X_PDD_PageCode"] != "")
                {
                    request.Headers.Add("X-PDD-PageCode", parameters["X_PDD_PageCode"]);
                    parameters.Remove("X_PDD_PageCode");
                }
                else if ((parameters.ContainsKey("X_PDD_PageCode") && parameters["X_PDD_PageCode"] == ""))
                {
                    parameters.Remove("X_PDD_PageCode");
                }

                string query = BuildQuery(parameters);

                bytes = Encoding.UTF8.GetBytes(query);

                Stream reqStream = request.GetRequestStream();
                reqStream.Write(bytes, 0, bytes.Length);


                reqStream.Close();
                reqStream.Dispose();

                // 执行请求调用

                HttpWebResponse rsp = (HttpWebResponse)request.GetResponse();
                string charset = rsp.CharacterSet;
                if (string.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(charset);
                result = GetResponseAsString(rsp, encoding);

            }
            catch (Exception ex)
            {
                result = "{\"message\":" + JsonConvert.SerializeObject(ex.Message) + ",\"code\":\"100\"}";
            }

            return result;
        }

        /// <summary>
        /// JSON body post. Like the form posts, a failure here returns a code "100" reply.
        /// </summary>
        private string sendByPost(string url, string data)
        {
            string result = "";

            try
            {
            
                PDDUtil.SetCertificatePolicy();

                HttpWebRequest request = GetWebRequest(url, "POST");
                
                // The body is the JSON text built in Execute, written as UTF-8 bytes.
                request.ContentType = "application/json";
               
                byte[] bytes = Encoding.UTF8.GetBytes(data);
                
                Stream reqStream = request.GetRequestStream();
                reqStream.Write(bytes, 0, bytes.Length);

                reqStream.Close();
                reqStream.Dispose();

                // 执行请求调用
                HttpWebResponse rsp = (HttpWebResponse)request.GetResponse();

                string charset = rsp.CharacterSet;
                if (string.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(charset);
                result = GetResponseAsString(rsp, encoding);

            }
            catch (Exception ex)
            {
                result = "{\"message\":" + JsonConvert.SerializeObject(ex.Message) + ",\"code\":\"100\"}";
            }


            return result;
        }

        /// <summary>
        /// Certificate validation callback that accepts a server certificate only when the TLS
        /// handshake reported no policy errors.
        /// </summary>
        public bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }
        #region 帮助方法
        
        
        /// <summary>
        /// 处理文件流
        /// </summary>
        /// <param name="memStream"></param>
        /// <param name="filePathArray"></param>
        /// <param name="boundary"></param>
        private static void addFileInfo(MemoryStream memStream, string[] filePathArray, string boundary)
        {

        }

        /// <summary>
        /// 添加formData
        /// </summary>
        /// <param name="memStream"></param>
        /// <param name="formDataDict"></param>
        /// <param name="boundary"></param>
        private static void addFormData(MemoryStream memStream, IDictionary<string, string> formDataDict, string boundary)
        {
            // 拼接Form表单格式的POST参数
            if (formDataDict == null || formDataDict.Keys.Count == 0)
            {
                // Nothing is written for a null or empty dictionary.
                return;
            }

            // 组装POST包体
            string formDataTemplate = "\r\n--" + boundary +
                                       "\r\nContent-Disposition: form-data; name=\"{0}\"" +
                                       "\r\n\r\n{1}";
            string formDataStr = string.Empty;

            byte[] formDataBytes = null;

            // Each field is written, UTF-8 encoded, as CRLF, "--" plus the boundary, a
            // Content-Disposition line naming the field, a blank line and the value. Example: key
            // "a", value "1" and boundary "B" give "\r\n--B\r\nContent-Disposition: form-data;
            // name=\"a\"\r\n\r\n1". No closing boundary is written here.
            foreach (string key in formDataDict.Keys)
            {
                formDataStr = string.Format(formDataTemplate, key, formDataDict[key]);

                formDataBytes = Encoding.UTF8.GetBytes(formDataStr);
                memStream.Write(formDataBytes, 0, formDataBytes.Length);
            }
        }

        /// <summary>
        /// 组装普通文本请求参数。
        /// </summary>
        /// <param name="parameters">Key-Value形式请求参数字典</param>
        /// <returns>URL编码后的请求数据</returns>
        public static string BuildQuery(IDictionary<String, String> parameters)
        {
            // Builds name=value pairs joined by "&" in the dictionary's enumeration order,
            // skipping any pair whose name or value is null or empty. Example: {a:"x y", b:"",
            // c:"1"} gives "a=x+y&c=1", since HttpUtility.UrlEncode turns a space into "+". An
            // empty dictionary gives an empty string.
            StringBuilder postData = new StringBuilder();
            StringBuilder postDataNoEncoding = new StringBuilder();
            bool hasParam = false;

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
                        postDataNoEncoding.Append("&");
                    }

                    postData.Append(name);
                    postData.Append("=");
                    postDataNoEncoding.Append(name);
                    postDataNoEncoding.Append("=");
                    string value1 = null;
                    string value2 = null;
                        try
                        {
                            // UTF-8 URL encoding is tried first; if it throws,
                            // Uri.EscapeDataString is used instead, which encodes a space as
                            // "%20".
                            value1 = System.Web.HttpUtility.UrlEncode(value, System.Text.Encoding.UTF8);
                            value2 = value;
                    }
                        catch
                        {
                            value1 = Uri.EscapeDataString(value);
                        }
                    postData.Append(value1);
                    postDataNoEncoding.Append(value2);
                    hasParam = true;
                }
            }
            return postData.ToString();
        }

        /// <summary>
        /// 创建WebRequest
        /// </summary>
        /// <param name="url"></param>
        /// <param name="method"></param>
        /// <returns></returns>
        private static HttpWebRequest GetWebRequest(string url, string method)
        {

            // Every transport method gets its request here, so the method, keep-alive, user agent
            // and 15-second timeout apply to all calls; the URL passes through
            // SdkSupport.MarketUrl.Of with the "pdd" key first.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(SdkSupport.MarketUrl.Of("pdd", url));
        
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 15000;
            // This default content type is overwritten by every caller in this class after the
            // request is returned.
            req.ContentType = "application/json";
            return req;
        }

        /// <summary>
        /// 把响应流转换为文本。
        /// </summary>
        /// <param name="rsp">响应流对象</param>
        /// <param name="encoding">编码方式</param>
        /// <returns>响应文本</returns>
        private static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            Stream stream = null;
            StreamReader reader = null;

            // The finally block closes the reader, the stream and the response even when reading
            // throws, so the connection is released on every path. The whole body is read into
            // memory at once.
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
                if (rsp != null) rsp.Close();
            }
        }

        private static string GetTimeStamp()
        {
            // Whole seconds since the Unix epoch in UTC. Convert.ToInt64 rounds the fractional
            // seconds to the nearest value, ties to even, rather than truncating.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        private static string GetRandomNums()
        {
            Random rd = new Random();
            string str = string.Empty;

            // Six characters, each from Random.Next(0, 9), whose upper bound is exclusive, so each
            // digit is 0 through 8. A new Random is created on every call.
            for (int i = 0; i < 6; i++)
            {
                str += rd.Next(0, 9);
            }

            return str;
        }
        #endregion

        /// <summary>
        /// 将字符串中的Unicode编码转换为汉字
        /// 
        /// 标准的汉字Unicode编码范围为 
        /// 大于 0x4e00 小于0x9fa5
        /// \u 是 Unicode编码的标识
        ///
        /// using System.Text.RegularExpressions;
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public string Unicode2String(string source)
        {
            return new Regex(@"\\u([0-9A-F]{4})", RegexOptions.IgnoreCase | RegexOptions.Compiled).Replace(
                    source,
                    x => string.Empty + Convert.ToChar(Convert.ToUInt16(x.Result("$1"), 16)));
        }

        private string  GetSszgpassword()
        {
            string passwordStr = "YOUR_PASSWORD_PREFIX";
            // The result is the fixed prefix followed by the minutes elapsed since local midnight,
            // fraction included, formatted with the current culture. Example: at 01:30:00 local
            // time the span is 90 minutes, giving the prefix plus "90"; at 01:30:30 it is 90.5.
            string dayTime = DateTime.Now.ToString("yyyy-MM-dd")+" 00:00:00";
            DateTime origintime = DateTime.Parse(dayTime);
            TimeSpan ts = DateTime.Now.Subtract(origintime);
            return passwordStr += ts.TotalMinutes;

        }

    }

}
