// BatchDeleteOrderDao: this tool's copy of the Pinduoduo tool's dao of the same name (part 124); the Mengtui tool was made from that tool and its parts hold none.
using System;
using System.Collections.Generic;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.DbEntity;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.VPHOrderPrint.Dao
{
    public class BatchDeleteOrderDao : CommonBaseDao, IBatchDeleteOrderDao, IDaoBase
    {
        /// <summary>
        /// Each id deletes in its own transaction, so one failure rolls back only that order and
        /// the loop continues.
        /// </summary>
        public void Delete(IList<int> orderCodeId)
        {
            if (orderCodeId == null)
            {
                return;
            }
            foreach (int id in orderCodeId)
            {
                Session session = base.Session;
                try
                {
                    session.BeginTransaction();
                    // Removes the order and its products together.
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
    

        /// <summary>
        /// Deletes one order with its products; the batch delete service's two workers call it order by order.
        /// </summary>
        public void DeleteOrder(Bill_order order)
        {
            Session session = base.Session;
            session.DeleteByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { order.Id });
            session.DeleteByKey<Bill_order>(order.Id);
        }
    }
}
