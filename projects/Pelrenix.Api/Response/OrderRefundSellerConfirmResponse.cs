using System.Xml.Serialization;

namespace Pelrenix.Api.Response
{
    /// <summary>
    /// 退款确认响应类
    /// </summary>
    public class OrderRefundSellerConFirmResponse : PelrenixResponse
    {
        /// <summary>
        /// 同意退款信息
        /// </summary>
        [XmlElement("result")]
        public string Result { get; set; }
    }
}
