using System.Xml.Serialization;

namespace NORDANEX.Response.Order
{
    ///<summary>
    ///SkuAttribute Data Structure.
    ///</summary>
    public class SkuAttribute
    {

        /// <summary>
        /// sku属性key
        /// </summary>
        [XmlElement("key")]
        public string Key { get; set; }

        /// <summary>
        /// sku属性value
        /// </summary>
        [XmlElement("value")]
        public string value { get; set; }
    }
}
