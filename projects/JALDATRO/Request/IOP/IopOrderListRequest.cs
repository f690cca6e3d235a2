/*
 * Describes the iop orderList call, which pages through distribution orders updated within a time
 * window and filtered by distribution status. Every property is a value type and is sent on each
 * call.
 */
using JALDATRO.Common;
using JALDATRO.Response.IOP;
using System.Collections.Generic;

namespace JALDATRO.Request.IOP
{
    public class IopOrderListRequest : IDYXDRequest<IopOrderListResponse>
    {
        /// <summary>
        /// 订单更新开始时间戳，单位秒
        /// </summary>
        public long start_update_time { get; set; }
        /// <summary>
        /// 订单更新结束时间戳，单位秒
        /// </summary>
        public long end_update_time { get; set; }
        /// <summary>
        /// 页码
        /// </summary>
        public int page { get; set; }
        /// <summary>
        /// 每页条目数
        /// </summary>
        public int size { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public int distr_status { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/iop/orderList";
        }

        public string GetMethod()
        {
            return "iop.orderList";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            // Nothing checks the window here. A start later than the end, or both bounds left at
            // 0, goes to the server exactly as set.
            dic.Add("start_update_time", start_update_time);
            dic.Add("end_update_time", end_update_time);
            dic.Add("page", page);
            dic.Add("size", size);
            // distr_status is always sent. Leaving it unset therefore filters on status 0 instead
            // of leaving the filter out.
            dic.Add("distr_status", distr_status);

            return dic;

        }

        #endregion
    }
}
