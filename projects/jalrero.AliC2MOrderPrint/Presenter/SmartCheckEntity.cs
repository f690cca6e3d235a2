/*
 * Holds per-order check results as settable properties: the orders checked, a flag, a
 * LogisticsPartner and a reason per order, plus a wrong count.
 */
using jalrero.AliC2MOrderPrint.DbEntity;
using System.Collections.Generic;
using Top.Api.Domain;

namespace jalrero.AliC2MOrderPrint.Presenter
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
