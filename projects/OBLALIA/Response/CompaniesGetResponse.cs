/*
 * Newtonsoft.Json models for the logistics company list reply. The outer object maps the wrapper
 * key, the middle class holds the request id and the company list, and each company carries an id,
 * a code, a name and an availability flag, where 1 means available.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    /// <summary>
    /// 获取物流公司列表响应
    /// </summary>
    public class CompaniesGetResponse : PDDResponse
    {

        /// <summary>
        /// If the reply has no such key, this property stays null. Body has no JsonProperty, so it
        /// binds only to a property matching its own name, ignoring case.
        /// </summary>
        [JsonProperty(PropertyName = "logistics_companies_get_response")]
        public Logistics_companies_get_response Logistics_companies_get_response { get; set; }

        /// <summary>
        /// 业务参数Json
        /// </summary>
        public String Body { get; set; }
    }

    /// <summary>
    /// 获取物流公司列表响应 子集
    /// </summary>
    public class Logistics_companies_get_response
    {
        /// <summary>
        /// 唯一id
        /// </summary>
        [JsonProperty(PropertyName = "request_id")]
        public String request_id { get; set; }
        /// <summary>
        /// 物流公司列表
        /// </summary>
        [JsonProperty(PropertyName = "logistics_companies")]
        public List<Logistics_companies> Logistics_company { get; set; }
    }

    /// <summary>
    /// 物流公司列表
    /// </summary>
    public class Logistics_companies
    {
        /// <summary>
        /// 物流公司ID
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public long Id { get; set; }

        /// <summary>
        /// 物流公司编码
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public String Code { get; set; }

        /// <summary>
        /// 物流公司名称
        /// </summary>
        [JsonProperty(PropertyName = "logistics_company")]
        public String Logistics_company { get; set; }
        /// <summary>
        /// 是否可用【1：可用】
        /// </summary>
        [JsonProperty(PropertyName = "available")]
        public int Available { get; set; }


    }
}
