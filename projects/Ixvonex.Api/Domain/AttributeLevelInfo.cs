using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// AttributeLevelInfo Data Structure.
    /// </summary>
    [Serializable]

    public class AttributeLevelInfo : IxvonexObject
    {
       

		/// <summary>
		/// 可选属性Fid
		/// </summary>
        [XmlElement("fid")]
        public long Fid { get; set; }
        /// <summary>
        /// 属性前置备注
        /// </summary>
        [XmlElement("precomment")]
        public string Precomment { get; set; }
        /// <summary>
        /// 是否支持自定义属性值，例如：尺寸根据用户的宝贝去填写属性值
        /// </summary>
        [XmlElement("isSupportDefinedValues")]
        public bool IsSupportDefinedValues { get; set; }
        /// <summary>
        /// 属性值的数组[{属性名,属性值,}{属性名,属性值,}{属性名,属性值,}..]
        /// </summary>
        [XmlElement("featureIdValues")]
        public List<FeatureIdValue> FeatureIdValues { get; set; }
        /// <summary>
        /// 属性字段类型
        /// </summary>
        [XmlElement("fieldType")]
        public string FieldType { get; set; }
        /// <summary>
        /// 是否是关键属性
        /// </summary>
        [XmlElement("isKeyAttr")]
        public bool IsKeyAttr { get; set; }
        /// <summary>
        /// 是否是类目推荐的属性，适用于属性列表带星的属性
        /// </summary>
        [XmlElement("isSuggestion")]
        public bool IsSuggestion { get; set; }
        /// <summary>
        /// 是否是必须属性
        /// </summary>
        [XmlElement("isNeeded")]
        public string IsNeeded { get; set; }
        /// <summary>
        /// 是否是特有属性
        /// </summary>
        [XmlElement("isSpecExtendedAttr")]
        public bool IsSpecExtendedAttr { get; set; }
        /// <summary>
        /// 父属性值对应的ID
        /// </summary>
        [XmlElement("parentId")]
        public long ParentId { get; set; }
        /// <summary>
        /// 计量单位
        /// </summary>
        [XmlElement("unit")]
        public string Unit { get; set; }
        /// <summary>
        /// 属性排序权值
        /// </summary>
        [XmlElement("order")]
        public long Order { get; set; }
        /// <summary>
        /// 输入类型
        /// </summary>
        [XmlElement("inputType")]
        public long InputType { get; set; }
        /// <summary>
        /// 字典选项
        /// </summary>
        [XmlElement("featureType")]
        public string FeatureType { get; set; }
        /// <summary>
        /// 属性名
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }
        /// <summary>
        /// 子属性的 fid 列表
        /// </summary>
        [XmlElement("childrenFids")]
        public List<string> ChildrenFids { get; set; }
        /// <summary>
        /// 是否是类目标准的属性
        /// </summary>
        [XmlElement("isSpecAttr")]
        public bool IsSpecAttr { get; set; }
    }
}
