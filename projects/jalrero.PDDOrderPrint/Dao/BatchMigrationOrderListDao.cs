/*
 * Copies data between two database sessions. The read methods page through whole tables via
 * base.Session, and the insert methods write each record through Session1. Six tables are covered:
 * orders, order products, delivery addresses, item and sku short names, and logistics number
 * counts. Each table has a count method and a page method, so a caller can size its loop before
 * reading; pages hold up to 0x1388 rows. Only the list overload of InsertOrderData wraps its
 * writes in a transaction.
 */
namespace jalrero.PDDOrderPrint.Dao
{
    using jalrero.PDDOrderPrint.DbEntity;
    using jalrero.PDDOrderPrint.IDao;
    using Renrafen.CommonUtil;
    using Renrafen.DataUtil;
    using Renrafen.ToolBox.Common;
    using System;
    using System.Collections.Generic;

    public class BatchMigrationOrderListDao : CommonBaseDao, IBatchMigrationOrderListDao, IDaoBase
    {
        #region 获取账套1订单信息
        /// <summary>
        /// Reads page pageIndex of every order; the "1=1" filter matches all rows. The count from
        /// GetOrderListCount therefore fixes how many pages exist: 12000 orders at 0x1388 (5000)
        /// per page need three pages.
        /// </summary>
        public IList<Bill_order> GetOrderList(int pageIndex)
        {
            return base.Session.GetEntityListByWhere<Bill_order>("1=1", new object[0], pageIndex, 0x1388, true);
            
        }

        /// <summary>
        /// The other page readers follow the same pattern, each for its own table.
        /// </summary>
        public IList<Bill_orderProduct> GetOrderProduct(int pageIndex)
        {
            return base.Session.GetEntityListByWhere<Bill_orderProduct>( "1=1", new object[0], pageIndex, 0x1388, true);
        }

        public IList<Bill_deliveryAddress> GetDeliveryAddress(int pageIndex)
        {
            return base.Session.GetEntityListByWhere<Bill_deliveryAddress>("1=1", new object[0], pageIndex, 0x1388, true);
        }

        public IList<Bill_itemShortName> GetItemShortName(int pageIndex)
        {
            return base.Session.GetEntityListByWhere<Bill_itemShortName>("1=1", new object[0], pageIndex, 0x1388, true);
        }

        public IList<Bill_skuShortName> GetSkuShortName(int pageIndex)
        {
            return base.Session.GetEntityListByWhere<Bill_skuShortName>("1=1", new object[0], pageIndex, 0x1388, true);
        }

        public IList<Bill_LogisticsNoCount> GetLogisticsNoCount(int pageIndex)
        {
            return base.Session.GetEntityListByWhere<Bill_LogisticsNoCount>("1=1", new object[0], pageIndex, 0x1388, true);
        }

        /// <summary>
        /// Counts use Count(id) over the whole table, matching the unfiltered pages.
        /// </summary>
        public int GetOrderListCount()
        {
            string sql = "select Count(id) from bill_order";
            return base.Session.ExecuteScalarToInt(sql);
        }

        public int GetOrderProductCount()
        {
            string sql = "select Count(id) from bill_orderProduct";
            return base.Session.ExecuteScalarToInt(sql);
        }

        public int GetDeliveryAddressCount()
        {
            string sql = "select Count(id) from bill_deliveryAddress";
            return base.Session.ExecuteScalarToInt(sql);
        }

        public int GetItemShortNameCount()
        {
            string sql = "select Count(id) from bill_itemShortName";
            return base.Session.ExecuteScalarToInt(sql);
        }

        public int GetSkuShortNameCount()
        {
            string sql = "select Count(id) from bill_skuShortName";
            return base.Session.ExecuteScalarToInt(sql);
        }

        public int GetLogisticsNoCount()
        {
            string sql = "select Count(id) from bill_LogisticsNoCount";
            return base.Session.ExecuteScalarToInt(sql);
        }
        #endregion

        #region 插入数据到账套二

        /// <summary>
        /// Writes a single order through Session1 outside any transaction.
        /// </summary>
        public void InsertOrderData(Bill_order bill_order)
        {
            Session1.InsertOrUpdateByKey<Bill_order>(bill_order);
        }

        /// <summary>
        /// Opens one transaction on Session1 for the whole list, commits after the last order, then
        /// logs the elapsed time. If an insert throws, the exception propagates before Commit is
        /// reached.
        /// </summary>
        public void InsertOrderData(IList<Bill_order> bill_order)
        {
            DateTime dateTime = DateTime.Now;
            Session1.BeginTransaction();
            foreach (var order in bill_order)
            {
                Session1.InsertOrUpdateByKey<Bill_order>(order);
            }
            Session1.Commit();
            // Elapsed time runs from before BeginTransaction to after Commit.
            var time = DateTime.Now - dateTime;
            Log.WriteLog("事务用时:" + time.Seconds);
        }

        /// <summary>
        /// This and the remaining inserts each write one record through Session1, with no
        /// transaction of their own.
        /// </summary>
        public void InsertOrderProduct(Bill_orderProduct bill_orderProduct)
        {
            Session1.InsertOrUpdateByKey<Bill_orderProduct>(bill_orderProduct);
        }

        public void InsertDeliveryAddress(Bill_deliveryAddress bill_deliveryAddress)
        {
            Session1.InsertOrUpdateByKey<Bill_deliveryAddress>(bill_deliveryAddress);
        }

        public void InsertItemShortName(Bill_itemShortName bill_itemShortName)
        {
            Session1.InsertOrUpdateByKey<Bill_itemShortName>(bill_itemShortName);
        }

        public void InsertSkuShortName(Bill_skuShortName bill_skuShortName)
        {
            Session1.InsertOrUpdateByKey<Bill_skuShortName>(bill_skuShortName);
        }

        public void InsertLogisticsNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount)
        {
            Session1.InsertOrUpdateByKey<Bill_LogisticsNoCount>(bill_LogisticsNoCount);
        }
        #endregion
    }
}
