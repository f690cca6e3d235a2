using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Request;
using Ixvonex.Api.Util;
using SdkSupport;

namespace Ixvonex.Api
{
    /// <summary>
    /// 开放平台客户端：签名后把请求发往网关（…/openapi/）或转发服务（*.ashx），再解释响应。
    /// </summary>
    public class DefaultIxvonexClient
    {
        /// <summary>
        /// 本机时钟比平台时钟快出的时间；平台时间 = DateTime.Now - TIME_SPAN。每次收到带 Date 头的响应时更新。
        /// </summary>
        public static TimeSpan TIME_SPAN = TimeSpan.Zero;

        private readonly string serverUrl;
        private readonly string appKey;
        private readonly string appSecret;
        private readonly string renrafenPassword;

        public DefaultIxvonexClient(string serverUrl, string appKey, string appSecret, string renrafenPassword)
        {
            this.serverUrl = serverUrl;
            this.appKey = appKey;
            this.appSecret = appSecret;
            this.renrafenPassword = renrafenPassword;
            this.Timeout = 100000;
        }

        /// <summary>
        /// 请求超时（毫秒）。
        /// </summary>
        public int Timeout { get; set; }

        public T Execute<T>(IIxvonexRequest<T> request) where T : IxvonexResponse
        {
            return Execute<T>(request, null);
        }

        /// <summary>
        /// 执行一个请求；session 为授权码（access_token），为空时不带。
        /// </summary>
        public T Execute<T>(IIxvonexRequest<T> request, string session) where T : IxvonexResponse
        {
            string urlPath = request.GetParamUrl().Trim('/') + "/" + request.GetApiName() + "/" + appKey;

            Dictionary<string, string> txtParams = new Dictionary<string, string>();
            IDictionary<string, string> bizParams = request.GetParameters();
            if (bizParams != null)
            {
                foreach (KeyValuePair<string, string> kv in bizParams)
                {
                    if (kv.Value != null)
                    {
                        txtParams[kv.Key] = kv.Value;
                    }
                }
            }
            if (!string.IsNullOrEmpty(session))
            {
                txtParams["access_token"] = session;
            }
            txtParams["_aop_timestamp"] = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds).ToString();
            txtParams["_aop_signature"] = IxvonexUtils.SignRequest(urlPath, txtParams, appSecret);

            string url = GetRequestUrl(urlPath);
            IIxvonexUploadRequest<T> uploadRequest = request as IIxvonexUploadRequest<T>;
            string body;
            if (uploadRequest != null && uploadRequest.GetFileParameters() != null && uploadRequest.GetFileParameters().Count > 0)
            {
                body = DoPostMultipart(url, txtParams, uploadRequest.GetFileParameters());
            }
            else
            {
                body = DoPost(url, txtParams);
            }
            return Parse<T>(body);
        }

        /// <summary>
        /// 网关地址把参数路径接在 /openapi/ 之后；转发服务（.ashx）把参数路径和转发密码放在查询串中。
        /// 地址移到市场替身 MarketServer.Url 的 ixvonex/ 下（见 MarketUrl），路径与查询串不变。
        /// </summary>
        private string GetRequestUrl(string urlPath)
        {
            return MarketUrl.Of("ixvonex", GetVendorUrl(urlPath));
        }

        private string GetVendorUrl(string urlPath)
        {
            string url = serverUrl ?? string.Empty;
            if (url.IndexOf(".ashx", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return url + (url.Contains("?") ? "&" : "?") + "method=Execute&apiPath=" + Uri.EscapeDataString(urlPath)
                    + "&renrafenPassword=" + Uri.EscapeDataString(renrafenPassword ?? string.Empty);
            }
            int index = url.IndexOf("/openapi/", StringComparison.OrdinalIgnoreCase);
            if (index >= 0)
            {
                url = url.Substring(0, index + "/openapi/".Length);
            }
            else if (!url.EndsWith("/"))
            {
                url += "/";
            }
            return url + urlPath;
        }

        private static T Parse<T>(string body) where T : IxvonexResponse
        {
            string text = (body ?? string.Empty).TrimStart();
            IIxvonexParser<T> parser;
            if (text.StartsWith("<"))
            {
                parser = new IxvonexXmlParser<T>();
            }
            else
            {
                parser = new IxvonexJsonParser<T>();
            }
            try
            {
                return parser.Parse(body);
            }
            catch (Exception)
            {
                // 无法解释的响应：返回只带原文的空响应，IsError 为 true。
                T rsp = Activator.CreateInstance<T>();
                rsp.Body = body;
                return rsp;
            }
        }

        private string DoPost(string url, IDictionary<string, string> parameters)
        {
            HttpWebRequest req = CreateRequest(url);
            req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            byte[] postData = Encoding.UTF8.GetBytes(FormPost.BuildQuery(parameters));
            using (Stream reqStream = req.GetRequestStream())
            {
                reqStream.Write(postData, 0, postData.Length);
            }
            return GetResponseAsString(req);
        }

        private string DoPostMultipart(string url, IDictionary<string, string> textParams, IDictionary<string, FileItem> fileParams)
        {
            string boundary = "----" + DateTime.Now.Ticks.ToString("x");
            HttpWebRequest req = CreateRequest(url);
            req.ContentType = "multipart/form-data;charset=utf-8;boundary=" + boundary;

            using (Stream reqStream = req.GetRequestStream())
            {
                byte[] itemBoundary = Encoding.UTF8.GetBytes("\r\n--" + boundary + "\r\n");
                foreach (KeyValuePair<string, string> kv in textParams)
                {
                    reqStream.Write(itemBoundary, 0, itemBoundary.Length);
                    byte[] item = Encoding.UTF8.GetBytes("Content-Disposition:form-data;name=\"" + kv.Key + "\"\r\nContent-Type:text/plain\r\n\r\n" + kv.Value);
                    reqStream.Write(item, 0, item.Length);
                }
                foreach (KeyValuePair<string, FileItem> kv in fileParams)
                {
                    if (kv.Value == null)
                    {
                        continue;
                    }
                    reqStream.Write(itemBoundary, 0, itemBoundary.Length);
                    byte[] header = Encoding.UTF8.GetBytes("Content-Disposition:form-data;name=\"" + kv.Key + "\";filename=\"" + Path.GetFileName(kv.Value.GetFileName()) + "\"\r\nContent-Type:" + kv.Value.GetMimeType() + "\r\n\r\n");
                    reqStream.Write(header, 0, header.Length);
                    byte[] content = kv.Value.GetContent();
                    reqStream.Write(content, 0, content.Length);
                }
                byte[] end = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
                reqStream.Write(end, 0, end.Length);
            }
            return GetResponseAsString(req);
        }

        private HttpWebRequest CreateRequest(string url)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.KeepAlive = true;
            req.Timeout = this.Timeout;
            req.UserAgent = "Ixvonex-Sdk-Net";
            return req;
        }

        private static string GetResponseAsString(HttpWebRequest req)
        {
            HttpWebResponse rsp;
            try
            {
                rsp = (HttpWebResponse)req.GetResponse();
            }
            catch (WebException e)
            {
                // 平台以非 200 状态返回错误信息时，仍读出其正文交给解释器。
                rsp = e.Response as HttpWebResponse;
                if (rsp == null)
                {
                    throw;
                }
            }
            using (rsp)
            {
                string date = rsp.Headers[HttpResponseHeader.Date];
                DateTime serverTime;
                if (!string.IsNullOrEmpty(date) && DateTime.TryParse(date, out serverTime))
                {
                    TIME_SPAN = DateTime.Now - serverTime;
                }
                Encoding encoding = Encoding.UTF8;
                if (!string.IsNullOrEmpty(rsp.CharacterSet))
                {
                    try
                    {
                        encoding = Encoding.GetEncoding(rsp.CharacterSet);
                    }
                    catch (ArgumentException)
                    {
                        encoding = Encoding.UTF8;
                    }
                }
                using (StreamReader reader = new StreamReader(rsp.GetResponseStream(), encoding))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
