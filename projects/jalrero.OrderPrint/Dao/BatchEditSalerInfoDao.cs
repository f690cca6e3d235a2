/*
 * Reads what a batch edit of sender information needs: the selected orders by id, each order's
 * product names, and a delivery address by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;

namespace jalrero.OrderPrint.Dao
{
    public class BatchEditSalerInfoDao:CommonBaseDao,IBatchEditSalerInfoDao
    {
        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="orderCodeId"></param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCodeId)
        {
            // Null or empty input returns null, not an empty list.
            if (orderCodeId == null || orderCodeId.Count < 1)
            {
                return null;
            }
            // Builds the filter from the integer ids; ids 4 and 9 give " id in (4,9)", with no
            // state restriction, unlike BatchEditPrintInfoDao.
            string where = " id in (";
            foreach (int code in orderCodeId)
            {
                where += code + ",";
            }
            where = where.TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(where);
        }

        /// <summary>
        /// 查询订单中商品信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            // Only the productName column is selected.
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[]{orderId}, new string[]{"productName"});
        }

        /// <summary>
        /// 获取详细地址
        /// </summary>
        /// <param name="addressId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetBillDeliveryAddress(int addressId)
        {
            // The address is looked up by id and the first matching row is returned.
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", addressId);
        }
    }
}
