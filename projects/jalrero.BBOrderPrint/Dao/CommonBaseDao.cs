// CommonBaseDao: the base of this tool's Daos (their database session), which no BB part holds; written like the other order tools' own copies.
using System;
using Renrafen.DataUtil;
using jalrero.BBOrderPrint.Common;

namespace jalrero.BBOrderPrint.Dao
{
    public class CommonBaseDao
    {
        /// <summary>
        /// 所有dao共用的锁
        /// </summary>
        public static object obj = new object();

        /// <summary>
        /// 底层dao：工具数据库（工具代码和连接字符串由ToolPresenter初始化时登记）
        /// </summary>
        protected Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(CommonData.ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(SysHelper.DbType, CommonData.ConnString);
            }
        }

        /// <summary>
        /// 单引号加倍，值可放进 '...' 的 SQL 字面量
        /// </summary>
        protected static string EscapeSql(string value)
        {
            return string.IsNullOrEmpty(value) ? value : value.Replace("'", "''");
        }
    }
}
