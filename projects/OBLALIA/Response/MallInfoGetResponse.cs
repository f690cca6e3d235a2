/*
 * Maps the shop info reply under mall_info_get_response into logo, id, name, description and
 * merchant type.
 */
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    public class MallInfoGetResponse : PDDResponse
    {
        /// <summary>
        /// 响应body
        /// </summary>
        [JsonProperty("mall_info_get_response")]
        public MallInfoGet Response { get; set; }
    }

    /// <summary>
    /// mall_id is read as long and merchant_type as int, so a JSON value that does not fit those
    /// numeric types fails deserialization instead of being kept as text.
    /// </summary>
    public class MallInfoGet
    {
        /// <summary>
        /// 店铺头像原图地址
        /// </summary>
        [JsonProperty("logo")]
        public string Logo { get; set; }

        /// <summary>
        /// 店铺ID
        /// </summary>
        [JsonProperty("mall_id")]
        public long MallId { get; set; }
        /// <summary>
        /// 店铺名称
        /// </summary>
        [JsonProperty("mall_name")]
        public string MallName { get; set; }
        /// <summary>
        /// 店铺描述
        /// </summary>
        [JsonProperty("mall_desc")]
        public string MallDesc { get; set; }
        /// <summary>
        /// 商家类型（1个人,2企业,3旗舰店,4专卖店,5专营店,6普通店,7海外）
        /// </summary>
        [JsonProperty("merchant_type")]
        public int MerchantType { get; set; }

    }
}
