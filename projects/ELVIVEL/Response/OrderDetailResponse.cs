/*
 * Maps the single order detail reply, whose data object is deserialized into an orderInfo record.
 */
using ELVIVEL.Common;
using ELVIVEL.Common.Entity;
using Newtonsoft.Json;

namespace ELVIVEL.Response
{
    public class OrderDetailResponse : GALLATORResponse
    {
        private orderInfo data_;

        /// <summary>
        /// 结果信息
        /// </summary>
        [JsonProperty("data")]
        public orderInfo Data { get => data_; set => data_ = value; }
    }
}
