/*
 * Data holder with no behaviour: it pairs a list of Bill_orders with three dictionaries keyed by
 * orders and an integer count, and nothing here keeps them consistent with each other.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Top.Api.Domain;
using System.Collections.Generic;

namespace Jalrero.OrderCommon.LogisticsTmp.Presenter
{
    /// <summary>
    /// The dictionaries are keyed by Bill_orders objects, so lookups depend on how that type
    /// defines equality.
    /// </summary>
    public class SmartCheckEntity
    {
        /// <summary>
        /// 订单信息
        /// </summary>
        public IList<Bill_orders> billOrderList { get; set; }

        /// <summary>
        /// 订单信息及对应标记
        /// </summary>
        public Dictionary<Bill_orders, bool> DicList { get; set; }

        /// <summary>
        /// 订单信息及推荐物流
        /// </summary>
        public Dictionary<Bill_orders, LogisticsPartner> DicInfo { get; set; }

        /// <summary>
        /// 订单信息及错误原因
        /// </summary>
        public Dictionary<Bill_orders, string> DicReason { get; set; }

        /// <summary>
        /// 需要更正的数量
        /// </summary>
        public int wrongNums { get; set; }
    }
}
