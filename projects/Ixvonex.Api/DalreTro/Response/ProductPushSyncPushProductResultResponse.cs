using Ixvonex.Api;
using Ixvonex.Api.Response;
using DalreTro.Domain.ProductPushSync;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalreTro.Response
{
    /// <summary>
    /// ixvonex.product.push.sync.pushProductResult response.
    /// </summary>
    public class ProductPushSyncPushProductResultResponse : IxvonexResponse
    {
        /// <summary>
        /// 推送结果消息
        /// </summary>
        [XmlElement("Responses")]
        public List<PPSyncPushProductResultResponse> Responses { get; set; }


    }
}
