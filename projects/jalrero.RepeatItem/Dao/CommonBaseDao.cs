/*
 * Base class for the DAOs. Session throws if ToolCode is null or empty, and otherwise builds a new
 * SQL Server session from ConnString on every access.
 */
using System;


namespace jalrero.RepeatItem.Dao
{
    public class CommonBaseDao
    {
        protected Renrafen.DataUtil.Session Session
        {
            get
            {
                string toolCode = Common.CommonData.ToolCode;
                if (string.IsNullOrEmpty(toolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Renrafen.DataUtil.Session(Renrafen.CommonUtil.DbTypeEnum.SqlServer, Common.CommonData.ConnString);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, so O'Neil
        /// becomes O''Neil; null stays null.
        /// </summary>
        protected static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
