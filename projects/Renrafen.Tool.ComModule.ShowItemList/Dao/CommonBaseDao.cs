/*
 * Opens a database session for the tool named by ToolCode. The first time a given connection
 * string is seen in this process, it also runs the DB/items.sql script from the application
 * folder. Each read of Session builds a new session. The set of connection strings already handled
 * is static, so all instances share it.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace Renrafen.Tool.ComModule.ShowItemList.Dao
{
    /// <summary>
    /// 基本Dao类
    /// </summary>
    public class CommonBaseDao
    {
        private string _ToolCode;

        /// <summary>
        /// 工具的代号
        /// </summary>
        public string ToolCode
        {
            get { return _ToolCode; }
            set { _ToolCode = value; }
        }


        protected Session Session
        {
            get
            {
                // An empty or null ToolCode throws before any connection string is looked up.
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                string conn = ToolServer.GetDbConnString(ToolCode);
                Session session = new Session(DbTypeEnum.MSSQL, conn);
                // The lock makes the check-and-add on the shared set run one thread at a time, so
                // concurrent first reads run the script once per connection string.
                lock (_itemTablesApplied)
                {
                    //首次打开工具数据库时建立商品表（已有的表不变）
                    if (_itemTablesApplied.Add(conn))
                    {
                        session.ExecuteNonQuery(System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", "items.sql")));
                    }
                }
                return session;
            }
        }

        /// <summary>
        /// Holds connection strings, not tool codes, so two tool codes that resolve to the same
        /// string share one script run.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> _itemTablesApplied = new System.Collections.Generic.HashSet<string>();
    }
}
