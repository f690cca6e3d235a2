using BeltaRel.domain.order;
using Newtonsoft.Json;

namespace BeltaRel.response.order
{
    /// <summary>
    /// OrderEncryptMobileNumResponse.
    /// </summary>
    public class OrderEncryptMobileNumResponse : JdResponse
    {
        /// <summary>
        /// 批量获取订单加密手机号成功的结果
        /// </summary>
        [JsonProperty("result")]
        public EncryptMobileNumResult result { get; set; }

    }

}
