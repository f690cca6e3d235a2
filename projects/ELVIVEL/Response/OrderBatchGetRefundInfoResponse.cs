/*
 * Maps the batch refund-info reply. It splits the requested orders into those the query failed
 * for, listed by id in FailList, and those it found, given as orderRefundInfo records in
 * RefundOrderDataList.
 */
using System.Collections.Generic;
using ELVIVEL.Common;
using ELVIVEL.Common.Entity;
using Newtonsoft.Json;

namespace ELVIVEL.Response
{
    public class OrderBatchGetRefundInfoResponse : GALLATORResponse
    {
        private orderBatchRefundInfo data_;

        /// <summary>
        /// 结果信息
        /// </summary>
        [JsonProperty("data")]
        public orderBatchRefundInfo Data { get => data_; set => data_ = value; }
    }


    /// <summary>
    /// Either list can be null when its key is absent, so check both before iterating.
    /// </summary>
    public class orderBatchRefundInfo
    {
        private List<string> failList_;
        private List<orderRefundInfo> refundOrderDataList_;

        /// <summary>
        /// 查询失败的订单列表
        /// </summary>
        [JsonProperty("fail_list")]
        public List<string> FailList { get => failList_; set => failList_ = value; }
        /// <summary>
        /// 返回不为空，代表有查询成功的订单，结构见附录
        /// </summary>
        [JsonProperty("refund_order_data_list")]
        public List<orderRefundInfo> RefundOrderDataList { get => refundOrderDataList_; set => refundOrderDataList_ = value; }
    }
}
