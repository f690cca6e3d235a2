/*
 * Carries one courier tracking message: company, tracking number, state, short and long text, and
 * time, all stored as strings.
 */
namespace jalrero.DDDDOrderPrint.DbEntity
{
    public class ZhuzhuExpressMessageData
    {
        public string Logisticscompany { get; set;}

        public string Logisticsno { get; set;}
        
        public string ExpressState { get; set; }

        public string Message { get; set; }

        public string LongMessage { get; set; }

        public string Time { get; set; }
    }
}
