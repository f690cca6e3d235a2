using System.Collections.Generic;

namespace jalrero.PDDOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 订单及商品详细信息
    /// </summary>
    public class OrderAndProductDetailEntity
    {
        /// <summary>
        /// 里面包含订单及产品详细信息
        /// </summary>
        public Bill_order billOrder;
        /// <summary>
        /// 订单的商品详细信息（一个订单有多个商品，每行都记录商品信息，其他字段是订单的详细信息。）
        /// </summary>
        public IList<Bill_orderProduct> billOrderProductList;
        /// <summary>
        /// 店铺ID
        /// </summary>
        public int shopId;
    }
}
