// SysHelper: the platform id of this tool's shops (7, the 1688 shops, SysEnum.IXVONEX) and the database kind, as the C2M tool's copy (part 156); no part holds this tool's.
using Renrafen.CommonUtil;

namespace jalrero.IxvonexOrderPrint.Common
{
    public class SysHelper
    {
        /// <summary>
        /// 当前系统ID
        /// </summary>
        public static int CurrSysId = 7;

        public static DbTypeEnum DbType = (DbTypeEnum)2;
    }
}
