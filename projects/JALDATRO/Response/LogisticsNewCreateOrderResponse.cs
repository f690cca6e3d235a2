/*
 * Maps a waybill creation reply that can report successes and failures at once: created waybills
 * are listed in ebill_infos and failures in err_infos. Both entry types carry order_id and
 * pack_id, so a batch result can be matched back to its orders and packages. All fields are
 * strings bound by explicit keys.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    public class LogisticsNewCreateOrderResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public LogisticsNewCreateOrderData data { get; set; }
    }

    /// <summary>
    /// Either list may be null when the reply omits it, so check both before iterating.
    /// </summary>
    public class LogisticsNewCreateOrderData
    {
        /// <summary>
        /// 单个订单打印面单：返回单个订单详情
        /// </summary>
        [JsonProperty("ebill_infos")]
        public List<Ebill_Infos> ebill_infos { get; set; }

        /// <summary>
        /// 批量创建运单：（如果批量创建单个订单失败，则返回错误信息）
        /// </summary>
        [JsonProperty("err_infos")]
        public List<Err_Infos> err_infos { get; set; }
    }

    /// <summary>
    /// One created waybill, keyed by order_id and pack_id; sub_waybill_codes is typed as a single
    /// string, not a list.
    /// </summary>
    public class Ebill_Infos
    {
        /// <summary>
        /// 交易单号
        /// </summary>
        [JsonProperty("order_id")]
        public string order_id { get; set; }

        /// <summary>
        /// 包裹序号 单个订单存在多个包裹时返回，如 1，2，3
        /// </summary>
        [JsonProperty("pack_id")]
        public string pack_id { get; set; }

        /// <summary>
        /// 快递单号
        /// </summary>
        [JsonProperty("track_no")]
        public string track_no { get; set; }

        /// <summary>
        /// 集包码 顺丰单独有这个值，其他公司为空
        /// </summary>
        [JsonProperty("sort_code")]
        public string sort_code { get; set; }

        /// <summary>
        /// 集包地编码 
        /// </summary>
        [JsonProperty("package_center_code")]
        public string package_center_code { get; set; }

        /// <summary>
        /// 集包地名称
        /// </summary>
        [JsonProperty("package_center_name")]
        public string package_center_name { get; set; }

        /// <summary>
        /// 牌编码 
        /// </summary>
        [JsonProperty("short_address_code")]
        public string short_address_code { get; set; }

        /// <summary>
        /// 牌名称 
        /// </summary>
        [JsonProperty("short_address_name")]
        public string short_address_name { get; set; }

        /// <summary>
        /// 附加信息
        /// </summary>
        [JsonProperty("extra_resp")]
        public string extra_resp { get; set; }

        /// <summary>
        /// 子单号
        /// </summary>
        [JsonProperty("sub_waybill_codes")]
        public string sub_waybill_codes { get; set; }

        /// <summary>
        /// The order channel value, kept as a string like every other field in this class.
        /// </summary>
        [JsonProperty("order_channel")]
        public string order_channel { get; set; }
    }


    /// <summary>
    /// One failed order or package. err_code and err_msg describe the failure, and a batch reply
    /// may mix these entries with ebill_infos entries.
    /// </summary>
    public class Err_Infos
    {
        /// <summary>
        /// 交易单号
        /// </summary>
        [JsonProperty("order_id")]
        public string order_id { get; set; }
        
        /// <summary>
        /// 序号 单个订单存在多个包裹时返回，如 1，2，3
        /// </summary>
        [JsonProperty("pack_id")]
        public string pack_id { get; set; }
        
        /// <summary>
        /// 错误码
        /// </summary>
        [JsonProperty("err_code")]
        public string err_code { get; set; }
        
        /// <summary>
        /// 错误信息
        /// </summary>
        [JsonProperty("err_msg")]
        public string err_msg { get; set; }
    }
}
