using System;
using System.Collections.Generic;
using System.Net;
using BRINEREN.Api.Parser;
using BRINEREN.Api.Request;
using BRINEREN.Api.Response;
using BRINEREN.Api.Util;
using SdkSupport;

namespace BRINEREN.Api
{
    /// <summary>
    /// 商家接口客户端：带 appId、timeStamp 与签名（BrinerenUtil.getSignature）把请求发往 serverUrl + API 路径，再解释响应。
    /// </summary>
    public class BrinerenClient
    {
        public const string APP_ID = "appId";
        public const string TIMESTAMP = "timeStamp";
        public const string SIGNATURE = "signature";
        public const string FORMAT_JSON = "json";
        public const string FORMAT_XML = "xml";

        private readonly string serverUrl;
        private readonly string appKey;
        private readonly string appSecret;
        private readonly string format = FORMAT_JSON;

        public BrinerenClient(string serverUrl, string appKey, string appSecret)
        {
            this.serverUrl = serverUrl;
            this.appKey = appKey;
            this.appSecret = appSecret;
        }

        public BrinerenClient(string serverUrl, string appKey, string appSecret, string format)
            : this(serverUrl, appKey, appSecret)
        {
            this.format = format;
        }

        public T Execute<T>(IBrinerenRequest<T> request) where T : BrinerenResponse
        {
            BrinerenDictionary parameters = new BrinerenDictionary(request.GetParameters());
            string timeStamp = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            parameters[APP_ID] = appKey;
            parameters[TIMESTAMP] = timeStamp;
            parameters[SIGNATURE] = BrinerenUtil.getSignature(appSecret, appKey, timeStamp);

            string url = MarketUrl.Of("haoshiqi", serverUrl.TrimEnd('/') + "/" + request.GetApiName().TrimStart('/'));
            string body;
            if ("POST".Equals(request.GetMethod(), StringComparison.OrdinalIgnoreCase))
            {
                body = Send(url, "POST", parameters);
            }
            else
            {
                body = Send(url + (url.Contains("?") ? "&" : "?") + FormPost.BuildQuery(parameters), "GET", null);
            }

            IBrinerenParser parser = new BrinerenParser();
            if (FORMAT_XML.Equals(format, StringComparison.OrdinalIgnoreCase))
            {
                return parser.ParseToXml<T>(body);
            }
            return parser.ParseToJson<T>(body);
        }

        private static string Send(string url, string method, IDictionary<string, string> form)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.Timeout = 100000;
            return FormPost.Send(req, form);
        }
    }
}
