/*
 * Maps a multi-package shipment payload: pack_list holds packs, each with a pack id, logistics
 * code and its shipped orders, where each order lists item ids and a count.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    public class MultiPackdata
    {
        [JsonProperty("pack_list")]
        public List<pack_item> pack_list { get; set; }
    }

    public class pack_item
    {
        [JsonProperty("pack_id")]
        public string pack_id { get; set; }

        [JsonProperty("logistics_code")]
        public string logistics_code { get; set; }

        [JsonProperty("shipped_order_info")]
        public List<shipped_order_MultiPack_item> shipped_order_info { get; set; }
    }
    public class shipped_order_MultiPack_item
    {

        [JsonProperty("shipped_order_id")]
        public string shipped_order_id { get; set; }
        [JsonProperty("shipped_item_ids")]
        public List<string> shipped_item_ids { get; set; }

        /// <summary>
        /// Typed int, so Newtonsoft converts a quoted number but fails on non-numeric text.
        /// </summary>
        [JsonProperty("shipped_num")]
        public int shipped_num { get; set; }
    }
}
