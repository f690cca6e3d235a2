/*
 * Pairs one Bill_order with a list of Bill_orderProduct, both held as public fields.
 */
using System.Collections.Generic;

namespace jalrero.WMOrderPrint.DbEntity.ViewEntity
{
    public class OrderAndProductDetailEntity
    {
		public Bill_order billOrder;
        public IList<Bill_orderProduct> billOrderProductList;
    }
}
