// SysHelper: this tool's copy of the Pinduoduo tool's common class of the same name (part 191); the Mengtui tool was made from that tool and its parts hold none.
namespace  jalrero.XPOrderPrint.Common
{
    using Renrafen.CommonUtil;

    public class SysHelper
    {
        public static int CurrSysId = 49;
        public static DbTypeEnum DbType = DbTypeEnum.SQLServer;
    }
}
