/*
 * XML-mapped types for the agent basic account reply. The top response holds repeated Responses
 * elements, each pairing a Status with a Result. The Result carries an error code and message,
 * plus a nested result with the supplier's login, category, company, shop domain and name.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// AccountAgentBasicResponse.
    /// </summary>
    [Serializable]
    public class AccountAgentBasicResponse : IxvonexResponse
    {
        /// <summary>
        /// Responses.
        /// </summary>
        [XmlElement("Responses")]
        public List<AccountAgentBasicResultList> Responses { get; set; }
    }

    #region 内部类
    /// <summary>
    /// Status and Result are sibling elements inside each Responses item.
    /// </summary>
    [Serializable]
    public class AccountAgentBasicResultList
    {
        /// <summary>
        /// Status.
        /// </summary>
        [XmlElement("Status")]
        public Ixvonex.Api.Domain.Status Status { get; set; }
        /// <summary>
        /// Result.
        /// </summary>
        [XmlElement("Result")]
        public AccountAgentBasicResult Result { get; set; }
    }

    /// <summary>
    /// errorCode and errorMessage sit beside the nested result, so one element can carry both an
    /// error and data.
    /// </summary>
    [Serializable]
    public class AccountAgentBasicResult : IxvonexObject
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [XmlElement("errorCode")]
        public string errorCode { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        [XmlElement("errorMessage")]
        public string errorMessage { get; set; }

        /// <summary>
        /// XML names are case-sensitive, so this lowercase result element is separate from the
        /// Result element of the enclosing item.
        /// </summary>
        [XmlElement("result")]
        public SupplierInfo result { get; set; }
    }

    /// <summary>
    /// Every field is a plain string read straight from its element.
    /// </summary>
    [Serializable]
    public class SupplierInfo : IxvonexObject
    {
        /// <summary>
        /// 供应商账号
        /// </summary>
        [XmlElement("loginId")]
        public string loginId { get; set; }

        /// <summary>
        /// 自定义类目
        /// </summary>
        [XmlElement("categoryName")]
        public string categoryName { get; set; }

        /// <summary>
        /// 公司名称
        /// </summary>
        [XmlElement("companyName")]
        public string companyName { get; set; }

        /// <summary>
        /// 供应商店铺域名
        /// </summary>
        [XmlElement("shopUrl")]
        public string shopUrl { get; set; }

        /// <summary>
        /// 供应商名称
        /// </summary>
        [XmlElement("supplierName")]
        public string supplierName { get; set; }
    }
    #endregion
}
