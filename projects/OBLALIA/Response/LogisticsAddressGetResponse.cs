using System.Collections.Generic;
using Newtonsoft.Json;
namespace OBLALIA.Response
{
    /// <summary>
    /// 取地址库
    /// </summary>
    public class LogisticsAddressGetResponse:PDDResponse
    {
        /// <summary>
        /// 返回内容
        /// </summary>
        [JsonProperty("logistics_address_get_response")]
        public LogisticsAddressGetResponseChild Response { get; set; }
    }

    /// <summary>
    /// Payload inside logistics_address_get_response. The list is null when the key is absent.
    /// </summary>
    public class LogisticsAddressGetResponseChild
    {
        /// <summary>
        /// 地址信息
        /// </summary>
        [JsonProperty("logistics_address_list")]
        public IList<LogisticsAddress> LogisticsAddressList { get; set; }
    }
    /// <summary>
    /// One region node. ParentId links to another entry's Id, and both are kept as strings rather
    /// than numbers.
    /// </summary>
    public class LogisticsAddress
    {
        /// <summary>
        /// 地址是否可见 0 - 可见 1 - 不可见
        /// </summary>
        [JsonProperty("is_enabled")]
        public int IsEnabled { get; set; }
        /// <summary>
        /// 国家标准行政区域码
        /// </summary>
        [JsonProperty("national_code")]
        public string NationalCode { get; set; }
        /// <summary>
        /// 地址类型 1国家 2省 3市 4区 5街道
        /// </summary>
        [JsonProperty("region_type")]
        public int RegionType { get; set; }
        /// <summary>
        /// 地址名称
        /// </summary>
        [JsonProperty("region_name")]
        public string RegionName { get; set; }
        /// <summary>
        /// 父级地址ID
        /// </summary>
        [JsonProperty("parent_id")]
        public string ParentId { get; set; }
        /// <summary>
        /// 地址ID
        /// </summary>
        [JsonProperty("id")]
        public string Id { set; get; }
    }
}
