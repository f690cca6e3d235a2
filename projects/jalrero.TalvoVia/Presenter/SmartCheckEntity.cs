/*
 * Holds the orders being checked, per-order results keyed by each Bill_order, the failure reasons
 * and a count of failing orders.
 */
using System.Collections.Generic;
using jalrero.TalvoVia.DbEntity;
using Top.Api.Domain;

namespace jalrero.TalvoVia.Presenter
{
    /// <summary>
    /// No property is initialized here, so callers must assign each dictionary and list before
    /// using it.
    /// </summary>
    public class SmartCheckEntity
    {
        /// <summary>
        /// 需检查的电子面单
        /// </summary>
        public IList<Bill_order> billOrderList { get; set; }

        /// <summary>
        /// 运单是否为智能单，true则为智能单
        /// </summary>
        public Dictionary<Bill_order, bool> DicList { get; set; }

        /// <summary>
        /// Maps an order to its LogisticsPartner from Top.Api.Domain.
        /// </summary>
        public Dictionary<Bill_order, LogisticsPartner> DicInfo { get; set; }

        /// <summary>
        /// 出现错误的原因
        /// </summary>
        public Dictionary<Bill_order, string> DicReason { get; set; }

        /// <summary>
        /// 记录总共有多少不合格运单
        /// </summary>
        public int wrongNums { get; set; }
    }
}
