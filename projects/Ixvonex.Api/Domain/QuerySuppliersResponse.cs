using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// QuerySuppliersResponse Data Structure.
    /// </summary>
    [Serializable]
    public class QuerySuppliersResponse : IxvonexObject
    {

        /// <summary>
        /// 状态
        /// </summary>
        [XmlElement("Status")]
        public Status Status { get; set; }

        /// <summary>
        /// 结果
        /// </summary>
        [XmlElement("Result")]
        public QuerySuppliersResult Result { get; set; }

    }
}
