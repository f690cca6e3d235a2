// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BeltaRel.Request;
using BeltaRel.Response.Market;

namespace BeltaRel.Request.Market
{
    /// <summary>
    /// 查询用户订购服务的到期时间
    /// </summary>
    public class VasSubscribeGetRequest : JdRequestBase<VasSubscribeGetResponse>
    {
        public string UserName { get; set; }

        public string ItemCode { get; set; }

        public override string ApiName
        {
            get { return "jingdong.vas.subscribe.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("user_name", this.UserName);
            paramters.Add("item_code", this.ItemCode);
        }
    }
}

namespace BeltaRel.Response.Market
{
    /// <summary>
    /// VasSubscribeGetResponse 接口的响应
    /// </summary>
    public class VasSubscribeGetResponse : JdResponse
    {
        [JsonProperty("end_date")]
        public string EndDate { get; set; }
    }
}
