// Stand-in for the Yupoo photo-album client SDK (Open.Yp): response base and the sender that the business classes use, written from this program's callers.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;

namespace Open.Yp.Response
{
    /// <summary>返回结果基类</summary>
    public abstract class YpResponse
    {
        /// <summary>返回的原始报文</summary>
        [JsonIgnore]
        public string Body { get; set; }

        /// <summary>错误码</summary>
        public string ErrCode { get; set; }

        /// <summary>错误信息</summary>
        public string ErrMsg { get; set; }

        /// <summary>服务端返回的错误（出错时有值）</summary>
        public YpError Err { get; set; }

        /// <summary>是否出错</summary>
        [JsonIgnore]
        public bool IsError
        {
            get { return (!string.IsNullOrEmpty(this.ErrCode) && this.ErrCode != "0") || this.Err != null; }
        }
    }

    /// <summary>错误信息</summary>
    public class YpError
    {
        /// <summary>错误码</summary>
        public string Code { get; set; }

        /// <summary>错误说明</summary>
        public string Msg { get; set; }
    }
}

namespace Open.Yp.Business
{
    using Open.Yp.Response;

    /// <summary>
    /// 把请求的公共属性以表单 POST 到设置 Open.Yp.ServerUrl（appSettings）指向的地址，按 JSON 解析返回；
    /// 未设置地址或连接失败时返回带错误信息的结果
    /// </summary>
    internal static class YpSender
    {
        internal static T Send<T>(string method, object request, YpToken token) where T : YpResponse
        {
            string url = ConfigurationManager.AppSettings["Open.Yp.ServerUrl"];
            var form = new Dictionary<string, string> { { "method", method }, { "token", token == null ? null : token.Token ?? string.Empty } };
            if (request != null)
            {
                foreach (PropertyInfo pi in request.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = pi.GetValue(request, null);
                    if (value != null)
                    {
                        form[pi.Name] = value is string || value.GetType().IsPrimitive ? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) : JsonConvert.SerializeObject(value);
                    }
                }
            }
            string body;
            try
            {
                if (string.IsNullOrEmpty(url))
                {
                    throw new InvalidOperationException("未设置服务地址 Open.Yp.ServerUrl");
                }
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
                failed.Err = new YpError { Code = failed.ErrCode, Msg = ex.Message };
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
                result.Err = new YpError { Code = result.ErrCode, Msg = ex.Message };
            }
            result.Body = body;
            return result;
        }
    }
}
