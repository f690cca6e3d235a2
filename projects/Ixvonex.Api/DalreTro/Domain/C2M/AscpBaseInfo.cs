/*
 * Carries the header of one order: identifiers, lifecycle timestamps, status codes, supplier
 * details, money totals and a nested buyer contact. Every scalar, including the fee and the
 * amount, is bound as a string, so callers must parse numbers and times themselves. A change in
 * the server's number or time format therefore does not affect how these properties are filled.
 * The only nested object is AscpBuyerContact, read from the buyerContact element.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Request;

namespace DalreTro.Domain.C2M
{
    /// <summary>
    /// The XmlElement strings, not the property names, decide which element each value comes from.
    /// XML names are case-sensitive, so each string must match the response exactly. buyerContact
    /// is null on a new instance, so callers should check it before reading address fields.
    /// </summary>
    [Serializable]
    public class AscpBaseInfo : IxvonexObject
    {
        /// <summary>
        /// 用户支付币种
        /// </summary>
        [XmlElement("currency")]
        public string currency { get; set; }
        /// <summary>
        /// 客户入参的不可变字符串，用于查询订单
        /// </summary>
        [XmlElement("id")]
        public string id { get; set; }
        /// <summary>
        /// 订单修改时间
        /// </summary>
        [XmlElement("modifyTime")]
        public string modifyTime { get; set; }
        /// <summary>
        /// 订单创建时间
        /// </summary>
        [XmlElement("createTime")]
        public string createTime { get; set; }
        /// <summary>
        /// 订单支付成功时间
        /// </summary>
        [XmlElement("payTime")]
        public string payTime { get; set; }
        /// <summary>
        /// 订单的超过40%转款时间
        /// </summary>
        [XmlElement("receivingTime")]
        public string receivingTime { get; set; }
        /// <summary>
        /// 订单发货完成时间
        /// </summary>
        [XmlElement("allDeliveredTime")]
        public string allDeliveredTime { get; set; }
        /// <summary>
        /// 订单完成时间
        /// </summary>
        [XmlElement("completeTime")]
        public string completeTime { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        [XmlElement("status")]
        public string status { get; set; }
        /// <summary>
        /// 订单退款状态
        /// </summary>
        [XmlElement("refundStatus")]
        public string refundStatus { get; set; }
        /// <summary>
        /// 订单备注
        /// </summary>
        [XmlElement("remark")]
        public string remark { get; set; }
        /// <summary>
        /// 供应商Id，以secori开头
        /// </summary>
        [XmlElement("ascpSupplierId")]
        public string ascpSupplierId { get; set; }
        /// <summary>
        /// 供应商名称
        /// </summary>
        [XmlElement("ascpSupplierName")]
        public string ascpSupplierName { get; set; }
        /// <summary>
        /// 买家发货运费
        /// </summary>
        [XmlElement("shippingFee")]
        public string shippingFee { get; set; }
        /// <summary>
        /// 买家平台优惠减免金额（包含买家批批讲）
        /// </summary>
        [XmlElement("totalAmount")]
        public string totalAmount { get; set; }
        /// <summary>
        /// 买家联系人信息
        /// </summary>
        [XmlElement("buyerContact")]
        public AscpBuyerContact buyerContact { get; set; }
    }
}
