// Renrafen.DataUtil.Session: the data access session (entities <-> tables) over SqliteHelper, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;

namespace Renrafen.DataUtil
{
    /// <summary>
    /// 数据访问会话：按实体读写数据表，执行 SQL。
    /// 实体的表名是其 EntityCustom.Name，字段是 EntityCustom 中的字段名；
    /// 主键、自增字段和表中实有的字段取自数据库结构。
    /// 条件语句中的 {0}、{1}（或 '{0}'）按参数数组作为参数传给数据库。
    /// </summary>
    public partial class Session
    {
        private readonly IDbHelper _dbHelper;
        private readonly DbTypeEnum _dbType;

        /// <summary>
        /// 使用配置文件中的数据库
        /// </summary>
        public Session()
            : this(AppConfig.DbType, AppConfig.SqlServer_Conn)
        {
        }

        /// <summary>
        /// 使用指定的数据库（数据库类型，连接字符串）
        /// </summary>
        public Session(DbTypeEnum dbType, string connString)
        {
            _dbType = dbType;
            _dbHelper = new SqliteHelper(ToSqliteConnString(connString));
        }

        /// <summary>
        /// 数据库类型
        /// </summary>
        public DbTypeEnum DbType
        {
            get { return _dbType; }
        }

        #region 连接字符串
        /// <summary>
        /// The database is a SQLite file: the data source path is put in this system's form and
        /// the Password key is dropped, since the SQLite library used here has no encryption.
        /// </summary>
        internal static string ToSqliteConnString(string connString)
        {
            if (string.IsNullOrEmpty(connString) || connString.Trim().Length <= 0)
            {
                return connString;
            }
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            try
            {
                builder.ConnectionString = System.Text.RegularExpressions.Regex.Replace(connString, @"(?i)(^|;)\s*password\s*=[^;]*", "$1"); // a password of any characters (the Kuaishou tool's) is not parsed
            }
            catch (ArgumentException)
            {
                // A password that holds ';' and '=' (the item tools') cannot be cut out: only the file is taken.
                builder.ConnectionString = "Data Source=" + System.Text.RegularExpressions.Regex.Match(connString, @"(?i)data\s*source\s*=\s*([^;]*)").Groups[1].Value.Trim();
            }
            SQLiteConnectionStringBuilder result = new SQLiteConnectionStringBuilder();
            foreach (string key in builder.Keys)
            {
                string value = Convert.ToString(builder[key]);
                string lowerKey = key.ToLower().Replace(" ", "");
                if (lowerKey == "password")
                {
                    continue;
                }
                if (lowerKey == "datasource")
                {
                    result.DataSource = GetDbFilePath(value);
                    continue;
                }
                result[key] = value;
            }
            // Like the compact database the code was written for, a locked file is waited for (the downloads save from several threads),
            // and a transaction locks nothing before it writes (the daos begin one on a session that they then drop).
            result.BusyTimeout = 5000;
            result.DefaultIsolationLevel = System.Data.IsolationLevel.ReadCommitted;
            return result.ConnectionString;
        }

        /// <summary>
        /// 数据库文件的路径（用本系统的路径分隔符）
        /// </summary>
        private static string GetDbFilePath(string dataSource)
        {
            if (string.IsNullOrEmpty(dataSource) || Path.DirectorySeparatorChar == '\\')
            {
                return dataSource;
            }
            string sep = Path.DirectorySeparatorChar.ToString();
            dataSource = dataSource.Trim().Replace("\\", sep);
            while (dataSource.IndexOf(sep + sep, StringComparison.Ordinal) >= 0)
            {
                dataSource = dataSource.Replace(sep + sep, sep);
            }
            return dataSource;
        }
        #endregion

        #region 参数
        private static readonly Regex PlaceHolder = new Regex(@"'\{(\d+)\}'|\{(\d+)\}");

        /// <summary>
        /// Replaces {n} (and a quoted '{n}') by the parameter @pn and puts parms[n] in the
        /// parameter list; placeholders without a value in parms stay as written.
        /// </summary>
        internal static string ToParameterSql(string sql, object[] parms, IList<DbParameter> listParameter)
        {
            sql = ToIsoDates(ToSqliteSchemaViews(sql));
            sql = sql == null ? null : AlterColumn.Replace(IdentityKey.Replace(sql, "integer primary key autoincrement"), "select 0");
            sql = sql == null ? null : ToSqliteTop(IndexKind.Replace(DateAddPart.Replace(sql, "dateadd('$1',"), "index"));
            sql = sql == null ? null : NoLock.Replace(DeleteNoFrom.Replace(sql, "$1delete from "), "");
            if (string.IsNullOrEmpty(sql) || parms == null || parms.Length == 0)
            {
                return sql;
            }
            bool[] added = new bool[parms.Length];
            return PlaceHolder.Replace(sql, delegate(Match m)
            {
                int index = int.Parse(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
                if (index >= parms.Length)
                {
                    return m.Value;
                }
                string name = "@p" + index;
                if (!added[index])
                {
                    added[index] = true;
                    listParameter.Add(NewParameter(name, parms[index]));
                }
                int next = m.Index + m.Length;
                if (next < sql.Length && (char.IsLetterOrDigit(sql[next]) || sql[next] == '_'))
                {
                    name += " ";
                }
                return name;
            });
        }

        /// <summary>SQL Server CE's "int identity(1,1) primary key" (or "int primary key identity(1,1)") as SQLite's auto-numbered key.</summary>
        private static readonly Regex IdentityKey = new Regex(@"\bint\s+(identity\s*\(\s*1\s*,\s*1\s*\)\s*primary\s+key|primary\s+key\s+identity\s*\(\s*1\s*,\s*1\s*\))", RegexOptions.IgnoreCase);

        /// <summary>SQL Server CE's "alter table t alter column c ..." (a column's type or default): SQLite neither has nor needs it (its columns take any type), so it runs as a no-op.</summary>
        private static readonly Regex AlterColumn = new Regex(@"^\s*alter\s+table\s+[^\s;]+\s+alter\s+column\b[^;]*;?\s*$", RegexOptions.IgnoreCase);

        /// <summary>SQL Server CE's date part of dateadd(m, n, date), a bare word, as the text that the DATEADD function (SqlCeFunctions) takes.</summary>
        private static readonly Regex DateAddPart = new Regex(@"\bdateadd\s*\(\s*([a-z]+)\s*,", RegexOptions.IgnoreCase);

        /// <summary>SQL Server's "delete t where ..." (FROM left out): SQLite takes only "delete from t".</summary>
        private static readonly Regex DeleteNoFrom = new Regex(@"(^|;)\s*delete\s+(?!from\b)", RegexOptions.IgnoreCase);

        /// <summary>SQL Server (CE)'s table hint "with(nolock)" (the tools' row counts use it): SQLite has no table hints, so it goes.</summary>
        private static readonly Regex NoLock = new Regex(@"\s+with\s*\(\s*nolock\s*\)", RegexOptions.IgnoreCase);

        /// <summary>SQL Server CE's "create nonclustered index" (or clustered): a SQLite index is the one kind.</summary>
        private static readonly Regex IndexKind = new Regex(@"\b(non)?clustered\s+index\b", RegexOptions.IgnoreCase);

        private static readonly Regex Top = new Regex(@"\bselect\s+top\s*(?:\(\s*(\d+)\s*\)|(\d+)\b)", RegexOptions.IgnoreCase);

        /// <summary>
        /// SQL Server CE's "select top(n) ..." (or "top n") as SQLite's "select ... limit n": the limit closes that select, at the parenthesis
        /// that ends its subquery or at the end of the statement.
        /// </summary>
        internal static string ToSqliteTop(string sql)
        {
            for (Match m = Top.Match(sql); m.Success; m = Top.Match(sql))
            {
                int end = m.Index + m.Length, depth = 0;
                for (bool quoted = false; end < sql.Length; end++)
                {
                    char c = sql[end];
                    if (c == '\'') quoted = !quoted;
                    else if (quoted) continue;
                    else if (c == '(') depth++;
                    else if ((c == ')' && depth-- == 0) || (c == ';' && depth == 0)) break;
                }
                sql = sql.Substring(0, m.Index) + "select" + sql.Substring(m.Index + m.Length, end - m.Index - m.Length) + " limit " + (m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value) + sql.Substring(end);
            }
            return sql;
        }

        private static readonly Regex SchemaView = new Regex(@"\bINFORMATION_SCHEMA\.(TABLES|COLUMNS|INDEXES)\b", RegexOptions.IgnoreCase);

        /// <summary>
        /// The SQL Server CE schema views that the tools' SQL asks (INFORMATION_SCHEMA.TABLES, COLUMNS, INDEXES),
        /// as subqueries over SQLite's own catalogue; names compare without regard to case, as in SQL Server CE
        /// (DATA_TYPE without its length, which is CHARACTER_MAXIMUM_LENGTH; an index row per column, the primary key's too).
        /// </summary>
        internal static string ToSqliteSchemaViews(string sql)
        {
            if (string.IsNullOrEmpty(sql) || sql.IndexOf("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase) < 0)
            {
                return sql;
            }
            return SchemaView.Replace(sql, delegate(Match m)
            {
                switch (m.Groups[1].Value.ToUpperInvariant())
                {
                    case "TABLES":
                        return "(select name collate nocase as TABLE_NAME, 'TABLE' as TABLE_TYPE from sqlite_master where type='table')";
                    case "COLUMNS":
                        return "(select m.name collate nocase as TABLE_NAME, c.name collate nocase as COLUMN_NAME, lower(trim(case when instr(c.type, '(') > 0 then substr(c.type, 1, instr(c.type, '(') - 1) else c.type end)) as DATA_TYPE, "
                            + "case when instr(c.type, '(') > 0 then cast(substr(c.type, instr(c.type, '(') + 1) as integer) end as CHARACTER_MAXIMUM_LENGTH from sqlite_master m, pragma_table_info(m.name) c where m.type='table')";
                    default:
                        return "(select m.tbl_name collate nocase as TABLE_NAME, m.name collate nocase as INDEX_NAME, i.name collate nocase as COLUMN_NAME, 'false' as PRIMARY_KEY from sqlite_master m, pragma_index_info(m.name) i where m.type='index' "
                            + "union all select m.name collate nocase, 'PK_' || m.name collate nocase, c.name collate nocase, 'true' from sqlite_master m, pragma_table_info(m.name) c where m.type='table' and c.pk > 0)";
                }
            });
        }

        private static DbParameter NewParameter(string name, object value)
        {
            SQLiteParameter p = new SQLiteParameter(name);
            if (value is Enum)
            {
                value = Convert.ToInt32(value);
            }
            p.Value = value == null ? (object)DBNull.Value : value;
            return p;
        }

        private static string ToWhere(string where)
        {
            if (where == null || where.Trim().Length <= 0)
            {
                return string.Empty;
            }
            string trimmed = where.TrimStart();
            if (trimmed.StartsWith("order ", StringComparison.OrdinalIgnoreCase))
            {
                return " " + trimmed;
            }
            return " where " + where;
        }

        private static string Quote(string name)
        {
            return "[" + name.Trim().Replace("]", "]]") + "]";
        }
        #endregion

        #region 实体与表
        private static readonly Dictionary<Type, string> _tableNames = new Dictionary<Type, string>();

        /// <summary>
        /// 实体对应的表名（EntityCustom 的名称）
        /// </summary>
        internal static string GetTableName<T>() where T : BaseEntity
        {
            lock (_tableNames)
            {
                string name;
                if (!_tableNames.TryGetValue(typeof(T), out name))
                {
                    name = NewEntity<T>().EntityCustom.Name;
                    _tableNames[typeof(T)] = name;
                }
                return name;
            }
        }

        private static T NewEntity<T>() where T : BaseEntity
        {
            return (T)Activator.CreateInstance(typeof(T));
        }

        private IList<Field> GetTableFields(string tableName)
        {
            IList<Field> fields = _dbHelper.GetFields(tableName);
            if (fields == null)
            {
                throw new Exception("数据表" + tableName + "不存在");
            }
            return fields;
        }

        private IList<string> GetKeys(string tableName)
        {
            IList<string> keys = _dbHelper.GetPrimaryKeys(tableName);
            if (keys == null || keys.Count <= 0)
            {
                throw new Exception("数据表" + tableName + "没有主键");
            }
            return keys;
        }

        /// <summary>
        /// DataTable 转换为实体列表（按列名赋值）
        /// </summary>
        internal static IList<T> TransDataTableToEntityList<T>(DataTable dt) where T : BaseEntity
        {
            IList<T> list = new List<T>();
            if (dt == null) return list;
            foreach (DataRow row in dt.Rows)
            {
                T entity = NewEntity<T>();
                foreach (DataColumn column in dt.Columns)
                {
                    entity.EntityCustom.SetValue(column.ColumnName, row[column]);
                }
                list.Add(entity);
            }
            return list;
        }

        private string SelectSql<T>(string where, object[] parms, string[] fieldNames, IList<DbParameter> listParameter) where T : BaseEntity
        {
            string columns = "*";
            if (fieldNames != null && fieldNames.Length > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (string f in fieldNames)
                {
                    if (string.IsNullOrEmpty(f)) continue;
                    if (sb.Length > 0) sb.Append(",");
                    sb.Append(Quote(f));
                }
                if (sb.Length > 0) columns = sb.ToString();
            }
            return "select " + columns + " from " + Quote(GetTableName<T>()) + ToWhere(ToParameterSql(where, parms, listParameter));
        }

        private static object KeyValue(EntityCustom ec, string key, object[] keyValues, int index)
        {
            if (keyValues != null && keyValues.Length > index)
            {
                return keyValues[index];
            }
            return ec[key];
        }

        private string KeyWhere(string tableName, object[] keyValues, EntityCustom ec, IList<DbParameter> listParameter)
        {
            IList<string> keys = GetKeys(tableName);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < keys.Count; i++)
            {
                if (i > 0) sb.Append(" and ");
                string name = "@k" + i;
                sb.Append(Quote(keys[i])).Append("=").Append(name);
                listParameter.Add(NewParameter(name, KeyValue(ec, keys[i], keyValues, i)));
            }
            return " where " + sb.ToString();
        }
        #endregion

        #region 查询实体
        public IList<T> GetEntityListByWhere<T>(string where = null, params object[] parms) where T : BaseEntity
        {
            return TransDataTableToEntityList<T>(GetDataTable<T>(where, parms));
        }

        public IList<T> GetEntityListByWhere<T>(string where, object[] parms, params string[] fieldNames) where T : BaseEntity
        {
            return TransDataTableToEntityList<T>(GetDataTable<T>(where, parms, fieldNames));
        }

        public IList<T> GetEntityListByWhere<T>(string where, object[] parms, bool withNolock) where T : BaseEntity
        {
            return TransDataTableToEntityList<T>(GetDataTable<T>(where, parms, withNolock));
        }

        public IList<T> GetEntityListByWhere<T>(string where, object[] parms, string[] fieldNames, bool withNolock) where T : BaseEntity
        {
            return TransDataTableToEntityList<T>(GetDataTable<T>(where, parms, fieldNames, withNolock));
        }

        public IList<T> GetEntityListByWhere<T>(string where, object[] parms, int pageIndex, int pageSize) where T : BaseEntity
        {
            return TransDataTableToEntityList<T>(GetDataTable<T>(where, parms, pageIndex, pageSize));
        }

        public IList<T> GetEntityListByWhere<T>(string where, object[] parms, int pageIndex, int pageSize, bool withNolock) where T : BaseEntity
        {
            return TransDataTableToEntityList<T>(GetDataTable<T>(where, parms, pageIndex, pageSize, withNolock));
        }

        public IList<T> GetEntityListByWhere<T>(string where, object[] parms, string[] fieldNames, int pageIndex, int pageSize) where T : BaseEntity
        {
            return TransDataTableToEntityList<T>(GetDataTable<T>(where, parms, fieldNames, pageIndex, pageSize));
        }

        public IList<T> GetEntityListByWhere<T>(string where, object[] parms, string[] fieldNames, int pageIndex, int pageSize, bool withNolock) where T : BaseEntity
        {
            return TransDataTableToEntityList<T>(GetDataTable<T>(where, parms, fieldNames, pageIndex, pageSize, withNolock));
        }

        /// <summary>
        /// 第一个符合条件的实体，没有时返回 null
        /// </summary>
        public T GetFristEntityByWhere<T>(string where = null, params object[] parms) where T : BaseEntity
        {
            return First(GetEntityListByWhere<T>(where, parms, null, 1, 1));
        }

        public T GetFristEntityByWhere<T>(string where, object[] parms, params string[] fieldNames) where T : BaseEntity
        {
            return First(GetEntityListByWhere<T>(where, parms, fieldNames, 1, 1));
        }

        public T GetFristEntityByWhere<T>(string where, object[] parms, bool withNolock) where T : BaseEntity
        {
            return GetFristEntityByWhere<T>(where, parms);
        }

        private static T First<T>(IList<T> list) where T : BaseEntity
        {
            return list.Count > 0 ? list[0] : null;
        }

        public IList<T> GetAllEntity<T>() where T : BaseEntity
        {
            return GetEntityListByWhere<T>(null, new object[0]);
        }

        public IList<T> GetAllEntity<T>(params string[] fieldNames) where T : BaseEntity
        {
            return GetEntityListByWhere<T>(null, new object[0], fieldNames);
        }

        /// <summary>
        /// 按主键取实体，没有时返回 null
        /// </summary>
        public T GetEntityByKey<T>(params object[] keyValues) where T : BaseEntity
        {
            string tableName = GetTableName<T>();
            List<DbParameter> listParameter = new List<DbParameter>();
            string sql = "select * from " + Quote(tableName) + KeyWhere(tableName, keyValues, new EntityCustom(tableName), listParameter);
            return First(TransDataTableToEntityList<T>(_dbHelper.GetDataTable(sql, listParameter)));
        }

        public T GetEntityByKey<T>(object keyValue, bool withNolock) where T : BaseEntity
        {
            return GetEntityByKey<T>(new object[] { keyValue });
        }

        /// <summary>
        /// 符合条件的记录的主键（单一整数主键）
        /// </summary>
        public IList<int> GetIdListByWhere<T>(string where, params object[] parms) where T : BaseEntity
        {
            IList<int> result = new List<int>();
            string key = GetKeys(GetTableName<T>())[0];
            DataTable dt = GetDataTable<T>(where, parms, new string[] { key });
            foreach (DataRow row in dt.Rows)
            {
                result.Add(DataConvert.ToInt(row[0]));
            }
            return result;
        }

        /// <summary>
        /// 第一个符合条件的记录的主键，没有时返回 0
        /// </summary>
        public int GetFirstIdByWhere<T>(string where, params object[] parms) where T : BaseEntity
        {
            string key = GetKeys(GetTableName<T>())[0];
            DataTable dt = GetDataTable<T>(where, parms, new string[] { key }, 1, 1);
            return dt.Rows.Count > 0 ? DataConvert.ToInt(dt.Rows[0][0]) : 0;
        }

        /// <summary>
        /// 符合条件的记录数
        /// </summary>
        public int GetCount<T>(string where, params object[] parms) where T : BaseEntity
        {
            List<DbParameter> listParameter = new List<DbParameter>();
            string sql = "select count(*) from " + Quote(GetTableName<T>()) + ToWhere(ToParameterSql(where, parms, listParameter));
            return DataConvert.ToInt(_dbHelper.ExecuteScalar(sql, listParameter));
        }

        /// <summary>
        /// 查询语句的记录数
        /// </summary>
        public int GetCount(string sql, params object[] parms)
        {
            List<DbParameter> listParameter = new List<DbParameter>();
            return _dbHelper.GetCount(ToParameterSql(sql, parms, listParameter), listParameter);
        }

        /// <summary>
        /// 查询语句是否有记录
        /// </summary>
        public bool ExistsRecord(string sql, params object[] parms)
        {
            List<DbParameter> listParameter = new List<DbParameter>();
            return _dbHelper.ExistsRecord(ToParameterSql(sql, parms, listParameter), listParameter);
        }
        #endregion

        #region DataTable
        public DataTable GetDataTable<T>(string where, params object[] parms) where T : BaseEntity
        {
            return GetDataTable<T>(where, parms, null, 0, 0);
        }

        public DataTable GetDataTable<T>(string where, object[] parms, bool withNolock) where T : BaseEntity
        {
            return GetDataTable<T>(where, parms, null, 0, 0);
        }

        public DataTable GetDataTable<T>(string where, object[] parms, string[] fieldNames) where T : BaseEntity
        {
            return GetDataTable<T>(where, parms, fieldNames, 0, 0);
        }

        public DataTable GetDataTable<T>(string where, object[] parms, int pageIndex, int pageSize) where T : BaseEntity
        {
            return GetDataTable<T>(where, parms, null, pageIndex, pageSize);
        }

        public DataTable GetDataTable<T>(string where, object[] parms, string[] fieldNames, bool withNolock) where T : BaseEntity
        {
            return GetDataTable<T>(where, parms, fieldNames, 0, 0);
        }

        public DataTable GetDataTable<T>(string where, object[] parms, int pageIndex, int pageSize, bool withNolock) where T : BaseEntity
        {
            return GetDataTable<T>(where, parms, null, pageIndex, pageSize);
        }

        public DataTable GetDataTable<T>(string where, object[] parms, string[] fieldNames, int pageIndex, int pageSize, bool withNolock) where T : BaseEntity
        {
            return GetDataTable<T>(where, parms, fieldNames, pageIndex, pageSize);
        }

        /// <summary>
        /// 按条件查询实体表（pageSize 大于 0 时分页，pageIndex 从 1 开始）
        /// </summary>
        public DataTable GetDataTable<T>(string where, object[] parms, string[] fieldNames, int pageIndex, int pageSize) where T : BaseEntity
        {
            List<DbParameter> listParameter = new List<DbParameter>();
            string sql = SelectSql<T>(where, parms, fieldNames, listParameter);
            if (pageSize > 0)
            {
                return _dbHelper.GetDataTable(sql, CommandType.Text, listParameter, pageIndex, pageSize, 60);
            }
            return _dbHelper.GetDataTable(sql, listParameter);
        }

        public DataTable GetDataTable(string sql)
        {
            return GetDataTable(sql, null);
        }

        public DataTable GetDataTable(string sql, params object[] parms)
        {
            List<DbParameter> listParameter = new List<DbParameter>();
            return _dbHelper.GetDataTable(ToParameterSql(sql, parms, listParameter), listParameter);
        }

        /// <summary>
        /// 分页查询（pageIndex 从 1 开始）
        /// </summary>
        public DataTable GetDataTable(string sql, object[] parms, int pageIndex, int pageSize)
        {
            return GetDataTable(sql, parms, pageIndex, pageSize, 60);
        }

        public DataTable GetDataTable(string sql, object[] parms, int pageIndex, int pageSize, int timeOut)
        {
            List<DbParameter> listParameter = new List<DbParameter>();
            return _dbHelper.GetDataTable(ToParameterSql(sql, parms, listParameter), CommandType.Text, listParameter, pageIndex, pageSize, timeOut);
        }
        #endregion

        #region 执行 SQL
        public int ExecuteNonQuery(string sql)
        {
            return ExecuteNonQuery(sql, null);
        }

        public int ExecuteNonQuery(string sql, params object[] parms)
        {
            List<DbParameter> listParameter = new List<DbParameter>();
            int count = _dbHelper.ExecuteNonQuery(ToParameterSql(sql, parms, listParameter), listParameter);
            ReloadDbSchemaAfter(sql);
            return count;
        }

        public object ExecuteScalar(string sql)
        {
            return ExecuteScalar(sql, null);
        }

        public object ExecuteScalar(string sql, params object[] parms)
        {
            List<DbParameter> listParameter = new List<DbParameter>();
            object result = _dbHelper.ExecuteScalar(ToParameterSql(sql, parms, listParameter), listParameter);
            // SQLite hands integers back as Int64; the callers, written for SQL Server (CE), read an int value as Int32.
            if (result is long && (long)result >= int.MinValue && (long)result <= int.MaxValue)
            {
                return (int)(long)result;
            }
            return result;
        }

        public int ExecuteScalarToInt(string sql, params object[] parms)
        {
            return DataConvert.ToInt(ExecuteScalar(sql, parms));
        }

        public string ExecuteScalarToString(string sql, params object[] parms)
        {
            return DataConvert.ToString(ExecuteScalar(sql, parms));
        }
        #endregion

        #region 增删改
        /// <summary>
        /// 插入实体：写入实体中已赋值且表中存在的字段；自增字段的值由数据库生成，并写回实体
        /// </summary>
        public T Insert<T>(T entity) where T : BaseEntity
        {
            return Insert(entity, false);
        }

        /// <summary>
        /// keepKey: an auto-numbered key that the entity holds (not 0) is written as it is (InsertOrUpdateByKey: the row of that key).
        /// </summary>
        private T Insert<T>(T entity, bool keepKey) where T : BaseEntity
        {
            if (entity == null) return entity;
            EntityCustom ec = entity.EntityCustom;
            IList<Field> tableFields = GetTableFields(ec.Name);
            StringBuilder names = new StringBuilder();
            StringBuilder values = new StringBuilder();
            List<DbParameter> listParameter = new List<DbParameter>();
            Field autoField = null;
            foreach (Field tf in tableFields)
            {
                if (tf.AutoIncrease)
                {
                    autoField = tf;
                    if (!keepKey || DataConvert.ToInt(ec[tf.FieldName]) == 0) continue;
                }
                if (!ec.ContainsField(tf.FieldName)) continue;
                string name = "@v" + listParameter.Count;
                if (names.Length > 0)
                {
                    names.Append(",");
                    values.Append(",");
                }
                names.Append(Quote(tf.FieldName));
                values.Append(name);
                listParameter.Add(NewParameter(name, ec[tf.FieldName]));
            }
            string sql = names.Length > 0
                ? "insert into " + Quote(ec.Name) + "(" + names + ") values(" + values + ")"
                : "insert into " + Quote(ec.Name) + " default values";

            _dbHelper.BeginTransaction();
            try
            {
                _dbHelper.ExecuteNonQuery(sql, listParameter);
                if (autoField != null && (!keepKey || DataConvert.ToInt(ec[autoField.FieldName]) == 0))
                {
                    ec[autoField.FieldName] = _dbHelper.GetLastInsertId(ec.Name, autoField.FieldName);
                }
                _dbHelper.Commit();
            }
            catch
            {
                _dbHelper.Rollback();
                throw;
            }
            return entity;
        }

        /// <summary>
        /// 在一个事务中插入全部实体
        /// </summary>
        public IList<T> InsertList<T>(IList<T> list) where T : BaseEntity
        {
            if (list == null || list.Count <= 0) return list;
            _dbHelper.BeginTransaction();
            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    Insert(list[i]);
                }
                _dbHelper.Commit();
            }
            catch
            {
                _dbHelper.Rollback();
                throw;
            }
            return list;
        }

        /// <summary>
        /// 按主键更新实体中已赋值的字段（主键值可另外给出）
        /// </summary>
        public T UpdateByKey<T>(T entity, params object[] keyValues) where T : BaseEntity
        {
            if (entity == null) return entity;
            EntityCustom ec = entity.EntityCustom;
            List<DbParameter> listParameter = new List<DbParameter>();
            string where = KeyWhere(ec.Name, keyValues, ec, listParameter);
            IList<string> keys = GetKeys(ec.Name);
            string set = SetSql(ec, keys, listParameter);
            if (set.Length > 0)
            {
                _dbHelper.ExecuteNonQuery("update " + Quote(ec.Name) + " set " + set + where, listParameter);
            }
            return entity;
        }

        /// <summary>
        /// 按条件更新实体中已赋值的字段，返回更新的行数
        /// </summary>
        public int UpdateByWhere<T>(T entity, string where, params object[] parms) where T : BaseEntity
        {
            if (entity == null) return 0;
            EntityCustom ec = entity.EntityCustom;
            List<DbParameter> listParameter = new List<DbParameter>();
            string whereSql = ToWhere(ToParameterSql(where, parms, listParameter));
            string set = SetSql(ec, _dbHelper.GetPrimaryKeys(ec.Name), listParameter);
            if (set.Length <= 0) return 0;
            return _dbHelper.ExecuteNonQuery("update " + Quote(ec.Name) + " set " + set + whereSql, listParameter);
        }

        private string SetSql(EntityCustom ec, IList<string> keys, IList<DbParameter> listParameter)
        {
            StringBuilder set = new StringBuilder();
            foreach (Field tf in GetTableFields(ec.Name))
            {
                if (!ec.ContainsField(tf.FieldName) || tf.AutoIncrease || ContainsIgnoreCase(keys, tf.FieldName)) continue;
                string name = "@v" + listParameter.Count;
                if (set.Length > 0) set.Append(",");
                set.Append(Quote(tf.FieldName)).Append("=").Append(name);
                listParameter.Add(NewParameter(name, ec[tf.FieldName]));
            }
            return set.ToString();
        }

        private static bool ContainsIgnoreCase(IList<string> list, string value)
        {
            if (list == null) return false;
            foreach (string s in list)
            {
                if (string.Equals(s, value, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }

        /// <summary>
        /// 主键对应的记录存在时更新，否则插入
        /// </summary>
        public T InsertOrUpdateByKey<T>(T entity, params object[] keyValues) where T : BaseEntity
        {
            if (entity == null) return entity;
            EntityCustom ec = entity.EntityCustom;
            List<DbParameter> listParameter = new List<DbParameter>();
            string where = KeyWhere(ec.Name, keyValues, ec, listParameter);
            object count = _dbHelper.ExecuteScalar("select count(*) from " + Quote(ec.Name) + where, listParameter);
            if (DataConvert.ToInt(count) > 0)
            {
                return UpdateByKey(entity, keyValues);
            }
            return Insert(entity, true);
        }

        /// <summary>
        /// 按实体的主键删除，返回删除的行数
        /// </summary>
        public int DeleteByKey<T>(T entity) where T : BaseEntity
        {
            if (entity == null) return 0;
            EntityCustom ec = entity.EntityCustom;
            List<DbParameter> listParameter = new List<DbParameter>();
            string where = KeyWhere(ec.Name, null, ec, listParameter);
            return _dbHelper.ExecuteNonQuery("delete from " + Quote(ec.Name) + where, listParameter);
        }

        /// <summary>
        /// 按主键值删除，返回删除的行数
        /// </summary>
        public int DeleteByKey<T>(params object[] keyValues) where T : BaseEntity
        {
            string tableName = GetTableName<T>();
            List<DbParameter> listParameter = new List<DbParameter>();
            string where = KeyWhere(tableName, keyValues, new EntityCustom(tableName), listParameter);
            return _dbHelper.ExecuteNonQuery("delete from " + Quote(tableName) + where, listParameter);
        }

        /// <summary>
        /// 按条件删除，返回删除的行数
        /// </summary>
        public int DeleteByWhere<T>(string where = null, params object[] parms) where T : BaseEntity
        {
            List<DbParameter> listParameter = new List<DbParameter>();
            string sql = "delete from " + Quote(GetTableName<T>()) + ToWhere(ToParameterSql(where, parms, listParameter));
            return _dbHelper.ExecuteNonQuery(sql, listParameter);
        }
        #endregion

        #region 事务与结构
        /// <summary>
        /// 数据库文件不存在时，建立数据库并执行建库脚本（一个事务内），返回是否新建了数据库
        /// </summary>
        /// <param name="dbType">数据库类型</param>
        /// <param name="connString">连接字符串（Data Source 为数据库文件）</param>
        /// <param name="scriptFile">建库脚本文件（建表语句和初始数据）</param>
        public static bool CreateDbIfNotExists(DbTypeEnum dbType, string connString, string scriptFile)
        {
            string sqliteConn = ToSqliteConnString(connString);
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder(sqliteConn);
            string dbFile = builder.DataSource;
            if (string.IsNullOrEmpty(dbFile) || File.Exists(dbFile))
            {
                return false;
            }
            string script = File.ReadAllText(scriptFile, Encoding.UTF8);
            string dir = Path.GetDirectoryName(Path.GetFullPath(dbFile));
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            Session session = new Session(dbType, connString);
            try
            {
                session.BeginTransaction();
                session.ExecuteNonQuery(script);
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog("执行建库脚本" + scriptFile + "失败", ex);
                SQLiteConnection.ClearAllPools();
                File.Delete(dbFile);
                throw;
            }
            session.ReloadDbSchema();
            return true;
        }

        public void BeginTransaction()
        {
            _dbHelper.BeginTransaction();
        }

        public void Commit()
        {
            _dbHelper.Commit();
        }

        public void Rollback()
        {
            _dbHelper.Rollback();
        }

        /// <summary>
        /// 重新读取数据库结构（表、字段、主键）
        /// </summary>
        public void ReloadDbSchema()
        {
            _dbHelper.ReloadDbSchema();
        }
        #endregion
    }
}
