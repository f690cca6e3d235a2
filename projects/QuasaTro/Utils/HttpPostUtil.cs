/*
 * Sends a form-encoded POST and returns the reply body as a string. DoPost gets a configured
 * request from GetWebRequest and writes the UTF-8 body built by BuildQuery. It then reads the
 * reply through GetResponseAsString, which also closes the response. An HTTP error reply is
 * returned as its body text instead of being thrown. Only failures with no reply at all propagate
 * to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Text;
using System.Web;
namespace Utils
{
    public class HttpPostUtil
    {
        public static string DoPost(string url, IDictionary<string, string> parameters)
        {
            HttpWebRequest req = GetWebRequest(url, "POST");
            req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            // Encoded as UTF-8 to match the charset named in ContentType.
            byte[] postData = Encoding.UTF8.GetBytes(BuildQuery(parameters));
            Stream reqStream = req.GetRequestStream();
            reqStream.Write(postData, 0, postData.Length);
            reqStream.Close();

            HttpWebResponse rsp = null;
            try
            {
                rsp = (HttpWebResponse)req.GetResponse();
            }
            catch (WebException e)
            {

                // A null Response means no HTTP reply arrived, as with a DNS failure or a timeout,
                // so the original exception is rethrown with its stack intact.
                if (e.Response == null) throw;
                Stream stream = e.Response.GetResponseStream();
                // The error body is decoded with Encoding.Default, not with the reply's declared
                // charset as on the success path.
                StreamReader reader = new StreamReader(stream, Encoding.Default);
                String pageContent = reader.ReadToEnd();
                reader.Close();
                stream.Close();
                return pageContent;
            }

            // The success reply is decoded with the charset the server declares in its
            // Content-Type header, or as UTF-8 when none is declared.
            bool hasCharset = rsp.ContentType != null
                && rsp.ContentType.IndexOf("charset", StringComparison.OrdinalIgnoreCase) >= 0
                && !string.IsNullOrEmpty(rsp.CharacterSet);
            // ContentType is checked first because CharacterSet can report a default charset even
            // when the header names none.
            Encoding encoding = hasCharset ? Encoding.GetEncoding(rsp.CharacterSet) : Encoding.UTF8;
            return GetResponseAsString(rsp, encoding);
        }


        public static HttpWebRequest GetWebRequest(String url, string method)
        {
            HttpWebRequest req = null;
            req = (HttpWebRequest) WebRequest.Create(url);
            // Turns off the Expect: 100-continue handshake, so the body is sent at once without
            // waiting for a go-ahead from the server.
            req.ServicePoint.Expect100Continue = false;
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "SoldaNex";
            // 100000 ms, that is 100 seconds, bounding GetRequestStream and GetResponse.
            req.Timeout = 100000;
            return req;
        }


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
                if (!string.IsNullOrEmpty(name) && value != null)
                {
                    if (hasParam)
                    {
                        postData.Append("&");
                    }
                    postData.Append(name);
                    postData.Append("=");
                    // Only values are URL-encoded, not names. For {a:"x y", "":"z", b:null, c:""}
                    // the result is "a=x+y&c=", because an empty value is still written while a
                    // null value or an empty name is dropped.
                    postData.Append(HttpUtility.UrlEncode(value, Encoding.UTF8));
                    hasParam = true;
                }
            }

            return postData.ToString();
        }

        public static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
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
                if (reader != null) reader.Close();
                if (stream != null) stream.Close();
                // Closing rsp here means the caller's response is finished once this method
                // returns.
                if (rsp != null) rsp.Close();
            }
        }
    }
}
