/*
 * Maps the goods-relation reply, reading query_goods_relation_response as a list whose items pair
 * a platform goods id with an outside platform name and an outside goods id.
 */
using OBLALIA.Response;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace OBLALIA.Response

{
    public class pddGoodsGetRelationResponse : PDDResponse
    {
        [JsonProperty("query_goods_relation_response")]
        public IList<query_goods_relation_response> Response { get; set; }

        /// <summary>
        /// Body has no JsonProperty attribute, so Json.NET binds it only from a member named Body,
        /// matched case-insensitively.
        /// </summary>
        public string Body { get; set; }
    }

    public class query_goods_relation_response
    {
        [JsonProperty("pdd_goods_id")]
        public string pdd_goods_id { get; set; }
        [JsonProperty("out_goods_platform")]
        public string out_goods_platform { get; set; }
        [JsonProperty("out_goods_id")]
        public string out_goods_id { get; set; }
    }
}
