// Jalrero.OrderCommon.SubPlatformModule.Dao.SubPlatformModuleDb: the order database of a platform (SessionHelper) with this module's table (DB/subplatformmodule.sql) made.
using Jalrero.OrderCommon.Common;
using Renrafen.DataUtil;

namespace Jalrero.OrderCommon.SubPlatformModule.Dao
{
    internal static class SubPlatformModuleDb
    {
        public static Session GetSessionBySysId(int sysId)
        {
            return ModuleTables.Apply(SessionHelper.GetSessionBySysId(sysId), typeof(SubPlatformModuleDb).Assembly, "subplatformmodule.sql");
        }
    }
}
