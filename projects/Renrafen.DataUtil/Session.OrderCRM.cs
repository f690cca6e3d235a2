// Session (part, added for the SMS marketing tool): a date that SQL text carries as the program culture writes it (DateTime.ToString(), e.g. the
// member group conditions' "recentlyTime >'...'"), which SQL Server CE compared as a datetime, is written as SQLite stores dates (yyyy-MM-dd HH:mm:ss);
// a column or table that SQL adds (the tools' upgrade SQL) is seen at once by the entity reads and writes, not only after the next start.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Renrafen.DataUtil
{
    public partial class Session
    {
        private static readonly Regex CultureDate = new Regex(@"'(\d{1,4}/\d{1,2}/\d{1,4} \d{1,2}:\d{2}:\d{2})'");

        private static readonly Regex SchemaChange = new Regex(@"^\s*(alter|create)\s+table\b", RegexOptions.IgnoreCase);

        private void ReloadDbSchemaAfter(string sql)
        {
            if (sql != null && SchemaChange.IsMatch(sql))
            {
                ReloadDbSchema();
            }
        }

        internal static string ToIsoDates(string sql)
        {
            return string.IsNullOrEmpty(sql) || sql.IndexOf('/') < 0 ? sql : CultureDate.Replace(sql, delegate(Match m)
            {
                DateTime date;
                return DateTime.TryParseExact(m.Groups[1].Value, "G", CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ? "'" + date.ToString("yyyy-MM-dd HH:mm:ss") + "'" : m.Value;
            });
        }
    }
}
