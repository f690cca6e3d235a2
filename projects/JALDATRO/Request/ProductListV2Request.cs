/*
 * Describes the product listV2 call, which lists products filtered by paging values, status
 * filters, product type and two time ranges. Every property is copied into the parameter map.
 */
using JALDATRO.Common;
using JALDATRO.Response;
using System.Collections.Generic;

namespace JALDATRO.Request
{
    /// <summary>
    /// v2列表
    /// </summary>
    public class ProductListV2Request : IDYXDRequest<ProductListV2Response>
    {

        /// <summary>
        /// page, size, status and check_status are strings and reach the server exactly as the
        /// caller wrote them.
        /// </summary>
        public string page { get; set; }

        public string size { get; set; }

        public string status { get; set; }

        public string check_status { get; set; }

        /// <summary>
        /// product_type and the four time bounds are value types, so each is sent as 0 when left
        /// unset.
        /// </summary>
        public int product_type { get; set; }

        /// <summary>
        /// start_time/end_time and update_start_time/update_end_time form two separate ranges.
        /// Neither range is checked for order before sending.
        /// </summary>
        public long start_time { get; set; }

        public long end_time { get; set; }

        public long update_start_time { get; set; }

        public long update_end_time { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/product/listV2";
        }

        public string GetMethod()
        {
            return "product.listV2";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            dic.Add("page", page);
            dic.Add("size", size);
            dic.Add("status", status);
            dic.Add("check_status", check_status);
            dic.Add("product_type", product_type);
            dic.Add("start_time", start_time);
            dic.Add("end_time", end_time);
            dic.Add("update_start_time", update_start_time);
            dic.Add("update_end_time", update_end_time);


            return dic;

        }

        #endregion
    }
}
