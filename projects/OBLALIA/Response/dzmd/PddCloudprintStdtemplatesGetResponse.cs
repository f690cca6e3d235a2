/*
 * Maps the nested JSON reply for cloud print standard templates. The top-level object holds a
 * result, the result holds a list of datas, and each data holds one wp_code with its list of
 * standard templates. Each JsonProperty attribute fixes the JSON key, so renaming a C# member does
 * not change what is read.
 */
using OBLALIA.Response;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace OBLALIA.Response.dzmd
{
    public class PddCloudprintStdtemplatesGetResponse : PDDResponse
    {


        /// <summary>
        /// The property shares its type's name, and C# resolves the name to the property or to the
        /// type by context.
        /// </summary>
        [JsonProperty("pdd_cloudprint_stdtemplates_get_response")]
        public pdd_cloudprint_stdtemplates_get_response pdd_cloudprint_stdtemplates_get_response { get; set; }
    }

    public class pdd_cloudprint_stdtemplates_get_response
    {
        [JsonProperty("result")]
        public pdd_cloudprint_stdtemplates_get_response_Result Result { get; set; }
    }

    public class pdd_cloudprint_stdtemplates_get_response_Result
    {

     [JsonProperty("datas")]
     public IList<pdd_cloudprint_stdtemplates_get_response_Data> Datas { get; set; }
    }

 

    public class pdd_cloudprint_stdtemplates_get_response_Data
    {
        /// <summary>
        /// 快递公司编码
        /// </summary>
        [JsonProperty("wp_code")]
        public string wp_code { get; set; }

        /// <summary>
        /// A null list means the key was absent from the JSON, and an empty list means the key was
        /// present with no templates.
        /// </summary>
        [JsonProperty("standard_templates")]
        public IList<standard_template> standard_templates { get; set; }

    }


    /// <summary>
    /// 模板模板
    /// </summary>
    public class standard_template
    {
        /// <summary>
        /// 模板大小
        /// </summary>
        [JsonProperty("standard_template_name")]
        public string standard_template_name { get; set; }

        /// <summary>
        /// 模板连接
        /// </summary>
        [JsonProperty("standard_template_url")]
        public string standard_template_url { get; set; }

        /// <summary>
        /// 模板类型
        /// </summary>
        [JsonProperty("standard_waybill_type")]
        public string standard_waybill_type { get; set; }

    }
}
