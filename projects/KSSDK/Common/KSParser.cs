/*
 * Turns raw response text into a typed KSResponse. It either deserializes XML, taking the root
 * element name from the text, or uses Json.NET, which also stores the raw text in Body. KSClient
 * chooses between the two by its format setting.
 */
using KSSDK.Xml;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Collections.Generic;
using System;
using System.Text;
using System.IO;
using Newtonsoft.Json;

namespace KSSDK.Common
{
    /// <summary>
    /// 埋分解器接口
    /// </summary>
    public interface IKSParser
    {
		/// <summary>
		/// 分解快手响应的结果
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="responseResult"></param>
		/// <returns></returns>
		T ParseToXml<T>(string responseResult) where T : KSResponse;

		T ParseToJson<T>(string responseResult) where T : KSResponse;

	}

    /// <summary>
    /// 埋的XML分解器
    /// </summary>
    public class KSParser : IKSParser
    {
        /// <summary>
        /// Captures the first tag name made of word characters and followed by a space or '&gt;'.
        /// "&lt;?xml" fails the \w test, so "&lt;?xml ...?&gt;&lt;order_get_response&gt;" yields
        /// "order_get_response".
        /// </summary>
        private static readonly Regex regex = new Regex(@"<(\w+?)[ >]", RegexOptions.Compiled);
        /// <summary>
        /// Serializers are cached by the response type's full name in one static map shared by
        /// every parser instance.
        /// </summary>
        private static readonly Dictionary<string, XmlSerializer> parsers = new Dictionary<string, XmlSerializer>();

        /// <summary>
        /// 分解快手响应的结果
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="responseResult"></param>
        /// <returns></returns>
        public T ParseToXml<T>(string responseResult) where T : KSResponse
        {
            Type type = typeof(T);
            string rootElement = GetRootElement(responseResult);
            string key = type.FullName;
            XmlSerializer parser = null;
            // On a cache miss the serializer is built with its root overridden to the name read
            // from this response. Later responses of the same type reuse that first root name.
            if (!parsers.TryGetValue(key, out parser) || parser == null)
            {
                XmlAttributes atrs = new XmlAttributes();
                atrs.XmlRoot = new XmlRootAttribute(rootElement);
                XmlAttributeOverrides xOver = new XmlAttributeOverrides();
                xOver.Add(type, atrs);

                parser = new XmlSerializer(type, xOver);
                parsers[key] = parser;
            }
            
            object obj = null;
            using (System.IO.Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(responseResult)))
            {
                obj = parser.Deserialize(stream);
            }

            return (T)obj;
        }

		public T ParseToJson<T>(string responseResult) where T : KSResponse
		{
			// A body that is literally "null" yields null, and Body is left unset.
			T obj = (T)JsonConvert.DeserializeObject(responseResult, typeof(T));
			if (obj != null) {
                obj.Body = responseResult;
            }
            return obj;
		}

		/// <summary>
		/// 从响应结果中提取根节点的名字
		/// </summary>
		/// <param name="body"></param>
		/// <returns></returns>
		private string GetRootElement(string body)
        {
            Match match = regex.Match(body);
            if (match.Success)
            {
                return match.Groups[1].ToString();
            }
            else
            {
                // Reached when the text contains no tag at all, such as a JSON body.
                throw new Exception("Invalid XML response format!");
            }
        }
    }
}
