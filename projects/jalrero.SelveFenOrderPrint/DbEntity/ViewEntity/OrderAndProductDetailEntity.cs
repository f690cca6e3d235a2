/*
 * Holds a Bill_order and a list of Bill_orderProduct in two public fields, with no logic.
 */
using System.Collections;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.SelveFenOrderPrint.DbEntity.ViewEntity
{
    public class OrderAndProductDetailEntity
    {
        public Bill_order billOrder;
        public IList<Bill_orderProduct> billOrderProductList;
    }
}
