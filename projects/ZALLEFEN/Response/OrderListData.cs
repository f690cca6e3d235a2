using System.Collections.Generic;
using Newtonsoft.Json;
using ZALLEFEN.Response;

namespace ZALLEFEN.Response
{
    /// <summary>
    /// Order list information
    /// </summary>
    public class OrderListData
    {
        /// <summary>
        /// Order list
        /// </summary>
        [JsonProperty("ItemsList")]
        public List<Order> OrderList {get; set;}

        /// <summary>
        /// Total number
        /// </summary>
        [JsonProperty("TotalNum")]
        public string TotalNum {get; set;}

        /// <summary>
        /// Total page count
        /// </summary>
        [JsonProperty("TotalPageCount")]
        public string TotalPageCount {get; set;}

        /// <summary>
        /// Current page
        /// </summary>
        [JsonProperty("CurrentPage")]
        public string CurrentPage {get; set;}
    }
}
