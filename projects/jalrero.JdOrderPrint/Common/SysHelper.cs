// SysHelper: the shops' system id and the database kind that this tool's Daos read; no part of this tool holds it (the other order tools' copies, e.g. part 154's, say the same).
using Renrafen.CommonUtil;

namespace jalrero.JdOrderPrint.Common
{
    public class SysHelper
    {
        /// <summary>
        /// 当前系统（京东，网店表的 sysid 9）：本工具的网店
        /// </summary>
        public static int CurrSysId = 9;

        /// <summary>
        /// The tool database is a SQLite file (Session over SQLite).
        /// </summary>
        public static DbTypeEnum DbType = DbTypeEnum.Sqlite;

        /// <summary>
        /// The name this tool gives itself when it asks JD for an order's phone numbers (jingdong.order.getMobileList appName).
        /// </summary>
        public static string appName = "京东订单";
    }
}
