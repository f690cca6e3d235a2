// Renrafen.DataUtil: foreign key description types and the per-connection schema cache used by SqliteHelper.
using System.Collections;
using System.Collections.Generic;

namespace Renrafen.DataUtil
{
    /// <summary>
    /// 外键：子表 TableName 的字段关联父表 ParentTableName 的字段
    /// </summary>
    public class ForeignKey
    {
        public string TableName { get; set; }
        public string FieldName { get; set; }
        public string ParentTableName { get; set; }
        public string ParentFieldName { get; set; }
    }

    /// <summary>
    /// 子表信息：子表名、父表名及两者之间的外键
    /// </summary>
    public class ChildTableRelInfo
    {
        private readonly IList<ForeignKey> _relForeignKeys = new List<ForeignKey>();

        public ChildTableRelInfo(string tableName, string parentTableName)
        {
            TableName = tableName;
            ParentTableName = parentTableName;
        }

        public string TableName { get; private set; }

        public string ParentTableName { get; private set; }

        public IList<ForeignKey> RelForeignKeys
        {
            get { return _relForeignKeys; }
        }
    }
}

namespace Renrafen.DataUtil.Sqlite
{
    /// <summary>
    /// 按连接字符串缓存的数据库结构（表、视图、字段、主键）
    /// </summary>
    internal static class SqliteSchemeManager
    {
        private static readonly Hashtable _tables = Hashtable.Synchronized(new Hashtable());
        private static readonly Hashtable _views = Hashtable.Synchronized(new Hashtable());
        private static readonly Hashtable _columns = Hashtable.Synchronized(new Hashtable());
        private static readonly Hashtable _primaryKeys = Hashtable.Synchronized(new Hashtable());

        public static bool ContainsTables(string connString) { return _tables.ContainsKey(connString); }
        public static IList<string> GetTables(string connString) { return (IList<string>)_tables[connString]; }
        public static void AddTables(string connString, IList<string> tables) { _tables[connString] = tables; }

        public static bool ContainsViews(string connString) { return _views.ContainsKey(connString); }
        public static IList<string> GetViews(string connString) { return (IList<string>)_views[connString]; }
        public static void AddViews(string connString, IList<string> views) { _views[connString] = views; }

        public static bool ContainsTableColumns(string connString) { return _columns.ContainsKey(connString); }
        public static Hashtable GetTableColumns(string connString) { return (Hashtable)_columns[connString]; }
        public static void AddTableColumns(string connString, Hashtable columns) { _columns[connString] = columns; }

        public static bool ContainsTablePrimaryKeys(string connString) { return _primaryKeys.ContainsKey(connString); }
        public static Hashtable GetTablePrimaryKeys(string connString) { return (Hashtable)_primaryKeys[connString]; }
        public static void AddTablePrimaryKeys(string connString, Hashtable primaryKeys) { _primaryKeys[connString] = primaryKeys; }

        /// <summary>
        /// 清除该连接的全部缓存结构
        /// </summary>
        public static void ClearDbSchema(string connString)
        {
            _tables.Remove(connString);
            _views.Remove(connString);
            _columns.Remove(connString);
            _primaryKeys.Remove(connString);
        }
    }
}
