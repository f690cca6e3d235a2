/*
 * Pairs one Bill_order with its product lines as public fields; both are null until set.
 */
using System.Collections.Generic;

namespace jalrero.OrderPrint.DbEntity.ViewEntity
{
    public class OrderAndProductDetailEntity
    {
        /// <summary>
        /// 订单
        /// </summary>
        public Bill_order billOrder;

        /// <summary>
        /// 订单商品列表
        /// </summary>
        public IList<Bill_orderProduct> billOrderProductList;
    }
}
