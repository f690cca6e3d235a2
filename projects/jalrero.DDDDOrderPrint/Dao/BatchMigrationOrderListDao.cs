// BatchMigrationOrderListDao: this tool's copy of the Pinduoduo tool's dao of the same name (part 124): the orders and their tables read from
// the tool's database (Session) and written to its SQLite file DB/nsdata.db (Session1); no part of this tool holds it. Its target gets the tool's tables first.
namespace jalrero.DDDDOrderPrint.Dao
{
    using jalrero.DDDDOrderPrint.DbEntity;
    using jalrero.DDDDOrderPrint.IDao;
    using Renrafen.CommonUtil;
    using Renrafen.DataUtil;
    using Renrafen.ToolBox.Common;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Copies orders and related tables from account set one (Session) into account set two
    /// (Session1).
    /// </summary>
    public class BatchMigrationOrderListDao : CommonBaseDao, IBatchMigrationOrderListDao, IDaoBase
    {
        #region 获取账套1订单信息
        public IList<Bill_order> GetOrderList(int pageIndex)
        {
            // Pages of 0x1388 (5000) rows; "1=1" selects every row. The count methods below give
            // totals for working out how many pages to request.
            return base.Session.GetEntityListByWhere<Bill_order>("1=1", new object[0], pageIndex, 0x1388, true);
            
        }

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
        /// 账套二（DB/nsdata.db）：没有表时先建本工具的表（DB/cjddorder.sql）
        /// </summary>
        private Session Target
        {
            get
            {
                Session session = Session1;
                if (!_targetReady)
                {
                    Jalrero.OrderCommon.Common.ModuleTables.Apply(session, typeof(BatchMigrationOrderListDao).Assembly, "cjddorder.sql");
                    _targetReady = true;
                }
                return session;
            }
        }

        private static bool _targetReady;

        public void InsertOrderData(Bill_order bill_order)
        {
            // Insert-or-update by key means rerunning the copy overwrites rows with the same key
            // rather than duplicating them.
            Target.InsertOrUpdateByKey<Bill_order>(bill_order);
        }

        /// <summary>
        /// The whole list is written in one transaction on Session1. There is no rollback here, so
        /// if an exception escapes, the transaction is left open.
        /// </summary>
        public void InsertOrderData(IList<Bill_order> bill_order)
        {
            DateTime dateTime = DateTime.Now;
            Session session = Target;
            session.BeginTransaction();
            foreach (var order in bill_order)
            {
                session.InsertOrUpdateByKey<Bill_order>(order);
            }
            session.Commit();
            var time = DateTime.Now - dateTime;
            // TimeSpan.Seconds is only the seconds component, so a run of 1 minute 5 seconds logs
            // 5.
            Log.WriteLog("事务用时:" + time.Seconds);
        }

        public void InsertOrderProduct(Bill_orderProduct bill_orderProduct)
        {
            Target.InsertOrUpdateByKey<Bill_orderProduct>(bill_orderProduct);
        }

        public void InsertDeliveryAddress(Bill_deliveryAddress bill_deliveryAddress)
        {
            Target.InsertOrUpdateByKey<Bill_deliveryAddress>(bill_deliveryAddress);
        }

        public void InsertItemShortName(Bill_itemShortName bill_itemShortName)
        {
            Target.InsertOrUpdateByKey<Bill_itemShortName>(bill_itemShortName);
        }

        public void InsertSkuShortName(Bill_skuShortName bill_skuShortName)
        {
            Target.InsertOrUpdateByKey<Bill_skuShortName>(bill_skuShortName);
        }

        public void InsertLogisticsNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount)
        {
            Target.InsertOrUpdateByKey<Bill_LogisticsNoCount>(bill_LogisticsNoCount);
        }
        #endregion
    }
}
