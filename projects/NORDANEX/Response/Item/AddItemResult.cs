using System.Xml.Serialization;

namespace NORDANEX.Response.Item
{
    ///<summary>
    ///AddItemResult Data Structure.
    ///</summary>
    public class AddItemResult
    {

        /// <summary>
        /// 商品id
        /// </summary>
        [XmlElement("data")]
        public string ItemId { get; set; }

    }
}
