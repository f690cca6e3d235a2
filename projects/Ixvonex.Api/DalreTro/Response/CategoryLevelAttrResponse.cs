/*
 * Models the reply of a category attribute lookup: the outer response holds one entry per
 * Responses element, each entry wraps one Result, and that Result carries the feature list and a
 * success text. Each CategoryFeatures describes one attribute of a category, with its flags kept
 * as strings and its selectable values in featureIdValues.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using Ixvonex.Api;

namespace DalreTro.Response
{
    /// <summary>
    /// Each Responses element in the reply becomes one list item; because XmlElement sits on a
    /// list, the items are read as repeated sibling elements with no wrapper element around them.
    /// </summary>
    public class ixvonexCategoryLevelAttrGetResponse : IxvonexResponse
    {
        [XmlElement("Responses")]
        public List<CategoryLevelAttrGetResponse> Responses { get; set; }
    }

    public class CategoryLevelAttrGetResponse
    {
        [XmlElement("Result")]
        public CategoryLevelAttr Result { get; set; }
    }

    public class CategoryLevelAttr
    {
        // 特征列表（类目规格属性、类目属性、类目特色属性）
        [XmlElement("categoryFeatures")]
        public IList<CategoryFeatures> categoryFeatures { get; set; }

        /// <summary>
        /// Kept as text rather than bool, so any value is accepted on read and callers compare the
        /// string themselves.
        /// </summary>
        [XmlElement("success")]
        public string success { get; set; }
    }

    public class CategoryFeatures
    {
        // 属性ID
        [XmlElement("fid")]
        public string fid { get; set; }

        /// <summary>
        /// Id of the parent attribute, while childrenFids points the other way and lists the ids of
        /// child attributes, each read as a long.
        /// </summary>
        [XmlElement("parentId")]
        public string parentId { get; set; }

        [XmlElement("unit")]
        public string unit { get; set; }

        // 属性名称
        [XmlElement("name")]
        public string name { get; set; }

        // 属性数据类型
        [XmlElement("fieldType")]
        public string fieldType { get; set; }

        // 属性显示顺序
        [XmlElement("order")]
        public string order { get; set; }

        // 属性值录入方式
        [XmlElement("inputType")]
        public string inputType { get; set; }

        // 是否必须
        [XmlElement("isNeeded")]
        public string isNeeded { get; set; }

        [XmlElement("isKeyAttr")]
        public string isKeyAttr { get; set; }

        // 属性是否建议
        [XmlElement("isSuggestion")]
        public string isSuggestion { get; set; }

        [XmlElement("isSpecAttr")]
        public string isSpecAttr { get; set; }

        // 是否支持自定义属性值
        [XmlElement("isSupportDefinedValues")]
        public string isSupportDefinedValues { get; set; }

        // 是否支持支持扩展属性值
        [XmlElement("isSpecExtendedAttr")]
        public string isSpecExtendedAttr { get; set; }

        // 是否规格图
        [XmlElement("isSpecPicAttr")]
        public string isSpecPicAttr { get; set; }

        // 子属性
        [XmlElement("childrenFids")]
        public long[] childrenFids { get; set; }

        // 属性类型
        [XmlElement("featureType")]
        public string featureType { get; set; }

        // 属性值列表（限下拉型属性值）
        [XmlElement("featureIdValues")]
        public IList<FeatureIdValue> featureIdValues { get; set; }
    }
}
