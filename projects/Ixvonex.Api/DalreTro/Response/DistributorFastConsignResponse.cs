using Ixvonex.Api;
using Ixvonex.Api.Response;
using DalreTro.Domain.DistributorFastConsign;
using System.Xml.Serialization;

namespace DalreTro.Response
{
    /// <summary>
    /// ixvonex.distributor.fastconsign response.
    /// </summary>
    public class DistributorFastConsignResponse : IxvonexResponse
    {
        /// <summary>
        /// 分销商快速铺货结果返回
        /// </summary>
        [XmlElement("Responses")]
        public DistributorFastConsignResultResponse Response { get; set; }
    }
}
