/*
 * Maps the JSON reply of an authorized-category query into a list of category ids, names and leaf
 * flags, with a Body string beside it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response

{
    public class PddGoodsAuthorizationCatsResponse : PDDResponse
    {
        [JsonProperty("goods_auth_cats_get_response")]
        public GoodsAuthCatsGetResponse Response { get; set; }

        /// <summary>
        /// Has no JsonProperty, so Newtonsoft fills it only when the JSON has a member named Body.
        /// </summary>
        public string Body { get; set; }
    }

    public class GoodsAuthCatsGetResponse
    {
        [JsonProperty("goods_cats_list")]
        public IList<GoodsCatsListByAuth> List { get; set; }
    }

    public class GoodsCatsListByAuth
    {
        /// <summary>
        /// A 64-bit id, so values beyond the int range still fit.
        /// </summary>
        [JsonProperty("cat_id")]
        public long CatId { get; set; }

        [JsonProperty("cat_name")]
        public string CatName { get; set; }

        /// <summary>
        /// True or false as returned by the service for each category.
        /// </summary>
        [JsonProperty("leaf")]
        public bool Leaf { get; set; }
    }
}
