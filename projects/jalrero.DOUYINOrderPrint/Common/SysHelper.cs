/*
 * Process-wide static settings: the system id used to list shops, and the database type.
 */
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.Common
{
    public class SysHelper
    {
        public static int CurrSysId = 50;
        public static DbTypeEnum DbType = DbTypeEnum.SqlServer;
    }
}
