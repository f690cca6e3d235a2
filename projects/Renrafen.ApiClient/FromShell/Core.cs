// Client of the vendor's user server (sign-in, user services, messages, base data), written from the shell's callers; the server itself is not rebuilt (stubs/SignInServer stands in).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient
{
    /// <summary>
    /// 与服务器交互：表单 POST，应答为 JSON；以 "error:" 开头的应答是服务器给出的错误
    /// Posts a form to the server and reads the JSON answer. An answer starting with "error:"
    /// carries the server's error text.
    /// </summary>
    internal static class ApiInvoker
    {
        internal const string ErrorPrefix = "error:";

        /// <summary>
        /// 服务地址：域名 + 接口路径
        /// </summary>
        internal static string GetUrl(string domainName, string path)
        {
            if (string.IsNullOrEmpty(domainName))
            {
                throw new ArgumentNullException("domainName", "域名不能为空");
            }
            return domainName.TrimEnd('/') + "/" + path.TrimStart('/');
        }

        internal static string Post(string url, IDictionary<string, string> parms)
        {
            using (WebClient wc = new WebClient())
            {
                wc.Encoding = Encoding.UTF8;
                NameValueCollection form = new NameValueCollection();
                foreach (KeyValuePair<string, string> parm in parms)
                {
                    form.Add(parm.Key, parm.Value ?? string.Empty);
                }
                return Encoding.UTF8.GetString(wc.UploadValues(url, "POST", form));
            }
        }

        /// <summary>
        /// 调用并解析应答；网络错误或服务器错误都放入应答的错误信息
        /// </summary>
        internal static T Invoke<T>(string domainName, string path, IDictionary<string, string> parms) where T : BaseResponse
        {
            try
            {
                string text = Post(GetUrl(domainName, path), parms);
                if (text.StartsWith(ErrorPrefix))
                {
                    return BaseResponse.Error<T>("1", text.Substring(ErrorPrefix.Length));
                }
                T response = JsonConvert.DeserializeObject<T>(text);
                return response ?? BaseResponse.Error<T>("1", "服务器没有返回数据");
            }
            catch (Exception ex)
            {
                Log.WriteLog("访问接口失败(" + path + ")", ex);
                return BaseResponse.Error<T>("1", ex.Message);
            }
        }

        /// <summary>
        /// 用户服务的地址（AppConfig/Domain/UserService，未配置时用 Login）
        /// </summary>
        internal static string UserServiceDomain
        {
            get
            {
                string domain = AppConfig.GetConfig("AppConfig", "Domain", "UserService");
                return string.IsNullOrEmpty(domain) ? AppConfig.GetConfig("AppConfig", "Domain", "Login") : domain;
            }
        }

        internal static string ToTimeString(DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }

    /// <summary>
    /// 服务器应答的公共部分
    /// </summary>
    public class BaseResponse
    {
        public bool IsError { get; set; }

        public string ErrorCode { get; set; }

        public string ErrorMessage { get; set; }

        public string SubErrorCode { get; set; }

        public string SubErrorMessage { get; set; }

        /// <summary>
        /// 调用成功
        /// </summary>
        [JsonIgnore]
        public bool IsOk
        {
            get { return !IsError; }
        }

        internal static T Error<T>(string code, string message) where T : BaseResponse
        {
            T response = Activator.CreateInstance<T>();
            response.IsError = true;
            response.ErrorCode = code;
            response.ErrorMessage = message;
            response.SubErrorMessage = message;
            return response;
        }
    }

    /// <summary>
    /// 服务器下发的数据条目（按属性名复制到本地实体）
    /// </summary>
    public class BaseDTO
    {
    }
}
