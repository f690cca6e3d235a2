// SysHelper: this tool's copy of the order tools' common class of the same name (its parts hold none): the database kind its ToolDao reads.
namespace jalrero.WeldeNo.Common
{
    using Renrafen.CommonUtil;

    public class SysHelper
    {
        public static DbTypeEnum DbType = DbTypeEnum.SqlServerCe; // the database is SQLite: ToolDao looks columns up in sqlite_master for this kind
    }
}
