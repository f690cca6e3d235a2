/*
 * Carries the results of a province, city and district check as one object: the orders, per-order
 * match flags, logistics partner details, reasons and a count.
 */
using jalrero.YZOrderPrint.DbEntity;
using System.Collections.Generic;
using Top.Api.Domain;

namespace jalrero.YZOrderPrint.Presenter
{
    public class SmartCheckEntity
    {
        /// <summary>
        /// 错误订单集合
        /// </summary>
        public IList<Bill_order> billOrderList { get; set; }

        public Dictionary<Bill_order, bool> DicList { get; set; }

        public Dictionary<Bill_order, LogisticsPartner> DicInfo { get; set; }

        public Dictionary<Bill_order, string> DicReason { get; set; }

        public int wrongNums { get; set; }
    }
}
