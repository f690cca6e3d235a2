/*
 * Exposes the current system id and the database type as mutable public static fields, shared
 * across the whole process.
 */
using Renrafen.CommonUtil;

namespace jalrero.AliC2MOrderPrint.Common
{
    public class SysHelper
    {
        /// <summary>
        /// 当前系统ID
        /// </summary>
        public static int CurrSysId = 51;
        public static DbTypeEnum DbType = (DbTypeEnum)2;
    }
}
