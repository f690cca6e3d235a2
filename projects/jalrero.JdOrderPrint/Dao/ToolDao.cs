/*
 * Applies one-off schema and reference-data updates to the local order database, and forwards a
 * few base-data and config calls to the shared ToolServer services. Most structure methods first
 * count matching rows in INFORMATION_SCHEMA (or sqlite_master in one helper) and only create or
 * alter a table, column or index when that count is zero, so they can be run again on an
 * already-updated database. Structural changes routed through the private ExecuteNonQuery helper
 * reload the session's schema afterwards, so later entity reads and writes see the new columns.
 * Grid-column and export-field rows are replaced by deleting by name and then inserting, with sort
 * positions taken from the current maximum or from fixed numbers. Most failures are written to the
 * log and not rethrown, so a caller can run several of these steps in a row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.JdOrderPrint.IDao;
using System.Data;
using jalrero.JdOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using jalrero.JdOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using jalrero.Common;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.JdOrderPrint.Dao
{
    /// <summary>
    /// 辅助工具接口操作实现类
    /// </summary>
    public class ToolDao : CommonBaseDao, IToolDao
    {
        /// <summary>
        /// 登录域名
        /// </summary>
        private string _loginDomainName = string.Empty;
        /// <summary>
        /// 插入或更新实体类
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {
            // A null entity is ignored, so callers can pass an optional entity without checking it
            // first.
            if (entity == null)
            { return; }
            // Hands the entity to the session's key-based insert-or-update; the choice between
            // insert and update is made inside the session.
            Session.InsertOrUpdateByKey(entity);
        }

        /// <summary>
        /// 更新字段发票内容
        /// </summary>
        public void updateBaseDate10065()
        {
            //删除旧的基本数据
            string sql = "delete from bill_column where columnName = '发票内容'";
            // The modify time is embedded as "yyyy-MM-dd HH:mm:ss" text inside the SQL literal
            // rather than passed as a parameter.
            string insertColumnSql = "insert into bill_column (columnName,columnCode,modifyTime)values('发票内容','InvoiceContent','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            // Reads the highest sortindex among the pending-shipment grid ('DFH') columns before
            // any statement below runs; the InvoiceContent grid row is placed one after it, so a
            // maximum of 12 gives 13.
            int iSortIndex = (int)Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
            string gridSql = "delete from bill_gridColumn where columnname='发票内容' and gridcode='DFH'";
            // The sort position is appended as plain text after adding one to the maximum read
            // above.
            string insertSql = "insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)" + @"
values('待发货订单列表','DFH','发票内容','InvoiceContent'," + (iSortIndex + 1).ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            // A second delete-and-insert set is built for the InvoiceInfo column, following the
            // same pattern as InvoiceContent.
            string infoSql = "delete from bill_column where columnName = '发票信息'";
            string infoInsertColumnSql = "insert into bill_column (columnName,columnCode,modifyTime)values('发票信息','InvoiceInfo','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            // The sort position for the InvoiceInfo grid row is derived from the current DFH
            // maximum in the same way.
            int infoSortIndex = (int)Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
            string infoGridSql = "delete from bill_gridColumn where columnname='发票信息' and gridcode='DFH'";
            string infoInsertSql = "insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)" + @"
values('待发货订单列表','DFH','发票信息','InvoiceInfo'," + (infoSortIndex + 1).ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            // Each column is handled as a delete then an insert, so a rerun leaves one row per
            // name instead of duplicates. If any statement throws, the exception is logged and the
            // statements after it are not run.
            try
            {
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(insertColumnSql);
                Session.ExecuteNonQuery(gridSql);
                Session.ExecuteNonQuery(insertSql);

                Session.ExecuteNonQuery(infoSql);
                Session.ExecuteNonQuery(infoInsertColumnSql);
                Session.ExecuteNonQuery(infoGridSql);
                Session.ExecuteNonQuery(infoInsertSql);
            }
            catch (Exception err)
            {
                Log.WriteLog("数据库修改失败", err);
            }
        }

        /// <summary>
        /// 更新字段销售属性
        /// </summary>
        public void updateBaseDate10064()
        {
            //删除旧的基本数据
            string sql = "delete from bill_column where columnName = '销售属性'";
            string insertColumnSql = "insert into bill_column (columnName,columnCode,modifyTime)values('销售属性','productSellPropertys','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            // The current DFH maximum sortindex is used directly as the sort position of the
            // productSellPropertys grid row.
            int iSortIndex = (int)Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
            string gridSql = "delete from bill_gridColumn where columnname='销售属性' and gridcode='DFH'";
            string insertSql = "insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)" + @"
values('待发货订单列表','DFH','销售属性','productSellPropertys'," + (iSortIndex).ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            // The bill_column row is replaced first, then the grid row; a failure logs and skips
            // the remaining statements.
            try
            {
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(insertColumnSql);
                Session.ExecuteNonQuery(gridSql);
                Session.ExecuteNonQuery(insertSql);
            }
            catch (Exception err)
            {
                Log.WriteLog("数据库修改失败", err);
            }
        }

        /// <summary>
        /// 修改提货单打印状态
        /// </summary>
        public void updateBaseDate10009()
        {
            //获取序号值
            int sortIndex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");
            //新的数据
            Bill_gridColumn entity = new Bill_gridColumn
            {
                Gridname = "待发货订单列表",
                Gridcode = "DFH",
                Columnname = "提货单打印状态",
                Columncode = "isBillOfLoadingPrinted",
                Sortindex = sortIndex + 1,
                Modifytime = DateTime.Now
            };
            // Removes any existing DFH row for this column before inserting the new entity, so
            // repeated runs keep a single row. These two calls sit outside the try, so their
            // exceptions reach the caller.
            Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'DFH' and columnName = '提货单打印状态'");
            Session.Insert(entity);

            // The bill_column definition is replaced separately from the grid row above, inside
            // its own try.
            string sql = "delete from bill_column where columnName = '提货单打印状态'";
            // Unlike the invoice and sell-property rows, this bill_column row also sets width, to
            // 100.
            string insertColumnSql = "insert into bill_column (columnName,columnCode,modifyTime,width)values('提货单打印状态','isBillOfLoadingPrinted','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'" + ",100)";
            try
            {
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(insertColumnSql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }

        /// <summary>
        /// 更新3个导出字段
        /// </summary>
        public void updateBaseDate10033()
        {
            //删除旧的基本数据
            string sql1 = "delete from bill_exportField where fieldName ='发货时间'";
            // The three export fields get fixed sort positions 33, 34 and 35 rather than positions
            // derived from the table.
            string insertsql1 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('发货时间','deliverytime',1,33,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            string sql2 = "delete from bill_exportField where fieldName ='店铺名称'";
            string insertsql2 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('店铺名称','shopName',1,34,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            string sql3 = "delete from bill_exportField where fieldName ='付款方式'";
            string insertsql3 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('付款方式','payacounttype',1,35,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            // Statements run in delete/insert pairs per field; the first exception is logged and
            // stops the remaining pairs.
            try
            {
                Session.ExecuteNonQuery(sql1);
                Session.ExecuteNonQuery(insertsql1);
                Session.ExecuteNonQuery(sql2);
                Session.ExecuteNonQuery(insertsql2);
                Session.ExecuteNonQuery(sql3);
                Session.ExecuteNonQuery(insertsql3);
            }
            catch (Exception err)
            {
                Log.WriteLog("插入商品信息失败", err);
            }
        }

        /// <summary>
        /// 修改付款时间
        /// </summary>
        public void updateBaseDate10010()
        {
            //获取序号值
            int sortIndex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_exportField ");
            //新的数据
            Bill_exportField entity = new Bill_exportField
            {
                Fieldname = "付款时间",
                Fieldcode = "payTime",
                Canexport = true,
                Sortindex = sortIndex + 1,
                Modifytime = DateTime.Now
            };
            // The maximum was read before this delete, so even if an old payTime row held the
            // highest position, the new row still goes after it; for example, a maximum of 35
            // gives 36. The delete matches both the name and the code.
            Session.DeleteByWhere<Bill_exportField>("Fieldname = '付款时间' and Fieldcode = 'payTime'");
            Session.Insert(entity);
        }
        /// <summary>
        /// 删除之前有delflag  现在没有delflag的表里的数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity
        {
            // An empty field name returns without touching the table, so no unfiltered delete is
            // issued.
            if (string.IsNullOrEmpty(delFieldName))
            {
                return;
            }
            // Builds a condition such as "delFlag=1" from delFieldName "delFlag"; rows of T
            // flagged with 1 are removed through the session.
            string whereSql = delFieldName + "=1";
            Session.DeleteByWhere<T>(whereSql);
        }

        /// <summary>
        /// 删除之前有delflag  现在没有delflag的表里的数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            // Both names are required; if either is empty the method does nothing.
            if (string.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName))
            {
                return;
            }
            try
            {
                // With ("bill_order", "isDel") this becomes "delete from bill_order where
                // isDel=1".
                string sql = "delete from " + tableName + " where " + delFieldName + "=1";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception e)
            {
                // The log entry includes the table name, and the exception is not rethrown.
                Log.WriteLog("删除" + tableName + "垃圾数据失败", e);
            }
        }
        /// <summary>
        /// Read straight from the shared base-data service; nothing is cached here.
        /// </summary>
        public DateTime GetLastUpdateTime(string tableName)
        {
            return ToolServer.BaseData.GetLastUpdateTime(tableName);
        }

        /// <summary>
        /// Written straight to the shared base-data service for the given table.
        /// </summary>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            ToolServer.BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }

        /// <summary>
        /// 获取登录域名
        /// </summary>
        /// <returns></returns>
        public string GetLoginDomainName()
        {
            // The config value is read on the first call and cached in the field; if the config
            // returns an empty string it is read again on the next call.
            if (string.IsNullOrEmpty(_loginDomainName))
            {
                _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
            return _loginDomainName;
        }

        /// <summary>
        /// 更新快递单模版名称
        /// </summary>
        public void UpdateShipTemplateName()
        {
            try
            {
                // Only templates with a null name are filled, using their ship company name; rows
                // that already have a name are left unchanged.
                string sql = "update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }

        public void UpdateSqlofbill_order_index()
        {
            // Gated by the JDSql user-config flag, which defaults to "false"; once the block below
            // stores "true", these index statements are skipped on later starts.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "UpdateSql", "JDSql", "false")))
            {
                try
                {
                    string sql = string.Empty; string sqlorderproduct = string.Empty;
                    // Each CREATE INDEX has its own empty catch, so a failure on one index does
                    // not stop the attempts that follow.
                    try
                    {
                        sql = @"CREATE NONCLUSTERED INDEX orderCode ON bill_order(orderCode)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch
                    {
                    }//如果没有创建可以继续执行下面的语句
                    try
                    {
                        // The index name orderCode is reused here on bill_orderproduct, which is
                        // separate from the index of the same name on bill_order.
                        sqlorderproduct = @"CREATE NONCLUSTERED INDEX orderCode ON bill_orderproduct(orderCode)";
                        Session.ExecuteNonQuery(sqlorderproduct);
                    }
                    catch
                    {
                    }
                    try
                    {
                        // Indexes the foreign-key column linking product lines to their order.
                        sqlorderproduct = @"CREATE NONCLUSTERED INDEX bill_order_id ON bill_orderproduct(bill_order_id)";
                        Session.ExecuteNonQuery(sqlorderproduct);
                    }
                    catch
                    {
                    }
                    // The flag is stored after all three attempts, whether or not each index was
                    // created, because the inner failures are swallowed.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql", "JDSql", "true");
                }
                catch (Exception err)
                {
                    Log.WriteLog(err);
                }

            }
            // A second batch of bill_order indexes, gated by the JDSql1 user-config flag read with
            // a default of "false".
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "UpdateSql", "JDSql1", "false")))
            {
                try
                {
                    string sql = string.Empty; string sqlorderproduct = string.Empty;
                    // Each statement is isolated in its own try, so the remaining indexes are
                    // still attempted if one fails.
                    try
                    {
                        sql = @"CREATE NONCLUSTERED INDEX receiverdistrict ON bill_order(receiverdistrict)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch
                    {
                    }//如果没有创建可以继续执行下面的语句
                    try
                    {
                        sqlorderproduct = @"CREATE NONCLUSTERED INDEX receiverstreetAddress ON bill_order(receiverstreetAddress)";
                        Session.ExecuteNonQuery(sqlorderproduct);
                    }
                    catch
                    {
                    }
                    try
                    {
                        sqlorderproduct = @"CREATE NONCLUSTERED INDEX shopid ON bill_order(shopid)";
                        Session.ExecuteNonQuery(sqlorderproduct);
                    }
                    catch
                    {
                    }//如果没有创建可以继续执行下面的语句
                    try
                    {
                        sqlorderproduct = @"CREATE NONCLUSTERED INDEX receiverName ON bill_order(receiverName)";
                        Session.ExecuteNonQuery(sqlorderproduct);
                    }
                    catch
                    {
                    }//如果没有创建可以继续执行下面的语句
                    try
                    {
                        sqlorderproduct = @"CREATE NONCLUSTERED INDEX receiverMobile ON bill_order(receiverMobile)";
                        Session.ExecuteNonQuery(sqlorderproduct);
                    }
                    catch
                    {
                    }//如果没有创建可以继续执行下面的语句
                }
                catch (Exception err)
                {
                    // Only exceptions outside the per-index tries, such as a config read failure,
                    // reach this log call.
                    Log.WriteLog(err);
                }
            }
        }

        public void UpdateSqlofLogisticsNoCount()
        {
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'";
            // A count of zero means the table does not exist yet, so the CREATE runs only on
            // databases that lack it.
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {
                    //如果表bill_LogisticsNoCount不存在，则创建这个表
                    sql = @"create table bill_LogisticsNoCount 
							(
							id int identity(1,1) primary key,
							shopId int Not Null,
							orderCode nvarchar(255),
							logisticsNo nvarchar(1000),
							modifyTime datetime,
                            shopName nvarchar(100)
							)";
                    Session.ExecuteNonQuery(sql);
                }
                catch (Exception)
                {
                    // This log entry records only the table name, not the exception details.
                    Log.WriteLog("添加表bill_LogisticsNoCount出错");
                }
            }
        }

        public void InsertInVoiceFiled()
        {
            string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='isInvoicePrinted'";
            try
            {
                // The column is added only when INFORMATION_SCHEMA reports it missing.
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    string sql1 = @"alter table bill_order add column isInvoicePrinted int";
                    Session.ExecuteNonQuery(sql1);
                    // Reloads the session schema after the ALTER so later entity mapping sees
                    // isInvoicePrinted.
                    Session.ReloadDbSchema();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败,执行语句出错", ex);
            }
        }

        public void InsertShowInvoiceFiled()
        {
            string sql = "select count(*) from bill_column where columnname='发票打印状态'";
            try
            {
                // The display-column row is inserted only if none with this name exists. Its
                // modify time comes from the database's getdate() rather than from formatted
                // client time, and its width is 0.
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    string sql1 = @"insert into bill_column(columnName,columnCode,modifyTime,width)values('发票打印状态','isInvoicePrinted',getdate(),0)";
                    Session.ExecuteNonQuery(sql1);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败,执行语句出错", ex);
            }
        }

        /// <summary>
        /// Shared runner for schema changes: an empty statement is a no-op, the schema reload
        /// happens only when requested and only after the statement succeeds, and failures are
        /// logged with the statement text instead of being thrown.
        /// </summary>
        private void ExecuteNonQuery(string sql, bool needReloadSchema)
        {
            if (string.IsNullOrEmpty(sql))
            {
                return;
            }
            var session = Session;
            try
            {
                session.ExecuteNonQuery(sql);
                if (needReloadSchema)
                {
                    session.ReloadDbSchema();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败,执行语句:" + sql + "出错", ex);
            }
        }

        public void InsertColumnPrintCount()
        {
            string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='printCount'";
            // The existence check runs outside any try, so a failure here reaches the caller; the
            // ALTER itself goes through the helper with a schema reload.
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                string sql2 = @"alter table bill_order add column printCount int";
                ExecuteNonQuery(sql2, true);
            }
        }

        public void InsertColumnWeight()
        {
            // Each of the three tables is checked separately, so an earlier partial run only leads
            // to the missing weight columns being added.
            string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='weight'";
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                string sql2 = @"alter table bill_order add column weight nvarchar(20) null";
                ExecuteNonQuery(sql2, true);
            }

            // The same weight column is added to the order-product table.
            sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_orderproduct' and column_name='weight'";
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                string sql2 = @"alter table bill_orderproduct add column weight nvarchar(20) null";
                ExecuteNonQuery(sql2, true);
            }

            // The same weight column is added to the item short-name table.
            sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_itemShortName' and column_name='weight'";
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                string sql2 = @"alter table bill_itemShortName add column weight nvarchar(20) null";
                ExecuteNonQuery(sql2, true);
            }
        }

        public void InsertPrintCount()
        {
            string sqlSelectColumn = "select count(*) from bill_column where columncode='printCount'";
            string sqlInsertColumn = @"insert into bill_column(columnname,columncode,modifytime,width)values('打印次数','printCount','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @"',0)";
            try
            {
                // The printCount display row is inserted only when no row with that column code
                // exists yet, with width 0.
                if (Session.ExecuteScalarToInt(sqlSelectColumn) <= 0)
                {
                    Session.ExecuteNonQuery(sqlInsertColumn);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog("数据库修改失败", e);
            }
        }

        public void InsertOrderFiled()
        {
            string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptedData'";
            // The three columns are checked and added one at a time, and each ALTER reloads the
            // schema.
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                string sql2 = @"alter table bill_order add column encryptedData nvarchar(4000)";
                ExecuteNonQuery(sql2, true);
            }
            // Adds signature the same way if it is missing.
            sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='signature'";
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                string sql2 = @"alter table bill_order add column signature nvarchar(255)";
                ExecuteNonQuery(sql2, true);
            }
            // Adds ver the same way if it is missing.
            sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='ver'";
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                string sql2 = @"alter table bill_order add column ver nvarchar(100)";
                ExecuteNonQuery(sql2, true);
            }
        }

        public void CopyBillOrder()
        {
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_jdOrder'";
            // Runs only when bill_jdOrder is missing.
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {
                    // The false condition 1=2 copies bill_order's column layout into the new table
                    // without copying any rows; any failure is swallowed without a log entry.
                    sql = @"CREATE TABLE bill_jdOrder SELECT * FROM bill_order WHERE 1=2";
                    Session.ExecuteNonQuery(sql);
                }
                catch (Exception)
                {
                }
            }
        }

        public void InsertIsJPS()
        {
            string sqlSelectColumn = "select count(*) from bill_column where columncode='jps'";
            string sqlInsertColumn = @"insert into bill_column(columnname,columncode,modifytime,width)values('是否先试后付','jps','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @"',0)";
            try
            {
                // The jps display row is inserted only when no row with that column code exists,
                // with width 0.
                if (Session.ExecuteScalarToInt(sqlSelectColumn) <= 0)
                {
                    Session.ExecuteNonQuery(sqlInsertColumn);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog("数据库修改失败", e);
            }
        }

        public void UpdateLength()
        {
            try
            {
                string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='otherCouponPrice'";
                // The column is widened only if it exists. The success message below is logged
                // whether or not an ALTER ran.
                if (Session.ExecuteScalarToInt(sql) > 0)
                {
                    sql = @"alter table bill_order alter column otherCouponPrice nvarchar(4000)";
                    ExecuteNonQuery(sql, true);
                }
                Log.WriteLog("更新字段长度成功");
            }
            catch (Exception e)
            {
                // The exception is concatenated into the log text rather than passed as a separate
                // argument.
                Log.WriteLog("更新字段长度失败" + e);
            }
        }

        public void InsertPrintIndexForBillOrder()
        {
            // Keys are index names and values are the indexed columns; adding an entry creates one
            // more single-column index on bill_order.
            Dictionary<string, string> print = new Dictionary<string, string>();
            print.Add("printBatchTime", "printBatchTime");
            print.Add("printPageIndex", "printPageIndex");
            foreach (string key in print.Keys)
            {
                // Looks up the index by name on bill_order only, so an index with the same name on
                // another table does not block creation.
                string sql = "SELECT count(*) FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME='bill_order' and index_name='" + key + "'";
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    try
                    {
                        // For the key printBatchTime this builds "CREATE INDEX printBatchTime ON
                        // bill_order(printBatchTime)".
                        sql = "CREATE INDEX " + key + " ON bill_order(" + print[key] + ")";
                        Session.ExecuteNonQuery(sql);
                        Log.WriteLog("创建索引成功:" + key);
                    }
                    catch (Exception ex)
                    {
                        // Only the exception message is logged, and the loop goes on to the next
                        // key.
                        Log.WriteLog("为bill_orde表创建索引" + key + "时出错,原因：" + ex.Message);
                    }
                }
            }
        }

        public void InsertLogisticsIndexForBillOrder()
        {
            // Same check-then-create pattern as the print indexes, with a single logisticsNo
            // index.
            Dictionary<string, string> print = new Dictionary<string, string>();
            print.Add("logisticsNo", "logisticsNo");
            foreach (string key in print.Keys)
            {
                string sql = "SELECT count(*) FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME='bill_order' and index_name='" + key + "'";
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    try
                    {
                        sql = "CREATE INDEX " + key + " ON bill_order(" + print[key] + ")";
                        Session.ExecuteNonQuery(sql);
                        Log.WriteLog("创建索引成功:" + key);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("为bill_orde表创建索引" + key + "时出错,原因：" + ex.Message);
                    }
                }
            }
        }
        /// <summary>
        /// Adds a column when it is missing; the existence query depends on the configured database
        /// type.
        /// </summary>
        private void InsertTableColumnName(string tablename, string columnname, string datatype)
        {
            try
            {
                string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='" + tablename + "' and column_name='" + columnname + "'";
                if (SysHelper.DbType == DbTypeEnum.Sqlite)
                {
                    // On SQLite the check counts sqlite_master entries named after the table whose
                    // stored CREATE text contains the column name as a substring.
                    sql = "select count(0) from sqlite_master where name ='" + tablename + "' and sql like '%" + columnname + "%'";
                }
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    // For ("bill_order", "invoiceCode", "nvarchar(100)") this builds "ALTER TABLE
                    // bill_order ADD column invoiceCode nvarchar(100)", run with a schema reload.
                    string sql2 = "ALTER TABLE " + tablename + " ADD column " + columnname + " " + datatype;//查询订单参数字段
                    ExecuteNonQuery(sql2, true);
                    Log.WriteLog("添加" + columnname + "字段成功");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("为" + tablename + "表添加" + columnname + "字段时出错,原因：" + ex.Message);
            }
        }

        public void CreateSkuShortName()
        {
            // The table is created only when INFORMATION_SCHEMA reports it missing.
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_skuShortName'";
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {
                    //如果表bill_skuShortName不存在，则创建这个表
                    sql = @"CREATE TABLE bill_skuShortName
                                (
                                  id INT IDENTITY(1, 1) PRIMARY KEY ,
                                  shopId INT ,
                                  code NVARCHAR(100) ,
	                              skuId NVARCHAR(100) ,
                                  onlineKey NVARCHAR(100) ,
                                  itemName NVARCHAR(300) ,
                                  itemSpecName NVARCHAR(300) ,
                                  itemShortName NVARCHAR(300) ,
                                  weight NVARCHAR(20) ,
                                  location NVARCHAR(100) ,
                                  modifyTime DATETIME
                                );";
                    Session.ExecuteNonQuery(sql);
                }
                catch (Exception emp)
                {
                    // Creation failures are logged with the exception message and not rethrown.
                    Log.WriteLog("添加表bill_skuShortName出错，原因是：" + emp.Message.ToString());
                }
            }
        }

        public void CreateRemoteArea()
        {
            // The table is created only when it is not yet listed in INFORMATION_SCHEMA.
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_remoteArea'";
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {
                    //如果表bill_remoteArea不存在，则创建这个表
                    sql = @"CREATE TABLE bill_remoteArea
                                (
                                  id INT IDENTITY(1, 1)
                                         PRIMARY KEY ,
                                  provinceId NVARCHAR(50) ,
                                  provinceName NVARCHAR(100) ,
                                  cityId NVARCHAR(50) ,
                                  cityName NVARCHAR(100) ,
                                  districtId NVARCHAR(50) ,
                                  districtName NVARCHAR(100) ,
                                  createTime DATETIME ,
                                  modifyTime DATETIME ,
                                  specialAddress NVARCHAR(4000)
                                );";
                    Session.ExecuteNonQuery(sql);
                }
                catch (Exception emp)
                {
                    // Creation failures are logged with the exception message and not rethrown.
                    Log.WriteLog("添加表bill_remoteArea出错，原因是：" + emp.Message.ToString());
                }
            }
        }

        /// <summary>
        /// 创建区域过滤设置表
        /// </summary>
        public void CreateDistrictScreening()
        {
            // The table is created only when it is not yet listed in INFORMATION_SCHEMA.
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_districtScreening'";
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {
                    //如果表bill_districtScreening不存在，则创建这个表
                    sql = @"CREATE TABLE bill_districtScreening
                                (
                                  id int identity(1,1) primary key,
                                  isContain BIT ,
                                  filterName NVARCHAR(200) ,
                                  filterValue NVARCHAR(200)
                                );";
                    Session.ExecuteNonQuery(sql);
                }
                catch (Exception emp)
                {
                    // Creation failures are logged with the exception message and not rethrown.
                    Log.WriteLog("添加表bill_districtScreening出错，原因是：" + emp.Message.ToString());
                }
            }
        }

        public void InsertTableColumn()
        {
            // A single column added through the shared add-column helper.
            InsertTableColumnName("bill_order", "LogisticsCodeHistory", "nvarchar(1500)");
           
        }
        public void InsertBillOrderColumn()
        {
            // Each column is checked and added independently, so ones that already exist are
            // skipped while the rest are still added.
            InsertTableColumnName("bill_order", "receiverprovinceid", "INT");
            InsertTableColumnName("bill_order", "receivercityid", "INT");
            InsertTableColumnName("bill_order", "invoiceCode", "nvarchar(100)");
            InsertTableColumnName("bill_order", "desenTelephone", "nvarchar(200)");
            InsertTableColumnName("bill_order", "desenMobile", "nvarchar(200)");
        }
        /// <summary>
        /// Changes the column type only when the column exists. A success message is logged even
        /// when the column is absent and nothing changes.
        /// </summary>
        public void UpdateTableColumnType(string tablename, string columnname, string datatype)
        {
            //更改列类型
            try
            {
                string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='" + tablename + "' and column_name='" + columnname + "'";
                if (Session.ExecuteScalarToInt(sql) > 0)
                {
                    // For ("bill_order", "encryptedData", "NTEXT") this builds "alter table
                    // bill_order alter column encryptedData NTEXT".
                    sql = "alter table " + tablename + " alter column " + columnname + " " + datatype;
                    ExecuteNonQuery(sql, true);
                }
                Log.WriteLog("更新字段" + columnname + "成功");
            }
            catch (Exception e)
            {
                Log.WriteLog("更新字段" + columnname + "失败" + e);
            }
        }
        public void UpdateTableColumnType()
        {
            // Both bill_order columns are converted to NTEXT, one call each.
            UpdateTableColumnType("bill_order", "encryptedData", "NTEXT");//  密文
            UpdateTableColumnType("bill_order", "otherCouponPrice", "NTEXT");
        }
    }
}
