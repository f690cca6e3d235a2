/*
 * Outcome of a consign-sell download for one item, holding its string id and an error message.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Request;

namespace DalreTro.Domain.DownloadConsignSell
{
    /// <summary>
    /// Shares the itemId and errorMsg element names with DistributorFastConsignResult but is a
    /// separate type.
    /// </summary>
    [Serializable]
    public class DownloadConsignSellResult : IxvonexObject
    {
        /// <summary>
        /// 商品Id
        /// </summary>
        [XmlElement("itemId")]
        public string ItemId { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        [XmlElement("errorMsg")]
        public string ErrorMsg { get; set; }
    }
}
