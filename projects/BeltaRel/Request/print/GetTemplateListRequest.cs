/*
 * Builds the request for the "/PullDataService/getTemplateList" API, whose reply is read as a
 * GetTemplateListResponse. The base class sends the call; this class gives the API path and turns
 * the query DTO into JSON, both as one named parameter and as the whole parameter JSON. DTO
 * properties left null are left out of that JSON.
 */
using BeltaRel.response.print;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BeltaRel.request.print
{
    public class GetTemplateListRequest : BeltaRel.Request.JdRequestBase<GetTemplateListResponse>
    {
        public GetTemplateListReqDTO getTemplateListReqDTO { get; set; }

        public override string ApiName { get { return "/PullDataService/getTemplateList"; } }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            // The whole DTO goes as one JSON string under a single key, not as separate fields.
            paramters.Add("getTemplateListReqDTO", JsonConvert.SerializeObject(this.getTemplateListReqDTO));
        }

        public override string GetParamJson()
        {
            // Gives the same JSON as the parameter added above, so both stay in step when DTO
            // fields change.
            return JsonConvert.SerializeObject(this.getTemplateListReqDTO);
        }

    }

    /// <summary>
    /// Null fields are left out of the JSON, so only the filters you set are sent.
    /// </summary>
    public class GetTemplateListReqDTO
    {
        /// <summary>
        /// 可空，商家物流CODE
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string cpCode { get; set; }

        /// <summary>
        /// 可空，请求单据该参数非空时，返回资源类型为差异化热敏打印组合模板组合模板
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string isvResourceType { get; set; }

        /// <summary>
        /// 必填，客服账号
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string pin { get; set; }

        /// <summary>
        /// 可空，模板ID
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string templateId { get; set; }

        /// <summary>
        /// 可空，模板类型 1:A4模板   2:三联：21.23cm等宽（随机取） 7.08cm等宽（随机取）3:二联：21.23cm等宽（随机取）,8.08cm等宽（随机取）
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string templateType { get; set; }

        /// <summary>
        /// 可空，物流交接类型：1 上门揽件 3 自己联系物流（自送或自提） 不为空只获取推荐模板、推荐模板+厂商自定义模板、厂商自定义模板，为空返回面单处理定制后的模板
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string wayTempleteType { get; set; }
    }


}
