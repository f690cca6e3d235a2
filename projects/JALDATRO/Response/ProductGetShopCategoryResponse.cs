/*
 * Maps a shop category reply into a flat array of categories. Each entry carries its level and
 * parent_id, so a caller can rebuild the hierarchy by linking each entry to the one whose id
 * equals its parent_id.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response
{
    public class ProductGetShopCategoryResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public ShopCategoryProp[] data { get; set; }
    }

    /// <summary>
    /// is_leaf and enable are bool here, while the product spec classes use numeric is_leaf codes.
    /// </summary>
    public class ShopCategoryProp
    {
        /// <summary>
        /// 类目id
        /// </summary> 
        [JsonProperty("id")]
        public int id { get; set; }
        /// <summary>
        ///类目名称
        /// </summary> 
        [JsonProperty("name")]
        public string name { get; set; }
        /// <summary>
        /// 类目级别,1,2,3
        /// </summary>
        [JsonProperty("level")]
        public int level { get; set; }
        /// <summary>
        /// 父类目id
        /// </summary>
        [JsonProperty("parent_id")]
        public int parent_id { get; set; }
        /// <summary>
        /// 是否为叶子节点类目
        /// </summary>
        [JsonProperty("is_leaf")]
        public bool is_leaf { get; set; }
        /// <summary>
        /// 是否可用
        /// </summary> 
        [JsonProperty("enable")]
        public bool enable { get; set; }
    }
}
