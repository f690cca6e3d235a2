/*
 * Outer envelope of a coupon read call, pairing the Status block with a CouponReadResult payload
 * from the Result element.
 */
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
    /// Both properties are null on a new instance.
    /// </summary>
    [Serializable]
    public class CouponReadResponse : IxvonexObject
    {
        /// <summary>
        /// Result对象的返回
        /// </summary>
        [XmlElement("Status")]
        public Ixvonex.Api.Domain.Status Status { get; set; }
        /// <summary>
        /// Result结果
        /// </summary>
        [XmlElement("Result")]
        public CouponReadResult Result { get; set; }
    }
}
