using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// 卖家自定义类目树
    /// </summary>
    [Serializable]
    public class SelfCatInfo : IxvonexObject
    {
        /// <summary>
        /// 是否显示自定义类目
        /// 1表示显示，其它表示隐藏。
        /// </summary>
        [XmlElement("showFlag")]
        public string ShowFlag { get; set; }
        /// <summary>
        /// 类目信息
        /// </summary>
        [XmlElement("sellerCats")]
        public List<SelfCat> SelfCats { get; set; }
    }
}
