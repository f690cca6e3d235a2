/*
 * Deserialization targets for a pdd_waybill_search_response payload, nested from top to bottom:
 * the response holds waybill subscriptions, each with a wp_code, a wp_type and branch accounts.
 * Each branch account carries its quantities, its shipping addresses and its service entries, and
 * each service entry may hold a list of attributes. All counts and codes are typed as strings.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace OBLALIA.Response.dzmd
{
    public class PddWaybillSearchResponse : PDDResponse
    {
        /// <summary>
        /// The whole result is read from this one key; without it the Response property stays null.
        /// </summary>
        [JsonProperty("pdd_waybill_search_response")]
        public pdd_waybill_search_response Response { get; set; }
    }
    public class pdd_waybill_search_response
    {
        /// <summary>
        /// One entry per waybill subscription; it is null if the key is absent.
        /// </summary>
        [JsonProperty("waybill_apply_subscription_cols")]
        public IList<waybill_apply_subscription_col> waybill_apply_subscription_cols { get; set; }
    }

    public class waybill_apply_subscription_col
    {
        [JsonProperty("branch_account_cols")]
        public IList<branch_account_col> branch_account_cols { get; set; }

        [JsonProperty("wp_code")]
        public String wp_code { get; set; }

        [JsonProperty("wp_type")]
        public String wp_type { get; set; }

    }

    public class shipp_address_col
    {
        [JsonProperty("detail")]
        public String detail { get; set; }

        [JsonProperty("district")]
        public String district { get; set; }

        [JsonProperty("city")]
        public String city { get; set; }

        [JsonProperty("province")]
        public String province { get; set; }

        [JsonProperty("town")]
        public String town { get; set; }

        [JsonProperty("country")]
        public String country { get; set; }
    }

    /// <summary>
    /// The quantity fields are strings, so callers must parse them before doing any arithmetic.
    /// </summary>
    public class branch_account_col
    {
        [JsonProperty("allocated_quantity")]
        public String allocated_quantity { get; set; }

        [JsonProperty("branch_code")]
        public String branch_code { get; set; }

        [JsonProperty("branch_name")]
        public String branch_name { get; set; }

        [JsonProperty("cancel_quantity")]
        public String cancel_quantity { get; set; }

        [JsonProperty("recycled_quantity")]
        public String recycled_quantity { get; set; }

        [JsonProperty("quantity")]
        public String quantity { get; set; }

        /// <summary>
        /// The JSON key shipp_address_cols is read into this property, so a branch's shipping
        /// addresses appear here under the name branch_account_cols as a list of shipp_address_col.
        /// </summary>
        [JsonProperty("shipp_address_cols")]
        public IList<shipp_address_col> branch_account_cols { get; set; }

        /// <summary>
        /// Each entry is a service_info_cols object that holds a single service.
        /// </summary>
        [JsonProperty("service_info_cols")]
        public IList<service_info_cols> service_info_cols { get; set; }

    }

    /// <summary>
    /// Describes one waybill service, with its code, name, description and optional attribute list.
    /// </summary>
    public class service_info_cols
    {
        /// <summary>
        /// 面单服务描述  如果是订阅抬头服务并且返回服务属性为抬头信息，则返回字段值为"invoice_title"
        /// </summary>
        [JsonProperty("service_desc")]
        public String ServiceDesc { get; set; }

        /// <summary>
        /// 面单服务名称 如："到付", "代收货款", "返单服务", "抬头订阅服务", "签回服务", "特殊属性" 等
        /// </summary>
        [JsonProperty("service_name")]
        public String ServiceName { get; set; }

        /// <summary>
        /// 面单服务编码  
        ///如：到付:BACK_PAY，代收货款:COD，返单服务:RETURN_BILL，
        ///抬头订阅服务:INVOICE_TITLE，签回服务:QF，
        ///特殊属性:NEED_PPI。描述见响应参数说明
        /// </summary>
        [JsonProperty("service_code")]
        public String ServiceCode { get; set; }

        /// <summary>
        /// 面单服务属性
        /// </summary>
        [JsonProperty("service_attributes")]
        public IList<service_attributes> ServiceAttributes { get; set; }
    }

    /// <summary>
    /// Describes one attribute of a service; AttributeCode is "invoice_title" when the attribute
    /// holds header information.
    /// </summary>
    public class service_attributes
    {
        /// <summary>
        /// 服务属性名字
        /// </summary>
        [JsonProperty("attribute_name")]
        public String AttributeName { get; set; }

        /// <summary>
        /// 服务属性类型
        /// </summary>
        [JsonProperty("attribute_type")]
        public String AttributeType { get; set; }

        /// <summary>
        /// 服务属性类型描述
        /// </summary>
        [JsonProperty("type_desc")]
        public String TypeDesc { get; set; }

        /// <summary>
        /// 服务属性编码  如果该服务属性为抬头信息，则返回字段值为"invoice_title"
        /// </summary>
        [JsonProperty("attribute_code")]
        public String AttributeCode { get; set; }
    }
}
