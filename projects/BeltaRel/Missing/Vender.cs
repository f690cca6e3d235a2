// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BeltaRel.Request;
using BeltaRel.response.vender;

namespace BeltaRel.request.vender
{
    /// <summary>
    /// jingdong.vender.shipaddress.query 接口的请求
    /// </summary>
    public class VenderShipaddressQueryRequest : JdRequestBase<VenderShipaddressQueryResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.vender.shipaddress.query"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }
}

namespace BeltaRel.response.vender
{
    /// <summary>
    /// VenderShipaddressQueryResponse 接口的响应
    /// </summary>
    public class VenderShipaddressQueryResponse : JdResponse
    {
        [JsonProperty("result")]
        public BeltaRel.domain.vender.ReturnAddressResult Result { get; set; }
    }
}
