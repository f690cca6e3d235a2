using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// BizSign Data Structure.
    /// </summary>
    [Serializable]
    public class BizSign : IxvonexObject
    {

        /// <summary>
        /// sign
        /// </summary>
        [XmlElement("sign")]
        public long Sign { get; set; }

        /// <summary>
        /// 是否是促销品
        /// </summary>
        [XmlElement("salePromotion")]
        public bool SalePromotion { get; set; }

        /// <summary>
        /// 是否是易分销样品
        /// </summary>
        [XmlElement("yiFenSample")]
        public bool YiFenSample { get; set; }

        /// <summary>
        /// 是否是普通and样品
        /// </summary>
        [XmlElement("commonSample")]
        public bool CommonSample { get; set; }

        /// <summary>
        /// 是否是集采商品
        /// </summary>
        [XmlElement("jiCaiGoods")]
        public bool JiCaiGoods { get; set; }

        /// <summary>
        /// 比特字符串
        /// </summary>
        [XmlElement("binaryString")]
        public string BinaryString { get; set; }

        /// <summary>
        /// 是否包邮
        /// </summary>
        [XmlElement("freePostage")]
        public bool FreePostage { get; set; }

        /// <summary>
        /// 是否是混批商品
        /// </summary>
        [XmlElement("mix")]
        public bool Mix { get; set; }

        /// <summary>
        /// 是否是虚拟商品
        /// </summary>
        [XmlElement("virtualGoods")]
        public bool VirtualGoods { get; set; }

    }
}
