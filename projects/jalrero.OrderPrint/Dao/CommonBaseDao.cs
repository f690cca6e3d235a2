/*
 * Base class for the DAOs. Each read of Session builds a new SQL Server session from
 * CommonData.ConnString. The class also provides a helper that doubles single quotes for string
 * literals built into SQL.
 */
using System;
using System.Windows.Forms;
using jalrero.OrderPrint.Common;
using Renrafen.CommonUtil;

namespace jalrero.OrderPrint.Dao
{
    public class CommonBaseDao
    {
        /// <summary>
        /// 获取数据访问层工具类
        /// </summary>
        /// <returns></returns>
        protected Renrafen.DataUtil.Session Session
        {
            get
            {
                // Every access checks CommonData.ToolCode first and throws when it is null or
                // empty, although only ConnString is used to connect.
                if (string.IsNullOrEmpty(CommonData.ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                // A new Session object is created on each access, so consecutive uses within one
                // method do not share an instance.
                return new Renrafen.DataUtil.Session(DbTypeEnum.SQLSERVER, CommonData.ConnString);
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected static string EscapeSql(string value)
        {
            // Example: it's becomes it''s; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
