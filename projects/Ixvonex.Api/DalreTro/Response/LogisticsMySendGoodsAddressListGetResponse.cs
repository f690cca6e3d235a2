/*
 * Reads the seller's ship-from address list: the outer response gathers Responses, each holds a
 * Result, and that Result's result elements become MySendGoodsAddressDetail items. Each address
 * gives its short name, region parts, full text, id and contact numbers, all as strings.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using Ixvonex.Api;

namespace DalreTro.Response
{
    public class ixvonexLogisticsMySendGoodsAddressListGetResponse : IxvonexResponse
    {
        [XmlElement("Responses")]
        public List<LogisticsMySendGoodsAddressListGetResponse> Responses { get; set; }
    }

    public class LogisticsMySendGoodsAddressListGetResponse
    {
        [XmlElement("Result")]
        public LogisticsMySendGoodsAddressListGetResult Result { get; set; }
    }

    public class LogisticsMySendGoodsAddressListGetResult
    {
        // 卖家发货地址列表。
        [XmlElement("result")]
        public IList<MySendGoodsAddressDetail> result { get; set; }
    }

    public class MySendGoodsAddressDetail
    {
        // 发货地址简称
        [XmlElement("addressName")]
        public string addressName { get; set; }

        /// <summary>
        /// areaName, cityName and provinceName split the location into parts, while fullAddress
        /// carries it as one text.
        /// </summary>
        [XmlElement("areaName")]
        public string areaName { get; set; }

        [XmlElement("cityName")]
        public string cityName { get; set; }

        [XmlElement("country")]
        public string country { get; set; }

        // 所在地
        [XmlElement("fullAddress")]
        public string fullAddress { get; set; }

        // 发货地址ID
        [XmlElement("id")]
        public string id { get; set; }

        /// <summary>
        /// isDefault is text, so callers compare the string to find the default address.
        /// </summary>
        [XmlElement("isDefault")]
        public string isDefault { get; set; }

        // 省名称
        [XmlElement("provinceName")]
        public string provinceName { get; set; }

        // 联系人姓名
        [XmlElement("sendGoodsContactor")]
        public string sendGoodsContactor { get; set; }

        // 联系人手机号。固话和手机必须填写一种。
        [XmlElement("mobile")]
        public string mobile { get; set; }

        // 联系人固定电话，固话和手机必须填写一种。
        [XmlElement("phone")]
        public string phone { get; set; }

    }
}
