/*
 * Bundles the orders waiting to ship with a package count for each order. Both properties start
 * null.
 */
using System.Collections.Generic;

namespace jalrero.SelveFenOrderPrint.DbEntity.ViewEntity
{
    public class SendItemConditionViewEntity
    {
        /// <summary>
        /// 待发货订单列表
        /// </summary>
        public IList<Bill_order> listOrder
        {
            get;
            set;
        }

        /// <summary>
        /// 每个订单对应的物流包裹数
        /// </summary>
        public IDictionary<string, int> dicOrderIdAndPackageCount
        {
            get;
            set;
        }
    }
}
