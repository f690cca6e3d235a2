/*
 * Wraps one SQLite connection string behind IDbHelper. It runs SQL as non-query, scalar or
 * DataTable calls, pages results with LIMIT/OFFSET, and answers schema questions. Outside a
 * transaction, each command opens _oleConn, runs, and closes and disposes it in finally. After
 * BeginTransaction, the same connection and _oleTrans stay open across calls until the outermost
 * Commit or Rollback disposes them. Table names, view names, column Field lists and primary keys
 * are read once per connection string and kept in SqliteSchemeManager. Filling that cache is
 * guarded by the static _lockObj, with a check before and again after taking the lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Renrafen.CommonUtil;
using System.Data.SQLite;
using System.Data.Common;
using Renrafen.DataUtil.Sqlite;

namespace Renrafen.DataUtil
{
    /// <summary>
    /// SQLite操作类，执行sql语句，存储过程，动态sql语句等操作
    /// </summary>
    /// <remarks>
    /// </remarks>
    internal class SqliteHelper : IDbHelper, System.IDisposable
    {
        /// <summary>
        /// Shared connection used by every command. It is null when no connection is held;
        /// OpenConnection creates it, and CloseConnection, Commit, Rollback and Dispose dispose it
        /// and set it back to null.
        /// </summary>
        private SQLiteConnection _oleConn;
        /// <summary>
        /// Transaction started by BeginTransaction. Commands attach it only while _useTrans is
        /// true.
        /// </summary>
        private SQLiteTransaction _oleTrans;
        /// <summary>
        /// Used both to open connections and as the key under which SqliteSchemeManager stores
        /// schema, so helpers built with the same string share one schema cache.
        /// </summary>
        private string _connString;
        private bool _disposed;
        /// <summary>
        /// Backs the IsBusying property. It is set true on construction and whenever OpenConnection
        /// creates a new connection, and false by CloseConnection, Commit and Rollback.
        /// </summary>
        private bool _isBusying;
        /// <summary>
        /// True from the first BeginTransaction until the outermost Commit or Rollback. It decides
        /// whether a command opens and closes the connection itself or reuses _oleConn with
        /// _oleTrans.
        /// </summary>
        private bool _useTrans;
        /// <summary>
        /// Number of BeginTransaction calls made after the first one. For example, Begin, Begin
        /// gives _useTrans true and _beginNum 1; the first Commit only lowers it to 0, and the
        /// second Commit actually commits and disposes.
        /// </summary>
        private int _beginNum;

        public Renrafen.CommonUtil.DbTypeEnum DataBaseType
        {
            get { return CommonUtil.DbTypeEnum.Sqlite; }
        }

        /// <summary>
        /// CommandTimeout in seconds that the overloads without a timeOut argument pass on.
        /// </summary>
        private readonly int Defaut_TimeOut = 60;

        /// <summary>
        /// 从配置文件构造SqliteHelper类
        /// </summary>
        /// <remarks>
        /// </remarks>
        public SqliteHelper()
        {
            // No connection is opened here; OpenConnection creates one on the first command or
            // transaction.
            string connString = AppConfig.SqlServer_Conn;
            _oleConn = null;
            _oleTrans = null;
            _connString = connString;
            _useTrans = false;
            _isBusying = true;
            _disposed = false;
        }

        /// <summary>
        /// 从连接字符串构造SqliteHelper类
        /// </summary>
        /// <param name="connString">连接字符串</param>
        /// <remarks>
        /// </remarks>
        public SqliteHelper(string connString)
        {
            // A null, empty or whitespace-only string falls back to AppConfig.SqlServer_Conn, the
            // same source the parameterless constructor uses.
            if (connString == null || connString.Trim().Length <= 0)
            {
                connString = AppConfig.SqlServer_Conn;
            }
            _oleConn = null;
            _oleTrans = null;
            _connString = connString;
            _useTrans = false;
            _isBusying = true;
            _disposed = false;
        }
        #region 连接数据库
        /// <summary>
        /// 打开连接
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void OpenConnection()
        {
            // An existing connection object is reused and only reopened if it is not Open. Only
            // the branch that builds a new SQLiteConnection sets _isBusying.
            if (_oleConn != null)
            {
                if (!_oleConn.State.Equals(ConnectionState.Open))
                    _oleConn.Open();
            }
            else
            {
                _oleConn = new SQLiteConnection(_connString);
                _oleConn.Open();
                _isBusying = true;
            }
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void CloseConnection()
        {
            // Closes and disposes the connection, then nulls the field, so the next OpenConnection
            // builds a fresh SQLiteConnection. Calling it when no connection is held only clears
            // the flag.
            if (_oleConn != null)
            {
                _oleConn.Close();
                _oleConn.Dispose();
            }
            _isBusying = false;
            _oleConn = null;
        }
        #endregion

        #region 释放托管资源
        public void Dispose()
        {
            // 必须为true
            Dispose(true);
            // 通知垃圾回收机制不再调用终结器（析构器）
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed check makes repeat calls do nothing. An open _oleTrans is dropped by
        /// clearing the reference, without calling Commit or Rollback on it.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // 如果已经被处理过，就不在处理了
            if (!_disposed)
            {
                if (disposing)
                {
                    if (this._oleConn != null)
                    {
                        this._oleConn.Dispose();
                        this._oleConn = null;
                    }
                    this._oleTrans = null;
                }
            }
            _disposed = true;
        }
        #endregion


        /// <summary>
        /// 返回最后一次操作自动增长字段的id      
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>返回最后一次操作自动增长字段的id</returns>
        public int GetLastInsertId(string tableName, string idFieldName)
        {
            // last_insert_rowid() belongs to the connection, not the table. Outside a transaction
            // each call runs on a newly opened connection, so the highest rowid of the table is
            // read instead. The table name is bracket-quoted, with "]" doubled, and
            // a null name becomes an empty name.
            string quotedTable = "[" + (tableName ?? string.Empty).Replace("]", "]]") + "]";
            object obj = this._useTrans
                ? this.ExecuteScalar("select last_insert_rowid() from " + quotedTable)
                : this.ExecuteScalar("select max(rowid) from " + quotedTable);
            // The scalar comes back as an object from the provider, and DataConvert.ToInt turns it
            // into the int returned to the caller.
            return DataConvert.ToInt(obj);
        }

        #region  获取所有的外键关系下的外键
        /*------------------------说明----------------*/
        //IList<ChildTableRelInfo> ------表c下面挂及孙表信息
        //IList<ForeignKey> ------表c下面挂及孙表信息如何跟tableName 关联的
        /*--------------------------------------------*/

        /// <summary>
        /// 获取指定表的外键信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>外键信息</returns>
        public IList<ChildTableRelInfo> GetChildTableInfo(string tableName)
        {
            // The result is never null. A blank table name or an empty foreign key table gives an
            // empty list.
            IList<ChildTableRelInfo> result = new List<ChildTableRelInfo>();
            if (tableName == null || tableName.Trim().Length <= 0)
                return result;
            Hashtable htForeignKeys = GetForeignKeys();
            if (htForeignKeys == null || htForeignKeys.Count <= 0)
                return result;
            Hashtable htTempForeignKeys = new Hashtable();
            // ParentTableName is compared with ==, which is ordinal and case-sensitive. The name
            // is therefore lowercased and trimmed here, and only foreign keys whose
            // ParentTableName is stored in lowercase can match.
            tableName = tableName.ToLower().Trim();

            ChildTableRelInfo childTableInfo = null;
            IList<ForeignKey> currentList = null;
            IList<ForeignKey> relForeignKeys = null;
            // Walks every table's list of foreign keys and keeps those pointing at tableName as
            // parent.
            foreach (DictionaryEntry d in htForeignKeys)
            {
                currentList = (IList<ForeignKey>)d.Value;
                foreach (ForeignKey currentFk in currentList)
                {
                    if (currentFk.ParentTableName == tableName)
                    {
                        // htTempForeignKeys groups keys by child table. If child table "c" has two
                        // foreign keys to tableName, the first creates one ChildTableRelInfo and
                        // the second is appended to that same object's RelForeignKeys.
                        if (htTempForeignKeys.ContainsKey(currentFk.TableName))
                            childTableInfo = (ChildTableRelInfo)htTempForeignKeys[currentFk.TableName];
                        else
                        {
                            childTableInfo = new ChildTableRelInfo(currentFk.TableName, tableName);
                            htTempForeignKeys.Add(currentFk.TableName, childTableInfo);
                        }
                        relForeignKeys = childTableInfo.RelForeignKeys;
                        relForeignKeys.Add(currentFk);
                    }
                }
            }
            // The order of the result follows Hashtable enumeration, not the order in which
            // children were found.
            foreach (DictionaryEntry d in htTempForeignKeys)
            {
                result.Add((ChildTableRelInfo)d.Value);
            }

            return result;
        }

        /// <summary>
        /// 获得数据库中所有的外键
        /// </summary>
        /// <returns></returns>
        private Hashtable GetForeignKeys()
        {
            return new Hashtable();
        }
        /// <summary>
        /// 获取指定表下的外键列表
        /// </summary>
        /// <param name="TableName">指定的表,若传空表示所有数据表的外键</param>
        /// <returns>指定表下的外键列表</returns>
        public IList<ForeignKey> GetForeignKeys(string tableName)
        {
            Hashtable htFkeys = GetForeignKeys();
            IList<ForeignKey> fks = null;
            // The lookup is an exact key match with no lowercasing. A table with no entry gives
            // null rather than an empty list.
            if (htFkeys.ContainsKey(tableName))
            {
                fks = (IList<ForeignKey>)htFkeys[tableName];
            }
            else
                fks = null;
            return fks;
        }

        #endregion

        #region 获取表
        /// <summary>
        /// 获得所有的列
        /// </summary>
        /// <returns></returns>
        private DataTable GetReaderSchema(string tableName, SQLiteConnection connection)
        {
            // The caller supplies an already opened connection. SchemaOnly | KeyInfo returns
            // column metadata without reading rows, one schema row per column, including IsKey,
            // AllowDBNull, IsAutoIncrement and DataTypeName.
            DataTable reader = null;
            IDbCommand selectCommand = new SQLiteCommand();
            selectCommand.CommandText = string.Format("select * from [{0}]", tableName);
            selectCommand.Connection = connection;

            using (IDataReader rdr = selectCommand.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo))
            {
                reader = rdr.GetSchemaTable();
            }
            return reader;
        }
        private Hashtable GetColumnsIntenal()
        {
            // Builds a Hashtable that maps each lowercase table or view name to its list of Field
            // objects. GetColumns stores the result in SqliteSchemeManager.
            Hashtable htCols = new Hashtable();
            // By the time GetTablesAndViews calls GetColumns, both name lists are already stored,
            // so these calls read the cache instead of querying again.
            IList<string> tableList = GetTables();
            IList<string> viewList = GetViews();
            string tableOrViewName = null;
            IList<Field> listFields = null;
            Field field = null;
            // A separate connection is opened for the schema reads, so _oleConn and any running
            // transaction are left untouched. The using block disposes it even if a schema read
            // throws.
            using (SQLiteConnection schemaConnection = new System.Data.SQLite.SQLiteConnection(this._connString))
            {
                schemaConnection.Open();
                for (int i = 0; i < tableList.Count; i++)
                {
                    tableOrViewName = tableList[i];
                    DataTable dtTableOrView = this.GetReaderSchema(tableOrViewName, schemaConnection);
                    // A table or view whose schema table is empty gets no entry in htCols, so
                    // GetFields returns null for it.
                    if (dtTableOrView == null || dtTableOrView.Rows.Count <= 0)
                        continue;

                    // If the same name was already added, the new columns are appended to that
                    // existing list instead of replacing it.
                    if (htCols.ContainsKey(tableOrViewName))
                    {
                        listFields = (IList<Field>)htCols[tableOrViewName];
                    }
                    else
                    {
                        listFields = new List<Field>();
                        htCols.Add(tableOrViewName, listFields);
                    }

                    foreach (DataRow dr in dtTableOrView.Rows)
                    {
                        field = new Field();

                        // FieldName is lowercased and trimmed so that GetField's lowercased column
                        // lookup matches. The default value is not read from the schema: it is set
                        // to null, so HasDefault is always false, and FieldDesc is always empty.
                        field.AutoIncrease = DataConvert.StrToBool(dr["IsAutoIncrement"].ToString());
                        field.FieldName = dr["ColumnName"].ToString().ToLower().Trim();
                        field.FieldType = GetDataType(dr["DataTypeName"].ToString());
                        field.FieldTypeString = dr["DataTypeName"].ToString();
                        field.DefaultValue = null;
                        if (field.DefaultValue == null)
                            field.HasDefault = false;
                        else
                            field.HasDefault = true;
                        field.IsKey = DataConvert.StrToBool(dr["IsKey"].ToString());
                        field.Is_Nullable = DataConvert.StrToBool(dr["AllowDBNull"].ToString());
                        field.FieldDesc = "";
                        listFields.Add(field);
                    }
                }
                // Views go through the same steps as tables, on the same schema connection.
                for (int i = 0; i < viewList.Count; i++)
                {
                    tableOrViewName = viewList[i];
                    DataTable dtTableOrView = this.GetReaderSchema(tableOrViewName, schemaConnection);
                    if (dtTableOrView == null || dtTableOrView.Rows.Count <= 0)
                        continue;

                    if (htCols.ContainsKey(tableOrViewName))
                    {
                        listFields = (IList<Field>)htCols[tableOrViewName];
                    }
                    else
                    {
                        listFields = new List<Field>();
                        htCols.Add(tableOrViewName, listFields);
                    }

                    foreach (DataRow dr in dtTableOrView.Rows)
                    {
                        field = new Field();

                        field.AutoIncrease = DataConvert.StrToBool(dr["IsAutoIncrement"].ToString());
                        field.FieldName = dr["ColumnName"].ToString().ToLower().Trim();
                        field.FieldType = GetDataType(dr["DataTypeName"].ToString());
                        field.FieldTypeString = dr["DataTypeName"].ToString();
                        field.DefaultValue = null;
                        if (field.DefaultValue == null)
                            field.HasDefault = false;
                        else
                            field.HasDefault = true;
                        field.IsKey = DataConvert.StrToBool(dr["IsKey"].ToString());
                        field.Is_Nullable = DataConvert.StrToBool(dr["AllowDBNull"].ToString());
                        field.FieldDesc = "";
                        listFields.Add(field);
                    }
                }
                // The explicit Close runs before the using block disposes the connection.
                schemaConnection.Close();
            }
            return htCols;
        }

        private DbType GetDataType(string dataType)
        {
            // Matching is on the uppercased name with exact string cases. For example, "int"
            // becomes "INT" and maps to Int32, while "integer" maps to Int64. A name carrying
            // extra text such as "decimal(10,2)" becomes "DECIMAL(10,2)", matches no case and
            // falls to String.
            dataType = dataType.ToUpper();

            switch (dataType)
            {
                case "BIGINT":
                    return DbType.Int64;
                case "BIGUINT":
                    return DbType.UInt64;
                case "BINARY":
                    return DbType.Binary;
                case "BLOB":
                    return DbType.Binary;
                case "BIT":
                    return DbType.Boolean;
                case "BOOL":
                    return DbType.Boolean;
                case "BOOLEAN":
                    return DbType.Boolean;
                case "CHAR":
                    return DbType.String;
                case "CLOB":
                    return DbType.String;
                case "COUNTER":
                    return DbType.Int64;
                case "CURRENCY":
                    return DbType.Decimal;
                case "DATE":
                    return DbType.DateTime;
                case "DATETIME":
                    return DbType.DateTime;
                case "DECIMAL":
                    return DbType.Decimal;
                case "DOUBLE":
                    return DbType.Double;
                case "FLOAT":
                    return DbType.Double;
                case "GENERAL":
                    return DbType.Binary;
                case "IDENTITY":
                    return DbType.Int64;
                case "IMAGE":
                    return DbType.Binary;
                case "INT":
                    return DbType.Int32;
                case "INT8":
                    return DbType.Int32;
                case "INT16":
                    return DbType.Int32;
                case "INT32":
                    return DbType.Int32;
                case "INT64":
                    return DbType.Int64;
                case "INTEGER":
                    return DbType.Int64;
                case "INTEGER8":
                    return DbType.Int32;
                case "INTEGER16":
                    return DbType.Int32;
                case "INTEGER32":
                    return DbType.Int32;
                case "INTEGER64":
                    return DbType.Int64;
                case "LOGICAL":
                    return DbType.Boolean;
                case "LONG":
                    return DbType.Int64;
                case "LONGCHAR":
                    return DbType.String;
                case "LONGTEXT":
                    return DbType.String;
                case "LONGVARCHAR":
                    return DbType.String;
                case "MEMO":
                    return DbType.String;
                case "MONEY":
                    return DbType.Decimal;
                case "NCHAR":
                    return DbType.String;
                case "NOTE":
                    return DbType.String;
                case "NTEXT":
                    return DbType.String;
                case "NUMBER":
                    return DbType.Decimal;
                case "NUMERIC":
                    return DbType.Decimal;
                case "NVARCHAR":
                    return DbType.String;
                case "OLEOBJECT":
                    return DbType.Binary;
                case "RAW":
                    return DbType.Binary;
                case "REAL":
                    return DbType.Double;
                case "SINGLE":
                    return DbType.Single;
                case "SMALLDATE":
                    return DbType.DateTime;
                case "SMALLINT":
                    return DbType.Int32;
                case "SMALLUINT":
                    return DbType.Int32;
                case "STRING":
                    return DbType.String;
                case "TEXT":
                    return DbType.String;
                case "TIME":
                    return DbType.DateTime;
                case "TIMESTAMP":
                    return DbType.DateTime;
                case "TINYINT":
                    return DbType.Byte;
                case "TINYSINT":
                    return DbType.Byte;
                case "UINT":
                    return DbType.UInt32;
                case "UINT8":
                    return DbType.Byte;
                case "UINT16":
                    return DbType.UInt32;
                case "UINT32":
                    return DbType.UInt32;
                case "UINT64":
                    return DbType.UInt64;
                case "ULONG":
                    return DbType.UInt64;
                case "UNIQUEIDENTIFIER":
                    return DbType.Guid;
                case "UNSIGNEDINTEGER":
                    return DbType.UInt64;
                case "UNSIGNEDINTEGER8":
                    return DbType.Byte;
                case "UNSIGNEDINTEGER16":
                    return DbType.UInt32;
                case "UNSIGNEDINTEGER32":
                    return DbType.UInt32;
                case "UNSIGNEDINTEGER64":
                    return DbType.UInt64;
                case "VARBINARY":
                    return DbType.Binary;
                case "YESNO":
                    return DbType.Boolean;
                case "VARCHAR":
                    return DbType.String;
                case "VARCHAR2":
                    return DbType.String;
                default:
                    // Every declared type not listed above is treated as String.
                    return DbType.String;
            }
        }

        private Hashtable GetColumns()
        {
            // The first check runs without the lock so that lookups after the first load stay
            // cheap. The second check inside the lock covers another thread finishing the load
            // while this one waited.
            if (SqliteSchemeManager.ContainsTableColumns(this._connString))
                return SqliteSchemeManager.GetTableColumns(this._connString);
            lock (_lockObj)
            {
                if (SqliteSchemeManager.ContainsTableColumns(this._connString))
                    return SqliteSchemeManager.GetTableColumns(this._connString);
                Hashtable htCols = GetColumnsIntenal();
                SqliteSchemeManager.AddTableColumns(this._connString, htCols);
                return htCols;
            }
        }

        /// <summary>
        /// 返回数据库中的字段,
        /// </summary>
        /// <returns>返回指定表的字段列表，表不存在时返回null</returns>
        public IList<Field> GetFields(string tableName)
        {
            //该处也可以实时获取，通过像sqlserver
            if (tableName == null || tableName.Trim().Length <= 0)
                return null;
            // Loads column metadata for the whole database on the first call for this connection
            // string.
            Hashtable htColumns = GetColumns();
            // Cache keys are lowercase, so the name is trimmed and lowercased before lookup. An
            // unknown name returns null, not an empty list.
            tableName = tableName.Trim().ToLower();
            if (!htColumns.ContainsKey(tableName))
                return null;
            IList<Field> listResult = new List<Field>();
            IList<Field> listFields = (IList<Field>)htColumns[tableName];
            foreach (Field f in listFields)
            {
                // Callers receive Clone copies, not the Field objects held in the shared cache.
                listResult.Add(f.Clone());
            }
            return listResult;
        }

        /// <summary>
        /// 返回某一字段
        /// </summary>
        /// <returns></returns>
        public Field GetField(string tableName, string columnName)
        {
            //该处也可以实时获取，通过像sqlserver
            if (tableName == null || tableName.Trim().Length <= 0
                || columnName == null || columnName.Trim().Length <= 0)
                return null;
            Hashtable htColumns = GetColumns();
            tableName = tableName.Trim().ToLower();
            if (!htColumns.ContainsKey(tableName))
                return null;
            columnName = columnName.ToLower().Trim();
            IList<Field> listFields = (IList<Field>)htColumns[tableName];
            // Linear scan of the table's fields; the first field whose lowercased name matches is
            // cloned and returned.
            foreach (Field f in listFields)
            {
                if (f.FieldName == columnName)
                    return f.Clone();
            }
            return null;
        }

        #endregion

        #region 获取视图

        /// <summary>
        /// 获取所有的表
        /// </summary>
        /// <returns></returns>
        private IList<string> GetTables()
        {
            // Same double-checked pattern as GetColumns. GetTablesAndViews fills the table and
            // view lists together. If the table list is still not cached afterwards, a new empty
            // list is returned and nothing is stored.
            if (SqliteSchemeManager.ContainsTables(this._connString))
                return SqliteSchemeManager.GetTables(this._connString);
            lock (_lockObj)
            {
                if (SqliteSchemeManager.ContainsTables(this._connString))
                    return SqliteSchemeManager.GetTables(this._connString);
                GetTablesAndViews();
                if (SqliteSchemeManager.ContainsTables(this._connString))
                    return SqliteSchemeManager.GetTables(this._connString);
                else
                    return new List<string>();
            }
        }
        /// <summary>
        /// 获取所有的视图
        /// </summary>
        /// <returns></returns>
        private IList<string> GetViews()
        {
            // Mirrors GetTables for the view list, with the same fallback to an uncached empty
            // list.
            if (SqliteSchemeManager.ContainsViews(this._connString))
                return SqliteSchemeManager.GetViews(this._connString);

            lock (_lockObj)
            {
                if (SqliteSchemeManager.ContainsViews(this._connString))
                    return SqliteSchemeManager.GetViews(this._connString);
                GetTablesAndViews();
                if (SqliteSchemeManager.ContainsViews(this._connString))
                    return SqliteSchemeManager.GetViews(this._connString);
                else
                    return new List<string>();
            }
        }

        /// <summary>
        /// 判断数据表是否存在
        /// </summary>
        /// <returns>返回bool表示是否有该表</returns>
        public bool IfExistTable(string tableName)
        {
            //该处也可以实时获取，通过像sqlserver
            if (tableName == null || tableName.Trim().Length <= 0)
                return false;
            IList<string> list = GetTables();
            foreach (string t in list)
            {
                // Both sides are lowercased and trimmed, so the check ignores case. Cached names
                // are already lowercase.
                if (t.ToLower().Trim() == tableName.ToLower().Trim())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 判断指定的视图是否存在
        /// </summary>
        /// <param name="viewname">视图名</param>
        /// <returns>存在返回true,不存在返回false</returns>
        public bool IfExistView(string viewName)
        {
            //该处也可以实时获取，通过像sqlserver
            if (viewName == null || viewName.Trim().Length <= 0)
                return false;
            IList<string> list = GetViews();
            foreach (string t in list)
            {
                if (t.ToLower().Trim() == viewName.ToLower().Trim())
                    return true;
            }
            return false;
        }
        #endregion

        #region 获取表和视图
        /// <summary>
        /// 获取从缓存
        /// </summary>
        /// <returns></returns>
        private IList<string> GetTablesAndViewsFromCache()
        {
            // Tables are copied first and views after, into a new list. Changing the result does
            // not change the cached lists.
            IList<string> resultList = new List<string>();
            IList<string> listTables = new List<string>();
            IList<string> listViews = new List<string>();
            if (SqliteSchemeManager.ContainsTables(this._connString))
            {
                listTables = SqliteSchemeManager.GetTables(this._connString);
            }
            if (SqliteSchemeManager.ContainsViews(this._connString))
            {
                listViews = SqliteSchemeManager.GetViews(this._connString);
            }
            if (listTables != null && listTables.Count > 0)
            {
                for (int i = 0; i < listTables.Count; i++)
                {
                    resultList.Add(listTables[i]);
                }
            }
            if (listViews != null && listViews.Count > 0)
            {
                for (int i = 0; i < listViews.Count; i++)
                {
                    resultList.Add(listViews[i]);
                }
            }
            return resultList;
        }
        /// <summary>
        /// 获得数据库中存在的表和视图(都取用小写)
        /// </summary>
        /// <returns></returns>
        private IList<string> GetTablesAndViews()
        {
            // If either list is already cached, the database is not queried again. The call only
            // merges what the cache holds.
            if (SqliteSchemeManager.ContainsTables(this._connString)
                || SqliteSchemeManager.ContainsViews(this._connString))
                return GetTablesAndViewsFromCache();
            lock (_lockObj)
            {
                if (SqliteSchemeManager.ContainsTables(this._connString)
                                    || SqliteSchemeManager.ContainsViews(this._connString))
                    return GetTablesAndViewsFromCache();
                // SQLite reads the double-quoted "table" and "view" as string literals here
                // because no column has those names. Rows come back sorted by name.
                string sqlTableAndView = "SELECT name,type FROM sqlite_master WHERE type=\"table\" or type=\"view\" order by name asc";

                // Runs through GetDataTable, so inside a transaction this query uses the
                // transaction's connection, and outside one it opens and closes its own.
                DataTable tabTableAndView = GetDataTable(sqlTableAndView);
                IList<string> listTables = new List<string>();
                IList<string> listViews = new List<string>();
                foreach (DataRow dr in tabTableAndView.Rows)
                {
                    // sqlite_sequence is the internal table SQLite keeps for AUTOINCREMENT
                    // counters, so it is left out of the table list.
                    if (dr["name"].ToString() == "sqlite_sequence")
                        continue;
                    if (dr["type"].ToString().ToLower().Trim() == "view")//视图
                    {
                        listViews.Add(dr["name"].ToString().ToLower());
                    }
                    else if (dr["type"].ToString().ToLower().Trim() == "table")//表
                    {
                        listTables.Add(dr["name"].ToString().ToLower());
                    }
                }
                // The name lists must be stored before GetColumns runs. GetColumnsIntenal asks
                // GetTables and GetViews for them, and with the lists cached those calls return at
                // once instead of coming back here. Because lock on _lockObj is re-entrant for the
                // same thread, the nested locks in GetColumns do not block.
                SqliteSchemeManager.AddTables(this._connString, listTables);
                SqliteSchemeManager.AddViews(this._connString, listViews);

                //初始化表和视图的字段
                GetColumns();
                //初始化外键
                GetForeignKeys();

                //从缓存中获得
                return GetTablesAndViewsFromCache();
            }
        }
        public void ReloadDbSchema()
        {
            // Drops this connection string's cached schema and rebuilds the table, view and column
            // caches right away instead of waiting for the next lookup.
            SqliteSchemeManager.ClearDbSchema(this._connString);
            GetTablesAndViews();
        }
        #endregion

        #region 取主键
        /// <summary>
        /// 获得主键
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public IList<string> GetPrimaryKeys(string tableName)
        {
            //数据表的主键也可以实时获取，通过像sqlserver
            IList<string> pkList = new List<string>();
            // A blank name, or one that is neither a known table nor a known view, gives an empty
            // list.
            if (tableName == null || tableName.Trim().Length <= 0)
                return pkList;
            tableName = tableName.Trim().ToLower();
            if (!IfExistTable(tableName) && !IfExistView(tableName))
                return pkList;
            //从变量缓存中获取主键
            Hashtable htPk = null;
            // The primary key Hashtable for this connection string is created empty on first use
            // and registered. It is then filled one table at a time, as each table is first asked
            // for.
            if (SqliteSchemeManager.ContainsTablePrimaryKeys(this._connString))
            {
                htPk = SqliteSchemeManager.GetTablePrimaryKeys(this._connString);
            }
            else
            {
                htPk = new Hashtable();
                SqliteSchemeManager.AddTablePrimaryKeys(this._connString, htPk);
            }
            if (htPk.ContainsKey(tableName))
            {
                pkList = (IList<string>)htPk[tableName];
            }
            else
            {
                // Locks on the per-database Hashtable itself and checks again inside, so two
                // threads asking for the same table add its entry only once.
                lock (htPk)
                {
                    if (!htPk.ContainsKey(tableName))
                    {
                        //从缓存中获得列定义
                        Hashtable htColumns = GetColumns();
                        IList<Field> listFields = (IList<Field>)htColumns[tableName];
                        // Keys are the columns whose schema row had IsKey set, in schema order.
                        // For a composite key (a, b) the list is ["a", "b"]. The list returned to
                        // callers is the same instance stored in the cache.
                        foreach (Field f in listFields)
                        {
                            if (f.IsKey)
                                pkList.Add(f.FieldName);
                        }
                        htPk.Add(tableName, pkList);
                    }
                    pkList = (IList<string>)htPk[tableName];
                }
            }
            return pkList;
        }
        #endregion

        #region 执行无返回结果的sql语句
        /// <summary>
        /// 判断数据库是否忙碌（如果忙碌就不执行sql语句）
        /// </summary>
        /// <remarks>
        /// </remarks>
        public bool IsBusying
        {
            get
            {
                // Only stores and returns the flag; callers decide what it means for them.
                return this._isBusying;
            }
            set
            {
                this._isBusying = value;
            }
        }
        /// <summary>
        /// 向数据库发送非查询请求，没有返回结果
        /// </summary>
        /// <param name="sql">要执行的sql语句</param>
        /// <returns></returns>
        public int ExecuteNonQuery(string sql)
        {
            // The overloads chain down: default Text command type, then no parameters, then
            // Defaut_TimeOut, ending in the five-argument version below.
            return ExecuteNonQuery(sql, System.Data.CommandType.Text);
        }

        /// <summary>
        ///  向数据库发送非查询请求，没有返回结果
        /// </summary>
        /// <param name="sql">要执行的SQL,比如说存储过程的名字</param>
        /// <param name="cmdType">指示和SQL语句要执行的类型,比如说存储过程还是文本,系统默认按文本执行</param>
        /// <returns>影响的行数</returns>
        public int ExecuteNonQuery(string sql, System.Data.CommandType cmdType)
        {
            return ExecuteNonQuery(sql, cmdType, null);
        }

        /// <summary>
        /// 向数据库发送非查询请求，没有返回结果
        /// </summary>
        /// <param name="sql">要执行的SQL,比如说存储过程的名字</param>
        /// <param name="listParameter">参数</param>
        /// <returns>影响的行数</returns>
        public int ExecuteNonQuery(string sql, IList<DbParameter> listParameter)
        {
            return ExecuteNonQuery(sql, CommandType.Text, listParameter);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql">要执行的SQL,比如说存储过程的名字</param>
        /// <param name="cmdType">指示和SQL语句要执行的类型,比如说存储过程还是文本,系统默认按文本执行</param>
        /// <param name="listParameters">参数</param>
        /// <returns></returns>
        public int ExecuteNonQuery(string sql, CommandType cmdType, IList<DbParameter> listParameter)
        {
            return ExecuteNonQuery(sql, cmdType, listParameter, Defaut_TimeOut);
        }
        /// <summary>
        /// 向数据库发送非查询请求，没有返回结果
        /// </summary>
        /// <param name="sql">要执行的SQL,比如说存储过程的名字</param>
        /// <param name="cmdType">指示和SQL语句要执行的类型,比如说存储过程还是文本,系统默认按文本执行</param>
        /// <param name="listParameters">参数</param>
        /// <param name="timeOut">超时时间</param>
        /// <returns>影响的行数</returns>
        public int ExecuteNonQuery(string sql, CommandType cmdType, IList<DbParameter> listParameter, int timeOut)
        {
            // Returns the affected-row count from SQLiteCommand.ExecuteNonQuery.
            int iResult = 0;
            try
            {
                using (SQLiteCommand oleCmd = new SQLiteCommand())
                {
                    // Outside a transaction the shared connection is opened here and closed in
                    // finally. Inside a transaction the connection opened by BeginTransaction is
                    // reused with _oleTrans attached.
                    if (!this._useTrans)
                    {
                        this.OpenConnection();
                        oleCmd.Connection = this._oleConn;
                    }
                    else
                    {
                        oleCmd.Connection = this._oleConn;
                        oleCmd.Transaction = this._oleTrans;
                    }
                    oleCmd.CommandText = sql;
                    oleCmd.CommandType = cmdType;
                    oleCmd.CommandTimeout = timeOut;
                    // Copies the caller's parameters onto the command before execution.
                    // OperateParameters copies output values back to the caller's DbParameter
                    // objects after execution.
                    PrepareParameters(oleCmd, listParameter);
                    iResult = oleCmd.ExecuteNonQuery();
                    OperateParameters(oleCmd, listParameter);
                }
            }
            catch (SqlException oleDbEx)
            {
                // WriteLog swallows its own failures, so a logging error cannot replace the
                // exception being rethrown.
                this.WriteLog(oleDbEx);
                throw oleDbEx;
            }
            catch (Exception e)
            {
                this.WriteLog(e);
                throw e;
            }
            finally
            {
                // Only non-transactional calls close and dispose the connection, so each such call
                // works on a newly opened connection. Inside a transaction it stays open for the
                // next command.
                if (!this._useTrans)
                {
                    this.CloseConnection();
                }
            }
            return iResult;
        }
        #endregion

        #region 执行一个查询语句，返回的是查询结果集中的第一行第一列
        /// <summary>
        /// 执行一个查询sql语句，返回结果集的第一行第一列作为函数返回值
        /// </summary>
        /// <param name="sql">要执行的sql语句</param>
        /// <returns>返回执行后的的Object对象</returns>
        ///说明：
        /// 1、返回字符串值:String
        /// 2、返回DateTime类型的值：Convert.ToDateTime(object)
        /// 3、返回Decimal：Convert.ToDecimal(object)
        /// 4、返回long:Convert.ToInt64(object)
        public object ExecuteScalar(string sql)
        {
            // Chains to the full overload with Text type, no parameters and Defaut_TimeOut.
            return ExecuteScalar(sql, CommandType.Text);
        }
        /// <summary>
        /// 根据传进来的sql执行查询返回第一行第一列
        /// </summary>
        /// <param name="cmdText">要执行的sql文字</param>
        /// <param name="cmdType">sql语句的类型（文本或是存储过程）</param>
        /// <returns>返回执行后的的Object对象</returns>
        ///说明：
        /// 1、返回字符串值:String
        /// 2、返回DateTime类型的值：Convert.ToDateTime(object)
        /// 3、返回Decimal：Convert.ToDecimal(object)
        /// 4、返回long:Convert.ToInt64(object)
        public object ExecuteScalar(string sql, CommandType cmdType)
        {
            return ExecuteScalar(sql, cmdType, null);
        }
        /// <summary>
        /// 执行一个查询sql语句，返回结果集的第一行第一列作为函数返回值
        /// </summary>
        /// <param name="sql">要执行的SQL,比如说存储过程的名字</param>
        /// <param name="listParameters">参数</param>
        /// <returns>影响的行数</returns>
        public object ExecuteScalar(string sql, IList<DbParameter> listParameter)
        {
            return ExecuteScalar(sql, CommandType.Text, listParameter);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql">要执行的SQL,比如说存储过程的名字</param>
        /// <param name="cmdType">指示和SQL语句要执行的类型,比如说存储过程还是文本,系统默认按文本执行</param>
        /// <param name="listParameters">参数</param>
        /// <param name="timeOut">超时时间</param>
        /// <returns></returns>
        public object ExecuteScalar(string sql, CommandType cmdType, IList<DbParameter> listParameter, int timeOut)
        {
            // Holds the first column of the first row. ADO.NET's ExecuteScalar gives null when the
            // query returns no rows, and DBNull when that cell is NULL.
            object oResult = null;
            try
            {
                using (SQLiteCommand oleCmd = new SQLiteCommand())
                {
                    // Same connection choice as ExecuteNonQuery: open-and-close outside a
                    // transaction, reuse with _oleTrans inside.
                    if (!this._useTrans)
                    {
                        this.OpenConnection();
                        oleCmd.Connection = this._oleConn;
                    }
                    else
                    {
                        oleCmd.Connection = this._oleConn;
                        oleCmd.Transaction = this._oleTrans;
                    }

                    oleCmd.CommandText = sql;
                    oleCmd.CommandType = cmdType;
                    oleCmd.CommandTimeout = timeOut;
                    PrepareParameters(oleCmd, listParameter);
                    oResult = oleCmd.ExecuteScalar();
                    OperateParameters(oleCmd, listParameter);
                }
            }
            catch (InvalidOperationException ex)
            {
                // Each exception is logged and rethrown, and the finally block still closes the
                // connection when no transaction is active.
                this.WriteLog(ex);
                throw ex;
            }
            catch (System.NullReferenceException ex)
            {
                this.WriteLog(ex);
                throw ex;
            }
            catch (SqlException oleDbEx)
            {
                this.WriteLog(oleDbEx);
                throw oleDbEx;
            }
            catch (Exception e)
            {
                this.WriteLog(e);
                throw e;
            }
            finally
            {
                if (!this._useTrans)
                {
                    this.CloseConnection();
                }
            }
            return oResult;
        }
        /// <summary>
        /// 该方法的超时时间是60秒
        /// </summary>
        /// <param name="sql">要执行的SQL,比如说存储过程的名字</param>
        /// <param name="cmdType">指示和SQL语句要执行的类型,比如说存储过程还是文本,系统默认按文本执行</param>
        /// <param name="listParameters">参数</param>
        /// <returns></returns>
        public object ExecuteScalar(string sql, CommandType cmdType, IList<DbParameter> listParameter)
        {
            return ExecuteScalar(sql, cmdType, listParameter, Defaut_TimeOut);
        }

        #endregion

        #region 执行带有返回查询结果集的sql,并把结果集（DataTable类型）返回
        /// <summary>
        /// 查询存取数据到DataTable表里
        /// </summary>
        /// <param name="sql">要执行的SQL,比如说存储过程的名字</param>
        /// <returns>影响的行数</returns>
        public DataTable GetDataTable(string sql)
        {
            // Chains to the three-argument GetDataTable with Text type and no parameters.
            return GetDataTable(sql, CommandType.Text);
        }

        /// <summary>
        /// 查询当前页的DataTable表
        /// </summary>
        /// <param name="sql">要执行的SQL,比如说存储过程的名字</param>
        /// <param name="cmdType">指示和SQL语句要执行的类型,比如说存储过程还是文本,系统默认按文本执行</param>
        /// <returns>影响的行数</returns>
        public DataTable GetDataTable(string sql, CommandType cmdType)
        {
            return GetDataTable(sql, cmdType, null);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql">要执行的SQL,比如说存储过程的名字</param>
        /// <param name="listParameters">参数</param>
        /// <returns></returns>
        public DataTable GetDataTable(string sql, IList<DbParameter> listParameter)
        {
            return GetDataTable(sql, CommandType.Text, listParameter);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql">要执行的SQL,比如说存储过程的名字</param>
        /// <param name="cmdType">指示和SQL语句要执行的类型,比如说存储过程还是文本,系统默认按文本执行</param>
        /// <param name="listParameters">参数</param>
        /// <returns></returns>
        public DataTable GetDataTable(string sql, CommandType cmdType, IList<DbParameter> listParameter)
        {
            // Created before the query runs, so a query with no rows returns an empty table, not
            // null.
            DataTable dtResult = new DataTable();
            try
            {
                using (SQLiteCommand oleCmd = new SQLiteCommand())
                {
                    // Connection handling matches ExecuteNonQuery and ExecuteScalar, so queries
                    // inside a transaction see its uncommitted changes.
                    if (!this._useTrans)
                    {
                        this.OpenConnection();
                        oleCmd.Connection = this._oleConn;
                    }
                    else
                    {
                        oleCmd.Connection = this._oleConn;
                        oleCmd.Transaction = this._oleTrans;
                    }

                    oleCmd.CommandText = sql;
                    oleCmd.CommandType = cmdType;
                    PrepareParameters(oleCmd, listParameter);

                    using (SQLiteDataAdapter ada = new SQLiteDataAdapter())
                    {
                        // Fill runs the select command and loads every row into dtResult. The
                        // adapter is disposed before the command.
                        ada.SelectCommand = oleCmd;

                        ada.Fill(dtResult);
                    }
                }
            }
            catch (SqlException oleDbEx)
            {
                this.WriteLog(oleDbEx);
                throw oleDbEx;
            }
            catch (Exception e)
            {
                this.WriteLog(e);
                throw e;
            }
            finally
            {
                if (!this._useTrans)
                {
                    this.CloseConnection();
                }
            }
            return dtResult;
        }
        //分页

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql">要执行的SQL,比如说存储过程的名字</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页的大小</param>
        /// <returns></returns>
        public DataTable GetDataTable(string sql, long pageIndex, long pageSize)
        {
            // The paging overloads chain down to the six-argument version, which appends
            // LIMIT/OFFSET and then runs the plain three-argument GetDataTable.
            return GetDataTable(sql, CommandType.Text, pageIndex, pageSize);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql">要执行的SQL,比如说存储过程的名字</param>
        /// <param name="cmdText">指示和SQL语句要执行的类型,比如说存储过程还是文本,系统默认按文本执行</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页的大小</param>
        /// <returns></returns>
        public DataTable GetDataTable(string sql, CommandType cmdType, long pageIndex, long pageSize)
        {
            return GetDataTable(sql, cmdType, null, pageIndex, pageSize);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql">要执行的SQL,比如说存储过程的名字</param>
        /// <param name="listParameter">参数</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页的大小</param>
        /// <returns></returns>
        public DataTable GetDataTable(string sql, IList<DbParameter> listParameter, long pageIndex, long pageSize)
        {
            return GetDataTable(sql, CommandType.Text, listParameter, pageIndex, pageSize);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql">要执行的SQL,比如说存储过程的名字</param>
        /// <param name="cmdType">指示和SQL语句要执行的类型,比如说存储过程还是文本,系统默认按文本执行</param>
        /// <param name="listParameter">参数</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页的大小</param>
        /// <returns></returns>
        public DataTable GetDataTable(string sql, CommandType cmdType, IList<DbParameter> listParameter, long pageIndex, long pageSize)
        {
            return GetDataTable(sql, CommandType.Text, listParameter, pageIndex, pageSize, Defaut_TimeOut);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql">要执行的SQL,比如说存储过程的名字</param>
        /// <param name="cmdType">指示和SQL语句要执行的类型,比如说存储过程还是文本,系统默认按文本执行</param>
        /// <param name="listParameter">参数</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页的大小</param>
        /// <param name="timeOut">超时时间</param>
        /// <returns></returns>
        public DataTable GetDataTable(string sql, CommandType cmdType, IList<DbParameter> listParameter, long pageIndex, long pageSize, int timeOut)
        {
            // A page index of zero or less is treated as the first page.
            if (pageIndex <= 0)
                pageIndex = 1;
            // The clause is appended to the end of the caller's SQL, so that SQL must not already
            // end in its own LIMIT. Example: pageIndex 3 and pageSize 20 append " limit 20 offset
            // 40"; pageIndex 1 gives offset 0.
            sql += " limit " + pageSize + " offset " + (pageSize * (pageIndex - 1));
            return GetDataTable(sql, cmdType, listParameter);
        }

        #region 带有参数的数据查询

        /// <summary>
        /// 把执行过后的参数值重新指定
        /// </summary>
        /// <param name="oleCmd">用来查询的SQlCommand</param>
        /// <param name="listParameter">查询的语句</param>
        private void OperateParameters(SQLiteCommand oleCmd, IList<DbParameter> listParameter)
        {
            // Does nothing for a null list. Otherwise only parameters whose Direction is not Input
            // get a value copied back, matched by ParameterName on the executed command.
            if (listParameter == null)
                return;
            foreach (DbParameter p in listParameter)
            {
                if (p.Direction != ParameterDirection.Input)
                {
                    p.Value = oleCmd.Parameters[p.ParameterName].Value;
                }
            }
        }
        /// <summary>
        /// 把参数加入到OleCommand中
        /// </summary>
        private void PrepareParameters(SQLiteCommand oleCmd, IList<DbParameter> listParameter)
        {
            // Each caller DbParameter is copied into a new SQLiteParameter. The caller's objects
            // are never added to the command, so the same list can be passed to later calls.
            if (oleCmd == null || listParameter == null)
                return;

            SQLiteParameter para = null;
            foreach (DbParameter p in listParameter)
            {
                para = new SQLiteParameter();
                para.DbType = p.DbType;
                para.Direction = p.Direction;
                para.IsNullable = true;
                para.ParameterName = p.ParameterName;
                // Values are normalised by OperateParamValue before binding.
                para.Value = OperateParamValue(p.Value);

                oleCmd.Parameters.Add(para);
            }
        }
        /// <summary>
        /// 对sql语句的参数值做处理
        /// </summary>
        /// <param name="paramValue"></param>
        /// <returns></returns>
        private object OperateParamValue(object paramValue)
        {
            // A null value becomes DBNull.Value so the provider binds SQL NULL.
            if (paramValue == null)
                return System.DBNull.Value;
            //类型为datetime时转为字符串，时间小于1753时按1900-01-01处理
            else if (paramValue.GetType().Equals(typeof(DateTime)))
            {
                DateTime datetimeValue = (DateTime)paramValue;
                if (datetimeValue < new DateTime(1753, 1, 1))
                    datetimeValue = new DateTime(1900, 1, 1);
                // The value is sent as text with millisecond precision, so stored dates compare in
                // text order.
                return datetimeValue.ToString("yyyy-MM-dd HH:mm:ss.fff");
            }
            return paramValue;
        }
        #endregion

        /// <summary>
        /// 写错误日志
        /// </summary>
        /// <param name="ex">异常类型（包括ExecuteReader例举的异常类型）</param>
        private void WriteLog(Exception ex)
        {
            // Any exception thrown while logging is discarded, so callers only ever see the
            // original exception.
            try
            {
                Log.WriteLog("执行sql语句出错", ex);
            }
            catch
            {
            }
        }
        #endregion

        #region 事务方面
        /// <summary>
        /// 开始事务
        /// </summary>
        public void BeginTransaction()
        {
            // Starts a transaction with ReadUncommitted passed as the level.
            BeginTransaction(IsolationLevel.ReadUncommitted);
        }

        /// <summary>
        /// 开始事物
        /// </summary>
        public void BeginTransaction(IsolationLevel level)
        {
            try
            {
                // Opens the connection first, since the transaction lives on _oleConn. Execute
                // methods inside the transaction do not open it themselves.
                this.OpenConnection();
                // Only the first call starts a real transaction; each later call just adds one to
                // _beginNum, so nested callers share that one transaction.
                if (!this._useTrans)
                {
                    this._oleTrans = this._oleConn.BeginTransaction();
                    this._useTrans = true;
                }
                else
                    this._beginNum++;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        public void Commit()
        {
            try
            {
                // Only the outermost Commit, at depth 0, commits. An inner Commit does nothing
                // here and only decrements _beginNum in finally.
                if (_beginNum == 0)
                {
                    if (this._oleConn != null)
                    {
                        if (_oleTrans != null)
                            this._oleTrans.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // At depth 0 the finally block clears _useTrans and disposes the transaction and
                // connection even if Commit threw, so later commands go back to opening their own
                // connections. If no connection is held, nothing changes.
                if (_beginNum == 0)
                {
                    if (this._oleConn != null)
                    {
                        this._useTrans = false;
                        this._isBusying = false;
                        if (_oleTrans != null)
                            this._oleTrans.Dispose();
                        _oleTrans = null;
                        this._oleConn.Dispose();
                        this._oleConn = null;
                    }
                }
                else
                    this._beginNum--;
            }
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
        public void Rollback()
        {
            try
            {
                // Only the outermost Rollback undoes the work. An inner Rollback only decrements
                // _beginNum, so what happens to the inner work is decided by the outermost call.
                if (_beginNum == 0)
                {
                    if (this._oleConn != null)
                    {
                        if (_oleTrans != null)
                            this._oleTrans.Rollback();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Cleanup matches Commit: at depth 0 the transaction state is cleared and the
                // connection disposed, whether or not the rollback threw.
                if (_beginNum == 0)
                {
                    if (this._oleConn != null)
                    {
                        this._useTrans = false;
                        this._isBusying = false;
                        if (_oleTrans != null)
                            this._oleTrans.Dispose();
                        _oleTrans = null;
                        this._oleConn.Dispose();
                        this._oleConn = null;
                    }
                }
                else
                    this._beginNum--;
            }
        }
        #endregion

        #region 取数据库中的表
        /// <summary>
        /// 获取数据库中的表
        /// </summary>
        /// <returns></returns>
        public IList<string> GetDBTables()
        {
            // Returns the cached lowercase table names, loading them on first use.
            return GetTables();
        }
        #endregion

        #region 判断数据库中是否存在记录
        /// <summary>
        /// 判断数据表中是否存在此记录(根据语句判断)
        /// </summary>
        /// <param name="sql">select 语句</param>
        /// <param name="listParameter">参数化查询列表</param>
        /// <returns></returns>
        public bool ExistsRecord(string sql, IList<DbParameter> listParameter)
        {
            // A null or empty statement throws before anything runs.
            if (string.IsNullOrEmpty(sql))
            {
                throw new Exception("sql语句不能为空");
            }
            sql = sql.Trim();
            // After trimming, the statement must start with "select" in any letter case; anything
            // else throws. Example: "select id from t where x=@x" becomes "select 1 AS a where
            // exists(select id from t where x=@x)".
            if (sql.IndexOf("select", StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                sql = "select 1 AS a where exists(" + sql + ")";
                // The wrapped query yields 1 when a row exists and no row otherwise. Only a value
                // that DataConvert.ToInt turns into 1 counts as true. The parameters are passed
                // through to the inner query unchanged.
                int rCount = DataConvert.ToInt(ExecuteScalar(sql, listParameter));
                if (rCount == 1)
                    return true;
                else
                    return false;
            }
            else
            {
                throw new Exception("必须为查询语句");
            }
        }
        /// <summary>
        /// 获取指定语句的全部记录数(根据语句判断)
        /// </summary>
        /// <param name="sql">select 语句</param>
        /// <param name="listParameter">参数化查询列表</param>
        /// <returns></returns>
        public int GetCount(string sql, IList<DbParameter> listParameter)
        {
            if (string.IsNullOrEmpty(sql))
            {
                throw new Exception("sql语句不能为空");
            }
            sql = sql.Trim();
            if (sql.IndexOf("select", StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                // The statement becomes a subquery aliased T. Example: "select * from t" becomes
                // "select count(*)  AS a from (select * from t)T", whose single value is the row
                // count.
                sql = "select count(*)  AS a from (" + sql + ")T";
                return DataConvert.ToInt(ExecuteScalar(sql, listParameter));
            }
            else
            {
                throw new Exception("必须为查询语句");
            }
        }
        #endregion


        /// <summary>
        /// Static, so one lock is shared by every instance and every connection string. Schema
        /// loading for all databases in the process is serialised through it.
        /// </summary>
        static object _lockObj = new object();
    }
}
