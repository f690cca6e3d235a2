/*
 * Sends HTTP GET requests and offers two standalone string helpers. DoGet builds a request through
 * GetWebRequest and sends it. It then hands the response to GetResponseAsString, which reads the
 * body in the response charset (UTF-8 when none is given) and closes the response. GetSszgpassword
 * and GetTime use only the clock and their input.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

namespace Jalrero.OrderCommon.LogisticsTmp.Common
{
   public class WebHelper
    {
        /// <summary>
        /// ger form web request
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public string DoGet(string url)
        {
            try
            {
                var req = GetWebRequest(url, "GET");
                req.ContentType = "application/json;charset=utf-8";
                // Replaces the 10000 ms timeout set in GetWebRequest, so GET calls wait up to 15
                // seconds.
                req.Timeout = 15000;//加载的时候 防止出现Timeout而加载不出来
                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();

                string charset = rsp.CharacterSet;
                if (string.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(charset);

                return GetResponseAsString(rsp, encoding);
            }
            catch (Exception)
            {
                // Any failure returns this fixed text instead of throwing, including timeouts and
                // non-success statuses, which make GetResponse throw. Callers therefore receive it
                // as if it were response content.
                return "读取数据出错！";
            }
        }

        private HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 10000;
            return req;
        }

        /// <summary>
        /// Owns the response: the finally block closes the reader, the stream and the response even
        /// when reading fails.
        /// </summary>
        private string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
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
                if (reader != null) { reader.Close(); reader.Dispose(); }
                if (stream != null) { stream.Close(); stream.Dispose(); }
                if (rsp != null) rsp.Close();
            }
        }

        public string GetSszgpassword()
        {
            const string startPassword = "PASSWORD_PREFIX_PLACEHOLDER";
            DateTime startDate = System.DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00");
            TimeSpan ts = System.DateTime.Now.Subtract(startDate);
            // TotalMinutes is fractional, so at 01:30:15 local time the suffix is 90.25, written
            // in the current culture's number format.
            return startPassword + ts.TotalMinutes.ToString();
        }

        public string GetTime(String timeStamp)
        {
            // Captures the text after the first '(' up to its matching ')'; for example,
            // '/Date(1500000000000+0800)/' yields '1500000000000+0800'.
            System.Text.RegularExpressions.MatchCollection mactchs = System.Text.RegularExpressions.Regex.Matches(timeStamp, @"(?<=\()((?<gp>\()|(?<-gp>\))|[^()]+)*(?(gp)(?!))");
            string date = "";
            if (mactchs != null && mactchs.Count > 0)
            {
                date = mactchs[0].Value.ToString();
            }
            // Any '+' or '-' offset after the milliseconds is dropped; a stamp with no parentheses
            // makes the conversion throw.
            int offsetIndex = date.IndexOfAny(new[] { '+', '-' }, Math.Min(1, date.Length));
            long lTime = Convert.ToInt64(offsetIndex < 0 ? date : date.Substring(0, offsetIndex));
            // Ticks are the milliseconds times 10000, plus 621355968000000000 (the tick count of
            // 1970-01-01), plus the current local UTC offset in whole hours; 1500000000000 at
            // UTC+8 gives 2017-07-14 10:40:00.
            DateTime myDateTime = new DateTime((lTime * 10000) + 621355968000000000 + (TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Hours * 3600 * 10000000L));

            return myDateTime.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
