/*
 * Base of every response type: the reply's code and message, plus Body, which ParseToJson fills
 * with the raw reply text.
 */
using System;
using System.Xml.Serialization;
namespace BELTETRA.Api.Response
{
    [Serializable]
    public abstract class BeltetraResponse
    {
        [XmlElement("code")]
        public String Code { get; set; }
        [XmlElement("message")]
        public String message { get; set; }

        public string Body { get; set; }
    }
}
