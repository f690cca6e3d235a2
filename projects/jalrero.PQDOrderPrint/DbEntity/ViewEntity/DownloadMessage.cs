// DownloadMessage: the Pinquduo tool's own copy of the order tools' DownloadMessage (no part of this tool holds it), after the Weimob tool's (part 088).
namespace jalrero.PQDOrderPrint.DbEntity.ViewEntity
{
	/// <summary>
	/// Gives the result of one download. TotalResults counts all the orders found, not just this
	/// one.
	/// </summary>
	public class DownloadMessage
	{
		//是否下载成功
		public bool IsOk { get; set; }
		//错误信息
		public string ErrorMessage { get; set; }
		//订单编码
		public string OrderCode { get; set; }
		//成功保存的订单数
		public long SuceesTotal { get; set; }
		//下载订单总数
		public long TotalResults { get; set; }
	}
}
