/*
 * Base for the typed responses, holding call timing, Status, Signature, Success and the raw Body;
 * both parsers fill the Xml-named properties and then set Body to the text they parsed.
 */
using System;
using System.Xml.Serialization;
using Ixvonex.Api.Domain;

namespace Ixvonex.Api
{
    [Serializable]
    public abstract class IxvonexResponse
    {
        [XmlElement("InvokeStartTime")]
        public string InvokeStartTime { get; set; }

        [XmlElement("InvokeCostTime")]
        public string InvokeCostTime { get; set; }

        [XmlElement("Status")]
        public Status Status { get; set; }

        [XmlElement("Signature")]
        public string Signature { get; set; }

        public string Body { get; set; }

        [XmlElement("Success")]
        public bool Success { get; set; }

        // 错误时可以读取 Status

        public bool IsError
        {
            // A missing Status counts as an error; otherwise only a code of exactly "200" is
            // success, and the Success flag plays no part.
            get
            {
                if (Status == null)
                {
                    return true;
                }
                return Status.Code != "200";

            }
        }
    }
}
