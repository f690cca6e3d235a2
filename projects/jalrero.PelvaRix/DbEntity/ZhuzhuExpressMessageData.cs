/*
 * A tracking message holder in which every field, including the state and the time, is a string
 * set by callers.
 */
namespace jalrero.PelvaRix.DbEntity
{
    public class ZhuzhuExpressMessageData
    {
        public string Logisticscompany { get; set; }

        public string Logisticsno { get; set; }

        public string ExpressState { get; set; }

        public string Message { get; set; }

        public string LongMessage { get; set; }

        public string Time { get; set; }

    }
    
}
