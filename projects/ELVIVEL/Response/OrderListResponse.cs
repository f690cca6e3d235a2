using ELVIVEL.Common;
using Newtonsoft.Json;

namespace ELVIVEL.Response
{
    /// <summary>
    /// OrderListResponse
    /// </summary>
    public class OrderListResponse:GALLATORResponse
    {
        /// <summary>
        /// 接口请求返回的数据
        /// </summary>
        [JsonProperty("data")]
        public orderInfo Data { get; set; }
    }
}
