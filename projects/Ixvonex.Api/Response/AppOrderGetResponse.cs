using System.Collections.Generic;
using System.Xml.Serialization;
using DalreTro.Domain.AppOrderGet;
using Newtonsoft.Json.Linq;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ADG:用户-应用授权开放完成订单查询接口
    /// </summary>
    public class AppOrderGetResponse : IxvonexResponse
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        [XmlElement("Responses")]
        public List<AppOrderResponse> Responses { get; set; }
    }
}
