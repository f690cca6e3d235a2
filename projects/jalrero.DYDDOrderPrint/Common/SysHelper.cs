using Renrafen.CommonUtil;

namespace jalrero.DYDDOrderPrint.Common
{
    public class SysHelper
    {
        /// <summary>
        /// System id used to pick this tool's shops when looking for a verification shop: the factory shops' system
        /// (sys_sysInfo 1066 抖音厂家代发), the only one whose shops the shell's distribution client serves.
        /// </summary>
        public static int CurrSysId = 1066;
        public static DbTypeEnum DbType = DbTypeEnum.SqlServer;
    }
}
