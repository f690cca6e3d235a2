/*
 * Gives each DAO a new Sqlite session on the tool's connection string every time the Session
 * property is read. The first time a given connection string is seen in the process, it also runs
 * the DB/items.sql script from the application base directory. A static set shared by all
 * subclasses records which connection strings have had the script run. EscapeSql doubles single
 * quotes for values written into SQL text and passes null through unchanged.
 */
using System;
using jalrero.ToTaoBaoDataPackage.IDao;
using jalrero.ToTaoBaoDataPackage.Common;
using Renrafen.DataUtil;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.DbEntity.Enum;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil.Interface;
using Renrafen.CommonUtil;

namespace jalrero.ToTaoBaoDataPackage.Dao
{
    public class CommonBaseDao
    {
        protected Session Session
        {
            get
            {
                string toolCode = CommonData.ToolCode;
                if (string.IsNullOrEmpty(toolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                Session session = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                // The lock makes the add-and-run step atomic across threads, so only one caller
                // runs the script for a given connection string.
                lock (_itemTablesApplied)
                {
                    //首次打开工具数据库时建立商品表（已有的表不变）
                    if (_itemTablesApplied.Add(CommonData.ConnString))
                    {
                        session.ExecuteNonQuery(System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", "items.sql")));
                    }
                }
                return session;
            }
        }

        private static readonly System.Collections.Generic.HashSet<string> _itemTablesApplied = new System.Collections.Generic.HashSet<string>();

        protected static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
