/*
 * Supplies data for the shipping statistics. It returns orders in a time window with only their
 * logistics number and company requested, plus shipping templates reduced to one per ship company.
 */
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using System.Collections.Generic;

namespace jalrero.OrderSaleCount.Dao
{
    public class SearchExpressCountDao:CommonBaseDao,ISearchExpressCountDao
    {
        /// <summary>
        /// 查询运费统计表
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public IList<Bill_order> GetExpressCount(string startTime, string endTime,bool isExpressStatics)
        {
            IList<Bill_order> result = new List<Bill_order>();
            string where = string.Empty;
            // When isExpressStatics is false, the filter keeps orders in state 2 or 3 whose
            // TradeTime lies in the window and whose isDelete is 0. When it is true, state 1 is
            // also allowed, the window applies to logisticsprinttime instead, and
            // isLogisticsPrinted must be 1.
            if (!isExpressStatics)
            {
                where = "(state=2 or state=3) and ";
                where += "TradeTime >{0} and TradeTime<{1} and isDelete = 0";
            }
            else
            {
                where = "(state=2 or state=3 or state=1) and ";
                where += "logisticsprinttime >{0} and logisticsprinttime<{1} and isDelete = 0 and isLogisticsPrinted=1";
            }
            // Both bounds are exclusive, and startTime and endTime fill {0} and {1} in that order.
            // For example, an order whose time equals startTime exactly is left out.
            result = Session.GetEntityListByWhere<Bill_order>(where, new object[] { startTime, endTime }, new string[] { "logisticsNo", "logisticsCompany" });
            return result;
        }
        /// <summary>
        /// 获取系统运费模板中的数据
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTempLate> GetShipTemplateData()
        {
            List<Sys_shipTempLate> result = new List<Sys_shipTempLate>();
            IList<Sys_shipTempLate> sy = Session.GetEntityListByWhere<Sys_shipTempLate>("del=0 ");
            // Keeps the first non-deleted template for each Shipcompanyid. For example, templates
            // with company ids 3, 3 and 5 yield the first template with id 3 and the one with id
            // 5.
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
