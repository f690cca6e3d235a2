/*
 * Describes an item's shipping data (freight template id, weight and volume) as the XML elements
 * tplId, weight and volume.
 */
using System.Xml.Serialization;

namespace NORDANEX.Domain.Item
{
    /// <summary>
    /// 物流信息
    /// </summary>
    public class OpenPostage
    {
        private string tplId;
        private decimal weight;
        /// <summary>
        /// Weight and volume are non-nullable decimals, so XmlSerializer always writes them and an
        /// unset volume goes out as 0.
        /// </summary>
        private decimal volume;

        /// <summary>
        /// 运费模板ID，当使用询价解决方案时，该节点可不填
        /// </summary>
        [XmlElement("tplId")]
        public string TplId { get => tplId; set => tplId = value; }

        /// <summary>
        /// 商品重量，使用"千克"为单位
        /// </summary>
        [XmlElement("weight")]
        public decimal Weight { get => weight; set => weight = value; }

        /// <summary>
        /// 商品体积，使用立方厘米为单位，当使用询价解决方案时，该节点可不填
        /// </summary>
        [XmlElement("volume")]
        public decimal Volume { get => volume; set => volume = value; }
    }
}
