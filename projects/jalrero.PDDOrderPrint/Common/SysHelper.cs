/*
 * Process-wide mutable defaults: system id 26 and SQL Server as the database type.
 */
namespace  jalrero.PDDOrderPrint.Common
{
    using Renrafen.CommonUtil;

    public class SysHelper
    {
        public static int CurrSysId = 26;
        public static DbTypeEnum DbType = DbTypeEnum.SQLServer;
    }
}
