/*
 * Base for data-access classes: it holds a tool code and builds a new database Session for that
 * code on every access. The first time a connection string is seen in the process, it also runs
 * the DB/items.sql script from the application base directory.
 */
using System;

using Renrafen.DataUtil;
using Renrafen.DataUtil.DataEntity;
using Renrafen.CommonUtil;

using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;


namespace Renrafen.Tool.ComModule.ItemCheck.Dao
{
    /// <summary>
    /// CommonBaseDao
    /// </summary>
    public class CommonBaseDao
    {
        /// <summary>
        /// ToolCode
        /// </summary>
        private string _toolCode;

        /// <summary>
        /// ToolCode
        /// </summary>
        public string ToolCode
        {
            get { return _toolCode; }
            set { _toolCode = value; }
        }

        /// <summary>
        /// Session 
        /// </summary>
        protected Session Session
        {
            get
            {
                // Set ToolCode before any data call, because every Session access throws while it
                // is null or empty.
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                Session session = new Session(DbTypeEnum.MSSQL2000, ToolServer.GetDbConnString(ToolCode));
                // The lock on the static set makes concurrent first accesses run the script only
                // once. The string is recorded before the script runs, so a script that throws is
                // not run again later in the process.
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

        /// <summary>
        /// Shared by every DAO instance in the process and keyed by connection string, not by tool
        /// code.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> _itemTablesApplied = new System.Collections.Generic.HashSet<string>();
    }
}
