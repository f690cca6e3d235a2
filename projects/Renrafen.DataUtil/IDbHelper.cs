// Renrafen.DataUtil: the database helper interface that SqliteHelper implements and Session works through.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Renrafen.CommonUtil;

namespace Renrafen.DataUtil
{
    /// <summary>
    /// 数据库操作接口（SqliteHelper 实现）
    /// </summary>
    internal interface IDbHelper : System.IDisposable
    {
        DbTypeEnum DataBaseType { get; }

        int GetLastInsertId(string tableName, string idFieldName);

        IList<Field> GetFields(string tableName);

        IList<string> GetPrimaryKeys(string tableName);

        void ReloadDbSchema();

        int ExecuteNonQuery(string sql, IList<DbParameter> listParameter);

        object ExecuteScalar(string sql, IList<DbParameter> listParameter);

        DataTable GetDataTable(string sql, IList<DbParameter> listParameter);

        DataTable GetDataTable(string sql, CommandType cmdType, IList<DbParameter> listParameter, long pageIndex, long pageSize, int timeOut);

        bool ExistsRecord(string sql, IList<DbParameter> listParameter);

        int GetCount(string sql, IList<DbParameter> listParameter);

        void BeginTransaction();

        void Commit();

        void Rollback();
    }
}
