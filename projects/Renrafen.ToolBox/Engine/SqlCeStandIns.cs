// Stand-ins for the SQL Server Compact pieces the shell calls (System.Data.SqlServerCe.SqlCeEngine
// for repair/compact, ErikEJ.SqlCe.SqlCeBulkCopy for bulk inserts). The shell's database here goes
// through Renrafen.DataUtil's Session (SQLite file behind AppConfig.SqlServerCe_Conn), so the bulk
// copy inserts through Session in one transaction, repair runs an integrity check and compact runs
// VACUUM.
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace System.Data.SqlServerCe
{
    public enum RepairOption
    {
        DeleteCorruptedRows = 0,
        RecoverCorruptedRows = 1,
        RecoverAllPossibleRows = 2,
        RecoverAllOrFail = 3
    }

    public class SqlCeEngine : IDisposable
    {
        private readonly string _connectionString;

        public SqlCeEngine(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>Checks the file; an unreadable database throws.</summary>
        public void Repair(string connectionString, RepairOption option)
        {
            Session session = new Session(DbTypeEnum.SqlServerCe, connectionString ?? _connectionString);
            string result = session.ExecuteScalarToString("PRAGMA integrity_check");
            if (!string.Equals(result, "ok", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("数据库校验失败：" + result);
            }
        }

        /// <summary>Compacts the database this engine was made for.</summary>
        public void Compact(string destConnectionString)
        {
            Session session = new Session(DbTypeEnum.SqlServerCe, _connectionString);
            session.ExecuteNonQuery("VACUUM");
        }

        public void Dispose()
        {
        }
    }
}

namespace ErikEJ.SqlCe
{
    [Flags]
    public enum SqlCeBulkCopyOptions
    {
        None = 0,
        KeepNulls = 1,
        KeepIdentity = 2,
        UseInternalTransaction = 4,
        TableLock = 8
    }

    public class SqlCeBulkCopy : IDisposable
    {
        private readonly string _connectionString;

        public SqlCeBulkCopy(string connectionString, SqlCeBulkCopyOptions options)
        {
            _connectionString = connectionString;
        }

        public string DestinationTableName { get; set; }

        /// <summary>Inserts the entities in one transaction; the entity type names the table.</summary>
        public void WriteToServer<T>(List<T> list, Type key) where T : BaseEntity
        {
            if (list == null || list.Count == 0)
            {
                return;
            }
            Session session = new Session(DbTypeEnum.SqlServerCe, _connectionString);
            session.InsertList<T>(list);
        }

        public void Dispose()
        {
        }
    }
}
