/*
 * Maps the server-time reply, keeping time and request_id as raw strings.
 */
using Newtonsoft.Json;
using Newtonsoft;
using Newtonsoft.Json.Converters;

namespace OBLALIA.Response

{
    public class TimeGetResponse : PDDResponse
    {        [JsonProperty("time_get_response")]
        public TimeResponse Response { get; set; }
    }
    public class TimeResponse {
        /// <summary>
        /// Time is a string, so no date parsing happens during deserialization and the text is kept
        /// as sent.
        /// </summary>
        [JsonProperty("time")]
        public string Time
        {
            get;
            set;
        }
        [JsonProperty("request_id")]
        public string RequestId
        {
            get;
            set;
        }
    }
}
