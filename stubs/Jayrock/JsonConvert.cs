// Stand-in for Jayrock.Json (JsonArray, JsonObject, Conversion.JsonConvert.Import): reads JSON text into plain dictionaries and lists, over Newtonsoft.Json.
using System;
using System.Collections;
using System.IO;
using Newtonsoft.Json;

namespace Jayrock.Json
{
    /// <summary>
    /// JSON 数组：按顺序保存元素（对象为 JsonObject，数组为 JsonArray，其余为字符串、数字、布尔或 null）。
    /// </summary>
    [Serializable]
    public class JsonArray : ArrayList
    {
    }

    /// <summary>
    /// JSON 对象：按成员名保存值。
    /// </summary>
    [Serializable]
    public class JsonObject : Hashtable
    {
    }
}

namespace Jayrock.Json.Conversion
{
    /// <summary>
    /// JSON 文本与对象之间的转换。
    /// </summary>
    public static class JsonConvert
    {
        /// <summary>
        /// 把 JSON 文本读成对象：JsonObject、JsonArray、string、long、decimal、bool 或 null。
        /// </summary>
        public static object Import(string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }
            using (JsonTextReader reader = new JsonTextReader(new StringReader(text)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                reader.FloatParseHandling = FloatParseHandling.Decimal;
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
                    JsonObject obj = new JsonObject();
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
                    JsonArray array = new JsonArray();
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
