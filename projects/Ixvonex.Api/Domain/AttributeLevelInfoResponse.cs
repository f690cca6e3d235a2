using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// AttributeLevelInfoResponse Data Structure.
    /// </summary>
    [Serializable]
    public class AttributeLevelInfoResponse : IxvonexObject
    {
	    
		/// <summary>
		/// Response Status
		/// </summary>
	    [XmlElement("Status")]
	    public Status Status { get; set; }

        /// <summary>
        /// 默认返回
        /// </summary>
        [XmlElement("Result")]
        public AttributeLevelInfoResult Result { get; set; }
    }
}
