/*
 * Hands each data class a database Session and escapes text for SQL that is built by hand. One
 * Session uses the configured database type and connection string, and Session1 uses the SQLite
 * file DB/nsdata.db beside the assembly. Both throw while CommonData.ToolCode is empty. Every read
 * of either property constructs a new Session, so callers keep one in a local when several calls
 * must share a transaction.
 */
using jalrero.PDDOrderPrint.Common;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System;
using System.IO;
using System.Reflection;

namespace jalrero.PDDOrderPrint.Dao
{
    public class CommonBaseDao
    {
        protected Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(CommonData.ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
              
                return new Session(AppConfig.DbType, CommonData.ConnString);
            }
        }

        /// <summary>
        /// 用于访问非SQLServer库的方法，是SQLite的
        /// </summary>
        protected Session Session1
        {
            get
            {
                string dataPath = string.Empty;
                string connString = string.Empty;
                // CurrentDomainDirectory always ends in a backslash, so the file sits in a DB
                // folder next to the assembly; FailIfMissing=false lets SQLite create the file
                // when it is absent.
                dataPath = CurrentDomainDirectory + "DB/nsdata.db";
                connString = "Data Source=" + dataPath + ";Version=3;Pooling=true;FailIfMissing=false";

                if (string.IsNullOrEmpty(CommonData.ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }

                return new Session(DbTypeEnum.SQLite, connString);
            }
        }


        string CurrentDomainDirectory
        {
            get
            {
                string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!path.EndsWith("\\"))
                {
                    path = path + "\\";
                }
                return path;
            }
        }

        /// <summary>
        /// Doubles single quotes on every database and, on MySQL only, doubles backslashes first so
        /// that they cannot escape a quote. O'Brien becomes O''Brien, and a\' becomes a\\'' on
        /// MySQL. Null stays null.
        /// </summary>
        protected static string EscapeSql(string value)
        {
            if (value == null)
            {
                return null;
            }
            if (AppConfig.DbType == DbTypeEnum.MySql)
            {
                value = value.Replace("\\", "\\\\");
            }
            return value.Replace("'", "''");
        }
    }
}
