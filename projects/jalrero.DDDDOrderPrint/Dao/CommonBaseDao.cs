/*
 * Supplies derived DAO classes with database sessions. Session opens the configured main database,
 * and Session1 opens a SQLite file in the assembly's folder. Both are built anew on every read,
 * and both throw until CommonData.ToolCode is set.
 */
using System;
using Renrafen.DataUtil;
using jalrero.DDDDOrderPrint.Common;
using System.IO;
using System.Reflection;

namespace jalrero.DDDDOrderPrint.Dao
{
    public class CommonBaseDao
    {
        protected Session Session
        {
            get
            {
                string toolCode = CommonData.ToolCode;
                // ToolCode is only checked here. The connection itself comes from AppConfig.DbType
                // and CommonData.ConnString.
                if (string.IsNullOrEmpty(toolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(Renrafen.CommonUtil.AppConfig.DbType, CommonData.ConnString);
            }
        }

        protected Session Session1
        {
            get
            {
                string sqlFile = string.Empty;
                string sqlConnStr = string.Empty;
                sqlFile = CurrentDomainDirectory + "DB/nsdata.db";
                // The file path is the assembly folder followed by DB/nsdata.db, and
                // FailIfMissing=false is part of the connection string.
                sqlConnStr = "Data Source="+sqlFile+";Version=3;Pooling=true;FailIfMissing=false";
                string toolCode = CommonData.ToolCode;
                if (string.IsNullOrEmpty(toolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(Renrafen.CommonUtil.DbTypeEnum.Sqlite, sqlConnStr);
            }
        }

        

        private  string CurrentDomainDirectory
        {
            get
            {
                string _currentDomainDirectory =Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                // The trailing backslash lets callers append a relative path such as DB/nsdata.db
                // directly.
                if (!_currentDomainDirectory.EndsWith("\\"))
                {
                    _currentDomainDirectory += "\\";
                }
                return _currentDomainDirectory;
            }
        }

       
    }
}
