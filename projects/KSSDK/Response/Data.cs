/*
 * Holds one page of seller orders in the same shape as CpsData, but the order list is read from a
 * JSON key matching the property name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class Data
    {
        public string totalPage { get; set; }
        public string totalSize { get; set; }
        public string currentPage { get; set; }
        public string pageSize { get; set; }
        public string beginTime { get; set; }
        public string endTime { get; set; }
        public string pcursor { get; set; }
        public List<KSSDK.Response.orderInfoList> orderInfoList { get; set; }
    }

}
