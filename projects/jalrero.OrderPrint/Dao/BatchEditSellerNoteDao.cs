/*
 * Loads the selected orders and their product names for editing seller notes, then saves an edited
 * order back by key, one call per order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;

namespace jalrero.OrderPrint.Dao
{
    public class BatchEditSellerNoteDao:CommonBaseDao,IBatchEditSellerNoteDao
    {
        /// <summary>
        /// 根据订单Id获取订单
        /// </summary>
        /// <param name="orderCodeId"></param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCodeId)
        {
            // Null or empty input yields null.
            if (orderCodeId == null || orderCodeId.Count < 1)
            {
                return null;
            }
            // The ids are integers and go straight into the IN list; for example, [12] gives " id
            // in (12)".
            string where = " id in (";
            foreach (int code in orderCodeId)
            {
                where += code + ",";
            }
            where = where.TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(where);
        }

        /// <summary>
        /// 获取订单商品信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            // Selects only productName for display.
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="billOrder"></param>
        public void Update(Bill_order billOrder)
        {
            Session.UpdateByKey<Bill_order>(billOrder);
        }
    }
}
