/*
 * Holds one page of CPS order results. The JSON key cpsOrderList is read into orderInfoList, and
 * every paging value arrives as a string.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class CpsData
    {
        public string totalPage { get; set; }
        public string totalSize { get; set; }
        public string currentPage { get; set; }
        public string pageSize { get; set; }
        public string beginTime { get; set; }
        public string endTime { get; set; }
        public string pcursor { get; set; }
        [JsonProperty("cpsOrderList")]
        public List<orderInfoList> orderInfoList { get; set; }
    }

}
