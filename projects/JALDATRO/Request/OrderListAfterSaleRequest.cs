/*
 * Lists after-sale orders page by page, filtered by type and a time window and sorted by OrderBy
 * and IsDesc. GetParameters maps each PascalCase property to its snake_case key.
 */
using System;
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;

namespace JALDATRO.Request
{
    /// <summary>
    /// 得到售后单列表
    /// </summary>
    public class OrderListAfterSaleRequest : IDYXDRequest<OrderListAfterSaleResponse>
    {

        public string Type { get; set; }

        public string StartTime { get; set; }

        public string EndTime { get; set; }

        public string OrderBy { get; set; }

        public string IsDesc { get; set; }

        public string Page { get; set; }

        public string Size { get; set; }

        public string GetApiName()
        {
            return "/afterSale/orderList";
        }

        public string GetMethod()
        {
            return "afterSale.orderList";
        }

        public IDictionary<string, string> GetParameters()
        {
            // All seven keys are added on every call, whether or not the property was set. Every
            // value is a string, so the caller formats times, page numbers and the descending flag
            // before calling.
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("type", Type);
            parameters.Add("start_time", StartTime);
            parameters.Add("end_time", EndTime);
            parameters.Add("is_desc", IsDesc);
            parameters.Add("order_by", OrderBy);
            parameters.Add("page", Page);
            parameters.Add("size", Size);
            return parameters;
        }


    }
}
