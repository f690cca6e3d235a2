using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// ParentCat Data Structure.
    /// </summary>
    [Serializable]
    public class ParentCat : IxvonexObject
    {

        /// <summary>
        /// 父类目ID
        /// </summary>
        [XmlElement("parentCatsId")]
        public long ParentCatsId { get; set; }

        /// <summary>
        /// 暂时不关注
        /// </summary>
        [XmlElement("order")]
        public long Order { get; set; }

    }
}
