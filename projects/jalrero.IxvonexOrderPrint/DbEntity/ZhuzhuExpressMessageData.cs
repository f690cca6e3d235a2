// ZhuzhuExpressMessageData: the KS tool's own copy of the order tools' ZhuzhuExpressMessageData (no KS part holds it), with the members the KS files use.
namespace jalrero.IxvonexOrderPrint.DbEntity
{
    /// <summary>
    /// Plain holder for one courier tracking message; every field is kept as text, including the
    /// time.
    /// </summary>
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
