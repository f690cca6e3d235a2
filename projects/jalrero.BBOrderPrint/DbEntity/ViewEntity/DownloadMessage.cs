// DownloadMessage: the BB tool's own copy (after the Juanpi tool's) of the order tools' DownloadMessage (no BB part holds it), with the members the BB files use.
namespace jalrero.BBOrderPrint.DbEntity.ViewEntity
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
    }
}
