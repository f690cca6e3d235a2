/*
 * Base class for the data-access classes. Each read of Session checks that CommonData.ToolCode is
 * set and then opens a new SQL Server session on CommonData.ConnString. The first read for a given
 * connection string in the process also runs the DB/items.sql script from the application base
 * directory. EscapeSql doubles single quotes so that text can go inside a quoted SQL literal.
 */
using System;
using Renrafen.DataUtil;
using Renrafen.DataUtil.DbFactory;
using jalrero.CreateVideo.Common;

namespace jalrero.CreateVideo.Dao
{
    /// <summary>
    /// dao公用类
    /// </summary>
    public class CommonBaseDao
    {
        protected Session Session
        {
            get {
                string toolCode = CommonData.ToolCode;
                if (string.IsNullOrEmpty(toolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                Session session = new Session(Renrafen.CommonUtil.DbTypeEnum.SqlServer, CommonData.ConnString);
                // The lock guards the static set, because sessions can be opened from several
                // threads. The connection string is added before the script runs, so if the script
                // throws, later reads do not run it again.
                lock (_itemTablesApplied)
                {
                    //首次打开工具数据库时建立商品与任务表（已有的表不变）
                    if (_itemTablesApplied.Add(CommonData.ConnString))
                    {
                        session.ExecuteNonQuery(System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", "items.sql")));
                    }
                }
                return session;
            }
        }

        /// <summary>
        /// This set holds the connection strings whose items.sql script has already been run,
        /// shared by every DAO instance.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> _itemTablesApplied = new System.Collections.Generic.HashSet<string>();

        /// <summary>
        /// 转义sql字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected static string EscapeSql(string value)
        {
            // Null stays null. For example, O'Neil becomes O''Neil.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
