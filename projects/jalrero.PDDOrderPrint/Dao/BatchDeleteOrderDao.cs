/*
 * Deletes orders one id at a time, each in its own transaction that removes the bill_order row by
 * key and then the product rows whose bill_order_id matches. A failure rolls back only that order
 * and is logged, and the loop goes on to the next id; a null list does nothing.
 */
using System;
using System.Collections.Generic;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDOrderPrint.Dao
{
    public class BatchDeleteOrderDao : CommonBaseDao, IBatchDeleteOrderDao, IDaoBase
    {
        public void Delete(IList<int> orderCodeId)
        {
            if (orderCodeId == null)
            {
                return;
            }
            foreach (int id in orderCodeId)
            {
                // Each read of Session builds a new instance, so it is kept in a local:
                // BeginTransaction, both deletes, Commit and Rollback must all act on the same
                // one.
                Session session = base.Session;
                try
                {
                    session.BeginTransaction();
                    session.DeleteByKey<Bill_order>(id);
                    session.DeleteByWhere<Bill_orderProduct>(" bill_order_id={0}",new object[]{id});
                    session.Commit();
                }
                catch (Exception exp)
                {
                    session.Rollback();
                    Log.WriteLog("删除订单:"+id.ToString()+" 失败!"+exp.Message); 
                }
            }
        }
    }
}
