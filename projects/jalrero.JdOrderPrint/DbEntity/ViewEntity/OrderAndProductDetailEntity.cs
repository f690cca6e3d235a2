/*
 * Pairs one order with its list of product lines. Both are public fields rather than properties.
 */
using System.Collections.Generic;

namespace jalrero.JdOrderPrint.DbEntity.ViewEntity
{
    public class OrderAndProductDetailEntity
    {
        //订单对象
        public Bill_order billOrder; 
        //订单对应的详细信息
        public IList<Bill_orderProduct> billOrderProductList;
    }
}
