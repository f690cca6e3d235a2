/*
 * Loads product rows for a comma-separated list of order ids, used to build a bill of loading.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.DbEntity;

namespace jalrero.OrderPrint.Dao
{
    public class BillOfLoadingDao : CommonBaseDao, IBillOfLoadingDao
    {
        /// <summary>
        /// 商品数据
        /// </summary>
        /// <param name="orderIds"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillProdect(string orderIds)
        {
            // Null input becomes an empty string, and empty entries are dropped, so "3,,7" yields
            // the parts "3" and "7".
            string[] parts = (orderIds ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> ids = new List<string>();
            foreach (string part in parts)
            {
                // Each part is parsed as an integer and reprinted in invariant form, so only
                // digits reach the SQL; a non-numeric part throws FormatException.
                ids.Add(int.Parse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            }
            string where = "bill_order_id in (" + string.Join(",", ids) + ")";
            return Session.GetEntityListByWhere<Bill_orderProduct>(where);
        }
    }
}
