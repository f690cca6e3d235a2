// Renrafen.DataUtil: the SQL Server schema views INFORMATION_SCHEMA.TABLES and INFORMATION_SCHEMA.COLUMNS that the tools' and modules' SQL
// asks whether a table or column exists with, answered on SQLite from sqlite_master and each table's columns.
using System.Text.RegularExpressions;

namespace Renrafen.DataUtil
{
    internal static class SqlServerSchema
    {
        private static readonly Regex Tables = new Regex(@"\bINFORMATION_SCHEMA\.TABLES\b", RegexOptions.IgnoreCase);

        private static readonly Regex Columns = new Regex(@"\bINFORMATION_SCHEMA\.COLUMNS\b", RegexOptions.IgnoreCase);

        /// <summary>
        /// The SQL with each of the two views replaced by a subquery of the same columns (table_name, table_type; table_name,
        /// column_name, data_type).
        /// </summary>
        public static string ToSqlite(string sql)
        {
            if (string.IsNullOrEmpty(sql) || sql.IndexOf("INFORMATION_SCHEMA", System.StringComparison.OrdinalIgnoreCase) < 0)
            {
                return sql;
            }
            sql = Tables.Replace(sql, "(select name as table_name, 'BASE TABLE' as table_type from sqlite_master where type='table')");
            return Columns.Replace(sql, "(select m.name as table_name, c.name as column_name, c.type as data_type from sqlite_master m, pragma_table_info(m.name) c where m.type='table')");
        }
    }
}
