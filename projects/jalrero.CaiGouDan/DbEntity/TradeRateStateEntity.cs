using jalrero.CaiGouDan.DbEntity;

namespace jalrero.CaiGouDan.DbEntity
{
    /// <summary>
    /// 订单评论状态
    /// </summary>
    public class TradeRateStateEntity
    {
        /// <summary>
        /// order Id
        /// </summary>
        public int orderId { get; set; }
        /// <summary>
        /// 是否操作成功
        /// </summary>
        public bool Success { get; set; }
        /// <summary>
        /// 评论状态
        /// </summary>
        public int AppraiseState { get; set; }
        /// <summary>
        /// 错误消息
        /// </summary>
        public string Errors  { get; set; }

    }
}
