// The form POST of the client stand-ins of the marketplace SDK parts (linked into their projects):
// a UTF-8 url-encoded form sent, the answer read as text even when its HTTP status is an error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace SdkSupport
{
    internal static class FormPost
    {
        /// <summary>
        /// 把表单以 UTF-8 POST 到地址，返回响应正文
        /// </summary>
        public static string Post(string url, IDictionary<string, string> form)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.Timeout = 100000;
            return Send(req, form);
        }

        /// <summary>
        /// 写入表单（有时）并读出响应正文
        /// </summary>
        public static string Send(HttpWebRequest req, IDictionary<string, string> form)
        {
            if (form != null)
            {
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                byte[] data = Encoding.UTF8.GetBytes(BuildQuery(form));
                using (Stream stream = req.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            return Read(req);
        }

        /// <summary>
        /// 读出响应正文：平台以错误状态返回说明时也读出
        /// </summary>
        public static string Read(HttpWebRequest req)
        {
            HttpWebResponse rsp;
            try
            {
                rsp = (HttpWebResponse)req.GetResponse();
            }
            catch (WebException e)
            {
                rsp = e.Response as HttpWebResponse;
                if (rsp == null)
                {
                    throw;
                }
            }
            using (rsp)
            using (StreamReader reader = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// 名称=值 串（值 URL 编码；名称或值为空的不加入）
        /// </summary>
        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in parameters)
            {
                if (string.IsNullOrEmpty(kv.Key) || string.IsNullOrEmpty(kv.Value))
                {
                    continue;
                }
                if (query.Length > 0)
                {
                    query.Append("&");
                }
                query.Append(kv.Key).Append("=").Append(Uri.EscapeDataString(kv.Value));
            }
            return query.ToString();
        }
    }
}
