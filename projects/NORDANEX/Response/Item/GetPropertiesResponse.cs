/*
 * Describes the response shape for a category property lookup. GetPropertiesResponse exposes a
 * result element whose data wrapper lists one Properties entry per attribute. Each entry carries
 * the attribute's category, name and input rules as strings, plus its allowed values. Flags such
 * as required or multiSelect therefore arrive as text, and the caller must interpret them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NORDANEX.Response.Item
{
    /// <summary>
    /// Extends MResponse and adds only the result element. GetPropertirsResult stays null until the
    /// parser assigns it.
    /// </summary>
    public class GetPropertiesResponse : MResponse
    {
        /// <summary>
        /// 获取参数属性结果
        /// </summary>
        private GetPropertirsResult _propertiesResult;
        /// <summary>
        /// 获取参数属性结果
        /// </summary>
        [XmlElement("result")]
        public GetPropertirsResult GetPropertirsResult
        {
            get { return _propertiesResult; }
            set { _propertiesResult = value; }
        }
    }

    /// <summary>
    /// Holds the attribute list under data. XmlArray and XmlArrayItem share that name, which means
    /// a data wrapper with one data child per property.
    /// </summary>
    public class GetPropertirsResult
    {
        /// <summary>
        /// 属性集合
        /// </summary>
        private List<Properties> _properties;
        /// <summary>
        /// 属性集合
        /// </summary>
        [XmlArrayItem("data")]
        [XmlArray("data")]
        public List<Properties> Proerpties
        {
            // Returns the live List, not a copy, so edits by a caller change this result.
            get { return _properties; }
            set { _properties = value; }
        }
    }

    /// <summary>
    /// One attribute definition. Fields that look numeric or boolean, such as maxInput or required,
    /// stay strings, so comparing MaxInput with a text length needs parsing: compared as strings,
    /// "10" sorts before "9".
    /// </summary>
    public class Properties
    {
        /// <summary>
        /// 类目id
        /// </summary>
        private string _categoryId;
        /// <summary>
        /// 是否用户自定义
        /// </summary>
        private string _customizable;
        /// <summary>
        /// 最大输入长度
        /// </summary>
        private string _maxInput;
        /// <summary>
        /// 最小输入长度
        /// </summary>
        private string _minInput;
        /// <summary>
        /// 是否可以多选
        /// </summary>
        private string _multiSelect;
        /// <summary>
        /// 属性名称
        /// </summary>
        private string _name;
        /// <summary>
        /// 是否用户必选
        /// </summary>
        private string _required;
        /// <summary>
        /// 属性值
        /// </summary>
        private List<string> _value;

        /// <summary>
        /// 类目id
        /// </summary>
        [XmlElement("categoryId")]
        public string CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }

        /// <summary>
        /// 是否用户自定义
        /// </summary>
        [XmlElement("isCustomizable")]
        public string IsCustomizable
        {
            // IsCustomizable maps to the isCustomizable element while its field is _customizable.
            // The payload must match the element name, not the field name.
            get { return _customizable; }
            set { _customizable = value; }
        }

        /// <summary>
        /// 最大输入长度
        /// </summary>
        [XmlElement("maxInput")]
        public string MaxInput
        {
            get { return _maxInput; }
            set { _maxInput = value; }
        }

        /// <summary>
        /// 最小输入长度
        /// </summary>
        [XmlElement("minInput")]
        public string MinInput
        {
            get { return _minInput; }
            set { _minInput = value; }
        }

        /// <summary>
        /// 是否可以多选
        /// </summary>
        [XmlElement("multiSelect")]
        public string MultiSelect
        {
            get { return _multiSelect; }
            set { _multiSelect = value; }
        }

        /// <summary>
        /// 属性名称
        /// </summary>
        [XmlElement("name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 是否用户必选
        /// </summary>
        [XmlElement("required")]
        public string Required
        {
            get { return _required; }
            set { _required = value; }
        }

        /// <summary>
        /// 属性值
        /// </summary>
        [XmlArray("values")]
        [XmlArrayItem("values")]
        public List<string> PropertyValue
        {
            // values names both the wrapper and the items, so
            // <values><values>S</values><values>M</values></values> gives a two-item list of S and
            // M. The list is null until assigned.
            get { return _value; }
            set { _value = value; }
        }
    }

}
