/*
 * Pairs one order with its line items as two public fields, not properties.
 */
namespace jalrero.PelvaRix.DbEntity.ViewEntity
{
    using System.Collections.Generic;

    /// <summary>
    ///订单及订单明细信息实体
    /// </summary>
    public class OrderAndProductDetailEntity
    {
        public Bill_order billOrder;

        public IList<Bill_orderProduct> billOrderProductList;
    }
}
