// SysHelper: this platform's system id (SysEnum.PQD) that the tool's files read; written after the Kuaishou tool's copy (no part of this tool holds it).

namespace jalrero.PQDOrderPrint.Common
{
    public class SysHelper
    {
        /// <summary>
        /// 当前系统的id：拼趣多（SysEnum.PQD），按它换算平台的快递公司名
        /// </summary>
        public static int CurrSysId = 36;
    }
}
