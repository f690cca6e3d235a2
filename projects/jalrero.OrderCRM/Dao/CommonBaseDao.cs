/*
 * Base class for the data access classes: it gives each caller a new database session and doubles
 * quotes in values placed into SQL text.
 */
using System;
using Renrafen.CommonUtil;
using System.Data;
using Renrafen.DataUtil;

namespace jalrero.OrderCRM.Dao
{
    public class CommonBaseDao
    {      

        /// <summary>
        /// Each read builds a new Session from the configured database type and connection string,
        /// and throws when ToolCode is empty, so no query runs before that is set.
        /// </summary>
        protected Session Session
        {
            get
            {
                string toolCode = Common.CommonData.ToolCode;
                if (string.IsNullOrEmpty(toolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                Session session = new Session(AppConfig.DbType, Common.CommonData.ConnString);
                return session;
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        protected static string EscapeSql(object value)
        {
            // A null value gives null, which string concatenation in the callers turns into an
            // empty literal ''.
            if (value == null)
            {
                return null;
            }
            return value.ToString().Replace("'", "''");
        }
    }
}
