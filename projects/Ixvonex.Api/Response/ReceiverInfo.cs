namespace Ixvonex.Api.Response{
    using System;
	using System.Xml.Serialization;
/// <summary>
/// ReceiverInfo Data Structure.
/// </summary>
[Serializable]

public class receiverInfo{
        /// <summary>
        /// 收礼人全名
        /// </summary>
        [XmlElement("toFullName")]
        public string toFullName { get; set; }

        /// <summary>
        /// 目标省市县编号
        /// </summary>
        [XmlElement("toDivisionCode")]
        public string toDivisionCode { get; set; }

        /// <summary>
        /// 邮编
        /// </summary>
        [XmlElement("toPost")]
        public string toPost { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        [XmlElement("toArea")]
        public string toArea { get; set; }

        /// <summary>
        /// 手机
        /// </summary>
        [XmlElement("toMobile")]
        public string toMobile { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        [XmlElement("toPhone")]
        public string toPhone { get; set; }

}
}
