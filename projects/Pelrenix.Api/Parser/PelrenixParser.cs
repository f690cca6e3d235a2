/*
 * Turns a raw response string into a typed response object. The XML path takes the first element
 * name from the text, builds or reuses an XmlSerializer whose root is overridden to that name, and
 * reads through a reader that rejects DTDs. Serializers sit in a static, lock-guarded dictionary
 * shared by all instances. The JSON path uses Newtonsoft.Json and copies the raw text into Body.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Pelrenix.Api.Response;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using Newtonsoft.Json;

namespace Pelrenix.Api.Parser
{
    public class PelrenixParser : IPelrenixParser
    {

        /// <summary>
        /// Captures the first tag name that is followed by a space or '&gt;': in &lt;?xml
        /// version="1.0"?&gt;&lt;orderResponse&gt; the '&lt;?' cannot match, so it yields
        /// orderResponse.
        /// </summary>
        private static Regex regex = new Regex("<(\\w+?)[ >]", RegexOptions.Compiled);
        private static Dictionary<string, XmlSerializer> parsers = new Dictionary<string, XmlSerializer>();

        public T ParseToXml<T>(string responseResult) where T : PelrenixResponse
        {
            Type type = typeof(T);
            string rootElement = this.GetRootElement(responseResult);
            // One serializer per type and root name, since the root override is fixed inside each
            // serializer.
            string fullName = type.FullName + "_" + rootElement;

            XmlSerializer serializer = null;
            lock (parsers)
            {
                bool blFindSerializer = parsers.TryGetValue(fullName, out serializer);
                if (!blFindSerializer || serializer == null)
                {
                    XmlAttributes tmpAttributes = new XmlAttributes();
                    tmpAttributes.XmlRoot = new XmlRootAttribute(rootElement);

                    XmlAttributeOverrides tmpOverrides = new XmlAttributeOverrides();
                    tmpOverrides.Add(type, tmpAttributes);

                    serializer = new XmlSerializer(type, tmpOverrides);

                    parsers[fullName] = serializer;
                }
            }
          
            object obj = null;
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(responseResult)))
            using (XmlReader reader = XmlReader.Create(stream, settings)) {
                obj=serializer.Deserialize(reader);
              
            }


            return (T)obj;
        }

        public T ParseToJson<T>(string responseResult) where T : PelrenixResponse
        {

            T t = (T)JsonConvert.DeserializeObject(responseResult, typeof(T));
            // Body is only set on a non-null result; the XML path leaves it untouched.
            if (t != null)
            {
                
                t.Body = responseResult;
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
            throw new Exception("Invalid XML response format!");
        }
    }
}
