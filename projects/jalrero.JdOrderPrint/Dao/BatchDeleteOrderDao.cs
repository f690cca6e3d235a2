// BatchDeleteOrderDao: deletes orders with their products from the tool's database; no part of this tool holds it, written after the
// Amazon order tool's (part 003).
using System;
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;
using Renrafen.CommonUtil;

namespace jalrero.JdOrderPrint.Dao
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
