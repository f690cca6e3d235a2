/*
 * Loads the product lines of one or more orders for the bill of loading print, given the order ids
 * as one comma-separated string.
 */
using System;
using System.Collections.Generic;

using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.DbEntity.ViewEntity;
using jalrero.OrderSaleCount.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleCount.Dao
{
    /// <summary>
    /// 物流装单打印Dao层
    /// </summary>
    public class BillOfLoadingDao : CommonBaseDao, IBillOfLoadingDao, IDaoBase
    {
        /// <summary>
        /// 通过订单号获取商品集合
        /// </summary>
        /// <param name="orderIds">订单号</param>
        /// <returns>商品集合</returns>
        public IList<Bill_orderProduct> GetBillProdect(string orderIds)
        {
            // A null input is treated as an empty string, which splits into a single empty id.
            var ids = (orderIds ?? string.Empty).Split(',');
            var placeholders = new string[ids.Length];
            var args = new object[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                // Each id gets its own numbered placeholder: for "12, 15" the filter is
                // bill_order_id in ({0},{1}) with the trimmed args "12" and "15".
                placeholders[i] = "{" + i + "}";
                args[i] = ids[i].Trim();
            }
            var filter = "bill_order_id in (" + string.Join(",", placeholders) + ")"; 
            // Rows come back sorted by outerCode, then by productSellProperty.
            return Session.GetEntityListByWhere<Bill_orderProduct>(filter + "order by outerCode,productSellProperty", args);
        }
    }
}
