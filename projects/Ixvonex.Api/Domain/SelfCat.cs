using Ixvonex.Api.Domain;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// SelfCat Data Structure.
    /// </summary>
    [Serializable]
    public class SelfCat : IxvonexObject
    {

        /// <summary>
        /// 自营类目ID
        /// </summary>
        [XmlElement("id")]
        public long Id { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        [XmlElement("gmtModified")]
        public string GmtModified { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [XmlElement("gmtCreate")]
        public string GmtCreate { get; set; }

        /// <summary>
        /// 类目名称
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// 类目图片
        /// </summary>
        [XmlElement("iconUrl")]
        public string IconUrl { get; set; }

        /// <summary>
        /// 子类目
        /// </summary>
        [XmlElement("children")]
        public List<SelfCat> Children { get; set; }

        /// <summary>
        /// 类目排序num
        /// </summary>
        [XmlElement("ordering")]
        public long Ordering { get; set; }

        /// <summary>
        /// 父类目ID
        /// </summary>
        [XmlElement("pid")]
        public long Pid { get; set; }

        /// <summary>
        /// 会员id
        /// </summary>
        [XmlElement("memberId")]
        public string MemberId { get; set; }

    }
}
