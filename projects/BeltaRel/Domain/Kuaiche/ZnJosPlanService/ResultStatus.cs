using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace BeltaRel.Domain.Kuaiche.ZnJosPlanService
{
    /// <summary>
    /// ResultStatus Data Structure.
    /// </summary>
    [Serializable]
    public class ResultStatus : JdObject
    {
        
        /// <summary>
        /// 格式错误码
        /// </summary>
        [JsonProperty("result_code")]
        public Nullable<int> ResultCode { get; set; }
        
        /// <summary>
        /// 描述
        /// </summary>
        [JsonProperty("result_message")]
        public string ResultMessage { get; set; }
        
    }
}
