// SysHelper: this tool's copy of the order tools' common class of the same name (its parts hold none): the database kind its ToolDao reads.
namespace jalrero.WeldeNo.Common
{
    using Renrafen.CommonUtil;

    public class SysHelper
    {
        public static DbTypeEnum DbType = DbTypeEnum.SqlServerCe; // the tool's database (DB/nsdata.sdf): ToolDao looks its columns up in INFORMATION_SCHEMA for this kind, in sqlite_master only for SQLite
    }
}
