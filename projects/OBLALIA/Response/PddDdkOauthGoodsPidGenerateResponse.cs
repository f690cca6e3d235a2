/*
 * Maps the JSON of a goods pid generate response. The root's p_id_generate_response holds a
 * p_id_list, and each list element carries a pid and its name. Newtonsoft fills the properties by
 * their JsonProperty names, so renaming a C# property leaves the JSON mapping unchanged.
 */
using System;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    /// <summary>
    /// 
    /// </summary>
    public class PddDdkOauthGoodsPidGenerateResponse : PDDResponse
    {

        /// <summary>
        /// 
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("p_id_generate_response")]
        public PidGenerateResponse PidGenerateResponse { get; set; }
    }

    /// <summary>
    /// Middle level between the response root and the list; PidList stays null when p_id_list is
    /// absent.
    /// </summary>
    public class PidGenerateResponse
    {

        [Newtonsoft.Json.JsonPropertyAttribute("p_id_list")]
        public IList<DdjbPid> PidList { get; set; }
    }

    /// <summary>
    /// 推广位
    /// </summary>
    public class DdjbPid
    {
        /// <summary>
        /// 生成的推广位名称,
        ///生成的推广位名称，当String有数值时返回数据中有此参数，否则不返回此参数
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("p_id_name")]
        public String PIdName { get; set; }

        /// <summary>
        /// 返回的pid值
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("p_id")]
        public String Pid { get; set; }
    }
}
