/*
 * Describes the cursor-paged order list call: a fixed path, method name and GET verb, plus two
 * views of the same eight parameters. The caller sets the public fields first. Each call to
 * GetParameters or GetParametersForObj reads them afresh, so the two dictionaries match only if
 * the fields don't change between the calls.
 */
using KSSDK.Common;
using KSSDK.Response;
using System;
using System.Collections.Generic;

namespace KSSDK.Request
{
    public class OpenOrderCursorListRequest : IKSRequest<OpenOrderCursorListResponse>
    {
        public String GetApiName()
        {
            return "/open/order/cursor/list";
        }
        public String GetMethod()
        {
            return "open.order.cursor.list";
        }
        public String GetOrPost()
        {
            return "GET";
        }
        public IDictionary<string, string> GetParameters()
        {
            KSDictionary parameters = new KSDictionary();
            // Both DateTime fields go through KSUtil.GetTimeStamp. If they are never set, they
            // stay DateTime.MinValue and are converted anyway.
            parameters.Add("beginTime", KSUtil.GetTimeStamp(this.beginTime));
            parameters.Add("endTime", KSUtil.GetTimeStamp(this.endTime));
            parameters.Add("orderViewStatus", this.orderViewStatus);
            parameters.Add("pageSize", this.pageSize);
            parameters.Add("sort", this.sort);
            parameters.Add("queryType", this.queryType);
            parameters.Add("cpsType", this.cpsType);
            parameters.Add("cursor", this.cursor);

            return parameters;
        }
        public IDictionary<string, object> GetParametersForObj()
        {
            IDictionary<string, object> parameters = new Dictionary<string, object>();
            // Here the timestamp string is parsed back to long, so a result that is not an integer
            // throws FormatException. For example, "123" becomes 123L.
            parameters.Add("beginTime", long.Parse(KSUtil.GetTimeStamp(this.beginTime)));
            parameters.Add("endTime", long.Parse(KSUtil.GetTimeStamp(this.endTime)));
            parameters.Add("orderViewStatus", this.orderViewStatus);
            parameters.Add("pageSize", this.pageSize);
            parameters.Add("sort", this.sort);
            parameters.Add("queryType", this.queryType);
            parameters.Add("cpsType", this.cpsType);
            parameters.Add("cursor", this.cursor);

            return parameters;
        }

        public DateTime beginTime;
        public DateTime endTime;
        public string orderViewStatus;
        public string pageSize;
        /// <summary>
        /// These defaults are sent when the caller never assigns the fields.
        /// </summary>
        public string sort = "1";
        public string queryType = "1";
        public string cpsType = "0";
        public string cursor = "";
    }
}
