// SysHelper: this platform's system id (SysEnum.CCJ) that the tool's files read; written after the Kuaishou tool's copy (no part of this tool holds it).

namespace jalrero.CCJOrderPrint.Common
{
    public class SysHelper
    {
        /// <summary>
        /// 当前系统的id：楚楚街（SysEnum.CCJ），按它换算平台的快递公司名
        /// </summary>
        public static int CurrSysId = 37;
    }
}
