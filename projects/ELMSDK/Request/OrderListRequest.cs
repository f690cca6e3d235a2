/*
 * Request for the "order.list" command: seven filter and paging fields become one JSON body, each
 * under its snake-case key.
 */
using System.Collections.Generic;
using ELMSDK.Common;
using ELMSDK.Response;
using Renrafen.CommonUtil;

namespace ELMSDK.Request
{
    public class OrderListRequest : IELMRequest<OrderListResponse>
    {

        #region 待请求参数

        /// <summary>
        /// All filters are held as strings, and the times pass through unchanged.
        /// </summary>
        public string BaiduShopId;
        public string EndTime;
        public string Page;
        public string PageSize;
        public string ShopId;
        public string StartTime;
        public string Status;
        #endregion

        /// <summary>
        /// API名
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "order.list";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public System.Collections.Generic.IDictionary<string, object> GetParameters()
        {
            // Fields left null are dropped by ELMClient.IgnoreNullParams, so only the filters that
            // are set get sent. Page and PageSize go through DataConvert.ToInt instead of being
            // sent as the raw strings.
            Dictionary<string, object> paramsDict = new Dictionary<string, object>
            {
                { "baidu_shop_id", this.BaiduShopId},
                { "end_time", this.EndTime},
                { "page", DataConvert.ToInt(this.Page)},
                { "page_size", DataConvert.ToInt(this.PageSize)},
                { "shop_id", this.ShopId},
                { "start_time", this.StartTime},
                { "status", this.Status},
            };

            return paramsDict;
        }
    }
}
