/*
 * Holds process-wide defaults: the database type, SQL Server, and the current system id, 59.
 */
using Renrafen.CommonUtil;

namespace jalrero.KSOrderPrint.Common
{
    public class SysHelper
    {
        public static DbTypeEnum DbType = DbTypeEnum.SqlServer; //数据库类型

        public static int CurrSysId = 59;                      //当前系统的id：订单打印平台
    }
}
