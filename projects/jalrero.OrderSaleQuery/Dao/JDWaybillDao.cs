/*
 * Stores, reads and prunes per-order waybill records in the bill_JDWaybill table of the session
 * chosen by sysId. Each method first counts INFORMATION_SCHEMA.TABLES rows named bill_JDWaybill.
 * When that count is zero, the method does nothing or returns null, so systems without the table
 * get no error. Saves insert or update by key, and old rows are deleted by createTime.
 */
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleQuery.Common;
using System;
using Open.Paipai.Util;

namespace jalrero.OrderSaleQuery.Dao
{
    public class JDWaybillDao : CommonBaseDao, IJDWaybillDao
    {
        public Bill_JDWaybill GetWaybillCode(string orderCode, int sysId)
        {
            Session solve = SessionHelper.GetSessionBySysId(sysId);
            Bill_JDWaybill result = null;
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_JDWaybill'";//检查表是否存在
            int tableCount = solve.ExecuteScalarToInt(sql);

            if (tableCount > 0)
            {
                // Returns the first record whose ordercode matches, or null when the table is
                // missing.
                result = solve.GetFristEntityByWhere<Bill_JDWaybill>("ordercode={0}", orderCode);
            }

            return result;
        }

        public void InsertOrUpdate(Bill_JDWaybill jdWaybill, int sysId)
        {
            Session solve = SessionHelper.GetSessionBySysId(sysId);
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_JDWaybill'";//检查表是否存在
            int tableCount = solve.ExecuteScalarToInt(sql);

            if (tableCount > 0)
            {
                try
                {
                    solve.InsertOrUpdateByKey<Bill_JDWaybill>(jdWaybill);
                }
                catch (Exception e)
                {
                    // The exception is logged with the order code, waybill code and message, then
                    // swallowed, so callers get no sign of the failure beyond the log.
                    Log.WriteLog("添加京东取号记录失败，订单编号：" + jdWaybill.OrderCode + ",运单号：" + jdWaybill.WaybillCode + ",原因：" + e.Message);
                }
            }
        }

        public void DeleteCount(string time, int sysId)
        {
            Session solve = SessionHelper.GetSessionBySysId(sysId);
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_JDWaybill'";//检查表是否存在
            int tableCount = solve.ExecuteScalarToInt(sql);

            if (tableCount > 0)
            {
                // Removes rows whose createTime is earlier than the given time string; the time is
                // passed as a parameter, not concatenated.
                solve.DeleteByWhere<Bill_JDWaybill>("createTime < {0}", time);
            }
        }
    }
}
