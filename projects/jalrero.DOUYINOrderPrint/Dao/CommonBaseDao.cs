/*
 * Supplies what every DAO here shares: a Session property that opens a SessionToSqlite from the
 * configured database type and connection string, a static lock object, and EscapeSql for quoting
 * text in hand-built SQL. SessionToSqlite derives from the library Session and re-exposes its
 * GetDataTable overloads with new, passing every argument to the base. Each read of Session builds
 * a new instance, so work that needs one connection or transaction must keep that instance in a
 * local variable.
 */
using jalrero.DOUYINOrderPrint.Common;
using Renrafen.DataUtil;
using System;
using System.Data;
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.Dao
{
    public class CommonBaseDao
    {
        /// <summary>
        /// A single static object for the whole process, shared by all derived DAOs. ChooseSalerDao
        /// locks on it.
        /// </summary>
        public static object obj = new object();
        /// <summary>
        /// 底层dao
        /// </summary>
        protected SessionToSqlite Session
        {
            get
            {
                // CommonData.ToolCode must be set before any DAO query, otherwise every access
                // throws. ToolCode is checked here but is not passed to the session.
                if (string.IsNullOrEmpty(CommonData.ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }

                // A new session on every access, so state such as an open transaction does not
                // carry over to the next read of Session.
                return new SessionToSqlite(SysHelper.DbType, CommonData.ConnString);
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected static string EscapeSql(string value)
        {
            // Doubles single quotes, so it's becomes it''s. The caller must still add the
            // surrounding quotes, and null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
    /// <summary>
    /// Adds no state of its own; the constructors and the GetDataTable overloads only forward to
    /// Session.
    /// </summary>
    public class SessionToSqlite : Session
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public SessionToSqlite() : base() { }

        /// <summary>
        /// The database type and connection string are passed to the base constructor unchanged.
        /// </summary>
        public SessionToSqlite(DbTypeEnum typeenum, string connstring) : base(typeenum, connstring) { }

        /// <summary>
        /// Each overload hides the base member with the same signature and calls it directly, so
        /// its behavior is exactly that of the base Session.
        /// </summary>
        public new DataTable GetDataTable<T>(string whereSql, object[] parms) where T : BaseEntity
        {
            return base.GetDataTable<T>(whereSql, parms);
        }

        public new DataTable GetDataTable(string sql, object[] parms)
        {
            return base.GetDataTable(sql, parms);
        }

        public new DataTable GetDataTable<T>(string whereSql, object[] parms, bool withNolock) where T : BaseEntity
        {
            return base.GetDataTable<T>(whereSql, parms, withNolock);
        }

        public new DataTable GetDataTable<T>(string whereSql, object[] parms, string[] fieldNames) where T : BaseEntity
        {
            return base.GetDataTable<T>(whereSql, parms, fieldNames);
        }

        public new DataTable GetDataTable<T>(string whereSql, object[] parms, int pageIndex, int pageSize) where T : BaseEntity
        {
            return base.GetDataTable<T>(whereSql, parms, pageIndex, pageSize);
        }

        public new DataTable GetDataTable(string sql, object[] parms, int pageIndex, int pageSize)
        {
            return base.GetDataTable(sql, parms, pageIndex, pageSize);
        }

        public new DataTable GetDataTable<T>(string whereSql, object[] parms, string[] fieldNames, bool withNolock) where T : BaseEntity
        {
            return base.GetDataTable<T>(whereSql, parms, fieldNames, withNolock);
        }

        public new DataTable GetDataTable<T>(string whereSql, object[] parms, int pageIndex, int pageSize, bool withNolock) where T : BaseEntity
        {
            return base.GetDataTable<T>(whereSql, parms, pageIndex, pageSize, withNolock);
        }

        public new DataTable GetDataTable(string sql, object[] parms, int pageIndex, int pageSize, int timeOut)
        {
            return base.GetDataTable(sql, parms, pageIndex, pageSize, timeOut);
        }

        public new DataTable GetDataTable<T>(string whereSql, object[] parms, string[] fieldNames, int pageIndex, int pageSize) where T : BaseEntity
        {
            return base.GetDataTable<T>(whereSql, parms, fieldNames, pageIndex, pageSize);
        }

        public new DataTable GetDataTable<T>(string whereSql, object[] parms, string[] fieldNames, int pageIndex, int pageSize, bool withNolock) where T : BaseEntity
        {
            return base.GetDataTable<T>(whereSql, parms, fieldNames, pageIndex, pageSize, withNolock);
        }
    }
}
