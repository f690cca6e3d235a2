/*
 * Holds one page of service-market orders with the page size, page number, total count and the
 * orders themselves.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class serviceMarketOrderListData
    {
        public int pageSize { get; set; }
        public int pageNum { get; set; }
        public int totalCount { get; set; }
        public List<serviceMarketOrderInfo> orderList { get; set; }
    }

}
