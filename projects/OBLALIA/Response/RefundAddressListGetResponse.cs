/*
 * Newtonsoft.Json models for the refund address list reply. The outer class maps the wrapper key
 * to a child holding the address list, and each address holds ids, contact details, region ids and
 * names, and flags. Ids and the default flag are typed as strings, so numeric JSON values bind as
 * their text. IsLegal and IsValidated are bools. A missing boolean key leaves false, and a missing
 * string key leaves null.
 */
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    /// <summary>
    /// 退货地址列表响应
    /// </summary>
    public class RefundAddressListGetResponse : PDDResponse
    {
        /// <summary>
        /// Without this wrapper key in the reply, Response stays null, so callers must check it
        /// before reading the list.
        /// </summary>
        [JsonProperty(PropertyName = "refund_address_list_get_response")]
        public RefundAddressListGetResponseChild Response { get; set; }
    }

    /// <summary>
    /// Child object of the wrapper. Its list is null when "refund_address_list" is absent.
    /// </summary>
    public class RefundAddressListGetResponseChild
    {
        /// <summary>
        /// 退货地址响应字段
        /// </summary>
        [JsonProperty(PropertyName = "refund_address_list")]
        public System.Collections.Generic.IList<RefundAddress> RefundAddressList { get; set; }
    }

    /// <summary>
    /// 退货地址
    /// </summary>
    public class RefundAddress
    {
        /// <summary>
        /// 退货地址id
        /// </summary>
        [JsonProperty(PropertyName = "refund_address_id")]
        public string RefundAddressId { get; set; }

        /// <summary>
        /// 退款单id
        /// </summary>
        [JsonProperty(PropertyName = "refund_id")]
        public string RefundId { get; set; }

        /// <summary>
        /// id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// 退货地址
        /// </summary>
        [JsonProperty(PropertyName = "refund_address")]
        public string Address { get; set; }

        /// <summary>
        /// 收件人姓名
        /// </summary>
        [JsonProperty(PropertyName = "refund_name")]
        public string RefundName { get; set; }

        /// <summary>
        /// 收件人手机
        /// </summary>
        [JsonProperty(PropertyName = "refund_phone")]
        public string RefundPhone { get; set; }

        /// <summary>
        /// 商家ID
        /// </summary>
        [JsonProperty(PropertyName = "mall_id")]
        public string MallId { get; set; }

        /// <summary>
        /// 是否默认退货地址
        /// </summary>
        [JsonProperty(PropertyName = "is_default")]
        public string IsDefault { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        [JsonProperty(PropertyName = "refund_tel")]
        public string RefundTel { get; set; }

        /// <summary>
        /// 收件人省份
        /// </summary>
        [JsonProperty(PropertyName = "province_id")]
        public string ProvinceId { get; set; }

        /// <summary>
        /// 收件人省份名称
        /// </summary>
        [JsonProperty(PropertyName = "province_name")]
        public string ProvinceName { get; set; }

        /// <summary>
        /// 收件人城市
        /// </summary>
        [JsonProperty(PropertyName = "city_id")]
        public string CityId { get; set; }

        /// <summary>
        /// 收件人城市名称
        /// </summary>
        [JsonProperty(PropertyName = "city_name")]
        public string CityName { get; set; }

        /// <summary>
        /// 地址地区
        /// </summary>
        [JsonProperty(PropertyName = "district_id")]
        public string DistrictId { get; set; }

        /// <summary>
        /// 地址地区名
        /// </summary>
        [JsonProperty(PropertyName = "district_name")]
        public string DistrictName { get; set; }

        /// <summary>
        /// 是否合法
        /// </summary>
        [JsonProperty(PropertyName = "is_legal")]
        public bool IsLegal { get; set; }

        /// <summary>
        /// 是否验证
        /// </summary>
        [JsonProperty(PropertyName = "is_validated")]
        public bool IsValidated { get; set; }
    }
}
