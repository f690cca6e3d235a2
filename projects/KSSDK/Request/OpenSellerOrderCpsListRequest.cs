/*
 * Builds a paged GET call for CPS orders within a time window. The caller sets both DateTime
 * bounds, the distributor id, type, page size and page number, while sort, queryType and pcursor
 * start at 1, 1 and empty. GetParameters turns the bounds into KSUtil timestamp strings, and
 * GetParametersForObj parses those strings and distributorId to long, so both maps describe the
 * same query.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Response;
using KSSDK.Common;


namespace KSSDK.Request
{
    public class OpenSellerOrderCpsListRequest : IKSRequest<OpenSellerOrderCpsListResponse>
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
        /// distributor.id
        /// </summary>
        public string distributorId;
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
            return "/open/seller/order/cps/list";
        }

        public string GetMethod()
        {
            return "open.seller.order.cps.list";
        }

        public string GetOrPost()
        {
            return "GET";
        }

        public IDictionary<string, string> GetParameters()
        {
            var parameters = new KSDictionary();
            // Keys are added in alphabetical order, and the int fields go to KSDictionary's Add
            // without conversion here.
            parameters.Add("beginTime", KSUtil.GetTimeStamp(this.beginTime));
            parameters.Add("currentPage", this.currentPage);
            parameters.Add("distributorId", this.distributorId);
            parameters.Add("endTime", KSUtil.GetTimeStamp(this.endTime));
            parameters.Add("pageSize", this.pageSize);
            // pcursor is sent even when it is empty, which is its starting value. CpsData, the
            // response data, has a pcursor field of the same name.
            parameters.Add("pcursor", this.pcursor);
            parameters.Add("queryType", this.queryType);
            parameters.Add("sort", this.sort);
            parameters.Add("type", this.type);
            return parameters;
        }

        public IDictionary<string, object> GetParametersForObj()
        {
            var parameters = new Dictionary<string, object>();
            parameters.Add("currentPage", this.currentPage);
            parameters.Add("pageSize", this.pageSize);
            parameters.Add("sort", this.sort);
            parameters.Add("queryType", this.queryType);
            parameters.Add("type", this.type);
            parameters.Add("pcursor", this.pcursor);
            // distributorId must be numeric text here because long.Parse throws on null, empty or
            // non-numeric input, whereas GetParameters does not parse it.
            parameters.Add("distributorId", long.Parse(this.distributorId));
            // GetTimeStamp returns a string, which is parsed back to long so the object map holds
            // numbers; a result of "123" becomes 123L, and a non-numeric result throws.
            parameters.Add("beginTime", long.Parse(KSUtil.GetTimeStamp(this.beginTime)));
            parameters.Add("endTime", long.Parse(KSUtil.GetTimeStamp(this.endTime)));
            return parameters;
        }
    }
}
