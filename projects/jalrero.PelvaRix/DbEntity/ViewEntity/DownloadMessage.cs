/*
 * The result of a download: a success flag, error text, an order code and two long counters, all
 * set by callers.
 */
namespace jalrero.PelvaRix.DbEntity.ViewEntity
{
	public class DownloadMessage
	{
		public bool IsOk {
			get;
			set;
		}
		public string ErrorMessage {
			get;
			set;
		}
		public string OrderCode {
			get;
			set;
		}
		public long TotalResults {
			get;
			set;
		}
		public long SuceesTotal {
			get;
			set;
		}
		public DownloadMessage()
		{
		}
	}
}
