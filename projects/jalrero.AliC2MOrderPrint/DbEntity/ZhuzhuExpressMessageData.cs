// ZhuzhuExpressMessageData: no part of this tool holds it; written after the 1688 order tool's ZhuzhuExpressMessageData (projects/jalrero.IxvonexOrderPrint/DbEntity/ZhuzhuExpressMessageData.cs), in this tool's namespace.
// ZhuzhuExpressMessageData: this tool's own copy (after the Kuaishou tool's) of the order tools' ZhuzhuExpressMessageData (no part of this tool holds it), with the members this tool's files use.
namespace jalrero.AliC2MOrderPrint.DbEntity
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
