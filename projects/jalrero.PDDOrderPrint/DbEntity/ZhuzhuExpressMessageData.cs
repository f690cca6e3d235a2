/*
 * Plain string holder for one express tracking message: carrier, number, state, short and long
 * text, and time.
 */
namespace jalrero.PDDOrderPrint.DbEntity
{
    public class ZhuzhuExpressMessageData
    {
        public string Logisticscompany { get; set; }
        public string Logisticsno{get;set;}
        public string ExpressState{get;set;}
        public string Message{get;set;}
        public string LongMessage { get; set; }
        public string Time{get;set;}
    }
}
