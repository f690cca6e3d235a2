using System;
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    /// <summary>
    /// 打印平台用户授权结果
    /// </summary>
    public class PddDdyPdpUserAddResponse : PDDResponse
    {
        /// <summary>
        /// 授权结果
        /// </summary>
        [JsonProperty(PropertyName = "ddy_pdp_user_add_response")]
        public DdyPdpUserAddResponse Response { get; set; }
    }
    /// <summary>
    /// 打印平台用户授权子集  
    /// </summary>
    public class DdyPdpUserAddResponse
    {
        /// <summary>
        /// 授权结果
        /// </summary>
        [JsonProperty(PropertyName = "is_success")]
        public Boolean IsSuccess { get; set; }
    }
}
