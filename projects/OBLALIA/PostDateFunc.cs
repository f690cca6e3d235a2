using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using OBLALIA.Response;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;

namespace OBLALIA
{
    public class PostDateFunc
    {
        /// <summary>
        /// Returns the reply body as text, or an empty string when any step throws, because the
        /// catch leaves strResult at its initial value. Pairs with an empty name or value never
        /// reach the wire, since BuildQuery drops them.
        /// </summary>
        public static string PostDate(string url, IDictionary<string, string> parameters)
        {
            string strResult = "";

            try
            {
                HttpWebRequest req = GetWebRequest(url, "POST");
                byte[] data = null;
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";

                // 业务请求参数
                string postData = BuildQuery(parameters);
                data = Encoding.UTF8.GetBytes(postData);

                // The body must be written in full and the stream closed before GetResponse, which
                // sends the request and blocks until the reply arrives.
                Stream reqStream = req.GetRequestStream();
                reqStream.Write(data, 0, data.Length);
                reqStream.Close();
                reqStream.Dispose();

                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
                // CharacterSet is taken from the reply's Content-Type header, and UTF-8 is assumed
                // when it is absent. An unrecognised charset name makes GetEncoding throw, which
                // ends in the empty-string result.
                string charset = rsp.CharacterSet;
                if (string.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }

                Encoding encoding = Encoding.GetEncoding(charset);
                // GetResponseAsString closes rsp in its finally block, so rsp must not be read
                // after this call.
                strResult = GetResponseAsString(rsp, encoding);
                strResult = Unicode2String(strResult);
            }
            catch (Exception)
            {

            }
            return strResult;
        }

        public static OrderGetResponse Login(string userName, string password)
        {
            OrderGetResponse ordergetretpon = new OrderGetResponse();
            StringBuilder sBuilder = new StringBuilder();
            try
            {
                NameValueCollection postData = new NameValueCollection();
            }
            catch (Exception)
            {

            }

            return ordergetretpon;
        }


        /// <summary>
        /// Writes each pair whose name and value are both non-empty as name=value, with '&amp;'
        /// only between kept pairs (hasParam keeps it off the front). Only the value is URL-encoded
        /// as UTF-8, and pairs follow the dictionary's enumeration order. Example: {a:"1 2", b:"",
        /// c:"x"} gives "a=1+2&amp;c=x". An empty dictionary gives "".
        /// </summary>
        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            Encoding text = Encoding.UTF8;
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
                        query.Append("&");
                    }

                    query.Append(name);
                    query.Append("=");

                    // 对参数值进行urlencode
                    string encoded = null;
                    try
                    {
                        encoded = System.Web.HttpUtility.UrlEncode(value, text);
                    }
                    catch
                    {
                        // Used only when UrlEncode throws. EscapeDataString writes a space as %20
                        // rather than +, so the two paths can produce different text for the same
                        // value.
                        encoded = Uri.EscapeDataString(value);
                    }

                    query.Append(encoded);
                    hasParam = true;
                }
            }

            return query.ToString();
        }
        // 创建Web访问对象
        private static HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            return req;
        }

        // 返回Web访问响应对象
        private static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            // Reads the whole body with the given encoding. The finally block closes the reader,
            // the stream and the HttpWebResponse itself whether or not reading succeeds.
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
        /**
         * 转换unicode
         * */
        public static string Unicode2String(string source)
        {
            return new Regex(@"\\u([0-9A-F]{4})", RegexOptions.IgnoreCase | RegexOptions.Compiled).Replace(
             source, x => string.Empty + Convert.ToChar(Convert.ToUInt16(x.Result("$1"), 16)));
        }

        /// <summary>
        /// 拿到pdd-data参数的Json格式
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static string GetPddDataJson(IDictionary<string, string> parameters)
        {
            // Builds the JSON object by hand. JsonConvert.ToString quotes and escapes each name
            // and value, entries with an empty name or value are skipped, and commas go only
            // between kept entries. Example: {k:"v", e:""} gives {"k":"v"}, and an empty input
            // gives {}. Every value is written as a JSON string.
            StringBuilder query = new StringBuilder();
            bool hasParam = false;

            IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
            query.Append("{");
            while (dem.MoveNext())
            {
                string name = dem.Current.Key;
                string value = dem.Current.Value;
                // 忽略参数名或参数值为空的参数
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    if (hasParam)
                    {
                        query.Append(",");
                    }

                    query.Append(JsonConvert.ToString(name));
                    query.Append(":");
                    query.Append(JsonConvert.ToString(value));
                    hasParam = true;
                }
            }
            query.Append("}");
            return query.ToString();
        }

        public static string GetSszgpassword()
        {
            // The result is the prefix followed by the minutes since local midnight as a double.
            // At 01:30:30 the suffix is 90.5, so the value changes every time it is called.
            // Midnight is found by formatting today's date and parsing it back.
            string uiquePass = "YOUR_PASSWORD_PREFIX";
            var timestr = System.DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime time = DateTime.Parse(timestr);
            TimeSpan ssszgpassword = new TimeSpan();
            ssszgpassword = DateTime.Now.Subtract(time);
            return uiquePass + ssszgpassword.TotalMinutes;
        }
        //获取一个字符串属性数值
        public static string GetStringValue(JObject jObject, string parmName)
        {
            // Returns empty when the object, the name or the property is missing. Otherwise the
            // JValue's underlying value goes through DataConvert.ToString. A property that holds
            // an object or an array is not a JValue, so the cast throws.
            if (jObject == null || string.IsNullOrEmpty(parmName))
                return string.Empty;
            var valueobj = (JValue)jObject[parmName];
            if (valueobj != null)
                return DataConvert.ToString(valueobj.Value);
            return string.Empty;
        }

        public static IDictionary<string, string> GetRENRAFENParams(string psw, string _mType, string secret, IDictionary<string, string> parameterdata)
        {
            // The caller's parameterdata is changed: secret is added to it before serialisation so
            // that it ends up inside the encrypted JSON. The ciphertext is sent as PddData
            // together with mType and psw, and psw is passed through unchanged.
            LDictionary result = new LDictionary();
            result.Add("mType", _mType);
            parameterdata.Add("secret", secret);
            RijndaelCryptThreaSafe rij = new RijndaelCryptThreaSafe("YOUR_RIJNDAEL_KEY", "YOUR_RIJNDAEL_IV");
            string PddData = PostDateFunc.GetPddDataJson(parameterdata);
            PddData = rij.EncryptTo(PddData);
            result.Add("PddData", PddData);
            result.Add("sszgpassword", psw);
            return result;
        }
    }

    /// <summary>
    /// Maps a top-level error_response object. Err_Response stays null when the reply has none.
    /// </summary>
    public class BaseResponse
    {
        [JsonProperty("error_response")]
        public Err_Response Err_Response { get; set; }
    }

    public class Err_Response
    {
        [JsonProperty("error_code")]
        public string Error_Code { get; set; }

        [JsonProperty("error_msg")]
        public string Error_Msg { get; set; }
    }
}
