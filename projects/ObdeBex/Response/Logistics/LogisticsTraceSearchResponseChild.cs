/*
 * Holds the list of logistics tracks read from an order trace search response.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ObdeBex.Domain.Logistics;

namespace ObdeBex.Response.Logistics
{
    /// <summary>
    /// 查询订单物流轨迹响应类数据
    /// </summary>
    public class LogisticsTraceSearchResponseChild
    {
        /**
         * 轨迹列表
         */
        private IList<TradeLogisticsTrack> trackList;

        /// <summary>
        /// Newtonsoft reads the JSON key orderExpressList into this property, which stores it
        /// straight in trackList.
        /// </summary>
        [JsonProperty("orderExpressList")]
        public IList<TradeLogisticsTrack> tradeLogisticsTrack { get => trackList; set => trackList = value; }
    }
}
