/*
 * Maps a logistics company list reply, reading the data array into LogList items.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    public class OrderLogisticsCompanyListResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public IList<LogList> Data { get; set; }
    }
}
