using Newtonsoft.Json;
using System;

namespace OBLALIA.Request
{
    /// <summary>
    /// 批量加密待处理数据类
    /// </summary>
    public class EecryptData
    {
        /// <summary>
        /// 明文
        /// </summary>
        [JsonProperty("data")]
        public string Data { get { return _data; } set { _data = value; } }

        /// <summary>
        /// 若检索熟悉设置为true，明文需使用urlsafebase64encode编码并添加ns:前缀
        /// </summary>
        [JsonProperty("search")]
        public bool Search { get; set; }

        /// <summary>
        /// 类型 ads ares row org tex tmo
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; }



        /// <summary>
        /// Starts empty rather than null, so Data reads as an empty string until set; the "search"
        /// and "type" values are sent exactly as assigned.
        /// </summary>
        private string _data = string.Empty;
       
    }


    
}
