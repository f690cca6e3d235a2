// Shared by the client stand-ins of three marketplace SDK parts that have the same missing core (ObdeBex,
// NORDANEX, CaldeRel; linked into their projects): the form signing, its POST and the JSON answer reading.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace SdkSupport
{
    internal static class SignedForm
    {
        /// <summary>
        /// 签名：MD5(密钥 + 按名称排序的 "名称值" 串 + 密钥)，大写十六进制
        /// </summary>
        public static string Sign(IDictionary<string, string> parameters, string secret)
        {
            List<string> keys = new List<string>(parameters.Keys);
            keys.Sort(StringComparer.Ordinal);
            StringBuilder src = new StringBuilder(secret);
            foreach (string key in keys)
            {
                if (!string.IsNullOrEmpty(parameters[key]))
                {
                    src.Append(key).Append(parameters[key]);
                }
            }
            src.Append(secret);
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(src.ToString()));
                StringBuilder sign = new StringBuilder();
                foreach (byte b in hash)
                {
                    sign.Append(b.ToString("X2"));
                }
                return sign.ToString();
            }
        }

        /// <summary>
        /// 读取 JSON 响应：唯一的 "xxx_response" 根节点先拆开；"error_response" 由 error 带回
        /// </summary>
        public static JToken Unwrap(string body, out JObject error)
        {
            error = null;
            JToken node = JToken.Parse(body);
            JObject root = node as JObject;
            if (root != null && root.Count == 1)
            {
                foreach (JProperty property in root.Properties())
                {
                    if (property.Name.EndsWith("_response") && property.Value is JObject)
                    {
                        node = property.Value;
                        if (property.Name == "error_response")
                        {
                            error = (JObject)property.Value;
                        }
                    }
                }
            }
            return node;
        }

        /// <summary>
        /// 按属性上的 XmlElement / XmlArray 名称读取 JSON 的序列化器
        /// </summary>
        public static JsonSerializer Serializer
        {
            get { return JsonSerializer.Create(new JsonSerializerSettings { ContractResolver = new XmlNameContractResolver(), NullValueHandling = NullValueHandling.Ignore }); }
        }
    }

    /// <summary>
    /// 按属性上的 XmlElement / XmlArray 名称对应 JSON 字段（没有这些标记时按属性名）。
    /// </summary>
    internal class XmlNameContractResolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);
            XmlElementAttribute element = (XmlElementAttribute)Attribute.GetCustomAttribute(member, typeof(XmlElementAttribute));
            XmlArrayAttribute array = (XmlArrayAttribute)Attribute.GetCustomAttribute(member, typeof(XmlArrayAttribute));
            if (element != null && !string.IsNullOrEmpty(element.ElementName))
            {
                property.PropertyName = element.ElementName;
            }
            else if (array != null && !string.IsNullOrEmpty(array.ElementName))
            {
                property.PropertyName = array.ElementName;
            }
            if (Attribute.IsDefined(member, typeof(XmlIgnoreAttribute)))
            {
                property.Ignored = true;
            }
            return property;
        }
    }
}
