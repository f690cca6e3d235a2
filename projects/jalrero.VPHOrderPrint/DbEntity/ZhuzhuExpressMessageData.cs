// ZhuzhuExpressMessageData: this tool's copy of the Pinduoduo tool's entity of the same name (part 173); the Mengtui tool was made from that tool and its parts hold none.
namespace jalrero.VPHOrderPrint.DbEntity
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
