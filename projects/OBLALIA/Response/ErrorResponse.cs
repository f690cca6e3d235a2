/*
 * Holds the error fields of an API reply, a code and message plus a sub code and sub message, each
 * bound by Newtonsoft's JsonProperty to its snake_case JSON name.
 */
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    public class errorResponse
    {
        /// <summary>
        /// 返回的错误码
        /// </summary>
        [JsonProperty("error_code")]
        public string error_code
        {
            // All four fields are strings, so a numeric error code in the JSON is read as text.
            get;
            set;
        }
        /// <summary>
        /// 返回错误信息
        /// </summary>
		[JsonProperty("error_msg")]
        public string error_msg
        {
            get;
            set;
        }
        /// <summary>
        /// 额外的错误信息,比如服务端套接字错误:服务端返回错误
        /// </summary>
		[JsonProperty("sub_code")]
        public string Sub_Code
        {
            get; 
            set;
        }
        /// <summary>
        /// sub_code的详细描述，错误说明
        /// </summary>
		[JsonProperty("sub_msg")]
        public string Sub_Msg
        {
            get;
            set;
        }
    }
}
