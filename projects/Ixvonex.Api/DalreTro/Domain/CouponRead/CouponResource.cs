using System;
using System.Xml.Serialization;
using System.Xml;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Request;

namespace DalreTro.Domain.CouponRead
{
    /// <summary>
    /// One coupon. StartFee and DiscountFee are in fen, so 1500 means 15.00 yuan. StartFee is a
    /// string and DiscountFee a long, so comparing them needs a parse first. Status, Source and
    /// CouponType use the numeric codes listed on each field.
    /// </summary>
    [Serializable]
    public class CouponResource : IxvonexObject
    {
        /// <summary>
        /// 采购商id
        /// </summary>
        [XmlElement("buyerId")]
        public long BuyerId { get; set; }
        /// <summary>
        /// 优惠券ID
        /// </summary>
        [XmlElement("couponId")]
        public long CouponId { get; set; }
        /// <summary>
        /// 优惠券名称
        /// </summary>
        [XmlElement("couponName")]
        public string CouponName { get; set; }
        /// <summary>
        /// 最小订单金额（分）
        /// </summary>
        [XmlElement("startFee")]
        public string StartFee { get; set; }
        /// <summary>
        /// 优惠券金额（分）
        /// </summary>
        [XmlElement("discountFee")]
        public long DiscountFee { get; set; }
        /// <summary>
        /// 状态
        /// 0: 可使用, 2: 失效, 4: 已使用
        /// </summary>
        [XmlElement("status")]
        public int Status { get; set; }
        /// <summary>
        /// 来源
        /// 会员返点:1,平台派发:2,会员购买:3
        /// </summary>
        [XmlElement("source")]
        public int Source { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [XmlElement("gmtCreate")]
        public string GmtCreate { get; set; }
        /// <summary>
        /// 优惠券类型：2为平台优惠券，3为商家优惠券
        /// </summary>
        [XmlElement("couponType")]
        public int CouponType { get; set; }
    }
}
