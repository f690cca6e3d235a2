/*
 * Outcome of a download: success flag, error text, order code and a long total count.
 */
namespace jalrero.WMOrderPrint.DbEntity.ViewEntity
{
	public class DownloadMessage
	{
		//是否下载成功
		public bool IsOk { get; set; }
		//错误信息
		public string ErrorMessage { get; set; }
		//订单编码
		public string OrderCode { get; set; }
		//下载订单总数
		public long TotalResults { get; set; }
	}
}
