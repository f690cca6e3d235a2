using System.Collections.Generic;
using Newtonsoft.Json;
namespace OBLALIA.Response
{
    /// <summary>
    /// 商品获取
    /// </summary>
    public class GetGoodsResponse : PDDResponse
    {
        /// <summary>
        /// 返回内容
        /// </summary>
        [JsonProperty("goods_list_get_response")]
        public GoodsListGetResponse Response{ get; set; }
        /// <summary>
        /// 返回Json
        /// </summary>
        public string Body { get; set; }
    }

    /// <summary>
    /// 商品返回列表
    /// </summary>
    public class GoodsListGetResponse
    {
        /// <summary>
        /// 商品总数量
        /// </summary>
        [JsonProperty("total_count")]
        public int TotalCount { get; set; }

        /// <summary>
        /// 商品列表
        /// </summary>
        [JsonProperty("goods_list")]
        public IList<GoodItem> Goods { get; set; }
    }
}
