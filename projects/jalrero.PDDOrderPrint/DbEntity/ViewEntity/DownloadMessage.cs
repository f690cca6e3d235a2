namespace jalrero.PDDOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 下载信息
    /// </summary>
    public class DownloadMessage
    {
        /// <summary>
        /// 下载是否成功
        /// </summary>
         public bool IsOk { get;set; }
        /// <summary>
         /// 下载失败错误信息
        /// </summary>
         public string ErrorMessage { get; set; }
         /// <summary>
         /// 下载订单号
         /// </summary>
         public string OrderCode { get; set; }
        /// <summary>
         /// 总记录数
        /// </summary>
         public long TotalResults { get; set; }
         /// <summary>
         /// 下载数
         /// </summary>
         public long SuceesTotal { get; set; }
    }
}
