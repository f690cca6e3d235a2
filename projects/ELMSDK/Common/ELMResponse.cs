/*
 * Base shape of a gateway reply: the JSON envelope fields bind to these properties, and Body holds
 * the raw reply text that ELMClient.Execute stores there. Subclasses declare a typed Body that
 * hides this one.
 */
using System;
using Newtonsoft.Json;

namespace ELMSDK.Common
{
    [Serializable]
    public abstract class ELMResponse
    {
        /// <summary>
        /// Code and Message have no JsonProperty, so they bind by name, which Json.NET matches
        /// case-insensitively.
        /// </summary>
        public int Code
        {
            get;
            set;
        }
        public string Message
        {
            get;
            set;
        }

        [JsonProperty("ticket")]
        public string Ticket
        {
            get;
            set;
        }
        [JsonProperty("sign")]
        public string Sign
        {
            get;
            set;
        }

        [JsonProperty("cmd")]
        public string Cmd
        {
            get;
            set;
        }
        [JsonProperty("source")]
        public string Source
        {
            get;
            set;
        }
        [JsonProperty("version")]
        public string Version
        {
            get;
            set;
        }

        [JsonProperty("timestamp")]
        public string Timestamp
        {
            get;
            set;
        }

        /// <summary>
        /// 响应报文
        /// </summary>
        public string Body
        {
            get;
            set;
        }
    }
}
