/*
 * Describes one paid application order record, mapped from XML onto an IxvonexObject-derived type
 * by the element names in the XmlElement attributes. Status codes and timestamps stay raw strings,
 * so no date or enum parsing happens here. Only the two amounts are typed as numbers.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using Ixvonex.Api;

namespace DalreTro.Domain.AppExpireGet
{
    /// <summary>
    /// A new instance holds null strings and 0.0 amounts until its elements are read, so a zero
    /// PaymentAmount on its own does not show that the value was present.
    /// </summary>
    [Serializable]
    public class ISVOrderItemDto : IxvonexObject
    {
        /// <summary>
        /// 续费状态，"0":"已续费","1":"未续费","2":"续费中"
        /// </summary>
        [XmlElement("bizStatusExt")]
        public string BizStatusExt { get; set; }
        /// <summary>
        /// 购买会员的会员ID
        /// </summary>
        [XmlElement("memberId")]
        public string MemberId { get; set; }
        /// <summary>
        /// 应用名称
        /// </summary>
        [XmlElement("productName")]
        public string ProductName { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [XmlElement("gmtCreate")]
        public string GmtCreate { get; set; }
        /// <summary>
        /// 服务失效时间
        /// </summary>
        [XmlElement("gmtServiceEnd")]
        public string GmtServiceEnd { get; set; }
        /// <summary>
        /// 正式版本:"normal"，试用版本:"trial"
        /// </summary>
        [XmlElement("bizStatus")]
        public string BizStatus { get; set; }
        /// <summary>
        /// 实际支付金额
        /// </summary>
        [XmlElement("paymentAmount")]
        public double PaymentAmount { get; set; }
        /// <summary>
        /// 应用价格
        /// </summary>
        [XmlElement("executePrice")]
        public double ExecutePrice { get; set; }
    }
}
