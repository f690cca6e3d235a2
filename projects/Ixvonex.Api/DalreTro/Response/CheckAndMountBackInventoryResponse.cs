using Ixvonex.Api;
using Ixvonex.Api.Response;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalreTro.Response
{
    /// <summary>
    /// ixvonex.logistics.distribution.check.and.mount.back.inventory response.
    /// </summary>
    public class CheckAndMountBackInventoryResponse : IxvonexResponse
    {
        /// <summary>
        /// 远程调用冲销返回的错误码和出库编码
        /// </summary>
        [XmlElement("Responses")]
        public List<CAndMountBackInventoryResponse> Responses { get; set; }
    }
}
