/*
 * Base for print-service replies: it binds the result code and the Chinese and English
 * descriptions from JSON or XML, and holds the raw body, the parsed object and the request URL,
 * from which IsError judges failure.
 */
using System;
using Newtonsoft.Json.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace BeltaRel
{
    [Serializable]
    public abstract class JdPrintResponse : JdResponse
    {
        #region Results
        [XmlElement("code"), JsonProperty("code")]
        public string ErrCode { get; set; }

        public string ErrMsg
        {
            get { return this.EnErrMsg + this.ZhErrMsg; }
            // Setting ErrMsg writes only the Chinese description, so a later read still puts any
            // English text in front of it.
            internal set
            {
                this.ZhErrMsg = value;
            }
        }

        [XmlElement("zh_desc"), JsonProperty("zh_desc")]
        public string ZhErrMsg { get; set; }

        [XmlElement("en_desc"), JsonProperty("en_desc")]
        public string EnErrMsg { get; set; }

        public string Body { get;  set; }

        public JObject Json { get; set; }

        public string ReqUrl { get; set; }
        #endregion
        /// <summary>
        /// A reply is an error when its code is present and not "1" (in any case), or when either
        /// description is non-empty; e.g. code "1" with both descriptions null reads as "", so no
        /// error.
        /// </summary>
        public virtual bool IsError { get {return !String.IsNullOrEmpty(this.ErrCode)&&!"1".Equals(this.ErrCode,StringComparison.InvariantCultureIgnoreCase)|| (!string.IsNullOrEmpty(ErrMsg));} }
    }
}
