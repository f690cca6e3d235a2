/*
 * Maps the user platform list reply onto the shared response base and exposes its items as a list.
 */
using Ixvonex.Api;
using DalreTro.Domain.ProductPushSync;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalreTro.Response
{
    /// <summary>
    /// ixvonex.product.push.sync.user.platform.list response.
    /// </summary>
    public class ProductPushSyncUserPlatformListResponse : IxvonexResponse
    {
       
        /// <summary>
        /// Each repeated Responses element becomes one list entry, kept in document order.
        /// </summary>
        [XmlElement("Responses")]
        public List<PPushSyncUserPlatformListResponse> Responses { get; set; }


    }
}
