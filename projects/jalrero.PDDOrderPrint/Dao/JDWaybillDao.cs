/*
 * Keeps the JD waybill number saved for each order in the bill_JDWaybill table, looks it up by
 * order code, and deletes rows older than a given time. Each method first counts that table in
 * INFORMATION_SCHEMA.TABLES and, when it is absent, does nothing: the lookup returns null, and the
 * save and the delete are skipped.
 */
using System;
using System.Linq;
using jalrero.PDDOrderPrint.IDao;
using Renrafen.ToolBox.FrameDao;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.CommonUtil.SqlHelper;
using Renrafen.CommonUtil;
namespace jalrero.PDDOrderPrint.Dao
{
    public class JDWaybillDao : CommonBaseDao, IJDWaybillDao
    {
        /// <summary>
        /// 根据订单编号查询之前是否已保存插入京东的运单号
        /// </summary>
        /// <param name="orderCode">订单编号</param>
        /// <returns></returns>
        public Bill_JDWaybill GetWaybillCode(string orderCode)
        {
            Bill_JDWaybill data = null;
            string strCheck = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_JDWaybill'";
            // A count of 0 means the table is missing, so null is returned without querying it.
            if (Session.ExecuteScalarToInt(strCheck) > 0)
            {
                data = Session.GetFristEntityByWhere<Bill_JDWaybill>("ordercode={0}", orderCode);
            }
            return data;
        }
        /// <summary>
        /// 添加插入京东的运单号
        /// </summary>
        /// <param name="jdWaybill"></param>
        public void InsertOrUpdate(Bill_JDWaybill jdWaybill)
        {
            string strCheck = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_JDWaybill'";
            if (Session.ExecuteScalarToInt(strCheck) > 0)
            {
                // A failed save is only logged with the order and waybill numbers and is not
                // rethrown, so the caller cannot tell that it failed.
                try
                {
                    Session.InsertOrUpdateByKey(jdWaybill);
                }
                catch (Exception ex)
                {
                    Open.Paipai.Util.Log.WriteLog("添加京东取号记录失败，订单编号："+jdWaybill.OrderCode+",运单号："+jdWaybill.WaybillCode+",原因："+ex.Message);
                }
            }
        }

        /// <summary>
        /// 删除小于某个时间下载的订单的记录,包括已删除的记录
        /// </summary>
        /// <param name="time"></param>
        public void DeleteCount(string time)
        {
            string strCheck = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_JDWaybill'";
            if (Session.ExecuteScalarToInt(strCheck) > 0)
            {
                // Removes every row whose createTime is earlier than the given time value.
                Session.DeleteByWhere<Bill_JDWaybill>("createTime < {0}", time);
            }
        }
    }
}
