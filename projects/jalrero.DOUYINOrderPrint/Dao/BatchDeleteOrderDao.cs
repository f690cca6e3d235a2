/*
 * Deletes a set of orders and their product lines from the local SQLite store inside one
 * transaction, with calls serialized by the shared lock object. Each id is deleted in turn, and a
 * failure on one id is logged without stopping the rest, so the commit covers every id that went
 * through.
 */
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;


namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// 批量删除订单数据
    /// </summary>
    public class BatchDeleteOrderDao : CommonBaseDao, IBatchDeleteOrderDao
    {
        /// <summary>
        /// 批量删除订单数据
        /// </summary>
        /// <param name="orderCodeId"></param>
        public void Delete(IList<int> orderCodeId)
        {
            lock (obj)
            {
                if (orderCodeId == null)
                {
                    return;
                }
                SessionToSqlite session = Session;
                try
                {
                    session.BeginTransaction();
                    foreach (int d in orderCodeId)
                    {
                        try
                        {
                            session.DeleteByWhere<Bill_order>(" id={0}", d);
                            session.DeleteByWhere<Bill_orderProduct>(" bill_order_id={0}", d);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("删除订单:" + d.ToString() + " 失败!" + ex.Message);
                        }
                    }
                    // Reached even when some ids failed inside the loop. Only an exception from
                    // starting or committing the transaction leads to the rollback below.
                    session.Commit();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    session.Rollback();
                }
            }
        }


     
    }
}
