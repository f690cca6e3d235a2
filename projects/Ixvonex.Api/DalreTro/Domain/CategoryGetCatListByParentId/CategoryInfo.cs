using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Request;

namespace DalreTro.Domain.CategoryGetCatListByParentId
{
    /// <summary>
    /// 工业品子品类
    /// </summary>
    [Serializable]
    public class CategoryInfo : IxvonexObject
    {
        /// <summary>
        /// 类目Id
        /// </summary>
        [XmlElement("categoryID")]
        public long CategoryID { get; set; }
        /// <summary>
        /// 类目名称
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }
        /// <summary>
        /// 是否为叶子节点
        /// </summary>
        [XmlElement("isLeaf")]
        public bool IsLeaf { get; set; }
        /// <summary>
        /// 父Id集合
        /// </summary>
        [XmlElement("parentIDs")]
        public string ParentIDs { get; set; }
        /// <summary>
        /// 子类目信息
        /// </summary>
        [XmlElement("childCategorys")]
        public List<ChildCategory> ChildCategorys { get; set; }
        /// <summary>
        /// 最小起订量
        /// </summary>
        [XmlElement("minOrderQuantity")]
        public long MinOrderQuantity { get; set; }
    }
}
