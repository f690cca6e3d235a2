using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace JALDATRO.Common
{
    /// <summary>
    /// 响应解释器：XML 正文按首个元素名作根元素反序列化，JSON 正文用 Json.NET 反序列化。
    /// </summary>
    public class MELLEDORParser : IDYXDParser
    {
        private static readonly Regex regex = new Regex(@"<(\w+?)[ >]", RegexOptions.Compiled);

        private static readonly Dictionary<string, XmlSerializer> parsers = new Dictionary<string, XmlSerializer>();

        public T ParseToXml<T>(string responseResult) where T : MELLEDORResponse
        {
            Type type = typeof(T);
            Match match = regex.Match(responseResult);
            if (!match.Success)
            {
                throw new Exception("Invalid XML response format!");
            }
            string key = type.FullName + "|" + match.Groups[1].Value;
            XmlSerializer parser;
            lock (parsers)
            {
                if (!parsers.TryGetValue(key, out parser))
                {
                    XmlAttributes attrs = new XmlAttributes();
                    attrs.XmlRoot = new XmlRootAttribute(match.Groups[1].Value);
                    XmlAttributeOverrides overrides = new XmlAttributeOverrides();
                    overrides.Add(type, attrs);
                    parser = new XmlSerializer(type, overrides);
                    parsers[key] = parser;
                }
            }
            using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(responseResult)))
            {
                return (T)parser.Deserialize(stream);
            }
        }

        public T ParseToJson<T>(string responseResult) where T : MELLEDORResponse
        {
            return JsonConvert.DeserializeObject<T>(responseResult);
        }
    }
}
