/*
 * Builds, signs and sends HTTP requests to an order web service, and reads the replies as text.
 * GetWebRequest creates each request. doGet and DoPost configure and send it, then pass the
 * response to GetResponseAsString, which decodes it with the reported charset or with UTF-8.
 * Signing runs GetBusinessParams, then GetStr (which sorts through SortDictionary_Asc and
 * concatenates), then GetMD5 over the result wrapped in a fixed secret. GetSszgpassword derives a
 * time-based password that GetAfterSaleOrder sends with its query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Web;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using OBLALIA;
using Renrafen.CommonUtil;
using jalrero.PDDOrderPrint.DbEntity;
using System.Security.Cryptography;

namespace jalrero.PDDOrderPrint.Common
{
    public static class GetSsResponse
    {
        /// <summary>
        /// Appends to a fixed prefix the minutes elapsed since midnight on the TaobaoTime clock, so
        /// the value changes every minute; TotalMinutes is a double, so 14:30:15 gives 870.25 and
        /// the result ends in "870.25", formatted by the current culture.
        /// </summary>
        public static string GetSszgpassword()
        {
            string text = "YOUR_SERVICE_PASSWORD_PREFIX";
            // Midnight of the same day is rebuilt by formatting the date and parsing it back with
            // a zero time of day.
            DateTime dateTime = DateTime.Parse(Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00");
            TimeSpan timeSpan = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(dateTime);
            return text + timeSpan.TotalMinutes.ToString();
        }

        /// <summary>
        /// Sends a GET and returns the body as text, or an empty string on any exception, including
        /// timeouts, non-success status codes and an unknown charset name.
        /// </summary>
        public static string doGet(string url)
        {
            try
            {
                HttpWebRequest httpWebRequest = GetWebRequest(url, "GET");
                httpWebRequest.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // Replaces the 5000 ms set by GetWebRequest, so GET calls wait up to 10 seconds.
                httpWebRequest.Timeout = 10000;
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                string text = httpWebResponse.CharacterSet;
                // Responses that report no charset are decoded as UTF-8.
                if (string.IsNullOrEmpty(text))
                {
                    text = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(text);
                return GetResponseAsString(httpWebResponse, encoding);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Posts the parameters as a URL-encoded form body built by BuildQuery and keeps
        /// GetWebRequest's 5000 ms timeout; any failure returns an empty string, so callers cannot
        /// tell an error from an empty body.
        /// </summary>
        public static string DoPost(string url, Dictionary<string, string> parameters)
        {
            try
            {
                HttpWebRequest httpWebRequest = GetWebRequest(url, "POST");
                byte[] array = null;
                httpWebRequest.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                string s = BuildQuery(parameters);
                array = Encoding.UTF8.GetBytes(s);
                // The body is fully written and the request stream closed before GetResponse is
                // called.
                Stream requestStream = httpWebRequest.GetRequestStream();
                requestStream.Write(array, 0, array.Length);
                requestStream.Close();
                requestStream.Dispose();
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                string text = httpWebResponse.CharacterSet;
                if (string.IsNullOrEmpty(text))
                {
                    text = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(text);
                return GetResponseAsString(httpWebResponse, encoding);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Joins the non-empty pairs as key=value with '&amp;', escaping only the value, in the
        /// dictionary's enumeration order; for {a:"x y", b:"", c:"1"} it returns "a=x%20y&amp;c=1".
        /// </summary>
        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Tracks whether a pair has already been written, so the separator goes only between
            // pairs.
            bool result = false;
            using (IEnumerator<KeyValuePair<string, string>> enumerator = parameters.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string key = enumerator.Current.Key;
                    string value = enumerator.Current.Value;
                    if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                    {
                        if (result)
                        {
                            stringBuilder.Append("&");
                        }
                        stringBuilder.Append(key);
                        stringBuilder.Append("=");
                        string text = null;
                        text = Uri.EscapeDataString(value);
                        stringBuilder.Append(text);
                        result = true;
                    }
                }
                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Creates a keep-alive request with the given verb, a fixed user agent and a 5000 ms
        /// timeout, which callers may override.
        /// </summary>
        public static HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = method;
            httpWebRequest.KeepAlive = true;
            httpWebRequest.UserAgent = "Top4Net";
            httpWebRequest.Timeout = 5000;
            return httpWebRequest;
        }

        /// <summary>
        /// Reads the whole response stream with the given encoding; the finally block closes the
        /// reader, the stream and the response itself, so rsp cannot be read again after this
        /// returns.
        /// </summary>
        public static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            Stream stream = null;
            StreamReader streamReader = null;
            try
            {
                stream = rsp.GetResponseStream();
                streamReader = new StreamReader(stream, encoding);
                return streamReader.ReadToEnd();
            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                    streamReader.Dispose();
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
        /// Hashes the string's bytes in the system default encoding and returns the digest as 32
        /// uppercase hex digits; BitConverter yields "0A-FF-…" and removing the dashes gives
        /// "0AFF…", so non-ASCII input can hash differently under different default code pages.
        /// </summary>
        public static string GetMD5(string ConvertString)
        {
            MD5CryptoServiceProvider mD5CryptoServiceProvider = new MD5CryptoServiceProvider();
            return BitConverter.ToString(mD5CryptoServiceProvider.ComputeHash(Encoding.Default.GetBytes(ConvertString))).Replace("-", "");
        }

        /// <summary>
        /// Builds the string to sign: after sorting by key, each pair with a non-empty key and
        /// value is appended as key then value with no separator, so {b:"2", a:"1", c:""} becomes
        /// "a1b2".
        /// </summary>
        public static string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder stringBuilder = new StringBuilder();
            parameters = SortDictionary_Asc(parameters);
            using (IEnumerator<KeyValuePair<string, string>> enumerator = parameters.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string key = enumerator.Current.Key;
                    string value = enumerator.Current.Value;
                    if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                    {
                        stringBuilder.Append(key + value);
                    }
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Sorts the pairs by key with string.CompareTo, then clears and refills the passed
        /// dictionary in that order, so the caller's own dictionary is changed and returned; the
        /// sorted order shows only if that dictionary enumerates in insertion order.
        /// </summary>
        public static IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // The pairs are copied out first because the dictionary is cleared before it is
            // refilled.
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(dic);
            list.Sort((KeyValuePair<string, string> s1, KeyValuePair<string, string> s2) => s1.Key.CompareTo(s2.Key));
            dic.Clear();
            foreach (KeyValuePair<string, string> item in list)
            {
                dic.Add(item.Key, item.Value);
            }
            return dic;
        }

        /// <summary>
        /// Collects the order-query parameters that get signed; the integers go through
        /// PDDDictionary's Add overloads, and the order time is first converted to epoch seconds.
        /// </summary>
        private static IDictionary<string, string> GetBusinessParams(string mallId, DateTime ordertime, int page, int pagesize, string password)
        {
            PDDDictionary pDDDictionary = new PDDDictionary();
            pDDDictionary.Add("type", "orderGet");
            pDDDictionary.Add("mall_id", mallId);
            pDDDictionary.Add("sszgpassword", password);
            pDDDictionary.Add("client_id", "pddClient");
            pDDDictionary.Add("ordertime", ConvertDateTimeInt(ordertime));
            pDDDictionary.Add("page", page);
            pDDDictionary.Add("pageSize", pagesize);
            return pDDDictionary;
        }

        /// <summary>
        /// Same set as the overload above plus the state filter, which then takes part in the
        /// signature.
        /// </summary>
        private static IDictionary<string, string> GetBusinessParams(string mallId, DateTime ordertime, int page, int pagesize, string password, int state)
        {
            PDDDictionary pDDDictionary = new PDDDictionary();
            pDDDictionary.Add("type", "orderGet");
            pDDDictionary.Add("mall_id", mallId);
            pDDDictionary.Add("sszgpassword", password);
            pDDDictionary.Add("client_id", "pddClient");
            pDDDictionary.Add("ordertime", ConvertDateTimeInt(ordertime));
            pDDDictionary.Add("page", page);
            pDDDictionary.Add("pageSize", pagesize);
            pDDDictionary.Add("state", state);
            return pDDDictionary;
        }

        /// <summary>
        /// The signature is MD5 of secret + sorted concatenation + secret; the keys sort as
        /// client_id, mall_id, ordertime, page, pageSize, sszgpassword, type, and an empty mallId
        /// or password is left out of the signed string.
        /// </summary>
        public static string GetSign(string mallId, DateTime ordertime, int page, int pagesize, string password)
        {
            string text = "YOUR_SIGN_SECRET";
            IDictionary<string, string> businessParams = GetBusinessParams(mallId, ordertime, page, pagesize, password);
            return GetMD5(text + GetStr(businessParams) + text);
        }

        /// <summary>
        /// Adds state to the signed set, where it sorts between pageSize and sszgpassword.
        /// </summary>
        public static string GetSign(string mallId, DateTime ordertime, int page, int pagesize, string password, int state)
        {
            string text = "YOUR_SIGN_SECRET";
            IDictionary<string, string> businessParams = GetBusinessParams(mallId, ordertime, page, pagesize, password, state);
            return GetMD5(text + GetStr(businessParams) + text);
        }

        /// <summary>
        /// Returns whole seconds from the Unix epoch, taken in the machine's local time zone, to
        /// time, so time is treated as local; Convert.ToInt64 rounds to the nearest second, halves
        /// going to even, so 90.6 s gives "91".
        /// </summary>
        public static string ConvertDateTimeInt(DateTime time)
        {
            DateTime dateTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            TimeSpan timeSpan = time - dateTime;
            return Convert.ToInt64(timeSpan.TotalSeconds).ToString();
        }

        /// <summary>
        /// Asks the service which of the given order codes are in after-sale and returns the codes
        /// it lists under orderCodeList, or an empty list when that key is absent.
        /// </summary>
        public static IList<string> GetAfterSaleOrder(string ordercode)
        {
            IList<string> list = new List<string>();
            // The password and order codes are escaped so that characters such as '&' or '+' in
            // them do not break the query string.
            string text = doGet("http://pdd.orderservice.example/api/CheckPddRefundOrder.ashx?renrafenPassword=" + Uri.EscapeDataString(GetSszgpassword()) + "&orders=" + Uri.EscapeDataString(ordercode ?? string.Empty));
            // doGet turns every failure into an empty string, so a network error reaches the
            // caller here, as a WebException.
            if (string.IsNullOrEmpty(text))
            {
                throw new WebException("After-sale order check returned no response.");
            }
            if (!string.IsNullOrEmpty(text))
            {
                JObject jObject = (JObject)JsonConvert.DeserializeObject(text);
                if (jObject != null)
                {
                    JArray jArray = (JArray)jObject["orderCodeList"];
                    if (jArray != null && jArray != null)
                    {
                        list = (IList<string>)JsonConvert.DeserializeObject(DataConvert.ToString(jArray), typeof(IList<string>));
                    }
                }
            }
            return list;
        }
    }
}
