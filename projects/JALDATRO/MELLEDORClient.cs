/*
 * Calls a signed HTTP API. Execute turns a request's parameters into a param_json string, using
 * one of four builders chosen by the method name, and takes a timestamp. It then computes a
 * lowercase MD5 signature over the secret, key, method, params and timestamp, and POSTs all of it
 * as URL-encoded form data. The response text is parsed into the request's response type and is
 * also kept in its Body. The Timestamp property may first ask a remote time-check service, and a
 * static flag shared by every instance records whether local clock time is used. The remaining
 * members are helpers for GET and POST, form encoding, response reading and string conversion.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Collections;
using System.Net;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Xml;
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Security.AccessControl;
using System.Threading;

namespace JALDATRO
{
    public class MELLEDORClient
    {
        public const string OrgName = "Org-Name";

        /// <summary>
        /// Used both as a form field name and as a literal piece of the signature string.
        /// </summary>
        public const string METHOD = "method";

        public const string USERKEY = "userKey";

        /// <summary>
        /// Used as a form field name, as a signature piece, and as the key read from the time-check
        /// service's JSON reply.
        /// </summary>
        public const string TIMESTAMP = "timestamp";

        public const string UserEncryptKey = "userEncryptKey";

        public const string SIGN = "sign";

        private string appkey;

        private string appsecret;

        private string access_token;

        private string serverUrl = "";

        /// <summary>
        /// Despite its name, the value is "json", and format defaults to it, so Execute parses
        /// responses with ParseToJson unless a different format string is passed to the
        /// constructor.
        /// </summary>
        public const string FORMAT_XML = "json";

        private string format = FORMAT_XML;

        private string Timestamp
        {
            // Once the shared flag is true, this returns local time without any network call.
            // Otherwise it GETs the time-check service with the local time and returns the
            // service's timestamp when the reply has a message without "合法" and a non-empty
            // timestamp. Any other reply, including the error JSON that sendByGet builds on
            // failure, sets the flag and falls back to local time, so later reads skip the
            // service.
            get
            {
                if (_Isautotime == true)
                {
                    return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    string timestamp = "http://timecheck.example/api/timestampCheck.ashx?timestamp=" + System.Web.HttpUtility.UrlEncode(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                    string json = sendByGet(timestamp);
                    if (!string.IsNullOrEmpty(json))
                    {
                        Newtonsoft.Json.Linq.JObject rol = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(json);
                        if (rol["message"] != null && !string.IsNullOrEmpty(rol["message"].ToString()) && !rol["message"].ToString().Contains("合法"))
                        {
                            if (rol[TIMESTAMP] != null && !string.IsNullOrEmpty(rol[TIMESTAMP].ToString()))
                            {
                                //更新时间
                                lock (timelock)
                                {
                                    _Isautotime = false;
                                }
                                return rol[TIMESTAMP].ToString();
                            }
                        }
                    }
                }
                lock (timelock)
                {
                    _Isautotime = true;
                }

                return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        /// <summary>
        /// Static, so one instance's result decides the timestamp source for every client in the
        /// process. It starts false, so the first Timestamp read always contacts the time-check
        /// service. The lock below guards only the writes.
        /// </summary>
        private static bool _Isautotime = false;
        private static readonly object timelock = new object();

        public MELLEDORClient(string serverUrl, string appkey, string appsecret, string access_token)
        {
            this.serverUrl = serverUrl;
            this.appkey = appkey;
            this.appsecret = appsecret;
            this.access_token = access_token;
        }

        public MELLEDORClient(string serverUrl, string appkey, string appsecret, string access_token,
                                     string format)
            : this(serverUrl, appkey, appsecret, access_token)
        {
            this.format = format;
        }

        public T Execute<T>(IDYXDRequest<T> request) where T : MELLEDORResponse
        {
            return this.Execute<T>(request, null);
        }

        /// <summary>
        /// filePathArray is not read here, so both overloads send the same form.
        /// </summary>
        public T Execute<T>(IDYXDRequest<T> request, string[] filePathArray) where T : MELLEDORResponse
        {
            MELLEDORDictionary txtParams = new MELLEDORDictionary(request.GetParameters());
            string url = string.Empty;
            string string_params = "";

            // ToLower makes the method-name match case-insensitive. For example,
            // "Order.AddressModify" still picks BuildQuery1, and any name not listed falls to
            // BuildQuery0.
            if (request.GetMethod().ToLower() == "product.addv2")
            {
                string_params = BuildParams(txtParams);
            }
            else if (request.GetMethod().ToLower() == "logistics.newcreateorder" || request.GetMethod().ToLower() == "iop.waybillget")
            {
                string_params = BuildQueryTologistics(txtParams);
            }
            else if (request.GetMethod().ToLower() == "order.addressmodify")//地址参数lng、lat需要为数值--uat
            {
                string_params = BuildQuery1(txtParams);
            }
            else
            {
                string_params = BuildQuery0(txtParams);
            }

            // Read into a local once, because each read of the property may call the remote
            // service and could return a different value. The signature and the form field must
            // carry the same timestamp.
            string Timestamp = this.Timestamp;

            // The signature string is the secret, then name-value pairs in fixed order (app_key,
            // method, param_json, timestamp, v=2), then the secret again. param_json must be
            // byte-for-byte the string sent in the form, or the signature will not match.
            string _sign = appsecret + "app_key" + appkey + METHOD + request.GetMethod() + "param_json" + string_params + TIMESTAMP + Timestamp + "v" + "2" + appsecret;
            // ConvertMD5 yields 32 lowercase hex characters.
            _sign = ConvertMD5(_sign);

            Dictionary<string, string> frmdata = new Dictionary<string, string>();
       
            frmdata.Add("app_key", appkey);
            frmdata.Add("access_token", access_token);
            frmdata.Add(METHOD, request.GetMethod());
            frmdata.Add("param_json", string_params);
            frmdata.Add(TIMESTAMP, Timestamp);
            frmdata.Add(SIGN, _sign);
            frmdata.Add("v", "2");

            // The endpoint is the configured base URL plus the request's API name, passed through
            // SdkSupport.MarketUrl.Of before posting.
            string serverUrlNew = SdkSupport.MarketUrl.Of("douyin", this.serverUrl + request.GetApiName());

            // sendByPost returns an empty string on any exception, so the parser then receives
            // empty text rather than an error.
            url = sendByPost(serverUrlNew, frmdata);

            T rsp;
            IDYXDParser dyxPaser = new MELLEDORParser();
            if (!FORMAT_XML.Equals(format))
            {
                rsp = dyxPaser.ParseToXml<T>(url);
            }
            else
            {
                rsp = dyxPaser.ParseToJson<T>(url);
            }

            // The raw response text is kept in Body so callers can see the full server reply next
            // to the parsed fields.
            if (rsp != null)
            {
                rsp.Body = url;
            }

            return rsp;
        }

        /// <summary>
        /// Sorts the keys and serializes with Json.NET, so every value becomes an escaped JSON
        /// string. Nested JSON in a value stays text here, unlike in the hand-built builders below.
        /// </summary>
        private static string BuildParams(IDictionary<string, string> parameters)
        {
            SortedDictionary<string, string> sdata = new SortedDictionary<string, string>(parameters);
            return JsonConvert.SerializeObject(sdata);
        }

        /// <summary>
        /// Builds a JSON object by hand with keys in sorted order. A value containing "[" or "{" is
        /// inserted raw as nested JSON, and any other value is quoted without escaping. Example:
        /// {b:"x", a:"[1,2]"} gives {"a":[1,2],"b":"x"}.
        /// </summary>
        public static string BuildQueryTologistics(IDictionary<string, string> parameters)
        {
            GC.Collect();
            string result = "{";

            List<string> Keys = new List<string>(parameters.Keys);
            Keys.Sort();

            foreach (string key in Keys)
            {
                string value = parameters[key].ToString();
                if (parameters[key].ToString().Contains("[") || parameters[key].ToString().Contains("{"))
                {
                    result += "\"" + key + "\":" + value + "" + ",";
                }
                else
                {
                    result += "\"" + key + "\":" + "\"" + value + "\"" + ",";
                }
            }
            // Trim removes the comma after the last pair; an empty dictionary yields "{}".
            result = result.Trim(',');
            result += "}";

            return result;
        }

        /// <summary>
        /// Same as the logistics builder, except that only "[" marks a value as raw JSON. A value
        /// such as "{...}" is wrapped in quotes as a string.
        /// </summary>
        public static string BuildQuery0(IDictionary<string, string> parameters)
        {
            GC.Collect();
            string result = "{";

            List<string> Keys = new List<string>(parameters.Keys);
            Keys.Sort();

            foreach (string key in Keys)
            {
                if (parameters[key].ToString().Contains("["))
                {
                    result += "\"" + key + "\":" + parameters[key] + "" + ",";
                }
                else
                {
                    result += "\"" + key + "\":" + "\"" + parameters[key] + "\"" + ",";
                }
            }
            result = result.Trim(',');
            result += "}";
            return result;
        }
        /// <summary>
        /// Like BuildQuery0, but post_addr, unless it contains "[", is parsed as a JSON object,
        /// re-serialized with its keys sorted and inserted raw. Example: post_addr
        /// {"lng":1,"city":"x"} becomes {"city":"x","lng":1}, so numeric fields stay numbers.
        /// </summary>
        public static string BuildQuery1(IDictionary<string, string> parameters)
        {
            GC.Collect();
            string result = "{";

            List<string> Keys = new List<string>(parameters.Keys);
            Keys.Sort();
            foreach (string key in Keys)
                {
                    if (parameters[key].ToString().Contains("["))
                    {
                        result += "\"" + key + "\":" + parameters[key] + "" + ",";
                    }
                    else
                    {
                        if (key== "post_addr")
                        {
                            SortedDictionary<string, Object> deserializedProduct = JsonConvert.DeserializeObject<SortedDictionary<string, Object>>(parameters[key]);
                            SortedDictionary<string, Object> sdata1 = new SortedDictionary<string, object>(deserializedProduct);
                             string result2 = JsonConvert.SerializeObject(sdata1);
                            result += "\"" + key + "\":" + result2 + "" + ",";
                        }
                        else
                        {
                            result += "\"" + key + "\":" + "\"" + parameters[key] + "\"" + ",";
                        }
                    }
                }
                result = result.Trim(',');
                result += "}";
                SortedDictionary<string, Object> deserializedProduct1 = JsonConvert.DeserializeObject<SortedDictionary<string, Object>>(result);
                SortedDictionary<string, Object> sdata = new SortedDictionary<string, object>(deserializedProduct1);
                 string result1 = JsonConvert.SerializeObject(sdata);

            return result;
        }

        /// <summary>
        /// Null or empty returns false. Otherwise the pattern wants any run of digits or dots
        /// followed by one final character that is not "%". For example, "12.5" matches and "5%"
        /// does not.
        /// </summary>
        public static bool IsNumber(String s)
        {
            if (string.IsNullOrEmpty(s)) return false;
            Regex regex = new Regex(@"^[0-9.]*[^%]$");
            return regex.IsMatch(s);
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the string, so non-ASCII text in params signs the same way the
        /// POST body encodes it. The hex is lowercased after BytesTohexString produces uppercase.
        /// </summary>
        private static string ConvertMD5(string str)
        {
            string pwd = string.Empty;
            MD5 md5 = new MD5CryptoServiceProvider(); //实例化一个md5对像  
            // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择  
            byte[] md5Data = md5.ComputeHash(Encoding.UTF8.GetBytes(str));

            pwd = BytesTohexString(md5Data);// 通过使用循环，将字节类型的数组转换为字符串，此字符串是常规字符格式化所得  
            pwd = pwd.ToLower();
            return pwd;
        }

        /// <summary>
        /// A null array gives an empty string. Each byte becomes two uppercase hex digits, for
        /// example {0x0A, 0xFF} becomes "0AFF".
        /// </summary>
        public static string BytesTohexString(byte[] bytes)
        {
            string returnStr = string.Empty;
            if (bytes != null)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    sb.Append(bytes[i].ToString("X2"));
                }
                returnStr = sb.ToString();
            }
            return returnStr;
        }


        private string sendByGet(string url)
        {
            string result = "";

            try
            {
                string serverUrl = "";
                HttpWebRequest webRequest = null;
                serverUrl = url;

                MELLEDORUtil.SetCertificatePolicy();

                webRequest = GetWebRequest(serverUrl, "GET");
                webRequest.ContentType = "application/x-www-form-urlencoded;charset=utf-8";


                HttpWebResponse serverRsp = (HttpWebResponse)webRequest.GetResponse();
                string encoding = serverRsp.CharacterSet;
                if (string.IsNullOrEmpty(encoding))
                {
                    encoding = "UTF-8";
                }

                Encoding eff = Encoding.GetEncoding(encoding);

                result = Unicode2String(GetResponseAsString(serverRsp, eff));
            }
            catch (Exception ex)
            {
                result = "{\"message\":'" + ex.Message + "',\"code\":\"100\"}";
            }


            return result;
        }

        /// <summary>
        /// 向服务器发起GET请求
        /// </summary>
        /// <param name="url">要请求的Url</param>
        /// <param name="formDataDict">form参数</param>
        /// <returns>返回的响应字符串</returns>
        private string sendByGet(string url, IDictionary<string, string> formDataDict)
        {
            string result = "";

            try
            {
                string serverUrl = "";
                HttpWebRequest webRequest = null;
                // The query string comes from BuildQuery, so entries with an empty name or value
                // are dropped.
                serverUrl = url + "?" + BuildQuery(formDataDict);

                MELLEDORUtil.SetCertificatePolicy();

                webRequest = GetWebRequest(serverUrl, "GET");
                webRequest.ContentType = "application/x-www-form-urlencoded;charset=utf-8";


                HttpWebResponse serverRsp = (HttpWebResponse)webRequest.GetResponse();
                string encoding = serverRsp.CharacterSet;
                if (string.IsNullOrEmpty(encoding))
                {
                    encoding = "UTF-8";
                }

                Encoding eff = Encoding.GetEncoding(encoding);

                result = Unicode2String(GetResponseAsString(serverRsp, eff));
            }
            catch (Exception ex)
            {
                result = "{\"message\":'" + ex.Message + "',\"code\":\"100\"}";
            }


            return result;
        }

        #region 发起POST请求
        /// <summary>
        /// 向服务器发起POST请求
        /// </summary>
        /// <param name="url">要请求的Url</param>
        /// <param name="parameters">form参数</param>
        /// <returns>返回的响应字符串</returns>
        private string sendByPost(string url, IDictionary<string, string> parameters, Dictionary<string, string> Headers)
        {
            string result = "";
            try
            {
                MELLEDORUtil.SetCertificatePolicy();

                HttpWebRequest webRequest = GetWebRequest(url, "POST");
                // Extra headers are added before the body is written, since the request headers
                // are sent before the body.
                if (Headers != null && Headers.Count > 0)
                {
                    foreach (KeyValuePair<string, string> Headerss in Headers)
                    {
                        webRequest.Headers.Add(Headerss.Key, Headerss.Value);
                    }
                }
                byte[] data = null;

                // This overrides the application/json default set in GetWebRequest; the body
                // really is form-encoded.
                webRequest.ContentType = "application/x-www-form-urlencoded;charset=utf-8";

                string paramString = BuildQuery(parameters);
                data = Encoding.UTF8.GetBytes(paramString);

                // The body must be fully written and the stream closed before GetResponse is
                // called.
                Stream stream = webRequest.GetRequestStream();

                stream.Write(data, 0, data.Length);
                stream.Close();
                stream.Dispose();

                HttpWebResponse serverRsp = (HttpWebResponse)webRequest.GetResponse();
                string encoding = serverRsp.CharacterSet;
                if (string.IsNullOrEmpty(encoding))
                {
                    encoding = "UTF-8";
                }

                Encoding eff = Encoding.GetEncoding(encoding);

                result = GetResponseAsString(serverRsp, eff);
            }
            catch (Exception ex)
            {
            }
            return result;
        }

        private string sendByPost(string url, IDictionary<string, string> parameters)
        {
            string result = "";

            try
            {
                MELLEDORUtil.SetCertificatePolicy();

                HttpWebRequest webRequest = GetWebRequest(url, "POST");
                byte[] data = null;

                webRequest.ContentType = "application/x-www-form-urlencoded;charset=utf-8";

                string paramString = BuildQuery(parameters);

                data = Encoding.UTF8.GetBytes(paramString);

                Stream stream = webRequest.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();
                stream.Dispose();

                HttpWebResponse serverRsp = (HttpWebResponse)webRequest.GetResponse();
                string encoding = serverRsp.CharacterSet;
                if (string.IsNullOrEmpty(encoding))
                {
                    encoding = "UTF-8";
                }

                Encoding eff = Encoding.GetEncoding(encoding);

                result = GetResponseAsString(serverRsp, eff);
            }
            catch (Exception ex)
            {

            }
            return result;
        }

        /// <summary>
        /// Sends the JSON as a single form field named "paramaters" and returns the inner XML of
        /// the response's root element.
        /// </summary>
        public string Post(string url, string jsonParas)
        {
            string strURL = url;
            System.Net.HttpWebRequest request;
            request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(strURL);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            string paraUrlCoded = System.Web.HttpUtility.UrlEncode("paramaters");
            paraUrlCoded = paraUrlCoded + "=" + System.Web.HttpUtility.UrlEncode(jsonParas);
            byte[] payload;
            payload = System.Text.Encoding.UTF8.GetBytes(paraUrlCoded);
            request.ContentLength = payload.Length;
            System.IO.Stream writer;
            try
            {
                writer = request.GetRequestStream();
            }
            catch (Exception ex)
            {

                writer = null;
                Console.Write("连接服务器失败!");
            }
            writer.Write(payload, 0, payload.Length);
            writer.Close();
            string strValue = "";
            System.Net.HttpWebResponse response;

            try
            {
                response = (System.Net.HttpWebResponse)request.GetResponse();
            }
            catch (System.Net.WebException webEx)
            {
                // On an HTTP error status the WebException still carries the server's response, so
                // its body is read the same way as a success.
                response = webEx.Response as System.Net.HttpWebResponse;
            }

            Stream s;
            s = response.GetResponseStream();
            XmlTextReader Reader = new XmlTextReader(s);
            // A null resolver stops the reader from fetching external DTDs or entities named in
            // the response.
            Reader.XmlResolver = null;
            Reader.MoveToContent();
            strValue = Reader.ReadInnerXml();
            Reader.Close();
            s.Close();
            return strValue;
        }

        /// <summary>
        /// 验证证书
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }
        #endregion



        private static void addFileInfo(MemoryStream memStream, string[] filePathArray, string boundary)
        {
        }

        /// <summary>
        /// A null or empty dictionary writes nothing. Each pair is written as one multipart part,
        /// with a CRLF and "--boundary" line in front of its headers and value.
        /// </summary>
        private static void addFormData(MemoryStream memStream, IDictionary<string, string> formDataDict, string boundary)
        {
            if (formDataDict == null || formDataDict.Keys.Count == 0)
            {
                return;
            }

            string formdataTemplate = "\r\n--" + boundary + "\r\nContent-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";
            string formitem = string.Empty;
            byte[] formitembytes = null;
            foreach (string key in formDataDict.Keys)
            {
                formitem = string.Format(formdataTemplate, key, formDataDict[key]);
                formitembytes = Encoding.UTF8.GetBytes(formitem);
                memStream.Write(formitembytes, 0, formitembytes.Length);
            }
        }
        /// <summary>
        /// Entries with an empty name or value are skipped, and pairs are joined with "&amp;" in
        /// the dictionary's enumeration order. Only values are URL-encoded in UTF-8, and names are
        /// written as given. Example: {a:"x y", b:""} gives "a=x+y".
        /// </summary>
        public static string BuildQuery(IDictionary<string, string> parameters)
        {

            StringBuilder postData = new StringBuilder();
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
                    }
                    postData.Append(name);
                    postData.Append("=");
                    string encodedValue = null;
                    try
                    {
                        encodedValue = System.Web.HttpUtility.UrlEncode(value, System.Text.Encoding.UTF8);
                    }
                    catch
                    {
                        // If HttpUtility fails, the value falls back to RFC 3986 escaping, which
                        // writes a space as %20 instead of +.
                        encodedValue = Uri.EscapeDataString(value);
                    }
                    postData.Append(encodedValue);
                    hasParam = true;
                }
            }
            return postData.ToString();
        }

        /// <summary>
        /// Every request gets keep-alive, a fixed user agent and a 15-second timeout. The JSON
        /// content type is a default that the form-posting callers overwrite.
        /// </summary>
        private static HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);

            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 15000;
            req.ContentType = "application/json";
            return req;
        }

        /// <summary>
        /// Reads the whole body as text. The finally block closes the reader, the stream and the
        /// response even when reading throws, so connections are released.
        /// </summary>
        private static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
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

        /// <summary>
        /// Whole seconds since the Unix epoch in UTC, as decimal text. For example, one day after
        /// the epoch gives "86400".
        /// </summary>
        private static string GetTimeStamp()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds)
                .ToString();
        }

        /// <summary>
        /// Six digits drawn from a new Random each call. Next(0, 9) excludes 9, so each digit is 0
        /// through 8.
        /// </summary>
        private static string GetRandomNums()
        {
            Random ro = new Random();
            string str = string.Empty;
            for (var i = 0; i < 6; i++)
            {
                str += ro.Next(0, 9).ToString();
            }
            return str;
        }

        public string Unicode2String(string source)
        {
            return new Regex(@"\\u([0-9A-F]{4})", RegexOptions.IgnoreCase | RegexOptions.Compiled).Replace(
                  source, x => string.Concat(string.Empty, Convert.ToChar(Convert.ToUInt16(x.Result("$1"), 16)).ToString()));
        }

    }
}
