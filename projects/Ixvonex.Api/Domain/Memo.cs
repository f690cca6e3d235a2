using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// Memo Data Structure.
    /// </summary>
    [Serializable]
    public class Memo : IxvonexObject
    {

        /// <summary>
        /// 备注内容
        /// </summary>
        [XmlElement("remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 备注旗帜1-9
        /// </summary>
        [XmlElement("remarkIcon")]
        public string RemarkIcon { get; set; }

    }
}
