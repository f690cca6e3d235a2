using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using Ixvonex.Api.Domain;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.trade.querySuppliers response.
    /// </summary>
    public class QuerySuppliersResponse : IxvonexResponse
    {
        /// <summary>
        /// 供应商信息
        /// </summary>
        [XmlElement("Responses")]
        public List<Ixvonex.Api.Domain.QuerySuppliersResponse> Responses { get; set; }


    }
}
