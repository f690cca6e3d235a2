/*
 * Holds the outcome of one order check: the listed orders, plus error flags, logistics partners
 * and reasons keyed by order instance, and the count of orders found wrong.
 */
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.DbEntity;
using Top.Api.Domain;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    public class SmartCheckEntity
    {
        public IList<Bill_order> billOrderList { get; set; }             // 列表数据

        public Dictionary<Bill_order, bool> DicList { get; set; }        // 出错的数据

        public Dictionary<Bill_order, LogisticsPartner> DicInfo { get; set; }

        public Dictionary<Bill_order, string> DicReason { get; set; }

        public int wrongNums { get; set; }                               // 错误单据数量
    }
}
