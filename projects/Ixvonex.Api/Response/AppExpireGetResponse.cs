using System.Collections.Generic;
using System.Xml.Serialization;
using DalreTro.Domain.AppExpireGet;
using Newtonsoft.Json.Linq;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// 查询token有效期
    /// </summary>
    public class AppExpireGetResponse : IxvonexResponse
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        [XmlElement("Responses")]
        public List<AppExpireResponse> Responses { get; set; }
    }
}
