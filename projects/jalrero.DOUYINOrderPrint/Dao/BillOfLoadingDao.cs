/*
 * Loads the product lines of several orders for picking, sorted by outer code and then by sell
 * property.
 */
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.DbEntity;
using Renrafen.DataUtil;
using Renrafen.ToolBox;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;

namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// 配货Dao
    /// </summary>
    public class BillOfLoadingDao : CommonBaseDao, IBillOfLoadingDao, IDaoBase
    {

        /// <summary>
        ///获取订单商品列表 
        /// </summary>
        /// <param name="orderIds"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillProdect(string orderIds)
        {
            List<int> ids = new List<int>();
            foreach (string part in (orderIds ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Ids are accepted with or without single quotes, so "'12', 15" yields 12 and 15.
                // A part that is not a number makes int.Parse throw.
                string id = part.Trim().Trim('\'');
                if (id.Length > 0)
                {
                    ids.Add(int.Parse(id));
                }
            }
            // Only the parsed integers are joined back into the clause, not the raw input text.
            string strWhere = " bill_order_id in (" + string.Join(",", ids) + ")";
            // There is no space before "order". The closing parenthesis of the id list separates
            // the two.
            return Session.GetEntityListByWhere<Bill_orderProduct>(strWhere + "order by outerCode,productSellProperty");
        }
    }
}
