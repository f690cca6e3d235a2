/*
 * Sends one API request and turns the reply into a typed response. Execute merges the request's
 * parameters with the client's key, user key and a Unix timestamp. It then either sends
 * credentials without a sign by GET to a handler URL, or adds an MD5 sign from PelrenixUtil and
 * sends to serverUrl plus the API name by GET or POST. Both senders share BuildQuery,
 * GetWebRequest and GetResponseAsString, and a new PelrenixParser reads the reply text as JSON or
 * XML depending on format.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Pelrenix.Api.Parser;
using Pelrenix.Api.Request;
using Pelrenix.Api.Response;
using Pelrenix.Api.Util;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web;

namespace Pelrenix.Api
{

    public class PelrenixClient
    {

        private const String FILE_PART_HEADER = "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\n" +
                  "Content-Type: application/octet-stream\r\n\r\n";

        // 参数名
        public const string APP_KEY = "appKey";
        public const string App_Secret = "appSecret";
        public const string METHOD = "method";
        public const string USERKEY = "userKey";
        public const string TIMESTAMP = "timestamp";
        public const string UserEncryptKey = "userEncryptKey";
        public const string SIGN = "sign";
        /// <summary>
        /// Holds "json": Execute parses the reply as JSON only when format equals this value, and
        /// as XML for any other format string.
        /// </summary>
        public const string FORMAT_XML = "json";
        public const string SSZGPASSWORD = "sszgpassword";


        private string appKey;
        private string appSecret;
        private string userEncryptKey;
        private string userKey;
        private string method;
        private string sszgpassword;

        private string serverUrl="";
        /// <summary>
        /// Defaults to FORMAT_XML, so the six-argument constructor yields JSON parsing.
        /// </summary>
        private string format = FORMAT_XML;



        /// <summary>
        /// Only stores the values; renrafenPassword becomes sszgpassword, which is sent only on the
        /// handler branch of Execute.
        /// </summary>
        public PelrenixClient(string serverUrl, string appKey, string appSecret, string userKey, string userEncryptKey, string renrafenPassword)
        {
            this.appKey = appKey;
            this.appSecret = appSecret;
            this.userEncryptKey = userEncryptKey;
            this.userKey = userKey;
            this.serverUrl = serverUrl;
            this.sszgpassword = renrafenPassword;
        }
        public PelrenixClient(string serverUrl, string appKey, string appSecret, string userKey, string userEncryptKey, string renrafenPassword,String format)
            : this(serverUrl, appKey, appSecret, userKey, userEncryptKey,renrafenPassword)
        {
            // Any value other than "json", compared case-sensitively, makes Execute parse the
            // reply as XML.
            this.format = format;
        }

        public T Execute<T>(IPelrenixRequest<T> request) where T : PelrenixResponse
        {
            // Same as the two-argument overload with a null file path array.
            return this.Execute<T>(request, null);
        }
        ///  <summary>   
     ///   执行请求   
     ///   </summary>   
     ///   <param   name="request">具体业务类型的接口实现类</param>   
     ///   <param   name="filePathArray">文件路径</param>   
     ///   <returns></returns>   
        public T Execute<T>(IPelrenixRequest<T> request, String[] filePathArray) where T : PelrenixResponse
        {
            // The copy constructor takes the request's entries as they are, without the
            // empty-value filter. The Adds below go through PelrenixDictionary.Add, which drops
            // null or empty values and throws ArgumentException if the key is already present, for
            // example when the request itself supplied "timestamp".
            PelrenixDictionary dictionary = new PelrenixDictionary(request.GetParameters());
            dictionary.Add(APP_KEY, this.appKey);
            dictionary.Add(USERKEY, this.userKey);
            dictionary.Add(TIMESTAMP, GetTimeStamp());
            string body = string.Empty;
            // The match is case-insensitive, but IndexOf must return more than 0, so the handler
            // name has to appear after the first character of serverUrl. This branch puts
            // appSecret, userEncryptKey, the API name and the password into the query string. It
            // sends that by GET to serverUrl unchanged and adds no sign.
            if (serverUrl.IndexOf("RenrafenPelrenixClientHandler",StringComparison.OrdinalIgnoreCase)>0)
            {
                dictionary.Add(App_Secret, this.appSecret); 
                dictionary.Add(UserEncryptKey, this.userEncryptKey);
                dictionary.Add(METHOD, request.GetApiName()); 
                dictionary.Add(SSZGPASSWORD, sszgpassword);
                body = this.sendByGet(serverUrl, dictionary);
            }
            else
            {
                // 添加签名参数
                dictionary.Add(SIGN, PelrenixUtil.getSignature(dictionary, this.appSecret, this.userEncryptKey));
                // The sign added just above covers every other entry, because its argument is
                // evaluated before SIGN is inserted. The API name becomes a path segment:
                // serverUrl X with order/trade/getone gives X/order/trade/getone.
                string requestUrl = serverUrl + "/" + request.GetApiName();
                //使用GET还是POST进行访问
                if (request.GetMethod() == "GET")
                {
                    // Reached only when GetMethod returns exactly "GET"; "get", null or any other
                    // value falls through to POST.
                    body = this.sendByGet(requestUrl, dictionary);
                }
                else
                {
                    body = this.sendByPost(requestUrl, dictionary);
                }
            }
              
          

            //把请求结果转换成对应的对象
            T t;
            // A new parser per call still reuses serializers built by earlier calls, because its
            // serializer cache is static.
            IPelrenixParser pelrenixParser = new PelrenixParser();
            if (!FORMAT_XML.Equals(this.format))
            {
                t = pelrenixParser.ParseToXml<T>(body);

            }
            else
            {
                t = pelrenixParser.ParseToJson<T>(body);
            }
            return t;
        }

        /**
         * 使用Get方式提交
         * */
        private string sendByGet(string url, IDictionary<string, string> formDataDict)
        {
            string resultValue = "";

            try
            {
                string newurl = "";
                HttpWebRequest req = null;
                // If BuildQuery returns an empty string, for example when every value is empty,
                // the URL ends in a bare '?'.
                newurl = url + "?" + BuildQuery(formDataDict);
                req = GetWebRequest(newurl, "GET");

                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // GetResponse throws WebException for error status codes and timeouts, so no body
                // is returned in those cases.
                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
                String charset = rsp.CharacterSet;
                if (String.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }
                // The response's declared charset picks the decoder, falling back to UTF-8 when
                // none is declared; an unknown charset name makes Encoding.GetEncoding throw
                // ArgumentException.
                Encoding encoding = Encoding.GetEncoding(charset);

                resultValue = GetResponseAsString(rsp, encoding);
            }catch(Exception){
                throw;
               
            }
          
            return resultValue;
        }
        /**
         * 使用Post方式提交请求
         * */
        private string sendByPost(string url, IDictionary<string, string> parameters)
        {
            string resultValue = "";
           try{
                 HttpWebRequest req = GetWebRequest(url, "POST");

                byte[] postData = null;
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                string query = BuildQuery(parameters);
                // The body is the same URL-encoded string that sendByGet puts after '?', encoded
                // as UTF-8 to match the declared content type.
                postData = Encoding.UTF8.GetBytes(query);
              
                Stream  reqStream = req.GetRequestStream();
                reqStream.Write(postData, 0, postData.Length);
                // The request stream must be closed before GetResponse so that the body is
                // completed and sent.
                reqStream.Close();
                reqStream.Dispose();
            
                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
                String charset = rsp.CharacterSet;
                if (String.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(charset);
                resultValue = GetResponseAsString(rsp, encoding);

            }catch(Exception){
                throw;
            }
            return resultValue;
        }


        public bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Accepts a server certificate only when there are no SSL policy errors; its signature
            // fits RemoteCertificateValidationCallback.
            return errors == SslPolicyErrors.None;
        }
        /**
  * 组装文件请求参数。
  */
        private static void addFileInfo(MemoryStream memStream, String[] filePathArray, string boundary)
        {
            if (filePathArray == null || filePathArray.Length == 0)
            {
                return;
            }
            byte[] boundarybytes = Encoding.ASCII.GetBytes("--" + boundary + "\r\n");
            //请求正文实体部分
            for (int i = 0; i < filePathArray.Length; i++)
            {
                FileStream fileStream = new FileStream(filePathArray[i], FileMode.Open, FileAccess.Read);

                FileInfo fileInfo = new FileInfo(filePathArray[i]);
                string name = HttpUtility.UrlEncode(fileInfo.FullName, Encoding.UTF8).Replace("+", "%20");
                string filename = HttpUtility.UrlEncode(fileInfo.Name, Encoding.UTF8).Replace("+", "%20");
                string formdata = string.Format(FILE_PART_HEADER, name, filename);

                byte[] formdatabytes = Encoding.UTF8.GetBytes(formdata);

                memStream.Write(boundarybytes, 0, boundarybytes.Length);
                memStream.Write(formdatabytes, 0, formdatabytes.Length);

                byte[] buffer = new byte[1024];
                int bytesRead = 0;
                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    memStream.Write(buffer, 0, bytesRead);
                }
                fileStream.Close();
            }
        }
        
        /**
         * 组装普通文本请求参数。
         */
        private static void addFormData(MemoryStream memStream, IDictionary<string, string> formDataDict, string boundary)
        {
            if (formDataDict == null || formDataDict.Keys.Count == 0)
            {
                return;
            }

            String formDataFormat = "\r\n--" + boundary + "\r\n" + "Content-Disposition: form-data; name=\"{0}\"" + "\r\n\r\n{1}";

            string formItem = string.Empty;
            byte[] itemBytes = null;
            foreach (string key in formDataDict.Keys)
            {
                formItem = string.Format(formDataFormat, key, formDataDict[key]);
                itemBytes = Encoding.UTF8.GetBytes(formItem);
                memStream.Write(itemBytes, 0, itemBytes.Length);
            }
        }
        /**
          * 把数组转换成字符串，仅在组织HTTP请求时使用。
          */
        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            // Joins non-empty pairs as name=value with '&', URL-encoding values as UTF-8 but
            // leaving names unencoded: {a:"x y", b:""} gives a=x+y, since UrlEncode turns a space
            // into '+'.
            StringBuilder query = new StringBuilder();
            bool hasParam = false;

            foreach (KeyValuePair<string, string> kv in parameters)
            {
                string name = kv.Key;
                string value = kv.Value;
                // 忽略参数名或参数值为空的参数
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {

                    if (hasParam)
                    {
                        query.Append("&");
                    }

                    query.Append(name);
                    query.Append("=");

                    //对URL 进行编码
                  
                    string encodedValue = null;
                    try
                    {
                        encodedValue = HttpUtility.UrlEncode(value, Encoding.UTF8);
                    }
                    catch
                    {
                        // Fallback used if UrlEncode throws; EscapeDataString writes a space as
                        // %20 rather than '+'.
                        encodedValue = Uri.EscapeDataString(value);
                    }
                    query.Append(encodedValue);



                    hasParam = true;
                }
            }

            return query.ToString();
        }
        /**
        * 初始化 HttpWebRequest
        */
        private static HttpWebRequest GetWebRequest(String url, String method)
        {
            // The URL passes through SdkSupport.MarketUrl.Of with "fanli" before the request is
            // created. Timeout 15000 is in milliseconds, so GetResponse and GetRequestStream give
            // up after 15 seconds.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(SdkSupport.MarketUrl.Of("fanli", url));
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 15000;
            return req;
        }

        /**
         * 把响应流转换为文本。
         */
        private static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            // Reads the whole body with the given encoding. The finally block closes reader,
            // stream and response even when reading throws, so rsp cannot be read again
            // afterwards.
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
        /// <summary>
        /// 构造timestamp参数
        /// </summary>
        /// <returns>时间戳：1970-01-01 00:00:00至今的秒数。</returns>
        private string GetTimeStamp ()
        {
            DateTime EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // Whole seconds since the Unix epoch; Convert.ToInt64 rounds to the nearest integer
            // with ties to even, so 100.6 elapsed seconds give "101".
            return Convert.ToInt64((DateTime.UtcNow - EPOCH).TotalSeconds).ToString() ;
        }
        
    }
}
