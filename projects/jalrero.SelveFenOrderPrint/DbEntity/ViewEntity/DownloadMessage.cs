/*
 * Plain result holder with a success flag, an error message, an order code and a long total count,
 * all auto-properties with no logic.
 */
namespace jalrero.SelveFenOrderPrint.DbEntity.ViewEntity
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

        public  long TotalResults
        {
            get;
            set;
        }
    }
}
