// Stand-in for the Paipai open-platform client SDK (Open.Paipai): response base and the sender that the business classes use, written from this program's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;

namespace Open.Paipai.Response
{
    /// <summary>返回结果基类</summary>
    public abstract class PaiPaiResponse
    {
        /// <summary>返回的原始报文</summary>
        [JsonIgnore]
        public string Body { get; set; }

        /// <summary>错误码</summary>
        public string ErrCode { get; set; }

        /// <summary>错误信息</summary>
        public string ErrMsg { get; set; }

        /// <summary>是否出错</summary>
        [JsonIgnore]
        public bool IsError
        {
            get { return !string.IsNullOrEmpty(this.ErrCode) && this.ErrCode != "0"; }
        }
    }
}

namespace Open.Paipai.Business
{
    using Open.Paipai.Response;

    /// <summary>
    /// 把凭证（appOAuthID、uin、accessToken）和请求的公共属性（参数实体 DTO 的属性展开）以表单 POST 到
    /// 市场替身的 paipai/（MarketUrl：appSettings MarketServer.Url），按 JSON 解析返回；连接失败时返回带错误信息的结果
    /// </summary>
    internal static class PaipaiSender
    {
        internal static T Send<T>(string method, object request, Open.Paipai.Request.PaiPaiToken token) where T : PaiPaiResponse
        {
            string url = SdkSupport.MarketUrl.Root + "paipai/";
            var form = new Dictionary<string, string> { { "method", method } };
            if (token != null)
            {
                form["appOAuthID"] = token.AppOAuthID ?? string.Empty;
                form["uin"] = token.Uin ?? string.Empty;
                form["accessToken"] = token.AccessToken ?? string.Empty;
            }
            AddFields(form, request);
            string body;
            try
            {
                using (var wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded;charset=utf-8";
                    body = wc.UploadString(url, string.Join("&", form.Select(kv => kv.Key + "=" + Uri.EscapeDataString(kv.Value))));
                }
            }
            catch (Exception ex)
            {
                T failed = (T)Activator.CreateInstance(typeof(T));
                failed.ErrCode = "remote-connection-error";
                failed.ErrMsg = ex.Message;
                failed.Body = string.Empty;
                return failed;
            }
            T result;
            try
            {
                result = JsonConvert.DeserializeObject<T>(body) ?? (T)Activator.CreateInstance(typeof(T));
            }
            catch (JsonException ex)
            {
                result = (T)Activator.CreateInstance(typeof(T));
                result.ErrCode = "invalid-response";
                result.ErrMsg = ex.Message;
            }
            result.Body = body;
            return result;
        }

        private static void AddFields(Dictionary<string, string> form, object request)
        {
            if (request == null)
            {
                return;
            }
            foreach (PropertyInfo pi in request.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = pi.GetValue(request, null);
                if (value == null)
                {
                    continue;
                }
                if (pi.Name == "DTO")
                {
                    AddFields(form, value);
                }
                else
                {
                    form[pi.Name] = value is string || value.GetType().IsPrimitive ? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) : JsonConvert.SerializeObject(value);
                }
            }
        }
    }
}
