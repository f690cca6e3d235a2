/*
 * Reads the reply to adding a spec as a three-level tree: PropType holds Specs, each PropSpecs
 * holds values, and each PropSpecsValue adds a status. The top-level id is an int, while the ids
 * of the levels below it are long.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response
{
    public class ProductSpecAddResponse:MELLEDORResponse
    {
        [JsonProperty("data")]
        public PropType data { get; set; }
    }
    public class PropType
    {
        [JsonProperty("id")]
        public int id { get; set; }
        [JsonProperty("name")]
        public string name { get; set; }
        /// <summary>
        /// The key is written with a capital S, unlike the lower-case keys around it.
        /// </summary>
        [JsonProperty("Specs")]
        public PropSpecs[] Specs { get; set; }
    }

    /// <summary>
    /// Ids are long, as in the detail response of the same shape.
    /// </summary>
    public class PropSpecs
    {
        [JsonProperty("id")]
        public long id { get; set; }
        [JsonProperty("spec_id")]
        public long spec_id { get; set; }
        [JsonProperty("name")]
        public string name { get; set; }
        [JsonProperty("pid")]
        public long pid { get; set; }
        /// <summary>
        /// is_leaf is an int, not a bool, at both levels of the tree.
        /// </summary>
        [JsonProperty("is_leaf")]
        public int is_leaf { get; set; }
        [JsonProperty("values")]
        public PropSpecsValue[] values { get; set; }
    }

    public class PropSpecsValue
    {
        [JsonProperty("id")]
        public long id { get; set; }
        [JsonProperty("spec_id")]
        public long spec_id { get; set; }
        [JsonProperty("name")]
        public string name { get; set; }
        [JsonProperty("pid")]
        public long pid { get; set; }
        [JsonProperty("is_leaf")]
        public int is_leaf { get; set; }
        [JsonProperty("status")]
        public int status { get; set; }
    }
}
