/*
 * Maps the order promise reply: promise_info_get_response wraps promise_info. Its two info maps
 * are string dictionaries, its unannotated fields bind by their own names, and its updated_at is
 * parsed by ConvertupdatedAt.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    public class PddOrderPromiseInfoGetResponse : PDDResponse
    {
        /// <summary>
        /// 响应body
        /// </summary>
        [JsonProperty("promise_info_get_response")]
        public promiseinfoget promiseinfo { get; set; }
    }
    public class promiseinfoget
    {
        [JsonProperty("promise_info")]
        public promise_info promise_info { get; set; }

    }
    public class promise_info
    {
        [JsonProperty("extra_info")]
        public Dictionary<string,string> extra_info { get; set; }

        [JsonProperty("detail_info")]
        public Dictionary<string,string> detail_info { get; set; }

        public bool is_deleted { get; set; }

        public string order_sn { get; set; }

        public string promise_desc { get; set; }

        public int promise_level { get; set; }

        public int promise_status { get; set; }

        public int promise_type { get; set; }

        public long promise_id { get; set; }

        public int scene_type { get; set; }


        /// <summary>
        /// This field never fails to deserialize: any text that DateTime.TryParse rejects becomes
        /// DateTime.MinValue.
        /// </summary>
        [JsonConverter(typeof(ConvertupdatedAt))]
        public DateTime updated_at { get; set; }
    }
    public  class ConvertupdatedAt:JsonConverter
    {
        /// <summary>
        /// Returns true for every type, but the converter is attached only through the attribute on
        /// updated_at.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Convert.ToString turns a null token value into an empty string, which TryParse
            // rejects, so null and unreadable dates both give DateTime.MinValue. Parsing follows
            // the current culture.
            DateTime  d = DateTime.MinValue;
            DateTime.TryParse(Convert.ToString(reader.Value), out d);
            return d;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }
}
