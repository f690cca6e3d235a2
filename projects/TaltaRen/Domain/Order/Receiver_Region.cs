/*
 * Carries a receiving address split into province, city, district, street and detailed address,
 * and has no base type and no logic. Each property only wraps its private field and binds to the
 * lower-case XML element of the same name, so XmlSerializer fills the object from a response's
 * address block.
 */
using System;
using System.Xml.Serialization;

namespace TaltaRen.Domain.Order
{
    /// <summary>
    /// 收货地址区域
    /// </summary>
    [Serializable]
    public class Receiver_Region
    {
        /// <summary>
        /// 省
        /// </summary>
        private string province;
        [XmlElement("province")]
        public string Province
        {
            get { return province; }
            set { this.province = value; }
        }

        /// <summary>
        /// 市
        /// </summary>
        private string city;
        [XmlElement("city")]
        public string City
        {
            get { return city; }
            set { this.city = value; }
        }

        /// <summary>
        /// 区（县）
        /// </summary>
        private string district;
        [XmlElement("district")]
        public string District
        {
            get { return district; }
            set { this.district = value; }
        }

        /// <summary>
        /// 详细地址
        /// </summary>
        private string address;
        [XmlElement("address")]
        public string Address
        {
            get { return address; }
            set { this.address = value; }
        }

        /// <summary>
        /// 街道
        /// </summary>
        private string town;
        /// <summary>
        /// Binds the town field and element, but code reads and sets it through the property named
        /// Towm.
        /// </summary>
        [XmlElement("town")]
        public string Towm
        {
            get { return town; }
            set { this.town = value; }
        }        
    }
}
