/*
 * Builds a paged GET call that lists seller orders within a time window, filtered by cpsType.
 * sort, queryType and pcursor default to 1, 1 and empty, and the other ints start at 0, so
 * currentPage is 0 unless it is set. GetParameters sends the DateTime bounds as KSUtil timestamp
 * strings, and GetParametersForObj parses those strings back to long so both maps agree.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Response;
using KSSDK.Common;


namespace KSSDK.Request
{
    public class OpenSellerOrderPcursorListRequest : IKSRequest<OpenSellerOrderPcursorListResponse>
    {
        /// <summary>
        /// 查询时间区间起始时间
        /// </summary>
        public DateTime beginTime;
        /// <summary>
        /// 查询时间区间结束时间
        /// </summary>
        public DateTime endTime;
        /// <summary>
        /// 查询类型。0：订单列表页面；1：交易对账页面。
        /// </summary>
        public int type;
        /// <summary>
        /// 每页行数
        /// </summary>
        public int pageSize;
        /// <summary>
        /// 当前页码，大于等于1
        /// </summary>
        public int currentPage;
        /// <summary>
        /// 订单类型，0-全部，1-自营订单，2-CPS订单
        /// </summary>
        public int cpsType;
        /// <summary>
        /// 排序方式. 1：订单类型降序；2：订单类型升序
        /// </summary>
        public int sort = 1;
        /// <summary>
        /// 查询订单类型. queryType，1-全部 2-已结算 3-未结算（预估收入）
        /// </summary>
        public int queryType = 1;
        /// <summary>
        /// 翻页使用的游标。首次请求无需填写。
        /// </summary>
        public string pcursor = "";

        public string GetApiName()
        {
            return "/open/seller/order/pcursor/list";
        }

        public string GetMethod()
        {
            return "open.seller.order.pcursor.list";
        }

        public string GetOrPost()
        {
            return "GET";
        }

        public IDictionary<string, string> GetParameters()
        {
            var parameters = new KSDictionary();
            // Keys are added in alphabetical order, and the int fields pass to KSDictionary's Add
            // as ints.
            parameters.Add("beginTime", KSUtil.GetTimeStamp(this.beginTime));
            parameters.Add("cpsType", this.cpsType);
            parameters.Add("currentPage", this.currentPage);
            parameters.Add("endTime", KSUtil.GetTimeStamp(this.endTime));
            parameters.Add("pageSize", this.pageSize);
            // An empty pcursor is sent as it is, and the response Data type has a pcursor field
            // with the same name.
            parameters.Add("pcursor", this.pcursor);
            parameters.Add("queryType", this.queryType);
            parameters.Add("sort", this.sort);
            parameters.Add("type", this.type);
            return parameters;
        }

        public IDictionary<string, object> GetParametersForObj()
        {
            var parameters = new Dictionary<string, object>();
            parameters.Add("type", this.type);
            parameters.Add("currentPage", this.currentPage);
            parameters.Add("pageSize", this.pageSize);
            parameters.Add("sort", this.sort);
            parameters.Add("queryType", this.queryType);
            // GetTimeStamp yields a string, and long.Parse converts it so the object map holds
            // numbers; for example, "500" becomes 500L, and a non-numeric string throws.
            parameters.Add("beginTime", long.Parse(KSUtil.GetTimeStamp(this.beginTime)));
            parameters.Add("endTime", long.Parse(KSUtil.GetTimeStamp(this.endTime)));
            parameters.Add("cpsType", this.cpsType);
            // No distributor id is sent here, so the two timestamps are the only values in this
            // map that go through a parse.
            parameters.Add("pcursor", this.pcursor);
            return parameters;
        }
    }
}
