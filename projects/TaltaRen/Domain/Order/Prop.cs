/*
 * Holds one named property of an order as a name, a value and a display flag. Each field is
 * wrapped by a property whose XmlElement name is the field's snake_case name, so XmlSerializer
 * maps elements of those names onto it.
 */
using System;
using System.Xml.Serialization;

namespace TaltaRen.Domain.Order
{
    /// <summary>
    /// 属性
    /// </summary>
    [Serializable]
    public class Prop : MObject
    {
        /// <summary>
        /// 属性名称
        /// </summary>
        private string name;
        [XmlElement("name")]
        public string Name
        {
            get { return name; }
            set { this.name = value; }
        }

        /// <summary>
        /// 属性值
        /// </summary>
        private string value;
        [XmlElement("value")]
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// 是否显示
        /// </summary>
        private long is_show;
        /// <summary>
        /// The display flag is a long, not a bool, so the is_show element text must parse as an
        /// integer when deserialized.
        /// </summary>
        [XmlElement("is_show")]
        public long IsShow
        {
            get { return is_show; }
            set { this.is_show = value; }
        }
    }
}
