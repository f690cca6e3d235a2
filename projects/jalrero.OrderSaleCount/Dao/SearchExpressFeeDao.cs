/*
 * Supplies data for the shipping fee statistics. It returns orders in state 2 or 3 that are not
 * deleted and were traded strictly between two times, with only Postfee and Logisticscompanyid
 * requested, plus shipping templates reduced to one per ship company.
 */
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using System.Collections.Generic;

namespace jalrero.OrderSaleCount.Dao
{
    public class SearchExpressFeeDao:CommonBaseDao,ISearchExpressFeeDao
    {
        /// <summary>
        /// 查询运费统计表
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public IList<Bill_order> GetExpressStatisticsData(string startTime,string endTime)
        {
            IList<Bill_order> result = new List<Bill_order>();
            string where = string.Empty;

            where = "(state=2 or state=3) and ";
            where += "TradeTime >{0} and TradeTime<{1} and isDelete = 0";
            // startTime fills {0} and endTime fills {1}. Both comparisons are strict, so an order
            // traded exactly at either bound is excluded.
            result = Session.GetEntityListByWhere<Bill_order>(where, new object[] { startTime, endTime }, new string[] { "Postfee", "Logisticscompanyid" });
            return result;
        }
        /// <summary>
        /// 获取系统运费模板中的数据
        /// </summary>
        /// <returns></returns>
        public  IList<Sys_shipTempLate> GetShipTemplateData()
        {
            List<Sys_shipTempLate> result = new List<Sys_shipTempLate>();
            IList<Sys_shipTempLate> sy = Session.GetEntityListByWhere<Sys_shipTempLate>("del=0 ");
            // Keeps the first non-deleted template for each Shipcompanyid. For example, templates
            // with company ids 2, 8 and 2 give two entries: the first template for 2 and the one
            // for 8.
            foreach (Sys_shipTempLate item in sy)
            {
                Sys_shipTempLate temp = result.Find(p => p.Shipcompanyid == item.Shipcompanyid);
                if (temp == null)
                {
                    result.Add(item);
                }
            }
            return result;
        }
    }
}
