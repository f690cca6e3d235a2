/*
 * Loads the product rows of a set of orders from a comma-separated id string, sorted by outerCode
 * and then productSellProperty.
 */
using Renrafen.CommonUtil;

using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

using System;
using System.Collections.Generic;

namespace jalrero.SnOrderPrint.Dao
{
    public class BillOfLoadingDao : CommonBaseDao, IBillOfLoadingDao
    {

        /// <summary>
        /// 获取订单中包含的商品
        /// </summary>
        /// <param name="orderIds"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillProdect(string orderIds)
        {
            var ids = new List<string>();
            // Each part is trimmed of spaces and single quotes and kept only if it parses as a
            // long; e.g. "12, '34',x" becomes 12,34.
            foreach (var part in (orderIds ?? "").Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(' ', '\''), out id))
                    ids.Add(id.ToString());
            }
            string where = "bill_order_id in (" + string.Join(",", ids) + ")";
            return Session.GetEntityListByWhere<Bill_orderProduct>(where + "order by outerCode,productSellProperty", null);
        }
    }
}
