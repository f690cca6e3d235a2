/*
 * Loads the product rows of a set of orders for the bill of loading, sorted by outerCode and then
 * productSellProperty.
 */
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.PDDOrderPrint.Dao
{
    public class BillOfLoadingDao : CommonBaseDao, IBillOfLoadingDao, IDaoBase
    {
        public IList<Bill_orderProduct> GetBillProdect(string orderIds)
        {
            List<int> ids = new List<int>();
            // Parses the comma-separated ids, trimming spaces and single quotes and skipping any
            // part that is not an integer, so "'3', 7,x" gives 3 and 7. Null or empty input
            // returns an empty list without running a query.
            foreach (string part in (orderIds ?? string.Empty).Split(','))
            {
                int id;
                if (int.TryParse(part.Trim().Trim('\''), out id))
                {
                    ids.Add(id);
                }
            }
            if (ids.Count == 0)
            {
                return new List<Bill_orderProduct>();
            }
            string where = "bill_order_id in (" + string.Join(",", ids) + ")";
            return base.Session.GetEntityListByWhere<Bill_orderProduct>(where + "order by outerCode,productSellProperty");
        }
    }
}
