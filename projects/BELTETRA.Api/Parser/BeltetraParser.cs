/*
 * Turns a reply string into a response object of the requested type, using XmlSerializer or
 * Json.NET. The XML path names the root element after the first tag found in the text. It caches
 * one XmlSerializer per response type in a static dictionary that all instances share under a
 * lock. Only the JSON path stores the raw text in Body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

using BELTETRA.Api;
using BELTETRA.Api.Parser;
using BELTETRA.Api.Response;

namespace BELTETRA.Api.Parser
{
    /// <summary>
    /// BELTETRA Response Parser.
    /// </summary>
    public class BeltetraParser : IBeltetraParser
    {
        public BeltetraParser() { }
        public T ParseToXml<T>(string responseResult) where T : BeltetraResponse
        {
            Type rspRootType = typeof(T);
            // Runs before the cache lookup, so a body with no tag throws even when a serializer is
            // already cached.
            String rootElement = GetRootElement(responseResult);
            String key = rspRootType.FullName;

            XmlSerializer serializer = null;
            // The root name is fixed by the first body parsed for a type; later bodies for that
            // type reuse it, whatever their first tag is.
            lock (parsers)
            {
                bool found = parsers.TryGetValue(key, out serializer);
                if (!found || (serializer == null))
                {
                    XmlAttributes attribs = new XmlAttributes();
                    attribs.XmlRoot = new XmlRootAttribute(rootElement);
                    XmlAttributeOverrides xOver = new XmlAttributeOverrides();

                    xOver.Add(rspRootType, attribs);
                    serializer = new XmlSerializer(rspRootType, xOver);
                    parsers[key] = serializer;
                }
            }

            object rsp = null;

            using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(responseResult)))
            using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                rsp = serializer.Deserialize(reader);
            }
            return (T)rsp;
        }

        public T ParseToJson<T>(string responseResult) where T : BeltetraResponse
        {
            // Json.NET ignores the XmlElement attributes and matches JSON names to property names,
            // falling back to a case-insensitive match when no exact one exists.
            T rsp = (T)Newtonsoft.Json.JsonConvert.DeserializeObject(responseResult, typeof(T));

            if (rsp != null)
            {
                rsp.Body = responseResult;
            }
            return rsp;
        }

        /// <summary>
        /// Captures the first tag name followed by a space or '&gt;'. In "&lt;?xml ...?&gt;&lt;rsp
        /// code=...&gt;" the declaration does not match, and "rsp" is returned.
        /// </summary>
        private static Regex regex = new Regex("<(\\w+?)[ >]", RegexOptions.Compiled);
        private static Dictionary<string, XmlSerializer> parsers = new Dictionary<string, XmlSerializer>();
        private string GetRootElement(string body)
        {
            Match match = regex.Match(body);
            if (match.Success)
            {
                return match.Groups[1].ToString();
            }
            throw new Exception("Invalid XML response format!");
        }
    }
}
