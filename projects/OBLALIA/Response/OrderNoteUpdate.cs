/*
 * Maps a JSON reply whose response object reports a success flag plus an error code and message.
 * Body has no JsonProperty attribute, so Newtonsoft.Json binds it by its own name.
 */
using Newtonsoft.Json;
using OBLALIA.Response;

namespace OBLALIA.Response
{
    public class OrderNoteUpdateResponse : PDDResponse
    {
        [JsonProperty("response")]
        public NoteResponse Response { get; set; }
        public string Body { get; set; }
    }

    public class NoteResponse
    {
        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("error_code")]
        public string Error_code { get; set; }
        [JsonProperty("error_msg")]
        public string Error_msg { get; set; }

    }
}
