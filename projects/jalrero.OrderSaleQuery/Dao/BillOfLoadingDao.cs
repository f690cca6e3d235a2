/*
 * Fetches product lines for a comma-separated set of order ids, sorted by outerCode and then
 * productSellProperty. It uses the inherited Session or a session chosen by sysId. Both overloads
 * pass the raw id string through ToIdList first, so only text that parses as an integer reaches
 * the where clause.
 */
using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleQuery.Common;

namespace jalrero.OrderSaleQuery.Dao
{
    public class BillOfLoadingDao : CommonBaseDao, IBillOfLoadingDao
    {
        public IList<Bill_orderProduct> GetBillProdect(string orderIds)
        {
            string where = "bill_order_id in (" + ToIdList(orderIds) + ")";
            return Session.GetEntityListByWhere<Bill_orderProduct>(where + "order by outerCode,productSellProperty");
        }
        public IList<Bill_orderProduct> GetBillProdect(int sysId, string orderIds)
        {
            Session solve = SessionHelper.GetSessionBySysId(sysId);
            string where = "bill_order_id in (" + ToIdList(orderIds) + ")";
            return solve.GetEntityListByWhere<Bill_orderProduct>(where + "order by outerCode,productSellProperty");
        }

        /// <summary>
        /// Splits on commas, trims spaces and then single quotes from each part, and keeps only the
        /// parts that parse as int before joining them again; for example, "'12', 7,abc" becomes
        /// "12,7". Null or empty input yields an empty string, which produces "bill_order_id in
        /// ()".
        /// </summary>
        private static string ToIdList(string orderIds)
        {
            List<string> ids = new List<string>();
            if (!string.IsNullOrEmpty(orderIds))
            {
                foreach (string part in orderIds.Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim().Trim('\''), out id))
                    {
                        ids.Add(id.ToString());
                    }
                }
            }
            return string.Join(",", ids);
        }
    }
}
