/*
 * Pairs one order with its product-line list so both travel as one object.
 */
using System.Collections.Generic;

namespace jalrero.BBOrderPrint.DbEntity.ViewEntity
{
    public class OrderAndProductDetailEntity
    {
        public Bill_order billOrder; //订单实体
        public IList<Bill_orderProduct> billOrderProductList;//订单的商品详情
    }
}
