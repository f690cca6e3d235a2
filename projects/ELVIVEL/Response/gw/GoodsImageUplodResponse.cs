/*
 * Maps the goods image upload reply, whose data carries the uploaded image's address.
 */
using ELVIVEL.Common;
using Newtonsoft.Json;

namespace ELVIVEL.Response.gw
{
    public class GoodsImageUplodResponse : GALLATORResponse
    {

        private GoodsImageUplodData data_;
        /// <summary>
        /// 信息
        /// </summary>
        [JsonProperty("data")]
        public GoodsImageUplodData Data { get => data_; set => data_ = value; }
    }

    public class GoodsImageUplodData
    {
        /// <summary>
        /// Read from the JSON key url, not imageUrl; the attribute on ImageUrl sets that name.
        /// </summary>
        private string imageUrl_;
        /// <summary>
        /// 图片地址
        /// </summary>
        [JsonProperty("url")]
        public string ImageUrl { get => imageUrl_; set => imageUrl_ = value; }
    }

}
