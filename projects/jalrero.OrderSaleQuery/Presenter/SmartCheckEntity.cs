using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;
using Top.Api.Domain;

namespace jalrero.OrderSaleQuery.Presenter
{
    /// <summary>
    /// Holds the orders under a shipping check and the per-order results gathered while checking
    /// them.
    /// </summary>
    public class SmartCheckEntity
    {
        /// <summary>
        /// 需要判断的集合
        /// </summary>
        public IList<Bill_order> billOrderList { get; set; }

        /// <summary>
        /// 判断的集合是否需要物流验货 true 需要；false 不需要 
        /// </summary>
        public Dictionary<Bill_order, bool> DicList { set; get; }

        /// <summary>
        /// 选中的运单信息
        /// </summary>
        public Dictionary<Bill_order, LogisticsPartner> DicInfo { set; get; }
        /// <summary>
        /// 不需要验货原因
        /// </summary>
        public Dictionary<Bill_order, string> DicReason { set; get; }
        public int wrongNums { set; get; }
    }
}
