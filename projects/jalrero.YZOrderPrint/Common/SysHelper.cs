// SysHelper: the shops' system id and the database kind that this tool's Daos read; no part of this tool holds it (the other order tools' copies, e.g. part 154's, say the same).
using Renrafen.CommonUtil;

namespace jalrero.YZOrderPrint.Common
{
    public class SysHelper
    {
        /// <summary>
        /// 当前系统（有赞，网店表的 sysid 22）：本工具的网店
        /// </summary>
        public static int CurrSysId = 22;

        /// <summary>
        /// The tool database is a SQLite file (Session over SQLite).
        /// </summary>
        public static DbTypeEnum DbType = DbTypeEnum.Sqlite;
    }
}
