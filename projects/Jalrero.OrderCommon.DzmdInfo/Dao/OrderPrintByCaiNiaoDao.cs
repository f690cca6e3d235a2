/*
 * Stores print-related state for orders: logistics numbers and encrypted data on Bill_orders,
 * print flags and counters, and records for delivery addresses, products, logistics-number
 * changes, pending express numbers and split encrypted data. Order, product and delivery data go
 * through SessionHelper's per-system session and change records through DzmdInfoDb's. Print-state
 * updates use a new SessionHelperByLog instance, and template, express and split-data rows use the
 * inherited Session, which needs the shared tool code set. Several updates first check whether an
 * optional column exists in bill_order, using INFORMATION_SCHEMA on server databases and
 * sqlite_master on SQLite, and skip the write when the column is absent.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.DzmdInfo.Dao
{
    public class OrderPrintByCaiNiaoDao : CommonBaseDao, IOrderPrintByCaiNiaoDao
    {
        public void UpdateOrderLogisticNo(int sysId, System.Collections.Generic.IList<Bill_orders> listOrder)
        {
            Renrafen.DataUtil.Session session = SessionHelper.GetSessionBySysId(sysId);

            foreach (var order in listOrder)
            {
                // When the incoming order carries no logistics number, the number already stored
                // for the same order code is copied onto it before the update. A stored number is
                // therefore kept rather than written back empty.
                if(string.IsNullOrEmpty(order.Logisticsno))
                {
                    var temporder = session.GetFristEntityByWhere<Bill_orders>("Ordercode = {0}", order.Ordercode);
                    if(temporder != null && !string.IsNullOrEmpty(temporder.Logisticsno))
                    {
                        order.Logisticsno = temporder.Logisticsno;
                    }
                }
                session.UpdateByKey(order);
            }
        }

        public void UpdateEncryptedData(int sysId, System.Collections.Generic.IList<Bill_orders> listOrder)
        {
            Renrafen.DataUtil.Session session = SessionHelper.GetSessionBySysId(sysId);

            foreach (var order in listOrder)
            {
                // The guard is the missing logistics number, not missing encrypted data. Stored
                // EncryptedData and Signature are copied only onto orders without a logistics
                // number, and each field only when the stored value is non-empty.
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    var temporder = session.GetFristEntityByWhere<Bill_orders>("Ordercode = {0}", order.Ordercode);
                    if (temporder != null)
                    {
                        if (!string.IsNullOrEmpty(temporder.EncryptedData))
                        {
                            order.EncryptedData = temporder.EncryptedData;
                        }
                        if (!string.IsNullOrEmpty(temporder.Signature))
                        {
                            order.Signature = temporder.Signature;
                        }
                    }
                }
                session.UpdateByKey(order);
            }
        }

        public Bill_delivery GetBillDeliveryAddress(int sysId, int id)
        {
            return SessionHelper.GetSessionBySysId(sysId).GetEntityByKey<Bill_delivery>(id);
        }

        public IList<Bill_delivery> GetBillDeliveryAddressesList(int sysId)
        {
            return SessionHelper.GetSessionBySysId(sysId).GetAllEntity<Bill_delivery>();
        }

        public IList<Bill_product> GetBillOrderProducts(int sysId, int orderId)
        {
            return
                SessionHelper.GetSessionBySysId(sysId).GetEntityListByWhere<Bill_product>(
                    "bill_order_id = {0} order by outerCode,productSellProperty", orderId);
        }

        public int GetBillOrderProductsCount(int sysId, int orderId)
        {
            return
                SessionHelper.GetSessionBySysId(sysId).GetCount<Bill_product>(
                    "bill_order_id = {0}", orderId);
        }

        public void SaveOrder(int sysId, Jalrero.OrderCommon.Common.DbEntity.Bill_orders bill_order)
        {
            Renrafen.DataUtil.Session session = SessionHelper.GetSessionBySysId(sysId);
            
            // Any failure in the update is replaced by a generic "save failed" exception, and the
            // original exception is not attached.
            try
            {
                session.UpdateByKey(bill_order);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
        }


        //Sys_shipTemplate
        public Sys_shipTemplate GetTemplateByShipTemplateId(int shipTemplateId)
        {
            return Session.GetFristEntityByWhere<Sys_shipTemplate>("id={0}", shipTemplateId);
        }

        public Sys_shipTemplate GetTemplateByName(string shipTemplateName)
        {
            // A non-base template (isBase=0) with the name wins. A base template is used only when
            // no non-base one exists, and the result is null when neither does.
            var template= Session.GetFristEntityByWhere<Sys_shipTemplate>("shipTemplateName={0} and isBase=0", shipTemplateName);
            if (template==null)
            {
               template= Session.GetFristEntityByWhere<Sys_shipTemplate>("shipTemplateName={0} and isBase=1", shipTemplateName);
            }
            return template;   
        }

        public Sys_shipTemplate GetTemplateById(int companyId)
        {
            // The argument is matched against shipCompanyId, not the template id, with the same
            // non-base-first, then-base fallback as the name lookup.
            var template = Session.GetFristEntityByWhere<Sys_shipTemplate>("shipCompanyId={0} and isBase=0", companyId);
            if (template == null)
            {
                template = Session.GetFristEntityByWhere<Sys_shipTemplate>("shipCompanyId={0} and isBase=1", companyId);
            }
            return template;
        }

        public Bill_LogisticsNoCounts GetLogisticsNoCount(string orderCode, int sysId)
        {
            return DzmdInfoDb.GetSessionBySysId(sysId).GetFristEntityByWhere<Bill_LogisticsNoCounts>("ordercode={0}", orderCode);
        }

        /// <summary>
        /// 修改Bill_LogisticsNoCounts表中的logisticsNo字段长度至4000
        /// </summary>
        public bool ChangeBill_LogisticsNoCountsLength(int sysId)
        {
            var session = DzmdInfoDb.GetSessionBySysId(sysId);
            try
            {
                // On SQLite nothing is altered and the method still returns true. Any error on
                // other databases returns false.
                if (SessionHelper.DbType != DbTypeEnum.Sqlite)
                {
                    session.ExecuteNonQuery("alter table bill_LogisticsNoCount alter column logisticsNo nvarchar(4000)");
                }
            }
            catch 
            { 
                return false; 

            }
            return true;
        }

        /// <summary>
        /// 插入一条物流单号变更记录
        /// </summary>
        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCounts bill_LogisticsNoCount, int sysId)
        {
            Renrafen.DataUtil.Session session = DzmdInfoDb.GetSessionBySysId(sysId);

            // Same rule as the count-record save elsewhere: a positive Id updates, otherwise the
            // record is inserted.
            if (bill_LogisticsNoCount.Id > 0)
            {
                session.UpdateByKey(bill_LogisticsNoCount);
            }
            else
            {
                session.Insert(bill_LogisticsNoCount);
            }
        }

        public IList<Bill_product> GetOrderProductList(int orderId, int sysId)
        {
            return SessionHelper.GetSessionBySysId(sysId).GetEntityListByWhere<Bill_product>(" bill_order_id={0}", orderId);
        }

        public Bill_delivery GetDeliverySpAddress(string buyreNick, int billType, int shopid, int sysId)
        {
            // Matching uses only the contact and shop id, and returns the first delivery row
            // found.
            return SessionHelper.GetSessionBySysId(sysId).GetFristEntityByWhere<Bill_delivery>("contact={0} and shopid={1}", buyreNick, shopid);
        }

        public void UpdatePrintState(int sysId, int id, int state, int printCount)
        {
           
            try
            {
                SessionHelperByLog helper = new SessionHelperByLog();
                var session = helper.GetSessionBySysId(sysId);
                // The print flag is always written. printCount is written only if the check below
                // finds that column.
                session.ExecuteNonQuery("update bill_order set Islogisticsprinted=" + state + " where id=" + id);
                var columnSqlString = "select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='printCount'";
                // On a server database the query returns the column name itself when it exists. On
                // SQLite it returns the table's CREATE statement, which must contain "printCount".
                if (helper._dbType == DbTypeEnum.Sqlite)
                {
                    columnSqlString = "select sql from sqlite_master where name='bill_order' and sql like '%printCount%'";
                }
                var val = session.ExecuteScalarToString(columnSqlString);
                if (val == "printCount" || (SessionHelper.DbType == DbTypeEnum.Sqlite && val.Contains("printCount")))
                {
                    //打印次数的修改
                    string sql = "update bill_order set printCount=" + printCount + "  where id=" + id;
                    session.ExecuteNonQuery(sql);
                }
            }
            catch (Exception ex)
            {
                // Errors are written to the log and not rethrown, so callers cannot tell whether
                // the print state was saved.
                Renrafen.CommonUtil.Log.WriteLog("更新打印状态报错，原因：" + ex);
            }
        }

        public void UpdatePrintState(int sysId, int id, int state, int printCount, int IsPackage)
        {
            try
            {
                SessionHelperByLog helper = new SessionHelperByLog();
                var session = helper.GetSessionBySysId(sysId);
                // All three fields are set in one parameterized statement with no column check. If
                // a column is missing, the failure ends up only in the log.
                session.ExecuteNonQuery("update bill_order set Islogisticsprinted={0},printCount={1},IsPackage={2} where id={3}", state,printCount,IsPackage,id);
              
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("更新打印状态报错，原因：" + ex);
            }
        }

        public void UpdatePrintIndexAndTime(int sysId, int printPageIndex, string printBatchTime, int id)
        {
            var session = SessionHelper.GetSessionBySysId(sysId);
            var columnSqlString = "select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='printPageIndex'";
            if (SessionHelper.DbType == DbTypeEnum.Sqlite)
            {
                columnSqlString = "select sql from sqlite_master where name='bill_order' and sql like '%printPageIndex%'";
            }

            // A null session ends the method quietly, with no write and no error.
            if (session == null)
            {
                return;
            }
            var val = session.ExecuteScalarToString(columnSqlString);
            // The null check on val means a missing SQLite table or column simply skips the
            // update.
            if (val == "printPageIndex" || (SessionHelper.DbType == DbTypeEnum.Sqlite && val != null && val.Contains("printPageIndex")))
            {
                string sql = "update bill_order set printPageIndex={0},printBatchTime={1}  where id={2}";
                session.ExecuteNonQuery(sql, printPageIndex, printBatchTime, id);
            }
        }

        public void InsertBillExpress(Bill_Express billExpress)
        {
            try
            {
                Renrafen.DataUtil.Session session = Session;
                // An express record is inserted only when no row with the same logisticCode
                // exists. Lookup or insert errors are logged, not thrown.
                var existBillExpress = session.GetFristEntityByWhere<Bill_Express>("logisticCode={0}", billExpress.LogisticCode);
                if (existBillExpress == null)
                {
                    session.Insert(billExpress);
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("保存待上传单号信息出错，原因：" + ex);
            }
        }

        public void DeleteBillExpress(IList<int> ids)
        {
            Renrafen.DataUtil.Session session = Session;
            try
            {
                // All deletions share one transaction, so a failure on any id rolls back every
                // earlier deletion. A null or empty list commits an empty transaction.
                session.BeginTransaction();
                if (ids != null && ids.Count > 0)
                {
                    foreach (var id in ids)
                    {
                        session.DeleteByKey<Bill_Express>(id);
                    }
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Renrafen.CommonUtil.Log.WriteLog("删除待上传单号信息出错，原因：" + ex);
            }
        }

        public IList<Bill_Express> GetBillExpress()
        {
            // Returns at most the first 100 rows, with no filter.
            return Session.GetEntityListByWhere<Bill_Express>("", null, 1, 100);
        }

        public IList<Bill_Express> GetExpressId()
        {
            // Same first page of 100 rows, but only the id column is loaded.
            return Session.GetEntityListByWhere<Bill_Express>("", null, new[] { "id" }, 1, 100);
        }

        public void DelExpress(int id)
        {
            string sql = "delete from bill_Express where id=" + id;
            // The delete runs through ExecuteScalar, and its returned value is not used.
            Session.ExecuteScalar(sql);
        }

        /// <summary>
        /// 插入拆分物流单号对应的密文、签名信息
        /// </summary>
        public void InsertSplitEncryptedData(Bill_SplitEncryptedDatas encryptedData)
        {
            Session.Insert(encryptedData);
        }

        /// <summary>
        /// 根据物流单号，获取物流单号对应的密文签名信息
        /// </summary>
        public Bill_SplitEncryptedDatas GetSplitEncryptedData(string logiscticsNo)
        {
            // Returns the first row whose logisticsNo equals the given number, or null when none
            // matches.
            return Session.GetFristEntityByWhere<Bill_SplitEncryptedDatas>("logisticsNo={0}", logiscticsNo);
        }

        /// <summary>
        /// 根据条码规则SKU获取对应的其他名称
        /// </summary>
        public Bill_skuShortNames GetProductShort(int sysId, string productonlineekey, string skuoutercode)
        {
            Renrafen.DataUtil.Session session = SessionHelper.GetSessionBySysId(sysId);
            try
            {
                // The product key is matched against code and the SKU outer code against skuId.
                // Any exception gives null, the same result as no match.
                return session.GetFristEntityByWhere<Bill_skuShortNames>("code={0} and skuId={1}", productonlineekey, skuoutercode);
            }
            catch
            {
                return null;
            }
        }
    }
}
