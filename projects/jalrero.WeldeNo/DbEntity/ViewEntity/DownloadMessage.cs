namespace jalrero.WeldeNo.DbEntity.ViewEntity
{
    /// <summary>
    /// 下载订单信息
    /// </summary>
    public class DownloadMessage
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsOk { get; set; }

        /// <summary>
        /// 错误信息提示
        /// </summary>
        public string ErrorMessage { set; get; }

        /// <summary>
        /// 订单编码
        /// </summary>
        public string OrderCode
        {
            get;
            set;
        }

        /// <summary>
        /// 接口API返回的订单总数量
        /// </summary>
        public long TotalResults { get; set; }
    }
}
