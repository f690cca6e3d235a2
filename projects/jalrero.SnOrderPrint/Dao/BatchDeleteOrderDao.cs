/*
 * Deletes a list of orders one at a time. Each order row and its product rows are removed in one
 * transaction, so a failure rolls back only that order and the loop moves on to the next id.
 */
using System;
using System.Collections.Generic;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.DbEntity;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;

namespace jalrero.SnOrderPrint.Dao
{
    public class BatchDeleteOrderDao : CommonBaseDao, IBatchDeleteOrderDao
    {
        public void Delete(IList<int> orderCodeId)
        {
            // A null list means there is nothing to delete; an empty list simply skips the loop.
            if (orderCodeId == null)
            {
                return;
            }
            Session session;

            foreach (int orderId in orderCodeId)
            {
                // The session is fetched again for each order, so each order gets its own
                // transaction.
                session = Session;
                try
                {
                    session.BeginTransaction();
                    //删除订单
                    session.DeleteByKey<Bill_order>(orderId);
                    //删除订单商品
                    session.DeleteByWhere<Bill_orderProduct>(" bill_order_id={0}", orderId);
                    session.Commit();
                }
                catch (Exception e)
                {
                    // Only this order's delete is undone. The error is logged with the order id
                    // and swallowed, so the caller is not told which orders failed.
                    session.Rollback();
                    Log.WriteLog("删除订单:" + orderId + " 失败!" + e.Message);
                }
            }
        }
    }
}
