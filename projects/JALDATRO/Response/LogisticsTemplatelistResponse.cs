/*
 * Maps a label template list. data.template_data groups templates by logistics_code, and each
 * group lists its template_infos, with every field held as a string.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    public class LogisticsTemplatelistResponse : MELLEDORResponse
    {
        /// <summary>
        /// Unlike the nested types, this has no JsonProperty, so the "data" key is matched by the
        /// property name.
        /// </summary>
        public TemplatelistData data { get; set; }
    }

    public class TemplatelistData
    {
        /// <summary>
        /// 根据快递公司list查询出的物流面单
        /// </summary>
        [JsonProperty("template_data")]
        public List<Template_data> template_data { get; set; }
    }
    /// <summary>
    /// One group per logistics company code; its template_infos holds that company's templates.
    /// </summary>
    public class Template_data
    {
        [JsonProperty("template_infos")]
        public List<Template_infos> template_infos { get; set; }

        [JsonProperty("logistics_code")]
        public string logistics_code { get; set; }
    }

    /// <summary>
    /// version is held as a string, so an ordinal text comparison puts "10" before "9"; plain
    /// string order does not find the newest template.
    /// </summary>
    public class Template_infos {
        /// <summary>
        /// 电子面单模版编号
        /// </summary>
        [JsonProperty("template_id")]
        public string template_id { get; set; }
        /// <summary>
        /// 模板编码
        /// </summary>
        [JsonProperty("template_code")]
        public string template_code { get; set; }

        /// <summary>
        /// 模板名称
        /// </summary>
        [JsonProperty("template_name")]
        public string template_name { get; set; }

        /// <summary>
        /// 电子面单模版url
        /// </summary>
        [JsonProperty("template_url")]
        public string template_url { get; set; }

        /// <summary>
        /// 电子面单模版设计版本(同一模版编号下，此字段值越高） 表示模版版本越新，打印出来的面单效果将与最新版本面单效果相符）
        /// </summary>
        [JsonProperty("version")]
        public string version { get; set; }

        /// <summary>
        /// （该模版面单类型 ）
        /// </summary>
        [JsonProperty("template_type")]
        public string template_type { get; set; }

        /// <summary>
        /// 模板预览URL
        /// </summary>
        [JsonProperty("perview_url")]
        public string perview_url { get; set; }
    }
}
