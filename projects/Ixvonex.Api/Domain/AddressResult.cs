using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// AddressResult Data Structure.
    /// </summary>
    [Serializable]
    public class AddressResult : IxvonexObject
    {

        /// <summary>
        /// 省会Code
        /// </summary>
        [XmlElement("provinceCode")]
        public string ProvinceCode { get; set; }

        /// <summary>
        /// 市Code
        /// </summary>
        [XmlElement("cityCode")]
        public string CityCode { get; set; }

        /// <summary>
        /// 区Code
        /// </summary>
        [XmlElement("areaCode")]
        public string AreaCode { get; set; }

        /// <summary>
        /// 省会
        /// </summary>
        [XmlElement("province")]
        public string Province { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        [XmlElement("city")]
        public string City { get; set; }

        /// <summary>
        /// 区
        /// </summary>
        [XmlElement("area")]
        public string Area { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        [XmlElement("address")]
        public string Address { get; set; }

        /// <summary>
        /// 收货人
        /// </summary>
        [XmlElement("fullName")]
        public string FullName { get; set; }

        /// <summary>
        /// 地址公司名称
        /// </summary>
        [XmlElement("corpName")]
        public string CorpName { get; set; }

        /// <summary>
        /// 邮编
        /// </summary>
        [XmlElement("post")]
        public string Post { get; set; }

        /// <summary>
        /// 固定电话
        /// </summary>
        [XmlElement("phone")]
        public string Phone { get; set; }

        /// <summary>
        /// 手机
        /// </summary>
        [XmlElement("mobile")]
        public string Mobile { get; set; }

        /// <summary>
        /// 地址简称
        /// </summary>
        [XmlElement("warehouse")]
        public string WareHouse { get; set; }

    }
}
