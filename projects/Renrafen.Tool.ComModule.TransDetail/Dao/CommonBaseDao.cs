/*
 * Supplies a SQL Server Session for the tool database chosen by ToolCode, creating a new session
 * on every read. The first time a connection string is seen in the process, the DB/items.sql
 * script from the application folder is run on it before the session is returned. A static set
 * shared by all instances remembers which connection strings have already had the script run.
 */
using System;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.TransDetail.Dao
{
    /// <summary>
    /// 迁移宝贝详细信息的常规迁移基本Dao
    /// </summary>
    public class CommonBaseDao
    {
        /// <summary>
        /// 工具编码
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// Session
        /// </summary>
        protected Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }

                Session session = new Session(DbTypeEnum.SqlServer, ToolServer.GetDbConnString(ToolCode));
                // The lock is held while the script runs, so a second caller for the same database
                // waits until the tables exist.
                lock (_itemTablesApplied)
                {
                    //首次打开工具数据库时建立商品表（已有的表不变）
                    if (_itemTablesApplied.Add(ToolServer.GetDbConnString(ToolCode)))
                    {
                        session.ExecuteNonQuery(System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", "items.sql")));
                    }
                }
                return session;
            }
        }

        private static readonly System.Collections.Generic.HashSet<string> _itemTablesApplied = new System.Collections.Generic.HashSet<string>();
    }
}
