/*
 * Carries one shipment's identifiers, two integer state codes and a list of message strings.
 * MessageList has no initialiser, so it starts as null.
 */
using Renrafen.CommonUtil;
using System.Collections.Generic;

namespace jalrero.DOUYINOrderPrint.DbEntity
{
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
