using System.Collections.Generic;
using Newtonsoft.Json;

namespace jalrero.OrderPrint.Common
{
    /// <summary>
    /// 获取用户收件用户列表信息
    /// </summary>
    public class TradeOrderTs
    {
        #region "taobao.trade.simple.fullinfo.get"
        /// <summary>
        /// 是否有下一页标记（网上接口json报错）
        /// </summary>
        [JsonProperty(PropertyName = "has_next")]
        public bool HasNext { get; set; }

        /// <summary>
        /// 订单列表
        /// </summary>
        [JsonProperty(PropertyName = "order_list")]
        public List<string> OrderList { get; set; }


        /// <summary>
        /// 全链路交易数
        /// </summary>
        [JsonProperty(PropertyName = "total_count")]
        public string TotalCount { get; set; }

        /// <summary>
        /// 返回内容
        /// </summary>
        [JsonProperty(PropertyName = "Body")]
        public string Body { get; set; }

        /// <summary>
        /// 返回码
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        /// <summary>
        /// 错误响应
        /// </summary>
        [JsonProperty(PropertyName = "error_response")]
        public string ErrorResponse { get; set; }

        /// <summary>
        /// 返回信息
        /// </summary>
        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }
        #endregion


    }
}
