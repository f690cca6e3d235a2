// SysHelper: the database type and this platform's system id (SysEnum.BB) that the tool's Daos read; written after the Kuaishou tool's copy (no part of this tool holds it).
using Renrafen.CommonUtil;

namespace jalrero.BBOrderPrint.Common
{
    public class SysHelper
    {
        public static DbTypeEnum DbType = DbTypeEnum.SqlServer; //数据库类型

        /// <summary>
        /// This is the system id of the order-print platform, as the inline comment states.
        /// </summary>
        public static int CurrSysId = 38;                      //当前系统的id：订单打印平台
    }
}
