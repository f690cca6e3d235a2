// DownloadMessage: the ZZPT tool's own copy (after the Kuaishou tool's) of the order tools' DownloadMessage (no ZZPT part holds it), with the members the ZZPT files use.
namespace jalrero.ZZPTOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// Outcome of an order download: an overall flag, error text, and the total and successful
    /// order counts.
    /// </summary>
    public class DownloadMessage
    {
        public bool IsOk
        {
            get;
            set;
        }

        public string ErrorMessage
        {
            get;
            set;
        }

        public string OrderCode
        {
            get;
            set;
        }

        public long TotalResults
        {
            get;
            set;
        }

        public long SuceesTotal
        {
            get;
            set;
        }
    }
}
