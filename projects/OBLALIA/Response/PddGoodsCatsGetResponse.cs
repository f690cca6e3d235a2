/*
 * Maps the goods category reply: goods_cats_get_response holds goods_cats_list, each entry with
 * id, name, level and parent id.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    public class PddGoodsCatsGetResponse : PDDResponse
    {
        /// <summary>
        /// 响应体
        /// </summary>
        [JsonProperty("goods_cats_get_response")]
        public GoodsCatsGetResponse Response { get; set; }

        /// <summary>
        /// Has no JsonProperty, so Json.NET binds it by name, ignoring case, and leaves it null
        /// otherwise.
        /// </summary>
        public string Body { get; set; }
    }

    public class GoodsCatsGetResponse
    {
        /// <summary>
        /// 响应列表
        /// </summary>    
        [JsonProperty("goods_cats_list")]
        public IList<GoodsCatsList> List { get; set; }
    }

    public class GoodsCatsList
    {
        [JsonProperty("cat_id")]
        public long CatId { get; set; }

        [JsonProperty("cat_name")]
        public string CatName { get; set; }

        [JsonProperty("level")]
        public int Level { get; set; }

        [JsonProperty("parent_cat_id")]
        public long ParentCatId { get; set; }

    }
}
