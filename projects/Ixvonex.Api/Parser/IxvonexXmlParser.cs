/*
 * Deserializes an XML response body into T with XmlSerializer, taking the root element name from
 * the body itself so one response type can be read under whichever root tag arrives.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Ixvonex.Api.Request;

namespace Ixvonex.Api.Parser
{
    public class IxvonexXmlParser<T> : IIxvonexParser<T> where T : IxvonexResponse
    {
        /// <summary>
        /// Matches the first tag whose name is followed by a space or '&gt;'; the XML declaration
        /// is skipped because '?' is not a word character, so "&lt;?xml
        /// ...?&gt;&lt;fooResponse&gt;" gives fooResponse.
        /// </summary>
        private static Regex regex = new Regex("<(\\w+?)[ >]", RegexOptions.Compiled);
        /// <summary>
        /// XmlSerializer instances built with attribute overrides are not cached by the framework,
        /// and each construction emits a new assembly, so they are kept here per root name within
        /// each closed T.
        /// </summary>
        private static Hashtable parsers = Hashtable.Synchronized(new Hashtable());

        public T Parse(string body)
        {
            string root = GetRootElement(body);
            XmlSerializer parser = parsers[root] as XmlSerializer;
            if (parser == null)
            {
                XmlAttributes rootAttrs = new XmlAttributes();
                rootAttrs.XmlRoot = new XmlRootAttribute(root);
                XmlAttributeOverrides xmlOverrides = new XmlAttributeOverrides();
                xmlOverrides.Add(typeof(T), rootAttrs);
                parser = new XmlSerializer(typeof(T), xmlOverrides);
                if (!parsers.ContainsKey(root))
                {
                    parsers.Add(root, parser);
                }
            }

            Object rsp = null;
            using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(body)))
            {
                rsp = parser.Deserialize(stream);
            }
            T t = (T)rsp;
            if (t != null)
            {
                t.Body = body;
            }
            return t;
        }
        private string GetRootElement(string body)
        {
            Match match = regex.Match(body);
            if (match.Success)
            {
                return match.Groups[1].ToString();
            }
            // A body with no matching tag, such as empty or JSON text, fails here before any
            // deserialization.
            throw new IxvonexException("Invalid XML response format!");
        }
    }
}
