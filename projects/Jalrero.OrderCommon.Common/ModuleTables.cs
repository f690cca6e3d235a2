// Jalrero.OrderCommon.Common.ModuleTables: runs an order module's table script (DB/<name>.sql beside the module's assembly) on the order database that a session opens.
using System.IO;
using System.Reflection;
using System.Text;
using Renrafen.DataUtil;

namespace Jalrero.OrderCommon.Common
{
    /// <summary>
    /// 订单模块的建表脚本：CREATE TABLE IF NOT EXISTS 及首批数据，可重复执行
    /// </summary>
    public static class ModuleTables
    {
        /// <summary>
        /// Runs DB/scriptName found beside the module's assembly on the session's database and
        /// hands the session back (a null session comes back as it is); the cached schema is read
        /// again when the script made a table.
        /// </summary>
        public static Session Apply(Session session, Assembly module, string scriptName)
        {
            if (session != null)
            {
                string file = Path.Combine(Path.Combine(Path.GetDirectoryName(module.Location), "DB"), scriptName);
                const string tableCount = "select count(*) from sqlite_master where type='table'";
                int before = session.ExecuteScalarToInt(tableCount);
                session.ExecuteNonQuery(File.ReadAllText(file, Encoding.UTF8));
                if (session.ExecuteScalarToInt(tableCount) != before)
                {
                    session.ReloadDbSchema();
                }
            }
            return session;
        }
    }
}
