/*
 * Holds one page of coupon resources, plus paging numbers and an error code and message.
 * SizePerPage, PageIndex and TotalRecords are ints read from their own elements, and nothing here
 * computes page counts.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Request;

namespace DalreTro.Domain.CouponRead
{
    /// <summary>
    /// A page count is left to the caller: for example, 45 TotalRecords at 20 SizePerPage gives
    /// ceiling(45 / 20) = 3 pages. The lower-case success property is still bound to the "success"
    /// element by its attribute.
    /// </summary>
    [Serializable]
    public class CouponReadResult : IxvonexObject
    {
        /// <summary>
        /// 采购优惠券系统资源信息
        /// </summary>
        [XmlElement("couponResource")]
        public List<CouponResource> CouponResource { get; set; }
        /// <summary>
        /// 默认值20，每页数量
        /// </summary>
        [XmlElement("sizePerPage")]
        public int SizePerPage { get; set; }
        /// <summary>
        /// 页数
        /// </summary>
        [XmlElement("pageIndex")]
        public int PageIndex { get; set; }
        /// <summary>
        /// 符合条件数量
        /// </summary>
        [XmlElement("totalRecords")]
        public int TotalRecords { get; set; }
        /// <summary>
        /// 是否调用成功
        /// </summary>
        [XmlElement("success")]
        public bool success { get; set; }
        /// <summary>
        /// 错误码
        /// </summary>
        [XmlElement("errorCode")]
        public string ErrorCode { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        [XmlElement("errorInfo")]
        public string ErrorInfo { get; set; }
    }
}
