/*
 * Applies batches of SQL statements in one transaction, either on this DAO's own session or on a
 * new SQL Server session built from a connection string. UpdateDb rolls back at the first failing
 * statement unless that exact text is listed as allowed to fail. UpdateDbAllowAllSqlFail ignores
 * statement failures but skips statements starting with DELETE FROM, Insert or Update. Both reload
 * the session's schema after a successful commit. The class also probes a database for damage and
 * drops and recreates a table's indexes on SQL Server or SQLite.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.DataUtil.Sql;

namespace Renrafen.ToolBox.Dao
{
    internal class UpdateDbDao : BaseDao, Renrafen.ToolBox.IDao.IUpdateDbDao
    {
        /// <summary>
        /// 批量更新数据库
        /// </summary>
        /// <param name="sqlList"></param>
        /// <param name="dicSqlAllowError"></param>
        public void UpdateDb(IList<string> sqlList, Dictionary<string, bool> dicSqlAllowError)
        {
            UpdateDb(this.Session,sqlList, dicSqlAllowError);
        }

        public void UpdateToolDb(string toolConnString, IList<string> sqlList, Dictionary<string, bool> dicSqlAllowError)
        {
            // Each call builds a fresh SQL Server session from the connection string, then follows
            // the same batch rules as UpdateDb.
            Session session = new Session(DbTypeEnum.Sqlserver, toolConnString);
            UpdateDb(session, sqlList, dicSqlAllowError);
        }

        /// <summary>
        /// 批量更新数据库，全部允许失败
        /// </summary>
        /// <param name="sqlList"></param>
        public void UpdateDbAllowAllSqlFail(IList<string> sqlList)
        {
            UpdateDbAllowAllSqlFail(this.Session, sqlList);
        }


        /// <summary>
        /// 批量更新数据库，全部允许失败
        /// </summary>
        /// <param name="sqlList"></param>
        public void UpdateToolDbAllowAllSqlFail(string toolConnString, IList<string> sqlList)
        {
            Session session = new Session(DbTypeEnum.Sqlserver, toolConnString);
            UpdateDbAllowAllSqlFail(session, sqlList);
        }

        /// <summary>
        /// 查看toolDb是否已损坏
        /// </summary>
        /// <returns></returns>
        public bool CheckDbIsOk(string toolConnString)
        {
            // Runs a query on sys_shipTemplate and reports false only when the exception message
            // contains either of the two fixed texts; success or any other exception returns true.
            Session session = new Session(DbTypeEnum.Sqlserver, toolConnString);
            string sql = "select * from sys_shipTemplate";
            try
            {
                session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("数据库文件可能已坏") || ex.Message.Contains("坏"))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 维护销售单表索引
        /// </summary>
        /// <param name="toolConnString"></param>
        /// <returns></returns>
        public bool StickUpOrderDbIndex(string toolConnString,DbTypeEnum type,string tableName)
        {
            // Any DbTypeEnum value other than Sqlserver goes to the SQLite branch below, and any
            // exception is logged and turned into a false result.
            Session session = new Session(type, toolConnString);
        
            try
            {

                if (type == DbTypeEnum.Sqlserver)
                {
                    // A multi-column index yields one row per column, so the rows are grouped by
                    // index name and each index is dropped and recreated once with all its columns.
                    string sql = "SELECT index_name,COLUMN_NAME,[UNIQUE] FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME={0} and primary_key='false' ORDER BY index_name,ORDINAL_POSITION";
                    // Rows arrive ordered by index and column position. For example, (ix_a, c1),
                    // (ix_a, c2), (ix_b, c3) give ix_a with c1,c2 and ix_b with c3, and ix_a is
                    // dropped and recreated first.
                    DataTable dt = session.GetDataTable(sql, new object[] { tableName });
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        // indexNames keeps first-seen order, while the two dictionaries hold each
                        // index's column list and unique flag.
                        List<string> indexNames = new List<string>();
                        Dictionary<string, string> indexColumns = new Dictionary<string, string>();
                        Dictionary<string, bool> indexUnique = new Dictionary<string, bool>();
                        foreach (DataRow dr in dt.Rows)
                        {
                            string indexName = DataConvert.ToString(dr["index_name"]);
                            string columnName = DataConvert.ToString(dr["COLUMN_NAME"]);
                            if (!string.IsNullOrEmpty(indexName) && !string.IsNullOrEmpty(columnName))
                            {
                                if (!indexColumns.ContainsKey(indexName))
                                {
                                    indexNames.Add(indexName);
                                    indexColumns[indexName] = columnName;
                                    // The unique flag is read from an index's first row only; a
                                    // null value counts as not unique.
                                    indexUnique[indexName] = dr["UNIQUE"] != DBNull.Value && Convert.ToBoolean(dr["UNIQUE"]);
                                }
                                else
                                {
                                    indexColumns[indexName] += "," + columnName;
                                }
                            }
                        }

                        foreach (string indexName in indexNames)
                        {
                            sql = "drop index " + tableName + "." + indexName;
                            session.ExecuteNonQuery(sql);
                            sql = "CREATE " + (indexUnique[indexName] ? "UNIQUE " : "") + "INDEX " + indexName + " ON " + tableName + "(" + indexColumns[indexName] + ")";
                            session.ExecuteNonQuery(sql);
                        }
                    }
                }
                else
                {

                    // SQLite keeps each index's CREATE statement in sqlite_master, so after the
                    // drop that statement is replayed exactly as stored.
                    string sql = "SELECT name,sql FROM sqlite_master where tbl_name={0} and type='index'";

                    DataTable dt = session.GetDataTable(sql, new object[] { tableName });
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            string indexName = DataConvert.ToString(dr["name"]);
                            string creatStr = DataConvert.ToString(dr["sql"]);
                            // Indexes with no stored statement, such as those SQLite creates
                            // automatically, are skipped.
                            if (!string.IsNullOrEmpty(indexName) && !string.IsNullOrEmpty(creatStr))
                            {
                                sql = "DROP INDEX " + indexName ;
                                session.ExecuteNonQuery(sql);
                                sql = creatStr;
                                session.ExecuteNonQuery(sql);
                            }
                            
                        }
                    }
                }

                // Reached only after every index is rebuilt; any failure skips the schema reload
                // and returns false.
                session.ReloadDbSchema();
             

                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("维护数据失败，" + ex);
            }

            return false;
        }

        private void UpdateDbAllowAllSqlFail(Session session,IList<string> sqlList)
        {
            // A null session or an empty list returns without starting a transaction.
            if (sqlList == null || sqlList.Count <= 0 || session == null)
            {
                return;
            }

            string curSql = null;
            try
            {
                session.BeginTransaction();

                for (int i = 0; i < sqlList.Count; i++)
                {
                    curSql = sqlList[i];

                    // Statements starting with DELETE FROM, Insert or Update (in any case) are
                    // skipped, so only other statements, such as schema changes, run in this mode.
                    if (!string.IsNullOrEmpty(curSql) &&
                        (curSql.StartsWith("DELETE FROM", StringComparison.OrdinalIgnoreCase) ||
                        curSql.StartsWith("Insert", StringComparison.OrdinalIgnoreCase) ||
                        curSql.StartsWith("Update", StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }


                    // A failing statement is ignored and the loop moves on to the next one.
                    try
                    {
                        session.ExecuteNonQuery(curSql);
                    }
                    catch (Exception)
                    { }

                }

                session.Commit();
            }
            catch (Exception ex)
            {
                // Reached only when starting or committing the transaction fails: it rolls back,
                // logs and rethrows, so the schema reload below is skipped.
                session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }


            session.ReloadDbSchema();
        }

        /// <summary>
        /// dicSqlAllowError is matched by exact statement text, and only its keys count, so an
        /// entry mapped to false still allows the failure. With key 'drop table t', a failure of
        /// that text is ignored, but 'DROP TABLE t' aborts the batch.
        /// </summary>
        private void UpdateDb(Session session,IList<string> sqlList, Dictionary<string, bool> dicSqlAllowError)
        {
            if (sqlList == null || sqlList.Count <= 0 || session == null)
            {
                return;
            }

            // A null dictionary means no statement may fail.
            if (dicSqlAllowError == null)
            {
                dicSqlAllowError = new Dictionary<string, bool>();
            }

            string curSql = null;
            try
            {
                session.BeginTransaction();

                for (int i = 0; i < sqlList.Count; i++)
                {
                    curSql = sqlList[i];
                    try
                    {
                        session.ExecuteNonQuery(curSql);
                    }
                    catch (Exception ex)
                    {
                        if (!dicSqlAllowError.ContainsKey(curSql))
                        {
                            // An unlisted failure leaves the loop, and the outer handler rolls
                            // back the whole batch, including statements that already succeeded.
                            throw ex;
                        }
                    }
                }

                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();

                // curSql is still null when BeginTransaction itself fails, so the log then carries
                // only the exception.
                if (string.IsNullOrEmpty(curSql))
                {
                    Log.WriteLog(ex);
                }
                else
                {
                    Log.WriteLog("执行数据库语句" + curSql + "失败",ex);
                }

                throw ex;
            }


            session.ReloadDbSchema();
        }
    }
}
