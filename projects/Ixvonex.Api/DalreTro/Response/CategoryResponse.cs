/*
 * Describes a category listing reply: CategoryGetNewResult gathers every categoryInfo element into
 * categoryInfoList and carries a succes flag as text, and each CategoryInfo gives one category
 * with its leaf flag, parent ids and nested child categories.
 */
using Ixvonex.Api;
using System.Xml.Serialization;
using System.Collections.Generic;
using DalreTro.Domain.CategoryGetCatListByParentId;

namespace DalreTro.Response
{
    public class CategoryGetNewResult
    {
        // 根据类目ID返回类目下的下级类目，类目ID请使用>=100000的类目ID
        [XmlElement("categoryInfo")]
        public IList<CategoryInfo> categoryInfoList { get; set; }

        /// <summary>
        /// The element name is succes, so an element spelled success in the reply would not fill
        /// this property.
        /// </summary>
        [XmlElement("succes")]
        public string succes { get; set; }
    }

    public class CategoryInfo
    {
        // 类目ID
        [XmlElement("categoryID")]
        public string categoryID { get; set; }
        // 类目显示语言是该会员账户的语言
        [XmlElement("name")]
        public string name { get; set; }
        // 是否叶子类目
        [XmlElement("isLeaf")]
        public string isLeaf { get; set; }
        // 父类目信息
        [XmlElement("parentIDs")]
        public string parentIDs { get; set; }
        /// <summary>
        /// Each childCategorys element becomes one child entry, in reply order.
        /// </summary>
        [XmlElement("childCategorys")]
        public IList<ChildCategory> childCategorys { get; set; }

        [XmlElement("minOrderQuantity")]
        public string minOrderQuantity { get; set; }
    }
}
