/*
 * Pairs one order with its list of product rows, both held in public fields.
 */
using System.Collections.Generic;

namespace jalrero.DDDDOrderPrint.DbEntity.ViewEntity
{
    public class OrderAndProductDetailEntity
    {
        public Bill_order billOrder;
        public IList<Bill_orderProduct> billOrderProductList;
    }
}
