/*
 * Base for the response classes: Newtonsoft.Json fills code, message and error_response here
 * alongside each subclass's own keys.
 */
using Newtonsoft.Json;
using System;

namespace OBLALIA.Response
{
    [Serializable]
    public abstract class PDDResponse
    {
        [JsonProperty("code")]
        public string Code { get; set; }
        [JsonProperty("message")]
        public string message { get; set; }
        public string Body { get; set; }
        [JsonProperty("error_response")]
        public errorResponse errorResponse { get; set; }
    }

}
