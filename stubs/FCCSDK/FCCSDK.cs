// Stand-in for the FCC open-platform client SDK (FCCSDK): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;

namespace FCCSDK
{
    /// <summary>返回结果基类</summary>
    public abstract class FCCResponse
    {
        /// <summary>返回的原始报文</summary>
        [JsonIgnore]
        public string Body { get; set; }

        /// <summary>错误信息：平台返回的 ErrMsg，或连接失败、返回无法解析时的原因</summary>
        public string ErrMsg { get; set; }
    }

    /// <summary>请求基类：账号、时间戳和发送</summary>
    public abstract class FCCRequest
    {
        /// <summary>账号</summary>
        public string Username { get; set; }

        /// <summary>时间戳（秒）</summary>
        public string TimeStamp { get; set; }

        /// <summary>
        /// 把请求的公共属性以表单 POST 到设置 FCCSDK.ServerUrl（appSettings）指向的地址，按 JSON 解析返回；
        /// 未设置地址或连接失败时返回带错误信息的结果
        /// </summary>
        protected T Send<T>(string method) where T : FCCResponse
        {
            string url = ConfigurationManager.AppSettings["FCCSDK.ServerUrl"] ?? SdkSupport.MarketUrl.Root + "fcc/api";
            var form = new Dictionary<string, string> { { "method", method } };
            foreach (PropertyInfo pi in this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = pi.GetValue(this, null);
                if (value != null)
                {
                    form[pi.Name] = value is string || value.GetType().IsPrimitive ? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)
                        : value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") : JsonConvert.SerializeObject(value);
                }
            }
            string body;
            try
            {
                if (string.IsNullOrEmpty(url))
                {
                    throw new InvalidOperationException("未设置服务地址 FCCSDK.ServerUrl");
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
                result.ErrMsg = ex.Message;
            }
            result.Body = body;
            return result;
        }
    }

    /// <summary>OrderGetRequest：获取订单</summary>
    public partial class OrderGetRequest : FCCRequest
    {
        /// <summary>密码</summary>
        public string Userpwd { get; set; }

        /// <summary>发送请求，取订单</summary>
        public OrderGetResponse GetOrder()
        {
            return Send<OrderGetResponse>("order.get");
        }
    }

    /// <summary>OrderGetResponse</summary>
    public partial class OrderGetResponse : FCCResponse
    {
    }

    /// <summary>SendGoodRequest：发货</summary>
    public partial class SendGoodRequest : FCCRequest
    {
        /// <summary>密码</summary>
        public string Password { get; set; }

        /// <summary>发送请求，发货</summary>
        public SendGoodResponse SendGood()
        {
            return Send<SendGoodResponse>("order.sendgood");
        }
    }

    /// <summary>SendGoodResponse</summary>
    public class SendGoodResponse : FCCResponse
    {
    }
}
