/*
 * Turns a raw response string into a typed response object, using either XML or JSON. For XML, a
 * regex reads the first tag name. That name becomes the root override of an XmlSerializer, which
 * is cached per response type under a lock. For JSON, Newtonsoft builds the object and the raw
 * text is copied into Body.
 */
using Newtonsoft.Json;
using OBLALIA.Response;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace OBLALIA.Parser
{
    public class PDDParser : IPDDParser
    {
        /// <summary>
        /// Captures the name of the first tag that is followed by a space or '&gt;'. In &lt;?xml
        /// ...?&gt;&lt;goods_response code="0"&gt; the declaration fails at '?', so goods_response
        /// is returned.
        /// </summary>
        private static Regex regex = new Regex(@"<(\w+?)[ >]", RegexOptions.Compiled);

        // 缓存xml序列化对象
        private static Dictionary<string, XmlSerializer> parsers = new Dictionary<string, XmlSerializer>();

        public T ParseToXml<T>(string responseResult) where T : PDDResponse
        {
            Type type = typeof(T);

            string root = GetRootElement(responseResult);
            string key = type.FullName;

            XmlSerializer parser = null;
            lock (parsers)
            {
                bool found = parsers.TryGetValue(key, out parser);
                if (!found || parser == null)
                {
                    XmlAttributes xmlAttributes = new XmlAttributes();
                    xmlAttributes.XmlRoot = new XmlRootAttribute(root);

                    XmlAttributeOverrides xmlAttributeOverrides = new XmlAttributeOverrides();
                    xmlAttributeOverrides.Add(type, xmlAttributes);

                    parser = new XmlSerializer(type, xmlAttributeOverrides);

                    // The cache key is only the type name. A later response of the same type with
                    // a different root element still gets the serializer built for the first root
                    // seen.
                    parsers[key] = parser;
                }
            }
            object responseObject = null;

            using (Stream reader = new MemoryStream(Encoding.UTF8.GetBytes(responseResult)))
            {
                responseObject = parser.Deserialize(reader);
            }
            return (T)responseObject;
        }

        public T ParseToJson<T>(string responseResult) where T : PDDResponse
        {
            T rsp = (T)JsonConvert.DeserializeObject(responseResult, typeof(T));
            // When deserialization yields null, null is returned and Body is not set.
            if (rsp != null)
            {
                rsp.Body = responseResult;
            }
            return rsp;
        }

        private string GetRootElement(string body)
        {
            Match match = regex.Match(body);
            if (match.Success)
            {
                return match.Groups[1].ToString();
            }
            // Thrown when no tag matches, for example on an empty string or on JSON text.
            throw new Exception("Invalid XML response format!");
        }
    }
}
