/*
 * Per-item outcome of a fast consignment call, holding the item id as a string and an error
 * message.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Request;

namespace DalreTro.Domain.DistributorFastConsign
{
    /// <summary>
    /// Uses the same element names as DownloadConsignSellResult but is a distinct type, so the two
    /// can change independently.
    /// </summary>
    [Serializable]
    public class DistributorFastConsignResult : IxvonexObject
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
