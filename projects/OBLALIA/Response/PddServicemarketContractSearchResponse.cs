/*
 * Maps the servicemarket_contract_search_response JSON object into typed contract data: start and
 * end values, order numbers and a list of spec values.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    public class PddServicemarketContractSearchResponse : PDDResponse
    {
        [JsonProperty("servicemarket_contract_search_response")]
        public servicemarket_contract_search_response Result { get; set; }
    }

    /// <summary>
    /// The specValue property here is an object wrapping specValueList, while
    /// ServicemarketSpecValue.specValue, under the same JSON name, is a plain string.
    /// </summary>
    public class servicemarket_contract_search_response
    {
        [JsonProperty("endAt")]
        public Int64 endAt { get; set; }
        [JsonProperty("startAt")]
        public Int64 startAt { get; set; }
        [JsonProperty("orderSns")]
        public List<string> orderSns { get; set; }
        [JsonProperty("specValue")]
        public specValue specValue { get; set; }

    }
    public class specValue
    {
        [JsonProperty("specValueList")]
        public List<ServicemarketSpecValue> specValueList { get; set; }
    }

    public class ServicemarketSpecValue
    {
        [JsonProperty("id")]
        public Int64 id { get; set; }
        [JsonProperty("specName")]
        public string specName { get; set; }
        [JsonProperty("specValue")]
        public string specValue { get; set; }
        [JsonProperty("timeLengthValue")]
        public Int64 timeLengthValue { get; set; }
    }
}
