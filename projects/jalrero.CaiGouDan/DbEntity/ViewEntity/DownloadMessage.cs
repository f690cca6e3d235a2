namespace jalrero.CaiGouDan.DbEntity.ViewEntity
{
    /// <summary>
    /// 下载结果消息
    /// </summary>
    public class DownloadMessage
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsOk { get; set; }
        /// <summary>
        /// 错误消息
        /// </summary>
        public string ErrorMessage { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderCode { get; set; }
        /// <summary>
        /// 总计订单数
        /// </summary>
        public long TotalResults { get; set; }
    }
}
