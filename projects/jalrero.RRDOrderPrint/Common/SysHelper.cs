// SysHelper: this platform's system id (SysEnum.RRD) that the tool's files read; written after the Kuaishou tool's copy (no part of this tool holds it).

namespace jalrero.RRDOrderPrint.Common
{
    public class SysHelper
    {
        /// <summary>
        /// 当前系统的id：人人店（SysEnum.RRD），按它换算平台的快递公司名
        /// </summary>
        public static int CurrSysId = 42;
    }
}
