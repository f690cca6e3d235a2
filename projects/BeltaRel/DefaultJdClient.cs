using System;
using System.Collections.Generic;
using BeltaRel.Request;
using BeltaRel.Util;
using Newtonsoft.Json.Linq;
using SdkSupport;

namespace BeltaRel
{
    /// <summary>
    /// 开放平台客户端（地址移到市场替身 MarketServer.Url 的 jd/ 下，见 MarketUrl）：以 method、app_key、access_token、timestamp、v、360buy_param_json 与签名 POST 到 serverUrl，
    /// 响应中 "..._response" 节点映射为 T，"error_response" 节点给出 code 与说明。
    /// </summary>
    public class DefaultJdClient
    {
        private readonly string serverUrl;
        private readonly string appKey;
        private readonly string appSecret;
        private readonly string accessToken;

        public DefaultJdClient(string serverUrl, string appKey, string appSecret)
            : this(serverUrl, appKey, appSecret, null)
        {
        }

        public DefaultJdClient(string serverUrl, string appKey, string appSecret, string accessToken)
        {
            this.serverUrl = serverUrl;
            this.appKey = appKey;
            this.appSecret = appSecret;
            this.accessToken = accessToken;
        }

        public T Execute<T>(IJdRequest<T> request) where T : JdResponse
        {
            return Execute(request, accessToken);
        }

        public T Execute<T>(IJdRequest<T> request, string session) where T : JdResponse
        {
            JdDictionary parameters = new JdDictionary();
            parameters.Add("method", request.ApiName);
            parameters.Add("app_key", appKey);
            parameters.Add("access_token", session);
            parameters.Add("timestamp", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            parameters.Add("v", "2.0");
            parameters.Add("360buy_param_json", request.GetParamJson());
            parameters.Add("sign", JdUtils.SignRequest(parameters, appSecret));

            string body = FormPost.Post(MarketUrl.Of("jd", serverUrl), parameters);
            T rsp = Parse<T>(body);
            rsp.ReqUrl = serverUrl;
            return rsp;
        }

        private static T Parse<T>(string body) where T : JdResponse
        {
            T rsp = null;
            JObject node = null;
            try
            {
                JObject root = JObject.Parse(body);
                foreach (JProperty property in root.Properties())
                {
                    node = property.Value as JObject;
                    break;
                }
                if (node != null)
                {
                    rsp = node.ToObject<T>();
                }
            }
            catch (Exception)
            {
                rsp = null;
            }
            if (rsp == null)
            {
                rsp = Activator.CreateInstance<T>();
                rsp.ErrCode = "-1";
                rsp.ErrMsg = "无法解析的响应";
            }
            rsp.Body = body;
            rsp.Json = node;
            return rsp;
        }
    }
}
