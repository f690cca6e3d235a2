/*
 * Fetches the product lines of several orders for the loading sheet, given the order ids as one
 * comma-separated string, sorted by outer code and then sales property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using jalrero.YHDOrderPrint.IDao;
using jalrero.YHDOrderPrint.DbEntity;
// ReSharper disable once CheckNamespace
namespace jalrero.YHDOrderPrint.Dao
{
    /// <summary>
    /// 装货单访问对象
    /// </summary>
    public class BillOfLoadingDao : CommonBaseDao, YHDOrderPrint.IDao.IBillOfLoadingDao
    {
        /// <summary>
        /// For example, "'12', 15,x" yields ids 12 and 15: spaces and single quotes are trimmed
        /// from each part, and parts that are not integers are dropped.
        /// </summary>
        public IList<Bill_orderProduct> GetBillProdect(string orderIds)
        {
            var ids = new List<string>();
            if (!string.IsNullOrEmpty(orderIds))
            {
                foreach (var part in orderIds.Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim().Trim('\''), out id))
                    {
                        // Each id is rewritten from the parsed int, so only plain digits reach the
                        // where clause.
                        ids.Add(id.ToString());
                    }
                }
            }
            // When no id parses, the IN list is empty.
            var lwhere = "bill_order_id in (" + string.Join(",", ids) + ")";
            lwhere += "order by outerCode,productSellProperty";
            return Session.GetEntityListByWhere<Bill_orderProduct>(lwhere, null);
        }
    }
}
