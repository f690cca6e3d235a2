// OrderAndProductDetailEntity.cs: this tool's copy of the Beibei tool's file of the same name (part 257), for the Chuchujie tool (no part of this tool holds it).
using System.Collections.Generic;

namespace jalrero.CCJOrderPrint.DbEntity.ViewEntity
{
    public class OrderAndProductDetailEntity
    {
        /// <summary>
        /// Both members are public fields, not properties, so data binding that looks only at
        /// properties will not see them.
        /// </summary>
        public Bill_order billOrder; //订单实体
        public IList<Bill_orderProduct> billOrderProductList;//订单的商品详情
    }
}
