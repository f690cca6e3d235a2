/*
 * Response whose JSON data array is read into a list of GoodsInventory records.
 */
using System.Collections.Generic;
using CaldeRel.Domain;
using Newtonsoft.Json;

namespace CaldeRel.Response
{
    public class GoodsInventoryResponse : MResponse
    {
        [JsonPropertyAttribute("data")]
        public IList<Domain.GoodsInventory> GoodsInventoryList { get; set; }
    }
}
