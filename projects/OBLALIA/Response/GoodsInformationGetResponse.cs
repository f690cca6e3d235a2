/*
 * Newtonsoft.Json mapping in which "goods_info_get_response" wraps one "goods_info" object read as
 * GoodItem, alongside a Body string.
 */
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    /// <summary>
    /// GoodsInformationGetResponse
    /// </summary>
    public class GoodsInformationGetResponse : PDDResponse
    {
      
            [JsonProperty("goods_info_get_response")]
        public GoodsInfoGetResponse GoodsInfoGetResponse { get; set; }
        public string Body { get; set; }

    }
    public class GoodsInfoGetResponse
    {
        [JsonProperty("goods_info")]
        public GoodItem GoodsInfo { get; set; }

    }
}
