/*
 * Converts a JSON property whose value is a string of serialized JSON into a ShipAddress by
 * parsing that inner text a second time.
 */
using System;
using KSSDK.Response;
using Newtonsoft.Json;

namespace KSSDK.Common
{
    public class ConvertAddress : JsonConverter
    {
        public ConvertAddress()
        {
        }

        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        /// <summary>
        /// A JSON null leaves reader.Value null, so the ToString call throws.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return JsonConvert.DeserializeObject<ShipAddress>(reader.Value.ToString());
        }
        
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }
}
