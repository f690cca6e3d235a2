using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// SelfCatResult Data Structure.
    /// </summary>
    [Serializable]
    public class SelfCatResult : IxvonexObject
    {

        /// <summary>
        /// 消息
        /// </summary>
        [XmlElement("message")]
        public string Message { get; set; }

        /// <summary>
        /// 自营类目列表
        /// </summary>
        [XmlElement("result")]
        public SelfCatResultChild Result { get; set; }

    }
}
