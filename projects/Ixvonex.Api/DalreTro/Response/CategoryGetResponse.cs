using Ixvonex.Api;
using Ixvonex.Api.Response;
using DalreTro.Domain.CategoryGetCatListByParentId;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalreTro.Response
{
    /// <summary>
    /// ixvonex.category.get response.
    /// </summary>
    public class CategoryGetResponse : IxvonexResponse
    {
        /// <summary>
        /// 类目信息
        /// </summary>
        [XmlElement("Responses")]
        public List<CategoryInfoResponse> Responses { get; set; }
    }
}
