// SysHelper: this tool's copy of the order tools' common class of the same name (its parts hold none): its platform (SysEnum.GALLATOR) and database kind.
namespace jalrero.PelvaRix.Common
{
    using Renrafen.CommonUtil;

    public class SysHelper
    {
        public static int CurrSysId = 61;
        public static DbTypeEnum DbType = DbTypeEnum.SQLServer;
    }
}
