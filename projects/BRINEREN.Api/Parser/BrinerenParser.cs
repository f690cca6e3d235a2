using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using BRINEREN.Api.Response;
using Newtonsoft.Json;

namespace BRINEREN.Api.Parser
{
    public class BrinerenParser : IBrinerenParser
    {
        /// <summary>
        /// Takes the first tag name followed by a space or '&gt;'. An XML declaration starts with
        /// '?', so it is skipped, and "&lt;response errno=..." yields "response".
        /// </summary>
        private static Regex regex = new Regex(@"<(\w+?)[ >]", RegexOptions.Compiled);

        /// <summary>
        /// Holds one serializer per response type and root name, because a serializer built with overrides is not
        /// reused by the framework and would otherwise be rebuilt on every call. The root name
        /// comes from each reply, and every distinct root name gets its own serializer.
        /// </summary>
        private static Dictionary<String, XmlSerializer> parsers = new Dictionary<String, XmlSerializer>();

        public T ParseToXml<T>(string responseResult) where T : BrinerenResponse
        {          
            Type t = typeof(T);
            string rootElementName = GetRootElement(responseResult);
            string parerKey = t.FullName + "_" + rootElementName;
            XmlSerializer parser = null;
            lock (parsers)
            {
            if (!parsers.TryGetValue(parerKey, out parser) || parser == null)
            {
                XmlAttributes attrs = new XmlAttributes();
                attrs.XmlRoot = new XmlRootAttribute(rootElementName);
                XmlAttributeOverrides xaos = new XmlAttributeOverrides();
                xaos.Add(t, attrs);
                parser = new XmlSerializer(t, xaos);
                parsers[parerKey] = parser;
            }
            }
            object result = null;
            using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(responseResult)))
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // A reply containing a DTD throws XmlException, and no external resource is
                // resolved.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(stream, settings))
                {
                    result = parser.Deserialize(reader);
                }
            }
            return (T)result;
        }
        
        /// <summary>
        /// 解析响应json
        /// </summary>
        public T ParseToJson<T>(String responseResult) where T : BrinerenResponse
        {
            // If deserialization yields null, Body is not set and null is returned.
            T resp = (T)JsonConvert.DeserializeObject(responseResult, typeof(T));
            if (resp != null)
                resp.Body = responseResult;
            return resp;
        }

        /// <summary>
        /// 获得root element名称
        /// </summary>
        private string GetRootElement(string body)
        {
            Match match = regex.Match(body);
            if (match.Success)
            {
                return match.Groups[1].ToString();
            }
            // Reached when the text has no opening tag, such as a JSON reply.
            throw new Exception("Invalid XML response format!");
        }
    }
}
