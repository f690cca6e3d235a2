/*
 * Carries a download result with no logic: an ok flag, error text and order code, plus
 * TotalResults and SuceesTotal counts as long values.
 */
namespace jalrero.DDDDOrderPrint.DbEntity.ViewEntity
{
    public class DownloadMessage
    {
        public bool IsOk { set; get; }
        public string ErrorMessage { set; get; }
        public string OrderCode { set; get; }

        public long TotalResults { set; get; }
        public long SuceesTotal { set; get; }
    }
}
