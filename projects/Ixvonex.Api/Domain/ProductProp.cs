using Ixvonex.Api.Domain;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// ProductProp Data Structure.
    /// </summary>
    [Serializable]
    public class ProductProp : IxvonexObject
    {

        /// <summary>
        /// 属性fid
        /// </summary>
        [XmlElement("fid")]
        public long Fid { get; set; }

        /// <summary>
        /// 暂时不用
        /// </summary>
        [XmlElement("precomment")]
        public string Precomment { get; set; }

        /// <summary>
        /// 前置属性属性值id集合
        /// </summary>
        [XmlElement("valueIds")]
        public List<string> ValueIds { get; set; }

        /// <summary>
        /// 暂时不用
        /// </summary>
        [XmlElement("specExtendedAttr")]
        public bool SpecExtendedAttr { get; set; }

        /// <summary>
        /// 属性值列表
        /// </summary>
        [XmlElement("values")]
        public List<string> Values { get; set; }

        /// <summary>
        /// 属性展示顺序
        /// </summary>
        [XmlElement("order")]
        public long Order { get; set; }

        /// <summary>
        /// 属性名称
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// 显示类型1：文本型 2：可选型3：可选文本型10：文本数字复合型12：可选文本数字复合型
        /// </summary>
        [XmlElement("showType")]
        public long ShowType { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        [XmlElement("defaultValue")]
        public string DefaultValue { get; set; }

        /// <summary>
        /// 是否必填
        /// 
        /// true：必填，假
        /// </summary>
        [XmlElement("required")]
        public bool Required { get; set; }

        /// <summary>
        /// 暂时不用
        /// </summary>
        [XmlElement("note")]
        public string Note { get; set; }

        /// <summary>
        /// 可选型属性是否支持用户自定义，true 支持 ，false 不支持
        /// </summary>
        [XmlElement("supportDefinedValues")]
        public bool SupportDefinedValues { get; set; }

        /// <summary>
        /// 所属类目id
        /// </summary>
        [XmlElement("categoryId")]
        public long CategoryId { get; set; }

        /// <summary>
        /// 是否是关键属性  true 是 ，false 不是
        /// </summary>
        [XmlElement("keyattribute")]
        public bool Keyattribute { get; set; }

        /// <summary>
        /// 是否关键属性
        /// 
        /// true：详细属性里面的属性/全selectbox属性/没有关键属性，假
        /// </summary>
        [XmlElement("keyAttr")]
        public bool KeyAttr { get; set; }

        /// <summary>
        /// 规格属性
        /// true：有规格（销售属性，默认为false），自定义详细属性，假
        /// </summary>
        [XmlElement("specAttr")]
        public bool SpecAttr { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [XmlElement("unit")]
        public string Unit { get; set; }

        /// <summary>
        /// 暂时不用
        /// </summary>
        [XmlElement("offerType")]
        public long OfferType { get; set; }

        /// <summary>
        /// 控件类型
        /// </summary>
        [XmlElement("aspect")]
        public string Aspect { get; set; }

        /// <summary>
        /// 输入最大长度
        /// </summary>
        [XmlElement("inputMaxLength")]
        public long InputMaxLength { get; set; }

        /// <summary>
        /// 是否属性值可以输入,true 支持，false 不支持
        /// </summary>
        [XmlElement("suggestionType")]
        public bool SuggestionType { get; set; }

        /// <summary>
        /// 当属性值为SELECT_INPUT类型的时候，有一个默认自定义属性值，对应值为defv
        /// </summary>
        [XmlElement("defaultValueId")]
        public long DefaultValueId { get; set; }

        /// <summary>
        /// 控件标志
        /// </summary>
        [XmlElement("fieldFlag")]
        public string FieldFlag { get; set; }

        /// <summary>
        /// 是否是前置属性
        /// </summary>
        [XmlElement("hasChildAttr")]
        public bool HasChildAttr { get; set; }

    }
}
