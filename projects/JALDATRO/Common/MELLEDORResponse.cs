using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace JALDATRO.Common
{
    /// <summary>
    /// 返回抽象基类。
    /// IsError == false 返回成功，
    /// 否则返回失败，
    /// 错误代码与错误消息描述在ErrCode和ErrMsg中。
    /// 返回体在Body中
    /// </summary>
    [Serializable]
    public abstract class MELLEDORResponse
    {
        /// <summary>
        /// 错误的响应编码
        /// </summary>
        [JsonProperty("err_no")]
        public string Code
        {
            // Filled from a top-level "err_no". Errors may also arrive nested under
            // error_response.
            get;
            set;
        }

        /// <summary>
        /// 错误响应的描述
        /// </summary>
        [JsonProperty("message")]
        public string message
        {
            get;
            set;
        }

        /// <summary>
        /// 返回Body
        /// </summary>
        public string Body
        {
            // Has no JsonProperty name, so it is only filled from a key that matches "Body".
            get;
            set;
        }

        /// <summary>
        ///  错误相应的返回
        /// </summary>
        [JsonProperty("error_response")]
        public errorResponse errorResponse
        {
            get;
            set;
        }

        /// <summary>
        ///  日志ID
        /// </summary>
        [JsonProperty("log_id")]
        public string log_id
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Shape of the nested "error_response" object. Both fields are kept as strings.
    /// </summary>
    public class errorResponse
    {
        /// <summary>
        ///  错误编码
        /// </summary>
        [JsonProperty("error_code")]
        public string error_code
        {
            get;
            set;
        }

        /// <summary>
        ///  错误消息
        /// </summary>
        [JsonProperty("error_msg")]
        public string error_msg
        {
            get;
            set;
        }
    }
}
