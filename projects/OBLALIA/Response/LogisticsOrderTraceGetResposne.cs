/*
 * Maps the pdd.logistics.ordertrace.get reply with Newtonsoft.Json: the object under
 * "logistics_ordertrace_get_resposne" holds trace_list, and each Trace holds one tracking step.
 * All of Trace's fields are strings, so times stay as text and are not parsed.
 */
using System;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    using Newtonsoft.Json;

    /// <summary>
    ///     pdd.logistics.ordertrace.get response.
    /// </summary>
    public class LogisticsOrderTraceGetResposne : PDDResponse
    {
        /// <summary>
        ///     logistics_ordertrace_get_resposne
        /// </summary>
        [JsonProperty("logistics_ordertrace_get_resposne")]
        public OrderTraceGetResposne OrderTraceGetResposne { get; set; }

      
    }

    /// <summary>
    /// TraceList stays null when trace_list is absent from the JSON.
    /// </summary>
    public class OrderTraceGetResposne
    {
        [JsonProperty("trace_list")]
        public IList<Trace> TraceList { get; set; }
    }

    /// <summary>
    /// The time property is bound to a capitalized "Time" key, unlike the snake_case keys beside
    /// it.
    /// </summary>
    public class Trace
    {
        /// <summary>
        /// 轨迹节点时间
        /// </summary>
        [JsonProperty("status_time")]
        public string StatusTime { get; set; }
        /// <summary>
        /// 轨迹描述
        /// </summary>
        [JsonProperty("status_desc")]
        public string StatusDesc { get; set; }
        /// <summary>
        /// 轨迹节点码
        /// </summary>
        [JsonProperty("action")]
        public string Action { get; set; }
        /// <summary>
        /// 网点名称
        /// </summary>
        [JsonProperty("node_description")]
        public string NodeDescription { get; set; }
        /// <summary>
        /// 包裹正向物流最新轨迹时间
        /// </summary>
        [JsonProperty("Time")]
        public string time { get; set;}

        [JsonProperty("desc")]
        public string Desc { get; set; }
    }
}
