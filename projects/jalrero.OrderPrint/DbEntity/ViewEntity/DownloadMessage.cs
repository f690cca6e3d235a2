/*
 * Reports one download's outcome: IsOk and ErrorMessage, the order code involved, and 64-bit
 * counts of total results and of successes.
 */
namespace jalrero.OrderPrint.DbEntity.ViewEntity
{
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
