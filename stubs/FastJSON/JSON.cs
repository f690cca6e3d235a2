// Stand-in for fastJSON's JSON.Parse: reads JSON text into Dictionary<string, object>, List<object>, string, long, double, bool or null, over Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace FastJSON
{
    /// <summary>
    /// JSON 文本的读取。
    /// </summary>
    public static class JSON
    {
        /// <summary>
        /// 把 JSON 文本读成对象：对象为 Dictionary&lt;string, object&gt;，数组为 List&lt;object&gt;，
        /// 整数为 long，小数为 double。
        /// </summary>
        public static object Parse(string json)
        {
            if (json == null)
            {
                throw new ArgumentNullException("json");
            }
            using (JsonTextReader reader = new JsonTextReader(new StringReader(json)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                if (!reader.Read())
                {
                    return null;
                }
                return ReadValue(reader);
            }
        }

        private static object ReadValue(JsonTextReader reader)
        {
            while (reader.TokenType == JsonToken.Comment)
            {
                reader.Read();
            }
            switch (reader.TokenType)
            {
                case JsonToken.StartObject:
                    Dictionary<string, object> obj = new Dictionary<string, object>();
                    while (reader.Read() && reader.TokenType != JsonToken.EndObject)
                    {
                        if (reader.TokenType == JsonToken.Comment)
                        {
                            continue;
                        }
                        string name = (string)reader.Value;
                        reader.Read();
                        obj[name] = ReadValue(reader);
                    }
                    return obj;
                case JsonToken.StartArray:
                    List<object> array = new List<object>();
                    while (reader.Read() && reader.TokenType != JsonToken.EndArray)
                    {
                        if (reader.TokenType == JsonToken.Comment)
                        {
                            continue;
                        }
                        array.Add(ReadValue(reader));
                    }
                    return array;
                case JsonToken.Integer:
                    object v = reader.Value;
                    return v is long ? v : (object)v.ToString();
                case JsonToken.Null:
                case JsonToken.Undefined:
                    return null;
                default:
                    return reader.Value;
            }
        }
    }
}
