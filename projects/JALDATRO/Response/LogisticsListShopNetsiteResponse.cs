/*
 * Maps a shop's logistics outlet list. data carries a company code and type, plus a list of
 * outlets. Each outlet has its code, name, waybill number counts and a list of sender addresses.
 * The allocated, cancelled and recycled counts are longs, while amount is text.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    public class LogisticsListShopNetsiteResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public LogisticsListShopNetsiteData data { get; set; }
    }

    public class LogisticsListShopNetsiteData
    {

        /// <summary>
        /// Lists the outlets for the company named by logistics_code in the same object; under
        /// Json.NET this is null rather than empty when the key is missing.
        /// </summary>
        [JsonProperty("netsites")]
        public List<Netsites> netsites { get; set; }

        /// <summary>
        /// 快递公司编号，详见开放文档中的附录
        /// </summary>
        [JsonProperty("logistics_code")]
        public string logistics_code { get; set; }

        /// <summary>
        /// Company type as an int; it is 0 when absent, with no way to tell that from a sent 0.
        /// </summary>
        [JsonProperty("company_type")]
        public int company_type { get; set; }
    }

    public class Netsites
    {
        /// <summary>
        /// 物流网点编码
        /// </summary>
        [JsonProperty("netsite_code")]
        public string netsite_code { get; set; }

        /// <summary>
        /// 网点名称
        /// </summary>
        [JsonProperty("netsite_name")]
        public string netsite_name { get; set; }

        /// <summary>
        /// 可用号段信息
        /// </summary>
        [JsonProperty("amount")]
        public string amount { get; set; }

        /// <summary>
        /// An outlet can list several sender addresses, each split into province, city, district
        /// and street parts.
        /// </summary>
        [JsonProperty("sender_address")]
        public List<Netsites_SenderAddress> sender_address { get; set; }


        /// <summary>
        /// 可用单号
        /// </summary>
        [JsonProperty("allocated_quantity")]
        public long allocated_quantity { get; set; }

        /// <summary>
        /// 已取消的单号
        /// </summary>
        [JsonProperty("cancelled_quantity")]
        public long cancelled_quantity { get; set; }

        /// <summary>
        /// 已回收的单号
        /// </summary>
        [JsonProperty("recycled_quantity")]
        public long recycled_quantity { get; set; }
    }

    /// <summary>
    /// detail_address already includes the province-to-street parts, so joining those parts onto it
    /// would repeat them.
    /// </summary>
    public class Netsites_SenderAddress
    {
        /// <summary>
        /// 省
        /// </summary>
        [JsonProperty("province_name")]
        public string province_name { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        [JsonProperty("city_name")]
        public string city_name { get; set; }

        /// <summary>
        /// 区
        /// </summary>
        [JsonProperty("district_name")]
        public string district_name { get; set; }

        [JsonProperty("street_name")]
        public string street_name { get; set; }        

        /// <summary>
        /// 详细地址 （包含省市区街道）
        /// </summary>
        [JsonProperty("detail_address")]
        public string detail_address { get; set; }
    }
}
