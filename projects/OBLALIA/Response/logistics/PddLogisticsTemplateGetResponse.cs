/*
 * Maps the logistics template reply: goods_logistics_template_get_response holds total_count and
 * logistics_template_list, each entry giving an id, name and cost type.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response.logistics
{
    public class pddLogisticsTemplateGetResponse : PDDResponse
    {

        [JsonProperty("goods_logistics_template_get_response")]
        public CastTemplateGet UploadResult { get; set; }
    }

    public class CastTemplateGet
    {
        /// <summary>
        /// total_count is a string, so a numeric value arrives as text, e.g. 12 as "12".
        /// </summary>
        [JsonProperty("total_count")]
        public string total { get; set; }

        [JsonProperty("logistics_template_list")]
        public IList<CostTemplate>  costTemplateList { get; set; }

    }

    public class CostTemplate
    {
        /// <summary>
        /// 物流模板ID
        /// </summary>
        [JsonProperty("template_id")]
        public string costTemplateId { get; set; }
        /// <summary>
        /// 物流模板名称
        /// </summary>
        [JsonProperty("template_name")]
        public string costTemplateName { get; set; }

        /// <summary>
        /// 计费方式，1：按重量计费；2：按件计费；4：阶梯计费用
        /// </summary>
        [JsonProperty("cost_type")]
        public string costType { get; set; }
    }
 
}
