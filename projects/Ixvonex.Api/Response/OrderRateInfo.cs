namespace Ixvonex.Api.Response{
    using System;
	using System.Xml.Serialization;
/// <summary>
/// OrderRateInfo Data Structure.
/// </summary>
[Serializable]

public class orderRateInfo{
        /// <summary>
        /// 卖家评价状态
        /// </summary>
        [XmlElement("sellerRateStatus")]
        public string sellerRateStatus { get; set; }

        /// <summary>
        /// 买家评价状态
        /// </summary>
        [XmlElement("buyerRateStatus")]
        public string buyerRateStatus { get; set; }

}
}
