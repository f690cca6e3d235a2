/*
 * Holds two mutable static settings that are shared across the program: a system id and the
 * database kind, set to SQLite.
 */
using Renrafen.CommonUtil;

namespace jalrero.ELMDDOrderPrint.Common
{
    public class SysHelper
    {
        public SysHelper()
        {

        }

        /// <summary>
        /// 当前设备 63
        /// </summary>
        public static int CurrSysId = 63;
        public static DbTypeEnum DbType = DbTypeEnum.SQLite;
    }
}
