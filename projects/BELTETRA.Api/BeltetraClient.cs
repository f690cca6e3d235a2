/*
 * Sends signed requests to an HTTP API and turns the replies into typed response objects. Execute
 * takes an IBeltetraRequest and appends its API name to serverUrl. It sends the request's
 * parameters as a GET query string or as a form-encoded POST body, chosen by the request's
 * GetMethod. Both send paths build the request through GetWebRequest, which adds the Org-Name,
 * App-Key, Nonce, Timestamp and Signature headers, and both read the reply with
 * GetResponseAsString. The decoded text then goes to BeltetraParser, where the format given at
 * construction picks JSON or XML parsing.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Web;
using System.Collections.Generic;
using BELTETRA.Api.Request;
using BELTETRA.Api.Response;
using BELTETRA.Api.Parser;
using BELTETRA.Api.Util;
using System.Text.RegularExpressions;

namespace BELTETRA.Api
{
    /// <summary>
    /// BELTETRA API: client for top.
    /// </summary>
    public partial class BeltetraClient
    {
        /// <summary>
        /// Execute appends "/" and the API name to this value, so a value that already ends in a
        /// slash gives a double slash in the request URL.
        /// </summary>
        private String serverUrl = "";
        private String orgName;
        private String userEncryptKey;
        /// <summary>
        /// Selects the reply parser: the default "json" sends replies to ParseToJson, and any other
        /// value sends them to ParseToXml.
        /// </summary>
        private String format = "json";
        private String userKey;
        private String method;
        /// <summary>
        /// Header name under which orgName is sent on each request built by GetWebRequest.
        /// </summary>
        public const String OrgName = "Org-Name";
        public const String METHOD = "method";
        public const String USERKEY = "userKey";
        public const String TIMESTAMP = "timestamp";
        public const String UserEncryptKey = "userEncryptKey";
        public const String SIGN = "sign";
        /// <summary>
        /// Compared with format in Execute; a format equal to this value selects ParseToJson.
        /// </summary>
        public const String FORMAT_XML = "json";

        /// <summary>
        /// userKey is sent as the App-Key header, while userEncryptKey is only fed into the
        /// Signature hash and is not sent as a header itself.
        /// </summary>
        public BeltetraClient(String serverUrl, String orgName, String userKey, String userEncryptKey)
        {
            this.orgName = orgName;
            this.userEncryptKey = userEncryptKey;
            this.userKey = userKey;
            this.serverUrl = serverUrl;
        }

        /// <summary>
        /// Same as the four-argument constructor, but also replaces the default reply format; see
        /// the format field for how the value is matched.
        /// </summary>
        public BeltetraClient(String serverUrl, String orgName, String userKey, String userEncryptKey, String format)
            : this(serverUrl, orgName, userKey, userEncryptKey)
        {
            this.format = format;
        }

        public T Execute<T>(IBeltetraRequest<T> request) where T : BeltetraResponse
        {
            return Execute<T>(request, null);
        }

        /// <summary>
        /// Sends the request and parses the reply body as T. Any method string other than exactly
        /// "GET", including "get", takes the POST path.
        /// </summary>
        public T Execute<T>(IBeltetraRequest<T> request, String[] filePathArray) where T : BeltetraResponse
        {
            // The copy constructor keeps the request's entries as given, so the send methods work
            // on a dictionary separate from the one the request returned.
            IDictionary<String, String> parameters = new BeltetraDictionary(request.GetParameters());
            String body = String.Empty;
            // For OrdersGetRequest this yields serverUrl followed by
            // "/sqe/Order/get_order_list_v2".
            String requestUrl = serverUrl + "/" + request.GetApiName();
            if (request.GetMethod() == "GET")
            {
                body = sendByGet(requestUrl, parameters, userKey, orgName, userEncryptKey);
            }
            else
            {
                body = sendByPost(requestUrl, parameters);
            }

            T rsp;
            IBeltetraParser tp = new BeltetraParser();
            // With the default format "json" this test is false and the JSON branch runs; a client
            // built with format "xml" takes the XML branch.
            if (!FORMAT_XML.Equals(format))
            {
                rsp = tp.ParseToXml<T>(body);
            }
            else
            {
                rsp = tp.ParseToJson<T>(body);
            }
            return rsp;
        }

        private string sendByGet(string url, IDictionary<string, string> formDataDict, string userKey, string orgName, string userEncryptKey)
        {
            string responseContent = "";
            try
            {
                String requestUrl = "";
                HttpWebRequest webRequest = null;
                // BuildQuery drops empty entries and URL-encodes values, so a dictionary holding
                // oid = "A 1" gives "?oid=A+1".
                requestUrl = url + "?" + BuildQuery(formDataDict);
                webRequest = GetWebRequest(requestUrl, "GET", userKey, orgName, userEncryptKey);

                webRequest.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();
                String charset = response.CharacterSet;

                // A reply whose Content-Type names no charset is read as UTF-8.
                if (String.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(charset);
                responseContent = Unicode2String(GetResponseAsString(response, encoding));
            }
            catch (Exception ex)
            {

            }
            return responseContent;
        }

        /// <summary>
        /// Uses the same headers as GET, but the parameters travel to the bare URL as a UTF-8 form
        /// body, such as "page=2&amp;page_size=50".
        /// </summary>
        private string sendByPost(string url, IDictionary<string, string> parameters)
        {
            string responseContent = "";
            try
            {
                HttpWebRequest request = GetWebRequest(url, "POST", userKey, orgName, userEncryptKey);
                //发送POST数据   
                byte[] data = null;

                request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                String query = BuildQuery(parameters);
                data = Encoding.UTF8.GetBytes(query);

                // The whole body is written and its stream closed before GetResponse waits for the
                // reply.
                Stream myRequestStream = request.GetRequestStream();
                myRequestStream.Write(data, 0, data.Length);
                myRequestStream.Close();
                myRequestStream.Dispose();

                HttpWebResponse resp = (HttpWebResponse)request.GetResponse();

                string charset = resp.CharacterSet;
                if (String.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(charset);
                responseContent = GetResponseAsString(resp, encoding);
            }
            catch (Exception ex)
            {

            }
            return responseContent;

        }

        /// <summary>
        /// Fits the shape of a certificate validation callback and accepts a server certificate
        /// only when the TLS handshake reported no policy errors.
        /// </summary>
        public bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }


        private static void addFileInfo(MemoryStream memStream, string[] filePathArray, String boundary)
        {

        }
        #region http请求相关内容
        /// <summary>
        /// Writes each entry as a multipart/form-data part, as UTF-8: a CRLF, "--" and the
        /// boundary, a Content-Disposition line naming the field, a blank line, then the value. A
        /// null or empty dictionary writes nothing.
        /// </summary>
        private static void addFormData(
        MemoryStream memStream,
        IDictionary<string, string> formDataDict,
        String boundary)
        {
            if (formDataDict == null || formDataDict.Keys.Count == 0)
            {
                return;
            }

            String formDataTemplate = "\r\n--" + boundary +
                    "\r\nContent-Disposition: form-data; name=\"{0}\"" +
                    "\r\n\r\n{1}";

            string formItem = string.Empty;
            byte[] itemBytes = null;
            foreach (String key in formDataDict.Keys)
            {
                formItem = string.Format(formDataTemplate, key, formDataDict[key]);
                itemBytes = Encoding.UTF8.GetBytes(formItem);
                memStream.Write(itemBytes, 0, itemBytes.Length);
            }
        }

        /// <summary>
        /// Joins the non-empty pairs as name=value with "&amp;", in the dictionary's enumeration
        /// order. Only values are URL-encoded; names are appended as they are. For example, a = "x
        /// y", b = "" and c = "1" give "a=x+y&amp;c=1".
        /// </summary>
        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            bool hasParam = false;

            IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string name = dem.Current.Key;
                string value = dem.Current.Value;
                // 忽略参数名或参数值为空的参数
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    // hasParam puts "&" before every kept pair except the first, so skipped
                    // entries leave no stray separators.
                    if (hasParam)
                    {
                        query.Append("&");
                    }
                    query.Append(name);
                    query.Append("=");

                    String encodedValue = null;
                    try
                    {
                        encodedValue = HttpUtility.UrlEncode(value, Encoding.UTF8);
                    }
                    catch
                    {
                        // Fallback encoder, which writes a space as %20 where UrlEncode writes +.
                        encodedValue = Uri.EscapeDataString(value);
                    }
                    query.Append(encodedValue);
                    hasParam = true;
                }
            }
            return query.ToString();
        }

        //创建请求
        private static HttpWebRequest GetWebRequest(string url, string method, string userKey, string orgName, string userEncryptKey)
        {
            // The URL passes through SdkSupport.MarketUrl.Of with "cct" before the request is
            // created. Method, timeout and headers are set here so both send paths share them.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(SdkSupport.MarketUrl.Of("cct", url));
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            // Timeout is in milliseconds, so 15000 gives 15 seconds for GetRequestStream and
            // GetResponse.
            req.Timeout = 15000;
            req.Headers.Add(BeltetraClient.OrgName, orgName);
            req.Headers.Add("App-Key", userKey);

            // Nonce and Timestamp are sent as plain headers and are the same two values hashed
            // into the Signature below, with userEncryptKey as the third input.
            string Nonce = GetRandomNums();
            req.Headers.Add("Nonce", Nonce);
            string timestamp = GetTimeStamp();
            req.Headers.Add("Timestamp", timestamp);

            req.Headers.Add("Signature", BeltetraUtil.getSignature(Nonce, timestamp, userEncryptKey));
            return req;
        }
        /// <summary>
        /// Reads the whole body with the given encoding. The finally block closes the reader, the
        /// stream and the response itself even when reading throws, so rsp cannot be read again
        /// afterwards.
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
                {
                    rsp.Close();
                }
            }
        }

        /// <summary>
        /// Unix time in whole seconds. Convert.ToInt64 rounds to the nearest second, so 89.6
        /// seconds past the epoch gives "90".
        /// </summary>
        private static String GetTimeStamp()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }
        /// <summary>
        /// Six decimal digits from a Random created on each call, such as "305127". Digits are
        /// appended as text, so leading zeros are kept.
        /// </summary>
        private static String GetRandomNums()
        {
            Random random = new Random();
            String strNum = string.Empty;
            for (int i = 0; i < 6; i++)
            {
                strNum += random.Next(0, 9);
            }

            return strNum;
        }

        public string Unicode2String(string source)
        {
            return new Regex(@"\\u([0-9A-F]{4})", RegexOptions.IgnoreCase | RegexOptions.Compiled).Replace(
                source, x => string.Empty + Convert.ToChar(Convert.ToUInt16(x.Result("$1"), 16)));
        }


        #endregion
    }
}
