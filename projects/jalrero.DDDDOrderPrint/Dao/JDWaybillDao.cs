/*
 * Looks up, saves and purges JD waybill records keyed by order code. Each method first counts
 * entries in INFORMATION_SCHEMA.TABLES for a table named bill_JDWaybill and skips its database
 * work when that count is zero. In that case the lookup returns null, the save does nothing and
 * the delete removes nothing.
 */
using System;
using System.Linq;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.DDDDOrderPrint.Dao {
    /// <summary>
    /// 京东运单号Dao
    /// </summary>
    public class JDWaybillDao : CommonBaseDao, IJDWaybillDao, IDaoBase {
        //获取京东运单号
        public Bill_JDWaybill GetWaybillCode(string orderCode) {
            Bill_JDWaybill n = null;
            //判断bill_JDWaybill表是否存在
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_JDWaybill'";
            int c = Session.ExecuteScalarToInt(sql);
            if (c > 0) {
                // orderCode goes in as the {0} argument rather than being joined into the
                // condition text.
                n = Session.GetFristEntityByWhere<Bill_JDWaybill>("ordercode={0}", orderCode);
            }//end if
            
            return n;
        }
        /// <summary>
        /// 保存京东运单号记录
        /// </summary>
        /// <param name="jdWaybill"></param>
        public void InsertOrUpdate(Bill_JDWaybill jdWaybill) {
            //判断bill_JDWaybill表是否存在
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_JDWaybill'";
            int c = Session.ExecuteScalarToInt(sql);
            if (c > 0) {
                try {
                    // Inserts or updates by key; any exception is caught and only logged with the
                    // order and waybill codes, so callers never see a failed save.
                    Session.InsertOrUpdateByKey<Bill_JDWaybill>(jdWaybill);
                } catch (Exception e) {
                    //记录日志
                    Open.Paipai.Util.Log.WriteLog("添加京东取号记录失败，订单编号：" + jdWaybill.OrderCode + ",运单号：" + jdWaybill.WaybillCode + ",原因：" + e.Message);
                }// end try catch
            }//end if
            
        }

        // 删除指定时间之前的记录
        public void DeleteCount(string time) {
            //判断bill_JDWaybill表是否存在
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_JDWaybill'";
            int c = Session.ExecuteScalarToInt(sql);
            if (c > 0) {
                // Removes each row whose createTime is earlier than the given time string, passed
                // as the {0} argument.
                Session.DeleteByWhere<Bill_JDWaybill>("createTime < {0}", time);
            }//end if
            
        }
    } // end class
}
