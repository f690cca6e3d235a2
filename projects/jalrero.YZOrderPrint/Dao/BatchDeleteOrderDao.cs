// BatchDeleteOrderDao: deletes orders with their products from the tool's database; no part of this tool holds it, written after the
// Amazon order tool's (part 003).
// This tool's copy of the JD tool's (projects/jalrero.JdOrderPrint), in this tool's namespace.
using System;
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;
using Renrafen.CommonUtil;

namespace jalrero.YZOrderPrint.Dao
{
    public class BatchDeleteOrderDao : CommonBaseDao, IBatchDeleteOrderDao
    {
        public void Delete(IList<int> orderCodeId)
        {
            if (orderCodeId == null)
            {
                return;
            }
            foreach (int item in orderCodeId)
            {
                try
                {
                    this.Session.DeleteByKey<Bill_order>(item);
                    this.Session.DeleteByWhere<Bill_orderProduct>(" bill_order_id={0}", item);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("删除订单:" + item + " 失败!" + ex.Message);
                }
            }
        }
    }
}
