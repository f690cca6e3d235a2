using System;
using System.Collections.Generic;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.DbEntity;
using Open.Paipai.Util;
using Log = Open.Paipai.Util.Log;
using jalrero.OrderSaleQuery.DbEntity;
using System.IO;
using Renrafen.CommonUtil;

namespace jalrero.OrderSaleQuery.Dao
{
    public class BatchDeleteOrderDao : CommonBaseDao, IBatchDeleteOrderDao
    {

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="orderCodeId">订单Id列表</param>
        public void Delete(IList<int> orderCodeId)
        {
            if (orderCodeId == null)
            {
                return;
            }
            // For each id, the order's cached print folder under pic\IxvonexOrderPrint\<order
            // code> is removed with all its contents. A missing order or folder is skipped.
            foreach (int id in orderCodeId)
            {
                // A failure is logged for that id only, and the loop goes on with the remaining
                // ids.
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(id);
                    if (order != null && Directory.Exists(AppConfig.CurrentDomainDirectory + @"pic\IxvonexOrderPrint\" + order.Ordercode))
                    {
                        Directory.Delete(AppConfig.CurrentDomainDirectory + @"pic\IxvonexOrderPrint\" + order.Ordercode, true);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("删除订单:"+id+" 失败!" + ex.Message);
                }
            }
        }
    }
}
