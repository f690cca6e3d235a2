// ZhuzhuExpressMessageData: a waybill's trace as this tool's express check (namespace jalrero.PDDOrderPrint, parts 143, 186) shows it; no part
// of this tool holds it: the Kuaishou tool's copy in that namespace.
namespace jalrero.PDDOrderPrint.DbEntity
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
