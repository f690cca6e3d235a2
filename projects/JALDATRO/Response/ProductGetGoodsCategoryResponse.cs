/*
 * Maps a goods category reply: data is an array of id and name pairs, with ids typed int, so a
 * quoted numeric id is converted but non-numeric text fails.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response
{
    public class ProductGetGoodsCategoryResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public CategoryProp[] data { get; set; }
    }

    public class CategoryProp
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
    }
}
