/*
 * Builds the order-query call on the antispam path. The caller fills a QueryParam describing who
 * did what to which orders, and GetParameters sends it as JSON under "params", adding event_time
 * only when it is set. The nested identifyInfo and OperationType types shape that JSON.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

using System;
using System.Collections.Generic;

namespace JALDATRO.Request
{
    public class AntispamOrderQueryRequest: IDYXDRequest<Response.AntispamOrderQueryResponse>
    {
        public QueryParam queryparam { get; set; }

        public long event_time { get; set; }

        #region IDYXDRequest 成员

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
             // Serializing twice yields a JSON string literal that holds the JSON text, so
             // {"ip":"1"} is sent as "{\"ip\":\"1\"}", quotes included.
             parameters.Add("params", JsonConvert.SerializeObject(JsonConvert.SerializeObject(queryparam)));
            // Zero, which is the value when unset, and negative values leave event_time out
            // entirely.
            if (event_time > 0)
            {
                // The number is passed boxed as an object rather than being turned into a string
                // here.
                parameters.Add("event_time", (object)event_time);
            }
            return parameters;
        }

        public string GetApiName()
        {
            return "/antispam/orderQuery";
        }

        public string GetMethod()
        {
            return GetApiName().Replace("/", ".").Remove(0, 1);
        }
        #endregion

        public class QueryParam{
            public  string account_id { get; set; }
            public  string app_key { get; set; }
            public  string device_id { get; set; }
            public  string device_type { get; set; }
            public  string ip { get; set; }
            public  string mac { get; set; }
            public  string operate_time { get; set; }
            /// <summary>
            /// With no converter attribute, Json.NET writes the enum as its number, so print_order
            /// is written as 4.
            /// </summary>
            public  OperationType operation { get; set; }
            public  List<long> order_ids { get; set; }
            public  string referer { get; set; }
            public  List<identifyInfo> identifyInfoList { get; set; }
            public  List<int> sensitive_data_list { get; set; }
            public  List<long> shop_ids { get; set; }
            public  string url { get; set; }
            public  string user_agent { get; set; }
        }
        public class identifyInfo{
            public string name { get; set; }
            public bool encrypted { get; set; }
        }
        /// <summary>
        /// The aliases share values with the lower-case names (PRINT and PRINTORDER are both 4), so
        /// they serialize identically. DELETE is 16, which is distinct from delete_order at 8.
        /// </summary>
        public enum OperationType
        {
            view_order = 0,
            view_order_list = 1,
            download_order = 2,
            download_order_list = 3,
            print_order = 4,
            print_order_list = 5,
            export_order = 6,
            export_order_list = 7,
            delete_order = 8,
            batch_download = 9,
            query_private = 10,
            query_shop_info = 11,
            query_item_info = 12,
            query_aftersale_info = 13,
            query_receipt_info = 14,
            light_print_waybill = 15,
            DELETE = 16,
            PRINT = print_order,
            PRINTORDER = print_order,
            PRINT_BATCH = print_order_list,
            EXPORT = export_order_list,
            DELETEORDER = delete_order,
            DELETULE_SINGLE = delete_order,
            DECRYPT = query_private
        }
    }
}
