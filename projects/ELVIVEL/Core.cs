using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace ELVIVEL.Common
{
    /// <summary>
    /// 响应的基类：code 为 0 时成功，message 为说明，Body 为原文。
    /// </summary>
    public abstract class GALLATORResponse
    {
        [JsonProperty("code")]
        public int code { get; set; }

        [JsonProperty("message")]
        public string message { get; set; }

        [JsonIgnore]
        public string Body { get; set; }
    }

    /// <summary>
    /// 响应解释器：XML 正文按首个元素名作根元素反序列化，JSON 正文用 Json.NET 反序列化。
    /// </summary>
    public class GALLATORParser : IMTTHHParser
    {
        private static readonly Regex regex = new Regex(@"<(\w+?)[ >]", RegexOptions.Compiled);

        public T ParseToXml<T>(string responseResult) where T : GALLATORResponse
        {
            Match match = regex.Match(responseResult);
            if (!match.Success)
            {
                throw new Exception("Invalid XML response format!");
            }
            XmlAttributes attrs = new XmlAttributes();
            attrs.XmlRoot = new XmlRootAttribute(match.Groups[1].Value);
            XmlAttributeOverrides overrides = new XmlAttributeOverrides();
            overrides.Add(typeof(T), attrs);
            XmlSerializer parser = new XmlSerializer(typeof(T), overrides);
            using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(responseResult)))
            {
                return (T)parser.Deserialize(stream);
            }
        }

        public T ParseToJson<T>(string responseResult) where T : GALLATORResponse
        {
            return JsonConvert.DeserializeObject<T>(responseResult);
        }
    }
}

// Namespace that files of this part import with a using directive; it holds one internal marker so
// that the namespace exists in the assembly.
namespace ELVIVEL.Common.Entity
{
    internal static class NamespaceMarker
    {
    }
}

namespace ELVIVEL
{
    using System.Net;
    using System.Net.Security;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// 客户端的公用方法。
    /// </summary>
    public static class GALLATORUtil
    {
        private static bool certificatePolicySet;

        /// <summary>
        /// 只接受校验无误的服务器证书（回调只登记一次）。
        /// </summary>
        public static void SetCertificatePolicy()
        {
            if (!certificatePolicySet)
            {
                certificatePolicySet = true;
                ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
            }
        }

        private static bool RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            return error == SslPolicyErrors.None;
        }
    }
}
