// ExpressMessageData: no part of this tool holds it; written after the 1688 order tool's ExpressMessageData (projects/jalrero.IxvonexOrderPrint/DbEntity/ExpressMessageData.cs), in this tool's namespace.
// ExpressMessageData: this tool's own copy (after the Kuaishou tool's) of the order tools' ExpressMessageData (no part of this tool holds it), with the members this tool's files use.
using Renrafen.CommonUtil;
using System.Collections.Generic;

namespace jalrero.AliC2MOrderPrint.DbEntity
{
    /// <summary>
    /// Groups tracking messages for one shipment; ExpressState and ExpressUnusualState hold codes
    /// of the kind LogisticsStateGetter and LogisticsUnusualStateGetter turn into text.
    /// </summary>
    public class ExpressMessageData
    {
        public int Logisticscompanyid { get; set; }
        public int Shopid { get; set; }
        public string Ordercode { get; set; }
        public string Logisticsno { get; set; }
        public int ExpressUnusualState { get; set; }
        public int ExpressState { get; set; }
        public IList<string> MessageList { get; set; }
    }
}
