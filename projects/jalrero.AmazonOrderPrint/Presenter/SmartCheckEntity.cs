/*
 * Data holder grouping a list of orders with three dictionaries keyed by order, which map each
 * order to a flag, a LogisticsPartner and a text reason, plus a wrongNums count.
 */
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.DbEntity;
using Top.Api.Domain;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public class SmartCheckEntity
    {
        public IList<Bill_order> billOrderList { get; set; } 
        public Dictionary<Bill_order, bool> DicList { get; set; } 
        public Dictionary<Bill_order, LogisticsPartner> DicInfo { get; set; } 
        public Dictionary<Bill_order, string> DicReason { get; set; } 
        public int wrongNums { get; set; } 
    }
}
