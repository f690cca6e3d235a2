namespace jalrero.JdOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// Result of downloading one order. TotalResults is a long and counts the whole group, not just
    /// this order.
    /// </summary>
    public class DownloadMessage
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsOk { get; set; }
        /// <summary>
        /// 错误原因
        /// </summary>
        public string ErrorMessage { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderCode { get; set; }
        /// <summary>
        /// 一组订单总数
        /// </summary>
        public long TotalResults { get; set; }
    }
}
