using System.Xml.Serialization;
using System.Xml;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Request;

namespace DalreTro.Domain.C2M
{
    /// <summary>
    /// 买家收货人信息
    /// </summary>
    public class AscpBuyerContact
    {
        /// <summary>
        /// 收货人姓名
        /// </summary>
        [XmlElement("name")]
        public string name { get; set; }
        /// <summary>
        /// 移动电话
        /// </summary>
        [XmlElement("mobile")]
        public string mobile { get; set; }
        /// <summary>
        /// 固定电话
        /// </summary>
        [XmlElement("phone")]
        public string phone { get; set; }
        /// <summary>
        /// 所在省份
        /// </summary>
        [XmlElement("province")]
        public string province { get; set; }
        /// <summary>
        /// 所在城市
        /// </summary>
        [XmlElement("city")]
        public string city { get; set; }
        /// <summary>
        /// 所在区
        /// </summary>
        [XmlElement("area")]
        public string area { get; set; }
        /// <summary>
        /// 所在街道
        /// </summary>
        [XmlElement("town")]
        public string town { get; set; }
        /// <summary>
        /// 详细地址
        /// </summary>
        [XmlElement("address")]
        public string address { get; set; }
        /// <summary>
        /// 邮编
        /// </summary>
        [XmlElement("zip")]
        public string zip { get; set; }
        /// <summary>
        /// 客联系人Id
        /// </summary>
        [XmlElement("caid")]
        public string caid { get; set; }
        /// <summary>
        /// 公司联系人Id
        /// </summary>
        [XmlElement("oaid")]
        public string oaid { get; set; }
    }
}
