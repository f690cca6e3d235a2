/*
 * Binds the status and the result text of a system-time reply. Unlike its sibling responses, it
 * does not derive from IxvonexObject.
 */
using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// SystemTimeResponse Data Structure.
    /// </summary>
    [Serializable]
    public class SystemTimeResponse
    {
        [XmlElement("Status")]
        public Status Status { get; set; }

        /// <summary>
        /// The Result element is kept as unparsed text, with no date conversion.
        /// </summary>
        [XmlElement("Result")]
        public string CurrentTime { get; set; }

    }
}
