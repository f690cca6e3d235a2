// SysHelper: the database kind and the platform id that this tool's Daos read (no 1号店 part holds it); this tool's copy of the KS tool's (part 250).
using Renrafen.CommonUtil;

namespace jalrero.YHDOrderPrint.Common
{
    public class SysHelper
    {
        public static DbTypeEnum DbType = DbTypeEnum.SQLite; //数据库类型

        /// <summary>
        /// 当前系统（苏宁，网店表的 sysid 12）
        /// </summary>
        public static int CurrSysId = 10;
    }
}
