/*
 * Test logistics company lookup. LogisticsCompaniesResponse wraps Status and
 * LogisticsCompaniesResult, which carries a success flag, a code, a message, a total count and the
 * LogisticsCompanies entries.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// test.scenter.logistics.companies 响应Response对象
    /// </summary>
    [Serializable]
    public class LogisticsCompanies : IxvonexObject
    {
        /// <summary>
        /// Display name of the logistics company.
        /// </summary>
        [XmlElement("logisticsCompanyName")]
        public string LogisticsCompanyName { get; set; }
        /// <summary>
        /// Numeric company id, read as a long.
        /// </summary>
        [XmlElement("logisticsCompanyId")]
        public long LogisticsCompanyId { get; set; }
    }
    /// <summary>
    /// test.scenter.logistics.companies 响应Response对象
    /// </summary>
    [Serializable]
    public class LogisticsCompaniesResponse : IxvonexObject
    {
        /// <summary>
        /// Result对象的返回
        /// </summary>
        [XmlElement("Status")]
        public Status Status { get; set; }
        /// <summary>
        /// Result结果
        /// </summary>
        [XmlElement("Result")]
        public LogisticsCompaniesResult Result { get; set; }
    }
    /// <summary>
    /// Result block: outcome fields first, then the count and the list.
    /// </summary>
    [Serializable]
    public class LogisticsCompaniesResult : IxvonexObject
    {
        /// <summary>
        /// Success flag as a bool, false on a new instance.
        /// </summary>
        [XmlElement("success")]
        public bool Success { get; set; }
        [XmlElement("resultCode")]
        public string ResultCode { get; set; }
        [XmlElement("resultMsg")]
        public string ResultMsg { get; set; }
        /// <summary>
        /// TotalCount is read from its own element, not counted from DataList.
        /// </summary>
        [XmlElement("totalCount")]
        public long TotalCount { get; set; }
        /// <summary>
        /// One LogisticsCompanies entry per dataList element.
        /// </summary>
        [XmlElement("dataList")]
        public List<LogisticsCompanies> DataList { get; set; }
    }
}
