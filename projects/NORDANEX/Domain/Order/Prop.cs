using NORDANEX.Domain;
using System;
using System.Xml.Serialization;

namespace NORDANEX.Domain.Order
{
    ///<summary>
    ///Prop Data Structure.
    ///</summary>
    [Serializable]
    public class Prop : MObject
    {

        /// <summary>
        /// 属性名称；自定义属性名时不可修改，系统进行转换。属性按照商品后台属性顺序展示
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// 属性值
        /// </summary>
        [XmlElement("value")]
        public string Value { get; set; }

        /// <summary>
        /// 买家购买界面是否不展示此属性，1：表示不展示此属性0：买家购买界面展示此属性
        /// </summary>
        [XmlElement("is_show")]
        public long IsShow { get; set; }

    }
}
